/*
 * A WinForms control shows up to three buttons in one horizontal row: apply, print, and
 * apply-and-print. The apply and print buttons are enabled or disabled from the printer state. The
 * constructor stores which buttons to show, then lays the chosen buttons out and sizes the control
 * to fit them. While loaded, the control listens to MsgProcessor messages, and printer-status
 * messages lead to a button refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationApplyPrintButtonControl : UserControl
    {
        #region Constructor

        private bool _showApply = true;
        private bool _showPrint = true;
        private bool _showApplyAndPrint = true;

        public CalibrationApplyPrintButtonControl(bool showApply, bool showPrint, bool showApplyAndPrint)
        {
            InitializeComponent();

            // These flags must be set before Initialize, because Initialize_Layout reads them
            // once. Changing the properties later only stores the value and does not rebuild the
            // row.
            ShowApply = showApply;
            ShowPrint = showPrint;
            ShowApplyAndPrint = showApplyAndPrint;

            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            // Subscribing in Load and unsubscribing in Disposed ties the message callback to the
            // control's lifetime.
            Load += new EventHandler(CalibrationApplyPrintButtonControl_Load);
            Disposed += new EventHandler(CalibrationApplyPrintButtonControl_Disposed);

            // 위치설정
            Initialize_Layout();
        }

        private void CalibrationApplyPrintButtonControl_Disposed(object sender, EventArgs e)
        { 
            // A new delegate built over the same instance method compares equal to the one added
            // in Load, so this removes that subscription.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        private void CalibrationApplyPrintButtonControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);

            // Querying the current status right away sets the buttons correctly before any status
            // message arrives.
            PrinterStatusChanged(PrinterStatusDLL.PrinterStatus_Get());
        }

        /// <summary>
        /// Always returns true; the int returned by MessageProc is discarded.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }

        /// <summary>
        /// Only PrinterStatus messages are handled; any other message id passes through and returns
        /// 0.
        /// </summary>
        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // PtrToStructure copies the native buffer into a managed
                        // SPrinterStatusData; of its fields, only printerStatus is read.
                        SPrinterStatusData cd = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));

                        PrinterStatusChanged(ref cd);
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Holds the last status set by either PrinterStatusChanged overload, whether from the
        /// initial query or a message.
        /// </summary>
        EPrinterStatus _printerStatusType;
        public EPrinterStatus PrinterStatusType 
        {
            get { return _printerStatusType; }
            set { _printerStatusType = value; }
        }

        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            PrinterStatusType = detailInfo.printerStatus;
            // The status is stored at once, and the button refresh is handed to
            // StaticHelper.BeginInvoke_Custom with this control as the target.
            StaticHelper.BeginInvoke_Custom(this, new MethodInvoker(() =>
                {
                    UpdateUI_PrinterStatusChanged();
                }));

            return 0;
        }

        private int PrinterStatusChanged(EPrinterStatus printerStatus)
        {
            PrinterStatusType = printerStatus;
            StaticHelper.BeginInvoke_Custom(this, new MethodInvoker(() =>
            {
                UpdateUI_PrinterStatusChanged();
            }));

            return 0;
        }

        private void UpdateUI_PrinterStatusChanged()
        {
            // Enablement comes from CanPrint_Get, not from the stored PrinterStatusType. Reading
            // Button_Print and Button_Apply creates them even if they were left out of the layout.
            bool canPrint = PWCControllerDLL.CanPrint_Get();

            Button_Print.Enabled = canPrint;
            Button_Apply.Enabled = canPrint;
        }

        private void Initialize_Layout()
        {
            // 레이아웃 
            RowLayout rowLayout = new RowLayout(this, Orientation.Horizontal);
            rowLayout.SetSpacing(4, 4);
            // Only the buttons whose flag is true get a RowData attached to rowLayout. For
            // example, with showPrint false the row holds Apply and Apply_And_Print.
            if (ShowApply)
            {
                RowData rd = new RowData(Button_Apply);
                rd.Layout = rowLayout;
            }
            if (ShowPrint)
            {
                RowData rd = new RowData(Button_Print);
                rd.Layout = rowLayout;
            }
            if (ShowApplyAndPrint)
            {
                RowData rd = new RowData(Button_ApplyPrint);
                rd.Layout = rowLayout;
            }
            // The control takes the layout's preferred size, so it is as large as the buttons that
            // were added plus their spacing.
            Size = rowLayout.PreferredContainerSize;
        }
        #endregion

        #region Properties

        public bool ShowApply
        {
            get { return _showApply; }
            set { _showApply = value; }
        }
        public bool ShowPrint
        {
            get { return _showPrint; }
            set { _showPrint = value; }
        }
        public bool ShowApplyAndPrint
        {
            get { return _showApplyAndPrint; }
            set { _showApplyAndPrint = value; }
        }        
        #endregion

        #region Controls
        private Button _button_Apply;
        /// <summary>
        /// Each button is created lazily on first access, with localized text and font-adjusted
        /// size, and the same instance is returned afterwards.
        /// </summary>
        public Button Button_Apply
        {
            get
            {
                if (_button_Apply == null)
                {
                    _button_Apply = new Button();
                    _button_Apply.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Apply);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Apply);
                }
                return _button_Apply;
            }
        }
        private Button _button_Print;
        public Button Button_Print
        {
            get
            {
                if (_button_Print == null)
                {
                    _button_Print = new Button();
                    _button_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Print);
                }
                return _button_Print;
            }
        }
        private Button _button_ApplyPrint;
        public Button Button_ApplyPrint
        {
            get
            {
                if (_button_ApplyPrint == null)
                {
                    _button_ApplyPrint = new Button();
                    _button_ApplyPrint.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Apply_And_Print);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_ApplyPrint);
                }
                return _button_ApplyPrint;
            }
        }        
        #endregion

        #region Component
        private IContainer components;

        /// <summary>
        /// Disposes the components container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets AutoScaleMode to Font; Initialize later replaces Font with the global font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
