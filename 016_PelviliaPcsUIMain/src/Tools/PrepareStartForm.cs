/*
 * Shows a startup window while native initialization and a printer connection check run on a
 * worker thread. On Load, a 50 ms Windows Forms timer starts and a new thread runs PrepareProc,
 * which calls Init_NativeALL.Initialize, then CanRunApp, then sets IsInitCompleted. The timer
 * ticks on the UI thread and steps the progress bar until it sees that flag, then closes the form.
 * IsCanRunApp holds the connection outcome. If initialization throws, the error is logged, the
 * close is posted through BeginInvoke_Custom, and IsInitCompleted stays false.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Pelvilia.Common.UI.Layout;
using log4net;
using System.Reflection;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.InitializeNative;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    public partial class PrepareStartForm : Form
    {
        #region 字段
        ILog _log = null;
        #endregion 字段

        #region 属性
        /// <summary>
        /// Named after this class on first read, because the running getter's declaring type is
        /// this class.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string threadName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(threadName);
                }
                return _log;
            }
        }
       
        Label _loading_Label = null;
        /// <summary>
        /// 用来显示当前进度的标签
        /// </summary>
        public Label Loading_Label
        {
            get
            {
                if (null == _loading_Label)
                {
                    _loading_Label = new Label();
                    _loading_Label.Text = "Loading";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loading_Label);
                }
                return _loading_Label;
            }
        }

        ProgressBar _loading_Control = null;
        public ProgressBar Loading_Control
        {
            get
            {
                if (null == _loading_Control)
                {
                    // Range 0 to 100. The timer tick keeps its value below Maximum.
                    _loading_Control = new ProgressBar();
                    _loading_Control.Minimum = 0;
                    _loading_Control.Maximum = 100;
                    _loading_Control.Width = 280;
                }
                return _loading_Control;
            }
        }

        WaitingControl _waitingControl = null;
        public WaitingControl WaitingControl
        {
            get
            {
                if (_waitingControl == null)
                {
                    _waitingControl = new WaitingControl();
                }
                return _waitingControl;
            }
        }

        /// <summary>
        /// Runs on the worker thread started in Load. The steps are ordered: the printer status
        /// poll in CanRunApp follows native initialization, and IsInitCompleted is set only when
        /// both return without throwing.
        /// </summary>
        void PrepareProc()
        {
            try
            {
                Thread.Sleep(100);
                PrepareBeforeRunApp();
                CanRunApp();
                IsInitCompleted = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // The worker thread does not close the form itself; the close is posted to the
                // form's thread. Since IsInitCompleted stays false, the timer does not close it on
                // this path.
                MethodInvoker method = delegate()
                {
                    this.Close();
                };
                StaticHelper.BeginInvoke_Custom(this, method);
            }
        }
        bool _isCanRunApp = false;
        public bool IsCanRunApp
        {
            get { return _isCanRunApp; }
            set { _isCanRunApp = value; }
        }
        /// <summary>
        /// Polls the printer once per second, sleeping before each check. By default this is 10000
        /// / 1000 = 10 polls, about 10 s. When authorization is enabled it is a single poll, about
        /// 1 s. Any status other than Offline counts as connected.
        /// </summary>
        void CanRunApp()
        {
            const int commandTimeout = 1000;
            // Starts at 10000 ms and drops by 1000 after each failed poll: 10000, 9000, down to
            // 1000, then 0 ends the loop after the tenth poll. With authorization enabled, 1000
            // drops to 0 after the first poll.
            int secondTimeout = 1000*10;
            if (FirstConfigDLL.CommonBasic_AuthorizationConfig_Get().enable)
            {
                secondTimeout = 1000 * 1;
            }
            do
            {
                Thread.Sleep(commandTimeout);
                if (PrinterStatusDLL.PrinterStatus_Get() != EPrinterStatus.Offline)
                {
                    IsCanRunApp = true;
                    return;
                }
                secondTimeout = secondTimeout - 1000;
            }
            while (secondTimeout > 0);
            
            string strTip = "Can not to connect to the printer, do you want to use the demo version?";
            // The dialog runs on the form's thread through Invoke_Custom and writes result inside
            // the delegate. Result is read right after, and if the delegate leaves it unset, the
            // default No gives IsCanRunApp false.
            DialogResult result = DialogResult.No;
            MethodInvoker ask = delegate()
            {
                result = MessageBox.Show(this, strTip, "Tip", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            };
            StaticHelper.Invoke_Custom(this, ask);
            if (DialogResult.Yes == result)
            {
                IsCanRunApp = true;
                return;
            }
            IsCanRunApp = false;
            return;
 
        }
        
        static void PrepareBeforeRunApp()
        {
            Init_NativeALL.Initialize();
        }
        #endregion 属性

        #region 构造函数
        public PrepareStartForm()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion 构造函数

        #region 界面初始化
        void Initialize()
        {
            // With no control box, a fixed tool window border and TopMost, the window stays above
            // others and has no close button. It is closed from the timer or the error path.
            this.Text = "Printer Control System.";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(PrepareStartForm_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PrepareStartForm_FormClosing);
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Initialize_Layout();
        }

        void PrepareStartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// 初始化布局
        /// </summary>
        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this,1);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(Loading_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom, true, true).Layout = gridLayout;
            new GridData(Loading_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, true).Layout = gridLayout;
            this.Size = gridLayout.PreferredContainerSize;
        }

        void PrepareStartForm_Load(object sender, EventArgs e)
        {
            // The Timer property creates the timer with its 50 ms interval and Tick handler on
            // first read, so starting it here also wires it. The thread starts after the timer, so
            // the bar animates while the work runs.
            Timer.Start();
            Thread t = new Thread(PrepareProc);
            t.Start();
        }
        #endregion 界面初始化

        System.Windows.Forms.Timer _timer = null;

        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Tick += _timer_Tick;
                    _timer.Interval = 50;
                }
                return _timer;
            }
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            if (IsInitCompleted)
            {
                Close();
            }
            else
            {
                // Value cycles from 0 to 99: at 99, (99 + 1) % 100 gives 0, so it never reaches
                // Maximum. One cycle takes 100 ticks, about 5 s at 50 ms.
                Loading_Control.Value = (Loading_Control.Value + 1) % Loading_Control.Maximum;
            }
        }

        bool _isInitCompleted = false;

        /// <summary>
        /// Written by the worker thread in PrepareProc and read by the timer tick on the UI thread.
        /// Only this class can set it.
        /// </summary>
        public bool IsInitCompleted
        {
            get { return _isInitCompleted; }
            private set { _isInitCompleted = value; }
        }
    }
}
