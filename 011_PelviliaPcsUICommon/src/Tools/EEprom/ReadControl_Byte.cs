/*
 * Shows a small panel that reads one EEprom byte at a chosen address and displays it, and keeps
 * the panel enabled only while the printer reports Ready. The constructor builds the group box and
 * its lazily created child controls. Load takes the current status from PrinterStatusDLL and then
 * subscribes to the MsgProcessor message event, and Disposed removes that subscription. Each
 * PrinterStatus message is unpacked from its unmanaged buffer into PrinterStatusType, whose setter
 * queues a change of Enabled through StaticHelper.BeginInvoke_Custom. The Read button passes the
 * address to Command_CommonDLL.EEprom_Read and puts the returned byte in the value box.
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
    /// Byte 타입으로 EEprom을 읽음
    /// </summary>
    public partial class ReadControl_Byte : UserControl
    {
        /// <summary>
        /// Last printer status seen, either from the query in Load or from a later PrinterStatus
        /// message; it is written only through PrinterStatusType, so each change also refreshes
        /// Enabled.
        /// </summary>
        private EPrinterStatus _printerStatusType;
                
        /// <summary>
        /// The child controls and layout exist once the constructor returns, while status tracking
        /// and message handling begin only at Load.
        /// </summary>
        public ReadControl_Byte()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Load and Disposed are paired so that the MsgProcessor subscription lasts only from
            // first load until disposal.
            this.Load += new EventHandler(ReadControl_Byte_Load);
            this.Disposed += new EventHandler(ReadControl_Byte_Disposed);

            Initialize_Layout();
        }

        private void ReadControl_Byte_Disposed(object sender, EventArgs e)
        {
            // A new delegate still removes the earlier subscription, because delegates with the
            // same target and method compare equal; without this the MsgProcessor singleton would
            // keep calling into a disposed control.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        private void ReadControl_Byte_Load(object sender, EventArgs e)
        {
            // 인쇄기 상태
            this.PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get();
            // The status is fetched before subscribing, so the panel starts from the current
            // printer state and not from the field's default value.
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
        }

        /// <summary>
        /// 인쇄기 시리얼 상태 이벤트 처리
        /// </summary>
        private bool Instance_Event_Message(System.IntPtr customParam, EMessageIdType messageId, System.IntPtr messageBuffer, uint messageBufferLen)
        {
            // The result of MessageProc is not used; the callback answers true for every message
            // id.
            this.MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }
        /// <summary>
        /// 메세지 처리 함수
        /// </summary>
        private int MessageProc(EMessageIdType messageId, System.IntPtr messageBuffer, uint messageBufferLen)
        {
            // Only PrinterStatus is handled. Every other message id is ignored and still
            // returns 0.
            switch (messageId)
            {
                // 인쇄기 상태
                case EMessageIdType.PrinterStatus:
                    {
                        // Copies the unmanaged buffer into a managed SPrinterStatusData;
                        // messageBufferLen is not consulted, so the struct layout alone decides
                        // how many bytes are read.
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
            // Assigned through the property rather than the field, so the enable state follows the
            // new status.
            this.PrinterStatusType = detailInfo.printerStatus;  
            
            return 0;
        }

        /// <summary>
        /// Enable 속성을 UI 쓰레드로 갱신
        /// </summary>
        private void UpdateEnable_UIThread()
        {            
            // The update goes to StaticHelper.BeginInvoke_Custom with this control instead of
            // setting Enabled directly, because the setter is reached both from Load and from the
            // message callback.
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
            // Any status other than Ready disables the whole panel, and with it the address
            // box, value box and Read button.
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
                // Every assignment queues a refresh, even when the value is unchanged.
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
            gb.Text = "Read EEprom";            

            // Two grid columns; the controls are attached in the order Address_Label,
            // Address_Control, Read_Button, Value_Control.
            const int groupBox_Column = 2;
            GridLayout layout = new GridLayout(gb, groupBox_Column);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // Reading Address_Label here is its first use, so this and the following property
            // reads create all four child controls during the constructor.
            GridData gdata_Address_Label = new GridData(Address_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            // The GridData locals are not kept; each is tied to the grid only through this Layout
            // assignment.
            gdata_Address_Label.Layout = layout;
            GridData gdata_Address_Control = new GridData(Address_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Address_Control.Layout = layout;

            GridData gdata_Read_Button = new GridData(Read_Button, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Read_Button.Layout = layout;
             

            GridData gdata_Value_Control = new GridData(Value_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            gdata_Value_Control.Layout = layout;

            // 컨트롤들의 사이즈를 감안 컨테이너 크키 조절 그 다음 컨트롤 부모 관계 최종 설정
            gb.ClientSize = layout.PreferredContainerSize;
            // The client size is set first so that gb.Size includes the border and caption; the
            // user control takes that outer size before the box is docked to fill it.
            this.Size = gb.Size;
            gb.Dock = DockStyle.Fill;
            this.Controls.Add(gb);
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
                    // The range 0 to 65535 matches ushort, so the (ushort) cast in the click
                    // handler keeps the value; an address of 300 is sent as 300.
                    _address_Conrol.Maximum = ushort.MaxValue;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_address_Conrol);
                }

                return _address_Conrol;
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
                    // The range -1 to 256 covers every byte value 0 to 255, so showing a read
                    // result never raises NumericUpDown's out-of-range exception.
                    _value_Conrol.Minimum = -1;
                    _value_Conrol.Maximum = 256;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_value_Conrol);
                }

                return _value_Conrol;
            }
        }

        private Button _read_Button;
        /// <summary>
        /// Read Button
        /// </summary>
        public Button Read_Button
        {
            get
            {
                if (_read_Button == null)
                {
                    _read_Button = new Button();
                    _read_Button.Text = "Read";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_read_Button);
                    // The handler is attached only in the creation branch, so later reads of the
                    // property do not attach it again.
                    _read_Button.Click += new EventHandler(_read_Button_Click);
                }

                return _read_Button;
            }
        }
        /// <summary>
        /// EEprom in 1 byte
        /// </summary>
        private void _read_Button_Click(object sender, EventArgs e)
        {
            byte readData;
            // The address box range keeps the ushort cast exact; 1000 and IntPtr.Zero are passed
            // as fixed arguments.
            Command_CommonDLL.EEprom_Read((ushort)Address_Control.Value, 1000, IntPtr.Zero, out readData);
            // The byte from the out parameter is widened to decimal and placed in the value box.
            Value_Control.Value = (decimal)readData;
        }
    }
}
