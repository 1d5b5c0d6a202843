/*
 * Shows the printer state as a text label, a refresh button that signals the DLL to try opening
 * the board again, and a background that turns red when the DLL reports no auto-report packet. On
 * Load the control renders the DLL's current status, then subscribes to MsgProcessor messages and
 * PrintQueueManager copy-count changes, and Disposed unsubscribes both. MessageProc routes each
 * message id to a status, band-count, percent or board-open handler. Band counts, percent and copy
 * info live in fields that the status text and the queue manager's progress both read. Every
 * label, button or color change is queued to the UI thread through
 * StaticHelper.BeginInvoke_Custom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomButton;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using System.Drawing;
using log4net;
using Pelvilia.Common.Tools;
using System.Runtime.InteropServices;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using System.IO;

namespace Pelvilia.Pcs.UI.Common.StatusManager
{
    // 打印机是否有可读纸包
    public class PrinterStatusControl : UserControl
    {
        private ILog _log = null;
        /// <summary>
        /// Created on first use. GetCurrentMethod inside this getter has PrinterStatusControl as
        /// its declaring type, so the logger is named after this class.
        /// </summary>
        private ILog log { get { if (_log == null) { string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(className); } return _log; } }

        /// <summary>
        /// Holds the last status passed to PrinterStatusChanged.
        /// </summary>
        private EPrinterStatus _printerStatusType;
        private CustomToolbarButton _button_Refresh = null;
        private Label _labelStatus = null;

        private int _printedBandCount = 0;
        /// <summary>
        /// The stored value can be set to zero or below. The TotalBandCount getter clamps it to at
        /// least 1, so percentage divisions never divide by zero.
        /// </summary>
        private int _totalBandCount = 1;    // >0
        private float _printPercent = 0f;
        private PrintTimesRelativeInfo _printTimesRelativeInfo = null;

        public PrinterStatusControl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            this.Load += StatusControl_Load;
            this.Disposed += StatusControl_Disposed;

            this.Initialize_Layout();
            this.Initialize_Timer();
        }

        void StatusControl_Disposed(object sender,EventArgs e)
        {
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
            PrintQueueManager.Instance.Event_CompletedPrintTimes_Changed -= Instance_Event_CompletedPrintTimes_Changed;
        }

        private void StatusControl_Load(object sender, EventArgs e)
        {
            // Builds a status record with no error info from the DLL's current status. The first
            // label therefore shows the plain status name, or a band-count percentage when
            // printing.
            SPrinterStatusData printerStatus = new SPrinterStatusData();
            printerStatus.printerStatus = PrinterStatusDLL.PrinterStatus_Get();
            printerStatus.isFirstReady = false;
            printerStatus.errorInfoType = EErrorInfoType.None;
            printerStatus.appErrorInfoType = EAppErrorInfoType.None;
            this.PrinterStatusChanged(ref printerStatus);
            // Subscribed only after the initial render, so message-driven updates follow it.
            // Disposed removes both handlers.
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
            PrintQueueManager.Instance.Event_CompletedPrintTimes_Changed += Instance_Event_CompletedPrintTimes_Changed;
        }

        private void Instance_Event_CompletedPrintTimes_Changed(object sender, PrintTimesRelativeInfo e)
        {
            // Only stores the info. The label picks up the new copy count at the next percent
            // message, not now.
            PrintTimesRelativeInfo = e;
        }

        private void Initialize_Timer()
        {
            // This timer starts at construction, not at Load, and ticks every 2000 ms until the
            // control is disposed.
            TimerIgnoreRunTime timer = new TimerIgnoreRunTime();
            timer.Interval_Milliseconds = 2000;
            timer.Elapsed += timer_Elapsed;
            timer.AutoReset = true;
            timer.Start();
            this.Disposed += (s, args) => timer.Stop();
        }

        // 断开连接后, 自动背景颜色改红色警告.
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The DLL check runs on the timer thread each tick. Only the color assignment is
            // queued to the UI thread: Transparent when a packet exists, red when none does.
            Color color = Color.Transparent;
            {
                if (!Command_CommonDLL.ExistAutoReportPacket(1000, IntPtr.Zero))
                {
                    color = Color.Red;
                }
            }

            MethodInvoker action = () =>
            {
                BackColor = color;
            };

            StaticHelper.BeginInvoke_Custom(this,action);
        }

        /// <summary>
        /// Returns true regardless of MessageProc's result.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            this.MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        public EPrinterStatus PrinterStatusType
        {
            get { return this._printerStatusType; }
            set { this._printerStatusType = value; }
        }

        /// <summary>
        /// Returns a localized string for the two handled app error types and null for any other.
        /// </summary>
        private string ParseErrorInfo_App(EAppErrorInfoType errorType)
        {
            string errorInfo = null;

            switch (errorType)
            {
                case EAppErrorInfoType.DisachMaxHbNo:
                    errorInfo = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.CM_HiFi51_MaxHeadNoLimite);
                    break;
                case EAppErrorInfoType.RotateSequence:
                    errorInfo = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.WJW_Rotate_Number_Not_1);
                    break;
                default:
                    break;
            }

            return errorInfo;
        }

        /// <summary>
        /// Adds ",n" for each set flag, in ascending order. With flags 2 and 5 set the result is
        /// ",2,5", and with none set it stays null.
        /// </summary>
        private string ParseErrorInfo_Board(SBoardErrorInfo errorInfo)
        {
            string errorId = null;

            if (errorInfo.m_b2_ddr2Overflow)
            {
                errorId += ",2";
            }
            if (errorInfo.m_b3_L2_Rd_DDR2_FIFO_Verr)
            {
                errorId += ",3";
            }
            if (errorInfo.m_b4_L2_Rd_DDR2_FIFO_ZhenTou)
            {
                errorId += ",4";
            }
            if (errorInfo.m_b5_L2_Rd_DDR2_FIFO_Lose)
            {
                errorId += ",5";
            }
            if (errorInfo.m_b6_L2_Rd_DDR2_FIFO_Epty)
            {
                errorId += ",6";
            }
            if (errorInfo.m_b7_Rd_DDR2_FIFO)
            {
                errorId += ",7";
            }
            if (errorInfo.m_b8_HB_Fiber_ReData_Zhentou)
            {
                errorId += ",8";
            }
            if (errorInfo.m_b9_HB_Fiber_ReData_Lose)
            {
                errorId += ",9";
            }
            if (errorInfo.m_b10_HB_Fiber_ReData_Verify)
            {
                errorId += ",10";
            }
            if (errorInfo.m_b11_FirstFrame_FifoAddress_Error)
            {
                errorId += ",11";
            }
            if (errorInfo.m_b12_FifoAdress_None_Sequence)
            {
                errorId += ",12";
            }
            if (errorInfo.m_b13_DDR2_Empty)
            {
                errorId += ",13";
            }

            return errorId;
        }

        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // Copies the unmanaged buffer into a managed struct, so the buffer must
                        // hold a complete SPrinterStatusData.
                        SPrinterStatusData data = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        this.PrinterStatusChanged(ref data);
                    }
                    break;
                case EMessageIdType.TotalBandCount:
                    {
                        // Reads the first 4 bytes as a signed Int32. The value is stored without
                        // clamping, and only the getter clamps it.
                        int totalBandCount = Marshal.ReadInt32(messageBuffer);
                        TotalBandCount = totalBandCount;
                    }
                    break;
                case EMessageIdType.AllBandCompleted:
                    {
                        Process_AllBandCompleted();
                    }
                    break;

                case EMessageIdType.PrintPercent_Changed:
                    Process_PrintPercentProgress(messageBuffer, messageBufferLen);
                    break;
                case EMessageIdType.ReInitPrintPercentProgress:
                    {
                        // Resets only the stored percent. The label keeps whatever it last showed.
                        PrintPercent = 0;
                    }
                    break;

                case EMessageIdType.OpenBoard:
                    Process_Msg_OpenBoard(messageBuffer, messageBufferLen);
                    break;
                case EMessageIdType.SelectFirmware:
                    {
                    }
                    // SelectFirmware does nothing, and ids not listed fall out of the switch with
                    // no effect.
                    break;
            }

            return 0;
        }

        private void Process_Msg_OpenBoard(IntPtr messageBuffer, uint messageBufferLen)
        {
            // Only a non-null payload of exactly 4 bytes is read. Any other leaves the refresh
            // button as it was.
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }

            int firmwarePresentStatus = Marshal.ReadInt32(messageBuffer);
            // Status 1 hides the refresh button, 2 shows it, and any other value leaves it
            // unchanged.
            switch (firmwarePresentStatus)
            {
                case 1:     // EFPS_OnReadable
                    Update_Refresh_Button_Visible_UIThread(false);
                    break;
                case 2:     // EFPS_NoneReadable
                    Update_Refresh_Button_Visible_UIThread(true);
                    break;
                default:
                    return;
            }
        }

        private void Process_PrintPercentProgress(IntPtr messageBuffer, uint messageBufferLen)
        {
            // The percent comes from DPDataDefinitionDLL. The message buffer and length are not
            // read.
            PrintPercent = DPDataDefinitionDLL.PrintParam_PrintPercent_Get();
            ShowCurrentPrintPercent();            
        }


        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            this.PrinterStatusType = detailInfo.printerStatus;
            string text = detailInfo.printerStatus.ToString();
            // The label uses the enum name, translated only when the configured language is
            // Simplified Chinese.
            if (FirstConfigDLL.LanguageType_Get() == ELanguageType.Chinese_Simplified)
            {
                text = Pcs.DataType.Tools.StaticHelper_Pcs.PrinterStatusType_ToChinese(this.PrinterStatusType);
            }

            EPrinterStatus printerStatus = detailInfo.printerStatus;
            switch (printerStatus)
            {
                case EPrinterStatus.Error:
                    {
                        string strError = null;
                        EErrorInfoType eErrorInfoType = detailInfo.errorInfoType;
                        switch (eErrorInfoType)
                        {
                            case EErrorInfoType.App:
                                {
                                    // A failure while looking up the string is logged and strError
                                    // stays null. Error types other than App add nothing to
                                    // the text.
                                    try
                                    {
                                        EAppErrorInfoType errorType = detailInfo.appErrorInfoType;
                                        strError = this.ParseErrorInfo_App(errorType);
                                    }
                                    catch (Exception e)
                                    {
                                        log.Error(e);
                                        break;
                                    }

                                    break;
                                }
                        }

                        // strError stays null unless the error type is App and the lookup
                        // succeeds. In that case the text ends with a trailing space after the
                        // status.
                        text = text + " " + strError;
                    }
                    break;

                // 20190307, 打印状态 => 
                case EPrinterStatus.Printing:   // 9
                    {
                        // Percent from band counts, printed with up to two decimals. Example: 3 of
                        // 8 bands gives 300 / 8 = 37.5, so "37.5%". 1 of 3 gives "33.33%".
                        float printPercent = this.PrintedBandCount * 100 / (float)this.TotalBandCount;
                        // 打印中使用 printPercent.
                        text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printing) + ":" + printPercent.ToString("0.##") + "%";
                    }
                    break;
            }

            // Every status updates the label, including those the switch does not handle, which
            // show just their name.
            this.UpdateStatusControl_UIThread(text);

            return 0;
        }

        // 远程模式 与 EFPS_NoneReadable =》 Visible=true.
        private void Update_Refresh_Button_Visible_UIThread(bool visible)
        {
            // Called from message handling, so the visibility change is queued to the control's
            // thread.
            MethodInvoker action = () =>
            {
                this.Button_Refresh.Visible = visible;
            };

            StaticHelper.BeginInvoke_Custom(this,action);
        }

        private void UpdateStatusControl_UIThread(string text)
        {
            MethodInvoker action = () =>
            {
                this.LabelStatus.Text = text;
            };
            // Queued rather than run directly, so several rapid updates show in call order and the
            // last one wins.
            StaticHelper.BeginInvoke_Custom(this,action);
        }


        private void Initialize_Layout()
        {
            // 5 : Button Label
            GridLayout gridLayout = new GridLayout(this, 5);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(4, 0, 0, 0);
            new GridData(this.Button_Refresh, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, true).Layout = gridLayout;
            new GridData(this.LabelStatus, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true).Layout = gridLayout;

            // The control's size is taken from the grid's preferred size.
            this.Size = gridLayout.PreferredContainerSize;
        }

        private CustomToolbarButton Button_Refresh
        {
            get
            {
                if (this._button_Refresh == null)
                {
                    // The button starts hidden. Only an OpenBoard message carrying status 2 makes
                    // it visible.
                    CustomToolbarButtonParam customToolbarButtonParam = this.CustomToolbarButtonParam_Create();
                    customToolbarButtonParam.BackColor_Hover = Color.LightGreen;
                    customToolbarButtonParam.ImageFileFullPath = Path.Combine(Application.StartupPath, "AssemblyData\\Image\\Refresh.png");
                    customToolbarButtonParam.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.RequestToResetTheBoard);
                    this._button_Refresh = new CustomToolbarButton(customToolbarButtonParam);
                    this._button_Refresh.Visible = false;
                    this._button_Refresh.Click += _button_Refresh_Click;
                }

                return this._button_Refresh;
            }
        }

        void _button_Refresh_Click(object sender, EventArgs e)
        {
            // Only signals the DLL. Whether the button hides again depends on a later OpenBoard
            // message with status 1.
            PrinterStatusDLL.SetEvent_TryOpen();
        }

        private CustomToolbarButtonParam CustomToolbarButtonParam_Create()
        {
            return new CustomToolbarButtonParam
            {
                ImageHeight = 26,
                Font = GlobalOption.Instance.Font,

                DisplayStyle = ToolStripItemDisplayStyle.Image,
                TextImageRelation = TextImageRelation.ImageAboveText,
                DisableImageWhenDisableButton = true,
            };
        }

        private Label LabelStatus
        {
            get
            {
                if (this._labelStatus == null)
                {
                    this._labelStatus = new Label();
                    this._labelStatus.TextAlign = ContentAlignment.MiddleLeft;
                    // Sample text that sizes the label before the first status replaces it. The
                    // width is then held to at least 330.
                    this._labelStatus.Text = "Printing 99% Copy: 5/6";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._labelStatus);
                    this._labelStatus.Width = Math.Max(this._labelStatus.Width, 330);
                }

                return this._labelStatus;
            }
        }

        public int PrintedBandCount
        {
            get
            {
                return this._printedBandCount;
            }
            set
            {
                // Every set pushes a fresh percentage to PrintQueueManager. Example: 5 of 20 bands
                // gives 500 / 20 = 25.
                this._printedBandCount = value;
                // BandCount => PrintParam.PrintPercent.
                float printPercent = this.PrintedBandCount * 100 / (float)this.TotalBandCount;    // 宽度% 
                PrintQueueManager.Instance.Update_Printing_Progress(printPercent);
            }
        }

        public int TotalBandCount
        {
            get
            {
                // Clamped so that 0 or a negative stored value reads as 1.
                return Math.Max(1, this._totalBandCount);
            }
            set
            {
                this._totalBandCount = value;
            }
        }

        public float PrintPercent
        {
            get
            {
                return this._printPercent;
            }
            set
            {
                this._printPercent = value;
            }
        }

        private void ShowCurrentPrintPercent()
        {
            // The label is updated only while the DLL reports Printing. Otherwise the new
            // percentage is stored but not shown.
            if (PrinterStatusDLL.PrinterStatus_Get() == EPrinterStatus.Printing)
            {
                // The percent shown is the value last read from DPDataDefinitionDLL, not the
                // band-count percentage.
                string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printing) + ":" + this.PrintPercent.ToString("0.##") + "%";

                // The copy counter is added only for multi-copy jobs and shows the copy in
                // progress. Example: CompletedTimes 4 with PrintTimes 6 appends "(5/6)".
                if (PrintTimesRelativeInfo.PrintTimes > 1)
                {
                    // 开始第5份打印 => 打印:100% 份数:5

                    List<string> allDataRelativeList = new List<string>();
                    allDataRelativeList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printing));
                    allDataRelativeList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job));

                    text += ", " + Pcs.DataType.Option.Language.LanguageResource.StringConnect(allDataRelativeList)
                                    + "(" + (PrintTimesRelativeInfo.CompletedTimes + 1) + "/" + this.PrintTimesRelativeInfo.PrintTimes + ")";
                }


                UpdateStatusControl_UIThread(text);
            }
        }

        // 只要打印, 都一定有!
        // 别人疏忽了,不管,我们要设置好.
        public PrintTimesRelativeInfo PrintTimesRelativeInfo
        {
            get
            {
                if (this._printTimesRelativeInfo == null)
                {
                    // The getter never returns null. The default PrintTimes of 1 keeps the copy
                    // counter hidden until PrintQueueManager supplies info.
                    this._printTimesRelativeInfo = new PrintTimesRelativeInfo();
                    this._printTimesRelativeInfo.PrintTimes = 1;
                    this._printTimesRelativeInfo.CompletedTimes = 1;
                }
                return this._printTimesRelativeInfo;
            }
            set
            {
                this._printTimesRelativeInfo = value;

            }
        }

        private void Process_AllBandCompleted()
        {
            // Shows 100% without changing PrintPercent or the band counts.
            string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printing) + ":" + 100 + "%";
            UpdateStatusControl_UIThread(text);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
