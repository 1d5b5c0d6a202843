/*
 * Stacks four curve controls, one each for bits 0 to 3, in a two-column grid with a "Mn<i>" label
 * beside each. Reading MnDataCurveControl_List during construction creates the curves, so the
 * layout already holds them. Assigning MnDataCurveParam_ALL pushes its MnDataCurveParam into every
 * curve, so all four show the same step sequence, each for its own bit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using log4net;
using System.Drawing;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnDataCurveControl_ALL : UserControl
    {
        #region Constructor
        public MnDataCurveControl_ALL()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion
        
        #region log
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string nameSpaceClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(nameSpaceClassName);
                }
                return _log;
            }
        }
        #endregion

        #region Initialize
        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Two columns: the label goes in the first cell of each row and the curve in the
            // second.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);
            // One row is added per curve, in list order, so row i shows bit i.
            for (int i = 0; i < MnDataCurveControl_List.Count; i++)
            {
                // bit index
                Label label = new Label();
                // The number in the label equals the curve's BitIndex because the list assigns
                // BitIndex = i.
                label.Text = "Mn" + i; // bit index start from 0
                GlobalOption.Instance.SetFont_AdjustControlSize(label);
                // The label is right- and bottom-aligned so that it sits next to the curve. The
                // final flag lets its cell grow vertically.
                new GridData(label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, false, true).Layout = layout;
                // pic
                new GridData(MnDataCurveControl_List[i], GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, true).Layout = layout;
            }
            (this as Control).Size = layout.PreferredContainerSize;
        }
        #endregion

        #region MnDataCurveControl_List
        /// <summary>
        /// On first read, builds exactly four curves with heights of 45 px and BitIndex 0 to 3.
        /// Later reads return the same list.
        /// </summary>
        public List<MnDataCurveControl> MnDataCurveControl_List
        {
            get
            {
                if (_mnDataCurveControl_List == null)
                {
                    _mnDataCurveControl_List = new List<MnDataCurveControl>();
                    for (int i = 0; i < 4; i++)
                    {
                        MnDataCurveControl mnDataCurveControl = new MnDataCurveControl();
                        mnDataCurveControl.Height = 45;
                        mnDataCurveControl.BitIndex = i;
                        _mnDataCurveControl_List.Add(mnDataCurveControl);
                    }
                }
                return _mnDataCurveControl_List;
            }
        }
        private List<MnDataCurveControl> _mnDataCurveControl_List;
        #endregion

        #region MnDataCurveParam_ALL
        /// <summary>
        /// A value created by the getter is not passed to the curves; only the setter hands the
        /// shared parameter to them.
        /// </summary>
        public MnDataCurveParam_ALL MnDataCurveParam_ALL
        {
            get
            {
                if (_mnDataCurveParam_ALL == null)
                {
                    _mnDataCurveParam_ALL = new MnDataCurveParam_ALL();
                }
                return _mnDataCurveParam_ALL;
            }
            set
            {
                _mnDataCurveParam_ALL = value;
                // On null, the curves keep whatever parameter they already had.
                if (_mnDataCurveParam_ALL != null)
                {
                    foreach (var mnDataCurveControl in MnDataCurveControl_List)
                    {
                        // Each assignment goes through the curve's setter, which also repaints
                        // that curve.
                        mnDataCurveControl.MnDataCurveParam = _mnDataCurveParam_ALL.MnDataCurveParam;
                    }
                }
            }
        }
        private MnDataCurveParam_ALL _mnDataCurveParam_ALL;
        #endregion

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
