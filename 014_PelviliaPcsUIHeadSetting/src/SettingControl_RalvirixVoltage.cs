/*
 * Builds a voltage panel with one head control per configured head index, reads every unit's
 * voltage from the device when the panel loads, and writes the values back on request. Reading
 * runs on its own thread over a flattened head-then-unit list, updating units and the progress bar
 * through UI-thread calls and stopping early once disposal sets the stop flag. Writing runs on a
 * background thread that calls each head in order while the Set button is disabled. A message
 * callback subscribed on Load disables the panel on a progress Start message and re-enables it on
 * End; the read thread drives that same Enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Common.Tools;

using log4net;
using System.Reflection;
namespace Pelvilia.Pcs.UI.HeadSetting
{
    /// <summary>
    /// Panel with one HeadControl_RalvirixVoltage per head index. On Load it reads every unit's
    /// voltage in the background, "Global" copies one value into every unit, and "Set" writes all
    /// heads back on a worker thread.
    /// </summary>
    public class SettingControl_RalvirixVoltage : UserControl
    {
        /// <summary>
        /// Created on first use by the log property; stays null until then.
        /// </summary>
        private ILog _log = null;
        GeneralProgressControl _generalProgressControl;
        Button _button_Set;
        Label _global_Label;
        NumericUpDown _global_Control;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Filled by CreateCenterControl during construction, in the order the head indices are
        /// returned; every read, write and Global copy walks this list.
        /// </summary>
        List<HeadControl_RalvirixVoltage> _headControlList = new List<HeadControl_RalvirixVoltage>();


        /// <summary>
        /// Parameter must be assigned before Initialize, because building the center grid reads
        /// Parameter.HeadControlColumnCount; a null param throws there.
        /// </summary>
        public SettingControl_RalvirixVoltage(SettingParameter_RalvirixVoltage param)
        {
            InitializeComponent();

            Parameter = param;

            Initialize();
        }

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Inside this getter the declaring type is this class, so the logger is named
                    // after SettingControl_RalvirixVoltage.
                    string loggerName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // Overrides the Font scaling set by InitializeComponent, so the sizes computed by the
            // layouts are used as they are.
            AutoScaleMode = AutoScaleMode.None;

            Font = GlobalOption.Instance.Font;


            this.Load += new EventHandler(SettingControl_RalvirixVoltage_Load);

            Disposed += new EventHandler(SettingControl_RalvirixVoltage_Disposed);

            HandleCreated += new EventHandler(SettingControl_RalvirixVoltage_HandleCreated);

            this.GotFocus += new EventHandler(SettingControl_RalvirixVoltage_GotFocus);

            Initialize_Layout();
        }

        void SettingControl_RalvirixVoltage_GotFocus(object sender, EventArgs e)
        {
        }

        void SettingControl_RalvirixVoltage_HandleCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Undoes the Load-time subscriptions so the message processor no longer calls into a
        /// disposed control. Setting the stop flag makes the read loop quit before its next unit,
        /// though a read already in progress still finishes.
        /// </summary>
        void SettingControl_RalvirixVoltage_Disposed(object sender, EventArgs e)
        {
            Load -= new EventHandler(SettingControl_RalvirixVoltage_Load);

            Disposed -= new EventHandler(SettingControl_RalvirixVoltage_Disposed);

            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);

            IsStop_LoadAllVoltage = true;
        }

        void SettingControl_RalvirixVoltage_Load(object sender, EventArgs e)
        {
            // The subscription lives from Load until Disposed; progress messages that arrive
            // before Load are not seen.
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);

            LoadAllVoltage();
        }

        /// <summary>
        /// Only GeneralProgress is handled; every message returns true whatever its id.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Messages are only filtered here, never consumed: the result is true for every id.
            if (messageId == EMessageIdType.GeneralProgress)
            {
                GeneralProgress(messageId, messageBuffer, messageBufferLen);
            }

            return true;
        }

        private void GeneralProgress(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Copies the native buffer into a managed struct at once, so the UI-thread handler
            // below works on its own copy rather than on the pointer.
            SGeneralProgress gp = (SGeneralProgress)Marshal.PtrToStructure(messageBuffer, typeof(SGeneralProgress));

            MethodInvoker method = new MethodInvoker(() => { GeneralProgress(gp); });
            // The message callback may arrive off the UI thread, so the Enabled change is queued
            // onto this control's thread.
            StaticHelper.BeginInvoke_Custom(this, method);
            
        }

        private void GeneralProgress(SGeneralProgress gp)
        {
            // Start disables the whole panel and only End enables it again; if END never arrives
            // the panel stays disabled. Progress steps and other ids change nothing.
            switch (gp.progressId)
            {
                case EGeneralProgressId.Start:
                    {
                        This_Enable_UIThread(false);
                    }
                    break;
                default:
                    break;
                case EGeneralProgressId.Progress:
                    break;
                case EGeneralProgressId.End:
                    {
                        This_Enable_UIThread(true);
                    }
                    break;
            }
        }

        private void Initialize_Layout()
        {
            // Center holds the head grid and takes the remaining space, Bottom holds the Global
            // group, and Top holds the progress bar.
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(4, 4);
            layout.SetMargins(0, 0, 0, 0);

            new BorderData(CreateCenterControl(), BorderLayoutPosition.Center).Layout = layout;
            new BorderData(CreateGlobalControl(), BorderLayoutPosition.Bottom).Layout = layout;

            new BorderData(CreateBottomControl(), BorderLayoutPosition.Top).Layout = layout;

            // Replaces the Size that CreateGlobalControl assigned earlier; the final size is the
            // whole border layout's preferred size.
            Size = layout.PreferredContainerSize;
        }

        private Control CreateBottomControl()
        {
            // A two-column grid holding only the progress control, right-aligned and stretched
            // horizontally.
            UserControl ctrl = new UserControl();
            ctrl.Font = GlobalOption.Instance.Font;

            GridLayout layout = new GridLayout(ctrl, 2);
            layout.SetMargins(0, 0, 0, 0);
            layout.SetSpacing(4, 4);

            GridData gridData = null;
            
            gridData = new GridData(GeneralProgressControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false);
            gridData.Layout = layout;

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        public GeneralProgressControl GeneralProgressControl
        {
            get 
            {
                if (_generalProgressControl == null)
                {
                    _generalProgressControl = new GeneralProgressControl(true, false);
                }
                return _generalProgressControl; 
            }
        }

        public Button Button_Set
        {
            get
            {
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

        /// <summary>
        /// Returns at once; the write and the pause after it run on the worker thread.
        /// </summary>
        void _button_Set_Click(object sender, EventArgs e)
        {
            SetValueToBoard_Thread(); 
        }

        public void SetValueToBoard_Thread()
        {
            // A background thread, so it does not keep the process alive if the application closes
            // during the write.
            Thread t = new Thread(new ThreadStart(SetVoltageProc));
            t.IsBackground = true;
            t.Start();
        }

        void SetVoltageProc()
        {
            SetValueToBoard();
        }

        /// <summary>
        /// Stops at the first head whose write fails, so later heads are not written and the result
        /// is false. The pause and re-enabling of Set happen whether or not a write failed. Can
        /// also be called directly, in which case it blocks its caller for the whole pass.
        /// </summary>
        public bool SetValueToBoard()
        {
            Button_Set_Enable_UIThread(false);

            bool success = true;
            foreach (HeadControl_RalvirixVoltage hc in HeadControlList)
            {
                if(!hc.SetValueToBoard())
                {
                    success = false;
                    break;
                }
            }

            //需要高压板写EEPROM
            Thread.Sleep(4000);

            Button_Set_Enable_UIThread(true);

            return success;
        }

        void Button_Set_Enable_UIThread(bool enable)
        {
            MethodInvoker method = new MethodInvoker(() => Button_Set.Enabled = enable);
            StaticHelper.Invoke_Custom(this, method);
        }

        void This_Enable_UIThread(bool enable)
        {
            MethodInvoker method = new MethodInvoker(() => this.Enabled = enable);
            StaticHelper.Invoke_Custom(this, method);
        }

        private Control CreateGlobalControl()
        {
            GroupBox gb = new GroupBox();
            gb.Font = GlobalOption.Instance.Font;
            GridLayout layout = new GridLayout(gb, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(0, 0, 0, 0);

            GridData gridData = null;

            gridData = new GridData(Global_Label);
            gridData.Layout = layout;

            gridData = new GridData(Global_Control);
            gridData.Layout = layout;

            Button button = new Button();
            button.Text = "Global";
            GlobalOption.Instance.SetFont_AdjustControlSize(button);
            button.Click += new EventHandler(buttonGlobal_Click);

            gridData = new GridData(button, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false,2,1);
            gridData.Layout = layout;

            // Sets this control's Size as well as the group's; Initialize_Layout later overwrites
            // this control's Size.
            Size = gb.Size = layout.PreferredContainerSize;
            // The group is added to the panel here and is also handed to the border layout by the
            // caller.
            this.Controls.Add(gb);

            return gb;
        }

        /// <summary>
        /// Only changes the on-screen values of every unit in every head; nothing reaches the
        /// device until Set is pressed.
        /// </summary>
        void buttonGlobal_Click(object sender, EventArgs e)
        {
            foreach (HeadControl_RalvirixVoltage hc in HeadControlList)
            {
                foreach (UnitControl_RalvirixVoltage uc in hc.UnitControlList)
                {
                    // Global_Control allows 0 to 100 with one decimal, for example 12.5.
                    StaticHelper.NumericUpDown_SetValue(uc.Voltage_Control, Global_Control.Value);
                }
            }
        }

        public Label Global_Label
        {
            get 
            {
                if (_global_Label == null)
                {
                    _global_Label = new Label();
                    _global_Label.Text = "Global(V)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_global_Label);
                }
                return _global_Label; 
            }
        }

        public NumericUpDown Global_Control
        {
            get 
            {
                if (_global_Control == null)
                {
                    _global_Control = new NumericUpDown();
                    _global_Control.DecimalPlaces = 1;
                    _global_Control.Minimum = 0;
                    _global_Control.Maximum = 100;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_global_Control);
                }
                return _global_Control; 
            }
        }

        private Control CreateCenterControl()
        {
            UserControl ctrl = new UserControl();

            // Heads fill the grid row by row; with three columns and five heads, the second row
            // holds two.
            GridLayout layout = new GridLayout(ctrl, Parameter.HeadControlColumnCount);
            layout.SetSpacing(4, 4);

            GridData gridData = null;

            foreach (int headIndex in GlobalConfigDLL.VelreVia_HeadIndexList_Get())
            {
                HeadControl_RalvirixVoltage control = new HeadControl_RalvirixVoltage(headIndex);

                HeadControlList.Add(control);

                gridData = new GridData(control);
                gridData.Layout = layout;
            }

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        public List<HeadControl_RalvirixVoltage> HeadControlList
        {
            get { return _headControlList; }
            set { _headControlList = value; }
        }

        public SettingParameter_RalvirixVoltage Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        SettingParameter_RalvirixVoltage _parameter =null;

        void LoadAllVoltage()
        {
            // Cleared before each start so an earlier stop request does not end the new pass at
            // once.
            IsStop_LoadAllVoltage = false;

            // This thread is not marked as a background thread.
            Thread thread = new Thread(LoadAllVoltage_Proc);
            thread.Start();
        }

        bool _isStop_LoadAllVoltage = false;

        public bool IsStop_LoadAllVoltage
        {
            get { return _isStop_LoadAllVoltage; }
            set { _isStop_LoadAllVoltage = value; }
        }

        void LoadAllVoltage_Proc()
        {
            // Called before any UI-thread update below, with 3000 passed as the wait limit.
            StaticHelper.WaitHandleCreated(this, 3000);

            // Disables the whole panel for the read pass. An End progress message arriving
            // meanwhile re-enables it, because both paths set the same Enabled flag.
            Update_Enable_UIThread(false);

            List<UnitControl_RalvirixVoltage> list = this.UnitControlList;
            for (int i = 0; i < list.Count; i++)
            {
                if (IsStop_LoadAllVoltage)
                {
                    break;
                }

                UnitControl_RalvirixVoltage uc = list[i];

                //电压
                float voltage = 0;

                // Only the returned flag is used to decide success. On failure the voltage stays
                // 0, and that 0 is still logged and shown, but the unit is disabled.
                if (VelreViaDLL.ReadVoltage_OneUnit(uc.WaveDataLocation.headIndex, uc.WaveDataLocation.unitIndex, ref voltage, 1000, IntPtr.Zero))
                {
                    uc.UpdateEnable_UIThread(this,true);
                }
                else
                {
                    log.Error("Read Voltage Failure: HeadIndex = " + uc.WaveDataLocation.headIndex + ", UnitIndex = " + uc.WaveDataLocation.unitIndex);
                    uc.UpdateEnable_UIThread(this,false);
                }

                log.Info("Read Voltage : " + voltage);

                uc.UpdateVoltage_UIThread(this, voltage);

                // Integer percent after each unit: with 3 units the bar goes 33, 66, 100. An empty
                // list skips the loop, so there is no division by zero.
                GeneralProgressControl.UpdateProgress_UIThread((i + 1) * 100 / list.Count);
            }

            Update_Enable_UIThread(true);
        }

       


        /// <summary>
        /// Builds a new list on each access, flattening the units of each head in head order.
        /// </summary>
        List<UnitControl_RalvirixVoltage> UnitControlList
        {
            get
            {
                List<UnitControl_RalvirixVoltage> list = new List<UnitControl_RalvirixVoltage>();
                foreach (HeadControl_RalvirixVoltage hc in HeadControlList)
                {
                    foreach (UnitControl_RalvirixVoltage uc in hc.UnitControlList)
                    {
                        list.Add(uc);
                    }
                }
                return list;
            }
        }

        void Update_Enable_UIThread(bool enabled)
        {
            // Unlike This_Enable_UIThread, this queues the change through BeginInvoke_Custom
            // instead of Invoke_Custom.
            MethodInvoker method = new MethodInvoker(() => this.Enabled = enabled);
            StaticHelper.BeginInvoke_Custom(this, method);
        }

        #region Archor
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the lazily created child controls are not
            // released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion Archor
    }
}
