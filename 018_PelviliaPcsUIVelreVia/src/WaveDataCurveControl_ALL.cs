/*
 * Stacks four wave curve rows in a two-column grid, each with a label to its left.
 * WaveDataCurveControl_List builds the rows lazily, and Initialize_Layout reads that list from the
 * constructor, so all four rows exist once construction finishes. Assigning WaveDataCurveParam_ALL
 * forwards its inner curve parameter to the row chosen by RowIndex, and that row repaints.
 */
using log4net;

using Pelvilia.Pcs.DataType;

using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class WaveDataCurveControl_ALL : UserControl
    {
        ILog _log;
        private List<WaveDataCurveControl> _waveDataCurveControl_List = null;
        private WaveDataCurveParam_ALL _waveDataCurveParam_ALL = null;
        private System.ComponentModel.IContainer components = null;

        public WaveDataCurveControl_ALL()
        {
            InitializeComponent();
            Initialize();
        }

        ILog log
        {
            get
            {
                if (_log == null)
                {
                    System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
                    System.Type type = methodBase.DeclaringType;
                    string funcName = type.ToString();

                    _log = LogManager.GetLogger(funcName);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // With two columns, each label and its curve control fill one row together: the
            // right-aligned label sits on the left and the curve fills the rest.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            char cBeginChar = 'A';
            for (int nIndex = 0; nIndex< WaveDataCurveControl_List.Count; nIndex++)
            {
                Label label = new Label();
                // Rows are lettered from 'A' by index: index 2 gives 'A' + 2 = 'C', so the label
                // reads "Row C(2)".
                label.Text = $"Row {(char)(cBeginChar+nIndex)}({nIndex})";

                Pcs.DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(label);

                new Pelvilia.Common.UI.Layout.GridData(label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, false, true) { Layout = gridLayout };
                new Pelvilia.Common.UI.Layout.GridData(WaveDataCurveControl_List[nIndex], Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill, true, true) { Layout = gridLayout };
            }

            // Set after every row is added, so the size covers all four.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public List<WaveDataCurveControl> WaveDataCurveControl_List
        {
            get
            {
                // 4行
                if (_waveDataCurveControl_List == null)
                {
                    _waveDataCurveControl_List = new List<WaveDataCurveControl>();
                    for (int nIndex = 0; nIndex < 4; nIndex++)
                    {
                        var curveControl = new WaveDataCurveControl();
                        // Each curve starts 45 pixels high. The row count is fixed at four when
                        // the list is first created.
                        curveControl.Height = 45;
                        _waveDataCurveControl_List.Add(curveControl);
                    }
                }
                return _waveDataCurveControl_List;
            }
        }

        public WaveDataCurveParam_ALL WaveDataCurveParam_ALL
        {
            get
            {
                if (_waveDataCurveParam_ALL == null)
                {
                    _waveDataCurveParam_ALL = new WaveDataCurveParam_ALL();
                }
                return _waveDataCurveParam_ALL;
            }
            set
            {
                // The value is stored even when it is null or RowIndex is out of range, and then
                // no row is updated. For example, RowIndex 3 updates the fourth row, while 4 or -1
                // changes nothing on screen. The getter returns the last object assigned, not the
                // state of every row.
                _waveDataCurveParam_ALL = value;

                if (_waveDataCurveParam_ALL != null && _waveDataCurveParam_ALL.RowIndex >=0 && _waveDataCurveParam_ALL.RowIndex< WaveDataCurveControl_List.Count)
                {
                    // The row's setter repaints it immediately, and the other rows keep their
                    // previous parameters.
                    WaveDataCurveControl_List[_waveDataCurveParam_ALL.RowIndex].WaveDataCurveParam = _waveDataCurveParam_ALL.WaveDataCurveParam;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
