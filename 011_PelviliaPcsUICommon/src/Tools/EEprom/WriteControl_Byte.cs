/*
 * Shows a small panel that writes one byte to EEprom at a chosen address, and keeps the panel
 * enabled only while the printer reports Ready. The constructor builds the group box and its
 * lazily created labels, number boxes and button. Load reads the current status from
 * PrinterStatusDLL and then subscribes to the MsgProcessor message event; Disposed removes that
 * subscription. PrinterStatus messages are unpacked into PrinterStatusType, whose setter queues an
 * Enabled update through StaticHelper.BeginInvoke_Custom. The Write button sends the address and
 * value boxes to Command_CommonDLL.EEprom_Write.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Common.Tools.EEprom
{
    /// <summary>
    /// Byte 타입으로 EEprom을 쓰기
    /// </summary>
    public partial class WriteControl_Byte : UserControl
    {
        /// <summary>
        /// Last printer status seen, from Load or from a PrinterStatus message; it is written only
        /// through PrinterStatusType so that Enabled is refreshed with it.
        /// </summary>
        private EPrinterStatus _printerStatusType;

        /// <summary>
        /// Controls and layout are ready after construction; the printer status is tracked only
        /// from Load onward.
        /// </summary>
        public WriteControl_Byte()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // The Load and Disposed handlers bound the lifetime of the MsgProcessor subscription.
            this.Load += new EventHandler(WriteControl_Byte_Load);
            this.Disposed += new EventHandler(WriteControl_Byte_Disposed);

            Initialize_Layout();
        }

        private void WriteControl_Byte_Disposed(object sender, EventArgs e)
        {
            // Removal works with a fresh delegate because delegates with the same target and
            // method are equal; skipping it leaves the singleton holding a reference to this
            // disposed control.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        private void WriteControl_Byte_Load(object sender, EventArgs e)
        {
            // 인쇄기 상태
            this.PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get();
            // Querying the status before subscribing gives the panel a correct starting state
            // instead of the enum default.
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
        }

        /// <summary>
        /// 인쇄기 시리얼 상태 이벤트 처리
        /// </summary>
        private bool Instance_Event_Message(System.IntPtr customParam, EMessageIdType messageId, System.IntPtr messageBuffer, uint messageBufferLen)
        {
            // MessageProc's return value is discarded; every message id gets true.
            this.MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }
        /// <summary>
        /// 메세지 처리 함수
        /// </summary>
        private int MessageProc(EMessageIdType messageId, System.IntPtr messageBuffer, uint messageBufferLen)
        {
            // Message ids other than PrinterStatus fall through untouched, and the method
            // returns 0.
            switch (messageId)
            {
                // 인쇄기 상태
                case EMessageIdType.PrinterStatus:
                    {
                        // Marshals the unmanaged buffer into SPrinterStatusData; the buffer length
                        // argument is not checked, so the struct layout sets how much is read.
                        SPrinterStatusData printerStatus = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        this.PrinterStatusChanged(printerStatus);
                        break;
                    }
            }

            return 0;
        }

        /// <summary>
        /// 인쇄기 상태 이벤트  처리 함수
        /// </summary>
        private int PrinterStatusChanged(SPrinterStatusData detailInfo)
        {
            // Uses the property so that the enable state is recomputed.
            this.PrinterStatusType = detailInfo.printerStatus;

            return 0;
        }

        /// <summary>
        /// Enable 속성을 UI 쓰레드로 갱신
        /// </summary>
        private void UpdateEnable_UIThread()
        {
            // The enable change is handed to StaticHelper.BeginInvoke_Custom with this control
            // rather than applied inline, since the setter runs from both Load and the message
            // callback.
            MethodInvoker methodInvoker = new MethodInvoker(delegate
            {
                Update_PropertyEnable();
            });
            StaticHelper.BeginInvoke_Custom(this, methodInvoker);
        }

        /// <summary>
        /// Enable 속성을 갱신
        /// </summary>
        private void Update_PropertyEnable()
        {
            // Unless the printer is Ready, the panel is disabled, and so are the address box,
            // value box and Write button inside it.
            this.Enabled = (this.PrinterStatusType == EPrinterStatus.Ready);
        }
        /// <summary>
        /// 인쇄기 상태
        /// </summary>
        public EPrinterStatus PrinterStatusType
        {
            get
            {
                return _printerStatusType;
            }
            set
            {
                // A refresh is queued on every set, whether or not the value changed.
                _printerStatusType = value;
                // 속성 갱신
                UpdateEnable_UIThread();
            }
        }

        /// <summary>
        /// UI 레이아웃 구성
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox gb = new GroupBox();
            gb.Font = GlobalOption.Instance.Font;
            gb.Text = "Write EEprom";

            // Two columns; controls are attached in the order Address_Label, Address_Control,
            // Value_Label, Value_Control, Write_Button.
            const int groupBox_Column = 2;
            GridLayout layout = new GridLayout(gb, groupBox_Column);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // The first reads of these properties create the child controls, so all five are built
            // inside the constructor.
            GridData gdata_Address_Label = new GridData(Address_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Address_Label.Layout = layout;
            GridData gdata_Address_Control = new GridData(Address_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Address_Control.Layout = layout;

            GridData gdata_Value_Label = new GridData(Value_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Value_Label.Layout = layout;
            GridData gdata_Value_Control = new GridData(Value_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Value_Control.Layout = layout;

            // Unlike the other cells, the button's GridData gets no alignment arguments and so
            // uses the GridData defaults.
            GridData gdata_Write_Button = new GridData(Write_Button);
            gdata_Write_Button.Layout = layout;


            // 컨트롤들의 사이즈를 감안 컨테이너 크키 조절 그 다음 컨트롤 부모 관계 최종 설정
            gb.ClientSize = layout.PreferredContainerSize;
            // ClientSize comes from the layout first so gb.Size then includes border and caption;
            // the user control takes that size before the box is docked to fill it.
            this.Size = gb.Size;
            gb.Dock = DockStyle.Fill;
            this.Controls.Add(gb);
        }
        private Button _write_Button;
        /// <summary>
        /// Write Button
        /// </summary>
        public Button Write_Button
        {
            get
            {
                if (_write_Button == null)
                {
                    _write_Button = new Button();
                    _write_Button.Text = "Write";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_write_Button);
                    // The handler attached here is this class's _read_Button_Click, which performs
                    // the write; it is attached only once, inside the creation branch.
                    _write_Button.Click += new EventHandler(_read_Button_Click);
                }

                return _write_Button;
            }
        }
        /// <summary>
        /// 1 byte EEprom Write
        /// </summary>
        private void _read_Button_Click(object sender, EventArgs e)
        {
            // The value box range 0 to 255 keeps the byte cast exact; a value of 200 becomes the
            // byte 200.
            byte writeData = (byte)Value_Control.Value;
            // The address box range 0 to 65535 keeps the ushort cast exact; 1000 and IntPtr.Zero
            // are passed as fixed arguments.
            Command_CommonDLL.EEprom_Write((ushort)Address_Control.Value, writeData, 1000, IntPtr.Zero);
            // The box is set back to the byte just written, which equals its current value because
            // the cast above is exact.
            Value_Control.Value = (decimal)writeData;
        }
 
        /// <summary>
        /// Created on first read during Initialize_Layout and kept afterward.
        /// </summary>
        private Label _value_Label;
        /// <summary>
        /// Value label
        /// </summary>
        public Label Value_Label
        {
            get
            {
                if (_value_Label == null)
                {
                    _value_Label = new Label();
                    _value_Label.Text = "Value";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_value_Label);
                }

                return _value_Label;
            }
        }
        private NumericUpDown _value_Conrol;
        /// <summary>
        /// Value Control
        /// </summary>
        public NumericUpDown Value_Control
        {
            get
            {
                if (_value_Conrol == null)
                {
                    _value_Conrol = new NumericUpDown();
                    _value_Conrol.Minimum = 0;
                    // This range is what makes the (byte) cast in the click handler safe from
                    // overflow.
                    _value_Conrol.Maximum = 255;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_value_Conrol);
                }

                return _value_Conrol;
            }
        }
        private Label _address_Label;
        /// <summary>
        /// Address label
        /// </summary>
        public Label Address_Label
        {
            get
            {
                if (_address_Label == null)
                {
                    _address_Label = new Label();
                    _address_Label.Text = "Address";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_address_Label);
                }

                return _address_Label;
            }
        }

        private NumericUpDown _address_Conrol;
        /// <summary>
        /// Address Control
        /// </summary>
        public NumericUpDown Address_Control
        {
            get
            {
                if (_address_Conrol == null)
                {
                    _address_Conrol = new NumericUpDown();
                    _address_Conrol.Minimum = 0;
                    // The range 0 to 65535 matches ushort, so the address cast in the click
                    // handler never wraps; 300 is sent as 300.
                    _address_Conrol.Maximum = ushort.MaxValue;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_address_Conrol);
                }

                return _address_Conrol;
            }
        }
    }
}
