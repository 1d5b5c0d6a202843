/*
 * Offers a label and a spin box for the step correction value and links that value to the data
 * processing layer and to printer messages. Once loaded, the control listens to printer messages
 * and to LCD data changes. Both arrive through callbacks, and each update is queued to the UI
 * thread with BeginInvoke_Custom. A Print_Start message enables the box and reloads the stored
 * value, while transport to the start position or to the next page disables it again. LCD increase
 * and decrease requests step the value by one. Any change that raises ValueChanged with the
 * handler attached is sent to DPDataDefinitionDLL and announced with a message.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// 步进校正控制
    /// </summary>
    public class StepCorrectionControl : System.Windows.Forms.UserControl
    {
        #region init, GUI

        /// <summary>
        /// InitializeComponent runs first; Initialize then wires Load and Disposed and builds the
        /// layout, which creates both child controls.
        /// </summary>
        public StepCorrectionControl()
        {
           InitializeComponent();
           Initialize();
        }

        #region log

        private ILog _log;
        /// <summary>
        /// Created on first use and reused, named after the declaring type StepCorrectionControl.
        /// </summary>
        private ILog log
        {
            get
            {
                if(null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
				    _log = LogManager.GetLogger(moduleName);
                }

                return _log;
            }
        }

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // A transparent background lets the parent's background show through.
            BackColor = System.Drawing.Color.Transparent;
            // The global message sources are subscribed to in Load rather than here, so nothing is
            // received before the control loads; Disposed removes the subscriptions again.
            Load += new EventHandler(StepCorrectionControl_Load);
            Disposed += new EventHandler(StepCorrectionControl_Disposed);

            Initialize_Layout();
        }

        void StepCorrectionControl_Disposed(object sender, EventArgs e)
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // wrap the same method on the same instance. Without these removals, the singleton
            // processors would keep calling into a disposed control.
            Load -= new EventHandler(StepCorrectionControl_Load);
            Disposed -= new EventHandler(StepCorrectionControl_Disposed);
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= new Callback_LCDRelativeDataChanged(Instance_Event_LCDRelativeDataChanged);
        }

        void StepCorrectionControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += new Callback_LCDRelativeDataChanged(Instance_Event_LCDRelativeDataChanged);
        }

        /// <summary>
        /// Runs on the caller's thread, so each case only queues the change to the UI thread. Other
        /// data types are ignored, and the result is true in every case.
        /// </summary>
        private bool Instance_Event_LCDRelativeDataChanged(
            IntPtr customParam, 
            ELCDDataType dataType, 
            IntPtr dataBuffer, 
            int dataBufferLen)
        {
            switch (dataType)
            {
                case ELCDDataType.CaliStep_Increase:
                    {
                        this.StepCorrection_Increase_UIThread();
                        break;
                    }

                case ELCDDataType.CaliStep_Decrease:
                    {
                        StepCorrection_Decrease_UIThread();
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Decrease counterpart of StepCorrection_Increase_UIThread, queued the same way.
        /// </summary>
        private void StepCorrection_Decrease_UIThread()
        {
            MethodInvoker method = delegate
            {
                this.StepCorrection_Decrease();
            };

            this.BeginInvoke_Custom(method);
        }

        /// <summary>
        /// This runs whether or not the box is enabled. Unlike StepCorrection_Set, it leaves the
        /// NotifyDP handler attached, so any ValueChanged raised here sends the new value to
        /// DPDataDefinitionDLL and posts StepCorrectDetailNozzle_Changed.
        /// </summary>
        private void StepCorrection_Decrease()
        {
            decimal val = StepCorrection_NmericUpDown.Value;
            // For example, 12 becomes 11 before it is handed to NumericUpDown_SetValue.
            val = val - 1;

            StepCorrection_NmericUpDown.NumericUpDown_SetValue(val);
        }

        /// <summary>
        /// 需要在UI线程执行
        /// </summary>
        private void StepCorrection_Increase_UIThread()
        {
            // The delegate reads the box only when it runs on the UI thread, not when the LCD
            // request arrives, so two quick requests step the value twice.
            MethodInvoker method = delegate
            {
                this.StepCorrection_Increase();
            };

            this.BeginInvoke_Custom(method);
        }

        private void StepCorrection_Increase()
        {
            // Like StepCorrection_Decrease, this runs even while the box is disabled and keeps the
            // NotifyDP handler attached. A value of 5 becomes 6, which is sent to
            // DPDataDefinitionDLL if ValueChanged fires.
            decimal val = StepCorrection_NmericUpDown.Value;
            val = val + 1;

            StepCorrection_NmericUpDown.NumericUpDown_SetValue(val);
        }
        
        #region Event Handler
        
        /// <summary>
        /// Always reports the message as handled; the int from MessageProc is discarded.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        /// <summary>
        /// Editing is open only from Print_Start until transport to the start position or
        /// the next page. Print_End leaves the state as it is, and other messages are
        /// ignored.
        /// </summary>
        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.Print_Start:
                    // Enabling is queued before the reload, so the box is already enabled when the
                    // stored value is written into it.
                    Update_StepEnable_UIThread(true);
                    Update_DpValue_2_UI_UIThread();
                    break;
                // Both transport messages only disable the box; its value is left unchanged.
                case EMessageIdType.TransportingToBeginPos:
                case EMessageIdType.AddPage_Printing_2_PrintNext:
                    Update_StepEnable_UIThread(false);
                    break;
                case EMessageIdType.Print_End:
                    break;
            }


            // The result is 0 for every message, including ignored ones.
            return 0;
        }

        private void Update_DpValue_2_UI_UIThread()
        {
            // Queued because it writes to a control, and messages are handled on the caller's
            // thread.
            MethodInvoker method = delegate
            {
                this.Update_DpValue_2_UI();
            };

            this.BeginInvoke_Custom(method);
        }
        
        /// <summary>
        /// 更新过程校正值到UI控件
        /// </summary>
        private void Update_DpValue_2_UI()
        {
            // The int is passed on unchanged; fitting it to the box's -999 to 999 range is left to
            // NumericUpDown_SetValue.
            int dpValue = DPDataDefinitionDLL.StepCorrectDetailNozzle_Get();

            StepCorrection_Set(dpValue);
        }

        private void Update_StepEnable_UIThread(bool enable)
        {
            // Captures enable, so each queued call applies the state that was current when its
            // message arrived, in queue order.
            MethodInvoker method = delegate
            {
                this.Update_StepEnable(enable);
            };

            this.BeginInvoke_Custom(method);
        }

        /// <summary>
        /// 更新步进可用状态
        /// </summary>
        /// <param name="enable"></param>
        private void Update_StepEnable(bool enable)
        {
            // Only the spin box is toggled; the label stays enabled.
            StepCorrection_NmericUpDown.Enabled = enable;
        }

        /// <summary>
        /// The handler is detached while setting, so a value read from DPDataDefinitionDLL is
        /// neither sent back nor announced with StepCorrectDetailNozzle_Changed. The getter attaches it when the
        /// box is built, so after this pair it is attached exactly once.
        /// </summary>
        public void StepCorrection_Set(int stepCorrection)
        {
            this.StepCorrection_NmericUpDown.ValueChanged -= new EventHandler(this.stepCorrection_NmericUpDown_ValueChanged_NotifyDP);
            this.StepCorrection_NmericUpDown.NumericUpDown_SetValue(stepCorrection);
            this.StepCorrection_NmericUpDown.ValueChanged += new EventHandler(this.stepCorrection_NmericUpDown_ValueChanged_NotifyDP);
        }

        #endregion
        
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            // Four columns are declared and two controls are added, so the label and box share the
            // first row, each at its preferred size because neither grabs extra space.
            GridLayout gridLayout = new GridLayout(this, 4);
            gridLayout.SetSpacing(4, 4);

            new GridData(StepCorrection_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false).Layout = gridLayout;
            new GridData(StepCorrection_NmericUpDown, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false).Layout = gridLayout;

            // The control takes the grid's preferred size, so it just fits the two controls.
            this.Size = gridLayout.PreferredContainerSize;
        }

        #endregion

        #region UI

        #region Create

        private Label _stepCorrection_Label;
        /// <summary>
        /// 步进校正 标签
        /// </summary>
        public Label StepCorrection_Label
        {
            get
            {
                if (null == _stepCorrection_Label)
                {                    
                    _stepCorrection_Label = new Label();
                    
                    // Localized text is set before the size is fitted to it with the global font.
                    _stepCorrection_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step_Correction);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepCorrection_Label);
                }


                return _stepCorrection_Label;
            }
        }

        private NumericUpDown _stepCorrection_NmericUpDown;
        /// <summary>
        /// 步进校正 控件
        /// </summary>
        public NumericUpDown StepCorrection_NmericUpDown
        {
            get
            {
                if (null == _stepCorrection_NmericUpDown)
                {
                    _stepCorrection_NmericUpDown = new NumericUpDown();
                    // Stays disabled until a Print_Start message enables it.
                    _stepCorrection_NmericUpDown.Enabled = false;
                    // Range -999 to 999; DecimalPlaces stays at its default of zero, so the user
                    // enters whole numbers.
                    _stepCorrection_NmericUpDown.Minimum = -999;
                    _stepCorrection_NmericUpDown.Maximum = 999;
                    _stepCorrection_NmericUpDown.TextAlign = HorizontalAlignment.Center;
                    // The initial zero is set before the handler below is attached, so it is not
                    // sent to DPDataDefinitionDLL.
                    _stepCorrection_NmericUpDown.NumericUpDown_SetValue(0);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepCorrection_NmericUpDown);

                    // Widens the box by 20 pixels beyond its font-fitted width.
                    _stepCorrection_NmericUpDown.Width += 20;

                    _stepCorrection_NmericUpDown.ValueChanged += new EventHandler(this.stepCorrection_NmericUpDown_ValueChanged_NotifyDP);
                }

                return _stepCorrection_NmericUpDown;
            }
        }

        /// <summary>
        /// sender is the spin box itself, because the handler is attached only to it; the cast to
        /// int drops any fraction.
        /// </summary>
        private void stepCorrection_NmericUpDown_ValueChanged_NotifyDP(object sender, EventArgs e)
        {
            // A rejected value is logged and thrown to whatever changed the box.
            // StepCorrectDetailNozzle_Changed is posted only after a successful set.
            if (!DPDataDefinitionDLL.StepCorrectDetailNozzle_Set((int)(sender as NumericUpDown).Value))
            {
                string message = "DataProcessKernelDLL.StepCorrectDetailNozzle_Set(...) failure.";
                log.Error(message);
                throw new Pelvilia.Common.Tools.CustomApplicationException(message);
            }
            // Posted with a zero pointer and zero length, so it carries only the message id.
            CommonMessageDLL.PostMessage(EMessageIdType.StepCorrectDetailNozzle_Changed, IntPtr.Zero, 0);
        }
        #endregion

        #endregion

        #region Component

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// base.Dispose raises Disposed, whose handler removes the message subscriptions made in
        /// Load.
        /// </summary>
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

        #endregion
    }
}
