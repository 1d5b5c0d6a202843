/*
 * Lets the user pick a firmware file, start or abort its update through UpdateFirmwareDLL, and
 * follow it on two progress bars and a status label. On Load the control subscribes to
 * MsgProcessor messages, and on Disposed it unsubscribes. UpdateFirmware messages drive the status
 * text and the update bar, and WriteFlash64KProgress messages drive the prepare bar. Each native
 * message buffer is copied into a struct on the calling thread, and the UI change is posted
 * through StaticHelper.BeginInvoke_Custom. A one-second timer polls UpdateFirmware_IsRunning to
 * toggle Start and Abort, and Abort is public so a host can ask for a confirmed stop before
 * closing.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Timer;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using System;
using System.Timers;
using Pelvilia.Pcs.DataType.Tools;
using System.Runtime.InteropServices;
using System.IO;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Common.FWUpdate
{
    /// <summary>
    /// 固件自动升级控件
    /// </summary>
    public partial class FWUpdateControl : UserControl
    {
        #region log
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Inside this getter GetCurrentMethod returns the getter itself, so
                    // DeclaringType is FWUpdateControl and the logger is named after its full type
                    // name.
                    string typename = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typename);
                }
                return _log;
            }
        }
        #endregion

        public FWUpdateControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because Initialize replaces the AutoScaleMode.Font
            // set there with None and then builds the layout from the lazily created child
            // controls.
            Initialize();
        }

        #region 定时器
        /// <summary>
        /// Created by the Timer property on first use, started on Load and stopped on Disposed.
        /// </summary>
        TimerIgnoreRunTime _timer = null;
        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new TimerIgnoreRunTime();
                    // With a 1000 ms tick the buttons can trail the DLL's real state by up to
                    // about a second, so the Start handler and Abort also set them directly.
                    _timer.Interval_Milliseconds = 1000;
                    _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                }
                return _timer;
            }
        }
        /// <summary>
        /// Raised by a System.Timers-style Elapsed event rather than a UI event, so the buttons are
        /// only touched inside the lambda posted through StaticHelper.BeginInvoke_Custom.
        /// </summary>
        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MethodInvoker method = () =>
            {
                UpdateButtonEnableStatus();
            };

            StaticHelper.BeginInvoke_Custom(this, method);
        }
        #endregion

        void Initialize()
        {
            // The global font replaces the designer's, and with scaling set to None, sizes come
            // from SetFont_AdjustControlSize and the layout rather than from font-based rescaling.
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;

            // Subscribing to messages waits for Load, so a control that is created but never
            // loaded gets no messages; Disposed undoes both Load steps.
            this.Load += new EventHandler(FWUpdateControl_Load);
            this.Disposed += new EventHandler(FWUpdateControl_Disposed);

            Initialize_Layout();
        }

        void FWUpdateControl_Load(object sender, EventArgs e)
        {
            Timer.Start();

            //注册专门用于显示升级固件消息和消消息
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
        }

        /// <summary>
        /// Removing a newly built delegate still detaches the one added in Load, because delegate
        /// equality compares target and method; without this, MsgProcessor.Instance would keep
        /// calling into a disposed control.
        /// </summary>
        void FWUpdateControl_Disposed(object sender, EventArgs e)
        {
            //取消
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);

            // If Load never ran, the Timer getter creates a timer here only to stop it.
            Timer.Stop();
        }

        /// <summary>
        /// Uses only the DLL's running flag as input, so the buttons also follow updates that end
        /// on their own or after Abort.
        /// </summary>
        void UpdateButtonEnableStatus()
        {
            if (UpdateFirmwareDLL.UpdateFirmware_IsRunning())
            {
                this.StartUpdate_Button.Enabled = false;
                this.AbortUpdate_Button.Enabled = true;
            }
            else  //所有表空闲
            {
                this.StartUpdate_Button.Enabled = true;
                this.AbortUpdate_Button.Enabled = false;
            }
        }

        /// <summary>
        /// Callback registered with MsgProcessor; it always returns true and discards MessageProc's
        /// result, which is always 0.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
             return true;
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Only two message ids are acted on; any other id falls to the empty default and
            // leaves the control unchanged.
            switch (messageId)
            {
                case EMessageIdType.UpdateFirmware: //消息处理
                    {
                        Refresh_UpdateInfo_InUIThread(messageBuffer);
                    }
                    break;

                case EMessageIdType.WriteFlash64KProgress: //刷新FLASH
                    {
                        Refresh_PrepareInfo_InUIThread(messageBuffer);
                    }
                    break;

                default:
                    {
                    }
                    break;
            }

            return 0;
        }

        void Refresh_PrepareInfo_InUIThread(IntPtr messageBuffer)
        {
            // PtrToStructure copies the native buffer into a managed struct on the callback's
            // thread, and the lambda captures that copy, so the buffer only has to stay valid
            // during this call.
            SWriteFlash64KProgress detailInfo = (SWriteFlash64KProgress)Marshal.PtrToStructure(messageBuffer, typeof(SWriteFlash64KProgress));

            MethodInvoker method = () =>
            {
                // m_progress must lie in 0..100, the bar's range, or setting Value throws
                // ArgumentOutOfRangeException on the UI thread.
                this.Prepare_Control.Value = detailInfo.m_progress;
            };

            StaticHelper.BeginInvoke_Custom(this, method);
        }

        void Refresh_UpdateInfo_InUIThread(IntPtr messageBuffer)
        {
            // Copied before posting for the same reason as in Refresh_PrepareInfo_InUIThread.
            SMsgUpdateFirmware detailInfo = (SMsgUpdateFirmware)Marshal.PtrToStructure(messageBuffer, typeof(SMsgUpdateFirmware));

            MethodInvoker method = () =>
            {
                UpdateStatus(detailInfo);
            };

            StaticHelper.BeginInvoke_Custom(this, method);
        }

        void UpdateStatus(SMsgUpdateFirmware detailInfo)
        {
             // Only Simplified Chinese gets mapped text. Any other language shows the raw enum
             // name, e.g. "Progress".
             if(FirstConfigDLL.LanguageType_Get() == ELanguageType.Chinese_Simplified)
             {
                 this.Status_Control.Text = StaticHelper_Pcs.Enum2Chn_UpdateFWMsgIdType(detailInfo.m_msgId);
             }
             else
             {
                 this.Status_Control.Text = detailInfo.m_msgId.ToString();
             }

            // Start resets the bar, Progress copies m_progress under the same 0..100 rule as the
            // prepare bar, and Success forces 100; any other id changes only the status text, so
            // the bar keeps its last value.
            switch (detailInfo.m_msgId)
            {
                case EUpdateFWMsgIdType.Start:
                    {
                        Progress_Control.Value = 0;
                    }
                    break;

                case EUpdateFWMsgIdType.Progress:
                    {
                        Progress_Control.Value = detailInfo.m_progress;
                    }
                    break;

                case EUpdateFWMsgIdType.Success:
                    {
                        Progress_Control.Value = 100;
                    }
                    break;
            }
        }

        #region 创建界面元素
        void Initialize_Layout()
        {
            // Three columns per row: the file row holds label, text box and browse button; each
            // later row holds a label plus a control over the other two columns; the button panel
            // spans all three.
            GridLayout layout = new GridLayout(this,3);
            layout.SetSpacing(4,4);
            layout.SetMargins(8,8,8,8);

            new GridData(FWFile_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false, false,1,1){Layout = layout};
            // Fixed starting width so that the preferred size computed below leaves room for a
            // file path.
            this.FWFile_TextBox.Width = 370;
            new GridData(FWFile_TextBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false,1,1){Layout = layout};
            new GridData(FwFile_Button, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false,1,1){Layout = layout};

            new GridData(Prepare_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false, false,1,1){Layout = layout};
            new GridData(Prepare_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, false,2, 1){Layout = layout};

            new GridData(Progress_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false,false,1,1){Layout = layout};
            new GridData(Progress_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true,false,2,1){Layout = layout};

            new GridData(Status_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false,false,1,1){Layout = layout};
            // The status is empty when it is laid out; filling its row's height, the text it is
            // given later (Success at the end of an update) has room to be drawn.
            new GridData(Status_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true,false,2,1){Layout = layout};

            new GridData(CreateButtonControl(), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false,false,3,1){Layout = layout};

            // FWUpdateForm copies this Size into its ClientSize, so it has to be set here, inside
            // the constructor, before the form reads it.
            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Wraps both buttons in one horizontal row so they take a single grid cell, and fixes the
        /// row's size to its preferred size before it is placed.
        /// </summary>
        Control CreateButtonControl()
        {
            UserControl ctrl = new UserControl();
            //布局
            RowLayout layout = new RowLayout(ctrl,Orientation.Horizontal);
            layout.SetSpacing(4, 4);
            layout.RowLayoutAlignment = RowLayoutAlignment.Center;

            new RowData(StartUpdate_Button){Layout = layout};
            new RowData(AbortUpdate_Button){Layout = layout};

            ctrl.Size = layout.PreferredContainerSize;

            return ctrl;
        }

        Label _fwFile_Label = null;
        public Label FWFile_Label
        {
            get
            {
                if (_fwFile_Label == null)
                {
                    _fwFile_Label = new Label();
                    _fwFile_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_BACKUP_FILE);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fwFile_Label);
                }
                return _fwFile_Label;
            }
        }

        TextBox _fwFile_TextBox = null;
        public TextBox FWFile_TextBox
        {
            get
            {
                if (_fwFile_TextBox == null)
                {
                    _fwFile_TextBox = new TextBox();
                    _fwFile_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fwFile_TextBox);
                }
                return _fwFile_TextBox;
            }
        }

        Button _fwFile_Button = null;
        public Button FwFile_Button
        {
            get
            {
                if (_fwFile_Button == null)
                {
                    _fwFile_Button = new Button();
                    _fwFile_Button.Text = "...";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fwFile_Button);

                    _fwFile_Button.Click += new EventHandler(_fwFile_Button_Click);
                }
                return _fwFile_Button;
            }
        }

        /// <summary>
        /// Only OK or Yes is accepted, and cancelling keeps the old path and results. A new file
        /// clears the status text and update bar so the last run's outcome is not shown next to it;
        /// the prepare bar is not reset.
        /// </summary>
        void _fwFile_Button_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Multiselect = false;
            DialogResult result = fileDlg.ShowDialog(this);
            if (result != DialogResult.Yes && result != DialogResult.OK)
            {
                return;
            }

            //显示文件名称
            this.FWFile_TextBox.Text = fileDlg.FileName;

            Status_Control.Text = string.Empty;

            Progress_Control.Value = 0;
        }

        Label _firmwareType_Label = null;
        public Label FirmwareType_Label
        {
            get
            {
                if (_firmwareType_Label == null)
                {
                    _firmwareType_Label = new Label();
                    _firmwareType_Label.Text = "Firmware Type";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_firmwareType_Label);
                }
                return _firmwareType_Label;
            }
        }

        Button _startUpdate_Button = null;
        public Button StartUpdate_Button
        {
            get
            {
                if (_startUpdate_Button == null)
                {
                    _startUpdate_Button = new Button();
                    _startUpdate_Button.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Update);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_startUpdate_Button);

                    _startUpdate_Button.Click += new EventHandler(_startUpdate_Button_Click);
                }
                return _startUpdate_Button;
            }
        }

        /// <summary>
        /// Checks run in order: the file exists, a board type is read from it, and the start is
        /// accepted. Each failure shows a message and returns with the buttons unchanged, and an
        /// empty path fails the first check because File.Exists returns false for it.
        /// </summary>
        void _startUpdate_Button_Click(object sender, EventArgs e)
        {
            //文件不存在？
            if (!File.Exists(this.FWFile_TextBox.Text))
            {
                string strText1 = "File does not exist: " + this.FWFile_TextBox.Text;
                MessageBox.Show(this, strText1, "Tip");
                return;
            }

            // Passed by ref to UpdateFile2BoardType with Main as its starting value; if that call
            // fails, the method returns before the value is used.
            EBoardType boardType = EBoardType.Main;
            //取得单板类型
            if (!UpdateFirmwareDLL.UpdateFile2BoardType(this.FWFile_TextBox.Text, ref boardType))
            {
                string error = "Get board type failure.";
                log.Error(error);
                MessageBox.Show(this, error, "Tip");
                return;
            }

            if (!UpdateFirmwareDLL.UpdateFirmware_Start(boardType, this.FWFile_TextBox.Text))
            {
                string error = "Start update failure.";
                log.Error(error);
                MessageBox.Show(this, error, "Tip");
                return;
            }

            // Set at once rather than on the next timer tick; from then on the timer keeps them in
            // step with the DLL.
            StartUpdate_Button.Enabled = false;
            AbortUpdate_Button.Enabled = true;

            // Clears any result left from an earlier run before new messages arrive.
            Status_Control.Text = string.Empty;

            Progress_Control.Value = 0;
        }

        /// <summary>
        /// 中止按钮
        /// </summary>
        Button _abortUpdate_Button = null;
        public Button AbortUpdate_Button
        {
            get
            {
                if (_abortUpdate_Button == null)
                {
                    _abortUpdate_Button = new Button();
                    _abortUpdate_Button.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Abort);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_abortUpdate_Button);

                    _abortUpdate_Button.Click += new EventHandler(_abortUpdate_Button_Click);
                }
                return _abortUpdate_Button;
            }
        }

        void _abortUpdate_Button_Click(object sender, EventArgs e)
        {
            Abort();
        }

        /// <summary>
        /// Returns true when nothing is running or the stop went ahead, and false only when the
        /// user declines; FWUpdateForm treats false as a reason to cancel closing. A failed
        /// UpdateFirmware_Abort, or a wait that reports failure, is logged and still returns true.
        /// </summary>
        public bool Abort()
        {
            //正在升级?
            if (!UpdateFirmwareDLL.UpdateFirmware_IsRunning())
            {
                return true;
            }

            string strText = "Are you sure to cancel?";
            if (DialogResult.Yes != MessageBox.Show(strText, "Tip", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                return false;
            }

            if (!UpdateFirmwareDLL.UpdateFirmware_Abort())
            {
                this.log.Error("abort update : failure");
            }

            // Abort is disabled while waiting; Start stays disabled until the timer sees that the
            // run has ended.
            this.AbortUpdate_Button.Enabled = false;

            //等待线程退出
            if (!UpdateFirmwareDLL.UpdateFirmware_WaitExit(10000))
            {
                this.log.Error("wait update exit : failure.");
            }
            return true;
        }

        Label _progress_Label = null;
        public Label Progress_Label
        {
            get
            {
                if (_progress_Label == null)
                {
                    _progress_Label = new Label();
                    _progress_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    _progress_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Progress);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_progress_Label);
                }
                return _progress_Label;
            }
        }

        ProgressBar _progress_Control = null;
        public ProgressBar Progress_Control
        {
            get
            {
                if (_progress_Control == null)
                {
                    _progress_Control = new ProgressBar();
                    _progress_Control.Minimum = 0;
                    // Both bars use 0..100, and every value written by UpdateStatus and
                    // Refresh_PrepareInfo_InUIThread has to stay inside that range.
                    _progress_Control.Maximum = 100;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_progress_Control);
                }
                return _progress_Control;
            }
        }

        Label _prepare_Label = null;
        public Label Prepare_Label
        {
            get
            {
                if (_prepare_Label == null)
                {
                    _prepare_Label = new Label();
                    _prepare_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    _prepare_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Prepare);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_prepare_Label);
                }
                return _prepare_Label;
            }
        }

        ProgressBar _prepare_Control = null;
        public ProgressBar Prepare_Control
        {
            get
            {
                if (_prepare_Control == null)
                {
                    _prepare_Control = new ProgressBar();
                    _prepare_Control.Minimum = 0;
                    _prepare_Control.Maximum = 100;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_prepare_Control);
                }
                return _prepare_Control;
            }
        }

        Label _status_Label = null;
        public Label Status_Label
        {
            get
            {
                if (_status_Label == null)
                {
                    _status_Label = new Label();
                    _status_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    _status_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_UPDATE_STATUS);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_status_Label);
                }
                return _status_Label;
            }
        }

        Label _status_Control = null;
        public Label Status_Control
        {
            get
            {
                if (_status_Control == null)
                {
                    // Starts empty; UpdateStatus fills it, and the browse and Start handlers clear
                    // it.
                    _status_Control = new Label();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_status_Control);
                }
                return _status_Control;
            }
        }
        #endregion
    }
}
