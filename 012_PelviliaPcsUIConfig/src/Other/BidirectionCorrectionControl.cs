/*
 * A user control for editing a bidirectional correction value. It shows a label beside a numeric
 * up-down that starts disabled. On Load it subscribes to two singleton event sources. A
 * BidirectCali_Open message enables the up-down, but only in Bidirection X scan mode, and loads
 * the device value into it. BidirectCali_Close disables it. LCD increase and decrease events step
 * the value by one while the up-down is enabled. Each UI change is queued through
 * StaticHelper.BeginInvoke_Custom. Every ValueChanged writes the value back through
 * DPDataDefinitionDLL and posts BiDirCali_Left2Right_Changed. The subscriptions are removed when
 * the control is disposed.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Other
{
    public partial class BidirectionCorrectionControl : UserControl
    {
        #region member var
        /// <summary>
        /// Backing field for the log property; it stays null until the first log call.
        /// </summary>
        ILog _log;
        #endregion

        #region constructor
        public BidirectionCorrectionControl()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region prop
        /// <summary>
        /// Creates the logger on first use. Inside this getter,
        /// MethodBase.GetCurrentMethod().DeclaringType is this class, so the logger is named after
        /// BidirectionCorrectionControl.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }

                return _log;
            }
        }
        #endregion

        #region override
        #endregion

        /// <summary>
        /// Runs from the constructor after InitializeComponent. It hooks Load and Disposed, then
        /// builds the layout, which creates the label and up-down through their lazy properties.
        /// </summary>
        private void Initialize()
        {
            this.BackColor = System.Drawing.Color.Transparent;

            // The global message and LCD subscriptions are made only in the Load handler, so a
            // control that is never loaded never registers with the singletons.
            this.Load += (BidirectionCorrectionControl_Load);
            this.Disposed += (BidirectionCorrectionControl_Disposed);

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Four-column grid. Only two cells are added, so the label and the up-down sit side by
            // side in the first two columns.
            GridLayout layout_Root = new GridLayout(this, (int)4);
            {
                layout_Root.SetSpacing(4, 4);

                new GridData(BidirectionCorrection_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout_Root;
                new GridData(BidirectionCorrection_NmericUpDown, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout_Root;
            }
            // The control takes the size the grid computes, so font-driven size changes of the
            // children carry through to it.
            this.Size = layout_Root.PreferredContainerSize;
        }

        /// <summary>
        /// Detaches both own handlers and both singleton subscriptions. Otherwise the singletons
        /// would keep referencing this control and keep calling into it after disposal.
        /// </summary>
        void BidirectionCorrectionControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= (BidirectionCorrectionControl_Load);
            this.Disposed -= (BidirectionCorrectionControl_Disposed);

            MsgProcessor.Instance.Event_Message -= (Instance_Event_Message);
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= (Instance_Event_LCDRelativeDataChanged);
        }
        void BidirectionCorrectionControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += (Instance_Event_Message);
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += (Instance_Event_LCDRelativeDataChanged);
        }
        /// <summary>
        /// Only the two calibration step types act; every other type is ignored. The method returns
        /// true in all cases.
        /// </summary>
        bool Instance_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, int dataBufferLen)
        {
            switch (dataType)
            {
                case ELCDDataType.CaliBidir_Increase:
                    {
                        log.Info(@"ELCDDataType::CaliBidir_Increase");
                        BidirCorrection_Increase_UIThread();
                        break;
                    }
                case ELCDDataType.CaliBidir_Decrease:
                    {
                        log.Info(@"ELCDDataType::CaliBidir_Decrease");
                        BidirCorrection_Decrease_UIThread();
                        break;
                    }
                default: break;
            }

            return true;
        }
        /// <summary>
        /// Queues the decrement on the control's UI thread and returns without waiting for it to
        /// run.
        /// </summary>
        void BidirCorrection_Decrease_UIThread()
        {
            MethodInvoker myInvoker = new MethodInvoker(() =>
            {
                BidirCorrection_Decrease();
            });
            StaticHelper.BeginInvoke_Custom(this, myInvoker);
        }
        void BidirCorrection_Decrease()
        {
            // Enabled acts as the gate, so steps are dropped until an Open message arrives in
            // Bidirection mode. For example, a value of 5 becomes 4. The ValueChanged handler
            // stays attached here, so a stepped value reaches the device just like a user edit.
            if (BidirectionCorrection_NmericUpDown.Enabled)
            {
                decimal valueTmp = BidirectionCorrection_NmericUpDown.Value - System.Decimal.One;
                StaticHelper.NumericUpDown_SetValue(BidirectionCorrection_NmericUpDown, valueTmp);
            }
            else
            {
                log.Info(@"can not change bidirectionCali");
            }
        }
        /// <summary>
        /// Same pattern as the decrease path: the step is queued to the UI thread and the caller
        /// does not wait.
        /// </summary>
        void BidirCorrection_Increase_UIThread()
        {
            MethodInvoker myInvoker = new MethodInvoker(() =>
            {
                BidirCorrection_Increase();
            });
            StaticHelper.BeginInvoke_Custom(this, myInvoker);
        }
        /// <summary>
        /// Mirror of BidirCorrection_Decrease with +1. For example, 5 becomes 6, but only while the
        /// up-down is enabled.
        /// </summary>
        void BidirCorrection_Increase()
        {
            if (BidirectionCorrection_NmericUpDown.Enabled)
            {
                decimal valueTmp = BidirectionCorrection_NmericUpDown.Value + System.Decimal.One;
                StaticHelper.NumericUpDown_SetValue(BidirectionCorrection_NmericUpDown, valueTmp);
            }
            else
            {
                log.Info(@"can not change bidirectionCali");
            }
        }

        /// <summary>
        /// The int from MessageProc is discarded; the handler always reports true.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }
        /// <summary>
        /// On Open, the enable update is queued before the value load, so both run on the UI thread
        /// in that order. Close only disables and leaves the shown value as it is.
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.BidirectCali_Open:
                    {
                        Update_BidirectionEnable_UIThread(true);
                        Update_DpValue_2_UI_UIThread();

                        break;
                    }
                case EMessageIdType.BidirectCali_Close:
                    {
                        Update_BidirectionEnable_UIThread(false);
                        break;
                    }
                default:
                    break;
            }

            return 0;
        }
        void Update_BidirectionEnable_UIThread(bool enable)
        {
            MethodInvoker myInvoker = new MethodInvoker(() =>
            {
                Update_BidirectionEnable(enable);
            });
            StaticHelper.BeginInvoke_Custom(this, myInvoker);
        }
        /// <summary>
        /// The scan mode is read when this runs on the UI thread. If it is not Bidirection, an Open
        /// message still leaves the up-down disabled.
        /// </summary>
        void Update_BidirectionEnable(bool enable)
        {
            BidirectionCorrection_NmericUpDown.Enabled = enable && GlobalConfigDLL.XScanMode_Get() == EScanMode_X.Bidirection;
        }

        void Update_DpValue_2_UI_UIThread()
        {
            MethodInvoker myInvoker = new MethodInvoker(() =>
            {
                Update_DpValue_2_UI();
            });
            StaticHelper.BeginInvoke_Custom(this, myInvoker);
        }
        /// <summary>
        /// Reads the left-to-right calibration as a float, logs it and shows it without notifying
        /// the device.
        /// </summary>
        void Update_DpValue_2_UI()
        {
            float biDirCali = DPDataDefinitionDLL.BiDirCali_Left2Right_Get();
            log.Info(@"Update_DpValue_2_UI : biDirCali = " + biDirCali.ToString());
            BidirectionCorrection_Set(biDirCali);
        }
        void BidirectionCorrection_Set(float biDirCali)
        {
            // The handler is detached while the device value is loaded. Without this, loading
            // would write the same value back and post another BiDirCali_Left2Right_Changed.
            this.BidirectionCorrection_NmericUpDown.ValueChanged -= (bidirectionCorrection_NmericUpDown_ValueChanged_NotifyDP);
            // The float is cast to decimal before being set, because the up-down's range and value
            // are decimals.
            StaticHelper.NumericUpDown_SetValue(this.BidirectionCorrection_NmericUpDown, (decimal)biDirCali);
            this.BidirectionCorrection_NmericUpDown.ValueChanged += (bidirectionCorrection_NmericUpDown_ValueChanged_NotifyDP);
        }

        #region control
        /// <summary>
        /// Created on first access, which is during Initialize_Layout.
        /// </summary>
        Label _bidirectionCorrection_Label;
        public Label BidirectionCorrection_Label
        {
            get
            {
                if (_bidirectionCorrection_Label == null)
                {
                    _bidirectionCorrection_Label = new Label();
                    // The text comes from the localized string resource, not a literal.
                    _bidirectionCorrection_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bidirection_Correction);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirectionCorrection_Label);
                }

                return _bidirectionCorrection_Label;
            }
        }

        /// <summary>
        /// Created on first access; the ValueChanged handler is attached exactly once, here.
        /// </summary>
        NumericUpDown _bidirectionCorrection_NmericUpDown;
        public NumericUpDown BidirectionCorrection_NmericUpDown
        {
            get
            {
                if (_bidirectionCorrection_NmericUpDown == null)
                {
                    _bidirectionCorrection_NmericUpDown = new NumericUpDown();
                    // Starts disabled; only Update_BidirectionEnable turns it on.
                    _bidirectionCorrection_NmericUpDown.Enabled = false;
                    // The allowed range is -999 to 999.
                    _bidirectionCorrection_NmericUpDown.Minimum = System.Decimal.MinusOne * (decimal)999;
                    _bidirectionCorrection_NmericUpDown.Maximum = (decimal)999;
                    _bidirectionCorrection_NmericUpDown.TextAlign = HorizontalAlignment.Center;
                    StaticHelper.NumericUpDown_SetValue(_bidirectionCorrection_NmericUpDown, 0);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirectionCorrection_NmericUpDown);
                    // Widens the box by 20 pixels beyond the width that the font adjustment
                    // produced.
                    _bidirectionCorrection_NmericUpDown.Width = _bidirectionCorrection_NmericUpDown.Width + (int)20;
                    _bidirectionCorrection_NmericUpDown.ValueChanged += (bidirectionCorrection_NmericUpDown_ValueChanged_NotifyDP);
                }

                return _bidirectionCorrection_NmericUpDown;
            }
        }
        /// <summary>
        /// Runs for user edits and for LCD steps, but not during BidirectionCorrection_Set. It
        /// writes the value as a float and posts a change message with no payload.
        /// </summary>
        void bidirectionCorrection_NmericUpDown_ValueChanged_NotifyDP(object sender, EventArgs e)
        {
            log.Info(@"bidirectionCorrection_NmericUpDown_ValueChanged_NotifyDP");

            DPDataDefinitionDLL.BiDirCali_Left2Right_Set((float)(sender as NumericUpDown).Value);
            CommonMessageDLL.PostMessage(EMessageIdType.BiDirCali_Left2Right_Changed, IntPtr.Zero, 0);
        }
        #endregion
    }
}
