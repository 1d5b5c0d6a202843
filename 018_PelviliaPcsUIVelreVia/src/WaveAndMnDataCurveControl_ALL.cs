/*
 * Shows a column of curve rows: four wave curves labelled Row A(0) to Row D(3), then four Mn
 * curves labelled Mn0 to Mn3, each beside its label in a two-column grid. Both lists are built
 * lazily on first access, which happens in the constructor's layout pass. Assigning a
 * WaveDataCurveParam_ALL forwards its curve parameter to the single wave row chosen by RowIndex.
 * Assigning a MnDataCurveParam_ALL pushes one parameter object to all four Mn rows, which differ
 * only by BitIndex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;


namespace Pelvilia.Pcs.UI.VelreVia
{
    public partial class WaveAndMnDataCurveControl_ALL : UserControl
    {
        #region 变量定义
        ILog _log;


        List<WaveDataCurveControl> _waveDataCurveControl_List;
        WaveDataCurveParam_ALL _waveDataCurveParam_ALL;

        List<MnDataCurveControl> _mnDataCurveControl_List;
        MnDataCurveParam_ALL _mnDataCurveParam_ALL;
        #endregion

        #region 构造和析构函数

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveAndMnDataCurveControl_ALL"/> class.
        /// </summary>
        public WaveAndMnDataCurveControl_ALL()
        {
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region 属性

        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }

                return _log;
            }
        }

        #endregion

        #region 初始化函数

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            Initialize_Layout();
        }




        /// <summary>
        /// 布局
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);

            // The row letter is 'A' shifted by the index, so index 2 gives 'C' and the label reads
            // Row C(2).
            char ch = 'A';
            for (int i = 0; i < this.WaveDataCurveControl_List.Count; i++)
            {
                Label label_1 = new Label();
                label_1.Text = "Row " + ((char)(ch + i)).ToString() + "(" + i + ")";
                GlobalOption.Instance.SetFont_AdjustControlSize(label_1);
                // Labels keep their natural width and grab only vertically, while each curve fills
                // and grabs in both directions, so spare width and height go to the curves.
                new GridData(label_1, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, true).Layout = layout;
                new GridData(WaveDataCurveControl_List[i], GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            }

            // The Mn rows are added after all wave rows, so they appear below them in the same two
            // columns.
            for (int i = 0; i < this.MnDataCurveControl_List.Count; i++)
            {
                Label label_1 = new Label();
                label_1.Text = "Mn" + i;
                GlobalOption.Instance.SetFont_AdjustControlSize(label_1);
                new GridData(label_1, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, true).Layout = layout;
                new GridData(MnDataCurveControl_List[i], GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            }

            // Size is taken once all sixteen cells are placed, so it covers both groups.
            this.Size = layout.PreferredContainerSize;
        }

        #endregion

        #region 子控件

        public List<WaveDataCurveControl> WaveDataCurveControl_List
        {
            get
            {
                if (_waveDataCurveControl_List == null)
                {
                    _waveDataCurveControl_List = new List<WaveDataCurveControl>();
                    // Creates four wave rows, each 45 pixels high before layout; this count sets
                    // how many rows and labels Initialize_Layout builds.
                    for (int i = 0; i < 4; i++)
                    {
                        WaveDataCurveControl control_1 = new WaveDataCurveControl();
                        control_1.Height = 45;
                        this._waveDataCurveControl_List.Add(control_1);
                    }
                }
                return _waveDataCurveControl_List;
            }
        }

        public WaveDataCurveParam_ALL WaveDataCurveParam_ALL
        {
            get
            {
                // Returns a default object when none is set but, unlike the setter, pushes nothing
                // to any row.
                if (_waveDataCurveParam_ALL == null)
                {
                    _waveDataCurveParam_ALL = new WaveDataCurveParam_ALL();
                }
                return _waveDataCurveParam_ALL;
            }
            set
            {
                _waveDataCurveParam_ALL = value;

                // A null value, or a RowIndex outside 0 to 3, is still stored but reaches no row.
                // For example, RowIndex 1 updates the second control, labelled Row B(1).
                if (_waveDataCurveParam_ALL != null && _waveDataCurveParam_ALL.RowIndex >= 0 && _waveDataCurveParam_ALL.RowIndex < this.WaveDataCurveControl_List.Count)
                {
                    this.WaveDataCurveControl_List[_waveDataCurveParam_ALL.RowIndex].WaveDataCurveParam = _waveDataCurveParam_ALL.WaveDataCurveParam;
                }
            }
        }
        public List<MnDataCurveControl> MnDataCurveControl_List
        {
            get
            {
                if (_mnDataCurveControl_List == null)
                {
                    _mnDataCurveControl_List = new List<MnDataCurveControl>();
                    for (int i = 0; i < 4; i++)
                    {
                        MnDataCurveControl control_1 = new MnDataCurveControl();
                        control_1.Height = 45;
                        // BitIndex is the row's position 0 to 3 in the list and is the only
                        // per-row setting that differs between the Mn controls.
                        control_1.BitIndex = i;
                        this._mnDataCurveControl_List.Add(control_1);
                    }
                }
                return _mnDataCurveControl_List;
            }
        }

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

                // All four rows receive the same MnDataCurveParam object; a null value is stored
                // and leaves the rows as they were.
                if (_mnDataCurveParam_ALL != null)
                {
                    foreach (MnDataCurveControl control in this.MnDataCurveControl_List)
                    {
                        control.MnDataCurveParam = _mnDataCurveParam_ALL.MnDataCurveParam;
                    }

                }
            }
        }

        #endregion
    }
}
