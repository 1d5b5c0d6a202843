/*
 * Shows one voltage editor for each unit of a single head and writes all of them to the device on
 * demand. The layout asks the global configuration for the head's unit indexes and resolves each
 * unit id. It places each unit's label and value control in a two-column grid, followed by a Set
 * button spanning both columns. Pressing Set starts a background thread that disables the button,
 * collects unit index and voltage pairs, writes them in one call for the head and then enables the
 * button again. Both button changes are handed over to this control's thread.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Common.UI.Layout;
using System.Drawing;
using System.Reflection;
using Pelvilia.Common.Tools;
using System.Threading;


namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class HeadControl_RalvirixVoltage : UserControl
    {
        #region 构造和初始化

        public HeadControl_RalvirixVoltage(int headIndex)
        {
            InitializeComponent();
            // HeadIndex must be set before Initialize, because the layout queries the units for
            // that head.
            HeadIndex = headIndex;
            Initialize();
        }

        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    String typeName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            //窗体加载事件
            this.Load += new EventHandler(HeadControl_RalvirixVoltage_Load);
            //窗体关闭事件
            this.Disposed += new EventHandler(HeadControl_RalvirixVoltage_Disposed);

            Initialize_Layout();
        }


        #endregion

        #region 窗体关闭和加载
        private void HeadControl_RalvirixVoltage_Disposed(object sender, EventArgs e)
        {
        }

        private void HeadControl_RalvirixVoltage_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 布局初始化
        private void Initialize_Layout()
        {
            GroupBox groupbox = new GroupBox();
            groupbox.Font = GlobalOption.Instance.Font;
            GridLayout layout_groupbox = new GridLayout(groupbox, 2);
            layout_groupbox.SetSpacing(4,4);
            layout_groupbox.SetMargins(0, 0, 0, 0);
            // The unit order returned here decides both the grid order and the order of the list
            // written to the device.
            int[] unitIndexList = GlobalConfigDLL.VelreVia_UnitIndexList_Get(this.HeadIndex);
            foreach (int unitIndex in unitIndexList)
            {
                int unitId = GlobalConfigDLL.VelreVia_UnitId_Get(this.HeadIndex, unitIndex);
                // Each unit control receives its location (head index, unit index and unit id),
                // and SetValueToBoard later reads the unit index back from it.
                UnitControl_RalvirixVoltage unitControl = new UnitControl_RalvirixVoltage(new SWaveDataLocation { headIndex = this.HeadIndex, unitIndex = unitIndex, unitId = unitId });
                this.UnitControlList.Add(unitControl);
                new GridData(unitControl.Voltage_Label) { Layout = layout_groupbox };
                new GridData(unitControl.Voltage_Control) { Layout = layout_groupbox };
            }
            // The Set button spans both columns, aligned right, after all unit rows.
            new GridData(this.Button_Set, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true, 2, 1) { Layout = layout_groupbox };

            // The group box and this control both take the grid's preferred size.
            base.Size = groupbox.Size = layout_groupbox.PreferredContainerSize;
            this.Controls.Add(groupbox);
        }

        public Button Button_Set
        {
            get
            {
                // Built on first access, which happens in Initialize_Layout, with the localized
                // Set text and the click handler attached once.
                if (_button_Set == null)
                {
                    _button_Set = new Button();
                    _button_Set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Set);
                    _button_Set.Click += new EventHandler(_button_Set_Click);
                }
                return _button_Set;
            }
        }

        void _button_Set_Click(object sender, EventArgs e)
        {
            SetValueToBoard_Thread();
        }

        public void SetValueToBoard_Thread()
        {
            // A background thread keeps the device write off the UI thread, and it does not keep
            // the process alive when the application exits.
            Thread thread = new Thread(new ThreadStart(SetVoltageProc)) { IsBackground = true };
            thread.Start();
        }

        private void SetVoltageProc()
        {
            SetValueToBoard();
        }

        public List<UnitControl_RalvirixVoltage> UnitControlList
        {
            get { return _unitControlList; }
            set { _unitControlList = value; }
        }

        public int HeadIndex
        {
            get { return _headIndex; }
            set { _headIndex = value; }
        }
        #endregion

        /// <summary>
        /// The Enabled change is wrapped in a delegate and handed to
        /// StaticHelper.BeginInvoke_Custom with this control, because SetValueToBoard runs on a
        /// worker thread.
        /// </summary>
        private void Button_Set_Enable_UIThread(bool enabled)
        {
            MethodInvoker mi = new MethodInvoker(delegate()
            {
                this.Button_Set.Enabled = enabled;
            });
            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Runs on the worker thread started by SetValueToBoard_Thread and returns true whenever it
        /// completes; the button is disabled while the values are gathered and written.
        /// </summary>
        public bool SetValueToBoard()
        {
            Button_Set_Enable_UIThread(false);

            List<SUnitVoltage_Ralvirix> unitVoltageList = new List<SUnitVoltage_Ralvirix>();
            foreach (UnitControl_RalvirixVoltage unitControl in UnitControlList)
            {
                SUnitVoltage_Ralvirix unitVoltage;
                unitVoltage = new SUnitVoltage_Ralvirix();
                unitVoltage.unitIndex = unitControl.WaveDataLocation.unitIndex;
                // The control's Value is cast to float and paired with the unit's own index, not
                // its position in the list.
                unitVoltage.voltage = (float)((float)unitControl.Voltage_Control.Value);
                unitVoltageList.Add(unitVoltage);
            }

            // All units of the head are sent in one call, in UnitControlList order.
            VelreViaDLL.WriteVoltage_OneHead(this.HeadIndex, unitVoltageList, 2000u, IntPtr.Zero);

            Button_Set_Enable_UIThread(true);

            return true;
        }

        #region Code Lib
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private log4net.ILog _log = null;
        #endregion

        private Button _button_Set = null;
        private List<UnitControl_RalvirixVoltage> _unitControlList = new List<UnitControl_RalvirixVoltage>();
        /// <summary>
        /// Stays -1 until the constructor sets the real head index.
        /// </summary>
        private int _headIndex = -1;

    }
}
