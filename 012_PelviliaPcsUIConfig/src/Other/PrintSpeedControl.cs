/*
 * Shows a combo box for the global print speed mode (Low, Middle, High) and stores the user's pick
 * through GlobalConfigDLL.PrintSpeedMode_Set. The combo follows two kinds of printer messages:
 * MsgProcessor's PrinterStatus messages decide whether it is enabled, and LCDMsgProcessor's
 * PrintSpeed data moves its selection. Both handlers copy their buffer into a managed struct, then
 * hand the UI work to BeginInvoke_Custom. The subscriptions are made in Load and removed in
 * Disposed. The label and combo are created lazily, first while the layout is built in the
 * constructor.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using static Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// No selected job is involved here, so printer status alone decides whether the combo is
    /// enabled.
    /// </summary>
    public class PrintSpeedControl : UserControl
    {
        Label _speed_Label = null;
        ComboBoxEx _speed_Control = null;
        private System.ComponentModel.IContainer components = null;

        public PrintSpeedControl()
        {
            InitializeComponent();
            // InitializeComponent runs first, so Initialize's AutoScaleMode.None wins over the
            // Font mode.
            Initialize();
        }

        void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Load += PrintSpeedControl_Load;
            this.Disposed += PrintSpeedControl_Disposed;
            Initialize_Layout();
        }

        void PrintSpeedControl_Disposed(object sender, EventArgs e)
        {
            // Removes both handlers so the singleton processors keep no reference to the disposed
            // control.
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= Instance_Event_LCDRelativeDataChanged;
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }
        void PrintSpeedControl_Load(object sender, EventArgs e)
        {
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += Instance_Event_LCDRelativeDataChanged;
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
            // Queues an enabled state from the status read now, rather than waiting for the next
            // status message.
            Update_PrintSpeedControlEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
        }
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            // Returns true for every message.
            return true;
        }
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            switch (messageId)
            {
                // Only PrinterStatus is read. Other message ids are ignored.
                case EMessageIdType.PrinterStatus:
                    {
                        SPrinterStatusData printerStatusData = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        PrinterStatusChanged(ref printerStatusData);
                    }
                    break;
            }
            return 0;
        }
        int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            Update_PrintSpeedControlEnable_UIThread(detailInfo.printerStatus);
            return 0;
        }
        void Update_PrintSpeedControlEnable_UIThread(EPrinterStatus ps)
        {
            MethodInvoker method = delegate
            {
                Update_PrintSpeedControlEnable(ps);
            };
            this.BeginInvoke_Custom(method);
        }
        void Update_PrintSpeedControlEnable(EPrinterStatus ps)
        {
            // Printing_Pause, Printing and UpdateFirmware lock the combo. Any other status enables it.
            Boolean enable = false;
            switch (ps)
            {
                case EPrinterStatus.Printing_Pause:
                case EPrinterStatus.Printing:
                case EPrinterStatus.UpdateFirmware:
                    enable = false;
                    break;
                default:
                    enable = true;
                    break;
            }
            this.Speed_Control.Enabled = enable;
        }

        bool Instance_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, Int32 dataBufferLen)
        {
            switch (dataType)
            {
                // Only PrintSpeed data reaches the combo. The caller discards the bool result, so
                // a rejected buffer changes nothing and reports nothing.
                case ELCDDataType.PrintSpeed:
                    Update_PrintSpeed_UIThread(dataBuffer, dataBufferLen);
                    break;
            }
            return true;
        }
        bool Update_PrintSpeed_UIThread(IntPtr dataBuffer, Int32 dataBufferLen)
        {
            // A null buffer, or a length different from SLcdPrintSpeedData's marshalled size (e.g.
            // 0 bytes), returns false before any read.
            if (dataBuffer == IntPtr.Zero)
            {
                return false;
            }
            if (dataBufferLen != System.Runtime.InteropServices.Marshal.SizeOf(typeof(SLcdPrintSpeedData)))
            {
                return false;
            }
            // PtrToStructure copies the data now, so the queued delegate works on curData and
            // never touches dataBuffer.
            SLcdPrintSpeedData curData = (SLcdPrintSpeedData)System.Runtime.InteropServices.Marshal.PtrToStructure(dataBuffer, typeof(SLcdPrintSpeedData));
            MethodInvoker method = delegate
            {
                Update_PrintSpeed(curData);
            };
            this.BeginInvoke_Custom(method);
            return true;
        }

        void Update_PrintSpeed(SLcdPrintSpeedData curData)
        {
            // The change handler stays attached here. When the LCD value selects a different item,
            // SelectedValueChanged fires and that value also goes to PrintSpeedMode_Set.
            this.Speed_Control.SelectedItem = new Value_vs_DisplayName(curData.type, "");
        }

        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            {
                // Reading Speed_Label and Speed_Control here creates both during construction.
                GridData gd = new GridData(Speed_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
                gd = new GridData(Speed_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            }
            this.Size = gridLayout.PreferredContainerSize;
        }
        public Label Speed_Label
        {
            get
            {
                if (_speed_Label == null)
                {
                    _speed_Label = new Label() { Text = LocalString_StringResource_Get_W(EStringResourceId.Speed) };
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Label);//fontSize
                }
                return _speed_Label;
            }
        }

        ComboBoxEx Speed_Control
        {
            get
            {
                if (_speed_Control == null)
                {
                    {
                        _speed_Control = new ComboBoxEx();
                        // Enabled keeps its default until the status update queued in Load runs.
                        _speed_Control.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        _speed_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        {
                            EPrintSpeedMode enumValue1;
                            enumValue1 = EPrintSpeedMode.Low;
                            this._speed_Control.Items.Add(new Value_vs_DisplayName(enumValue1, LocalString_StringResource_Get_W(EStringResourceId.Low)));
                            enumValue1 = EPrintSpeedMode.Middle;
                            this._speed_Control.Items.Add(new Value_vs_DisplayName(enumValue1, LocalString_StringResource_Get_W(EStringResourceId.Middle)));
                            enumValue1 = EPrintSpeedMode.High;
                            this._speed_Control.Items.Add(new Value_vs_DisplayName(enumValue1, LocalString_StringResource_Get_W(EStringResourceId.High)));
                            // The initial selection comes from the global speed mode. It is set
                            // before the handler is attached, so it is not written back.
                            this._speed_Control.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.PrintSpeedMode_Get(), "");
                        }
                        _speed_Control.SelectedValueChanged += _speedControl_SelectedValueChanged;
                        GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Control);
                    }
                }
                return _speed_Control;
            }
        }

        void _speedControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // Casts the chosen item's Value to EPrintSpeedMode and writes it to the global
            // setting.
            GlobalConfigDLL.PrintSpeedMode_Set((EPrintSpeedMode)((sender as ComboBoxEx).SelectedItem as Value_vs_DisplayName).Value);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container from InitializeComponent is disposed here. Event handlers are
            // removed in the Disposed handler.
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
