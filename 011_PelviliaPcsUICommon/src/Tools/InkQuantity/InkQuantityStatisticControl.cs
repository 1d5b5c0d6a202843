/*
 * Runs an ink-quantity calculation over the RIP file at RipFileFullPath and shows its progress and
 * result. Start launches a worker thread that asks RipFileInkQuantityDLL to begin and then waits
 * for it to exit; meanwhile progress arrives as GeneralProgress messages through MsgProcessor,
 * which this control joins on Load and leaves on Disposed or Process_Abort. Each message is copied
 * out of its unmanaged buffer and handled in a delegate posted through
 * StaticHelper.BeginInvoke_Custom: Start and End toggle the two buttons, Progress moves the bar,
 * and End also computes the total ink by weighting the returned dot counts with the configured dot
 * sizes. The Abort button, Disposed and Process_Abort all ask the library to cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Runtime.InteropServices;
using System.Threading;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Common.Tools.InkQuantity
{
    public class InkQuantityStatisticControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public InkQuantityStatisticControl(string ripFileFullPath)
        {
            InitializeComponent();

            // Stored after designer setup; it is read only when Start is clicked, on the worker
            // thread.
            this.RipFileFullPath = ripFileFullPath;
            this.Initialize();
        }
        void Initialize()
        {
            this.Load += InkQuantityStatisticControl_Load;
            this.Disposed += InkQuantityStatisticControl_Disposed;

            this.Initialize_Layout();
        }
        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);

            {
                new GridData(this.Progress_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;
                new GridData(this.Button_Start, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
                new GridData(this.Button_Abort, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = gridLayout;
                new GridData(this.InkQuantity_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
                new GridData(this.InkQuantity_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = gridLayout;                
            }

            this.Size = gridLayout.PreferredContainerSize;
        }
        /// <summary>
        /// Unsubscribes first so no further progress message reaches the disposed control, then
        /// asks the library to stop any calculation still running.
        /// </summary>
        void InkQuantityStatisticControl_Disposed(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message -= this.Instance_Event_Message;

            RipFileInkQuantityDLL.CalculateInkQuantity_Abort();
        }

        void InkQuantityStatisticControl_Load(object sender, EventArgs e)
        {
            // Subscribing in Load rather than in the constructor means messages are received only
            // once the control has been loaded.
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }

        /// <summary>
        /// Always reports the message as handled by returning true, whatever MessageProc did with
        /// it.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            this.MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }
        /// <summary>
        /// Acts only on GeneralProgress; every other message id falls through and is ignored. The
        /// return value is not used by the caller above.
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.GeneralProgress:
                    {
                        ProcessMsg_GeneralProgress_InUIThread(messageBuffer);
                    }
                    break;
            }

            return 0;
        }

        /// <summary>
        /// 在消息处理线程中用于处理通用进度消息
        /// </summary>
        void ProcessMsg_GeneralProgress_InUIThread(IntPtr messageBuffer)
        {
            // Marshal.PtrToStructure copies the buffer into a managed struct now, so the delegate
            // built below uses that copy instead of reading messageBuffer later.
            SGeneralProgress detailInfo = (SGeneralProgress)Marshal.PtrToStructure(messageBuffer, typeof(SGeneralProgress));

            MethodInvoker methodInvoker = new MethodInvoker(() =>
            {
                {
                    {
                        // Unrecognised progress ids do nothing.
                        switch (detailInfo.progressId)
                        {
                            default:
                                {
                                }
                                break;
                            case EGeneralProgressId.Progress:
                                {
                                    // The bar's range is 0 to 100, and ProgressBar.Value throws
                                    // ArgumentOutOfRangeException outside it, so progress_percent
                                    // must stay within that range.
                                    this.Progress_Control.Value = detailInfo.progress_percent;
                                }
                                break;
                            case EGeneralProgressId.Start:
                                {
                                    // Start disables the Start button and enables Abort; End
                                    // reverses both.
                                    this.Enable_Control_InUIThread(this.Button_Start, false);
                                    this.Enable_Control_InUIThread(this.Button_Abort, true);
                                }
                                break;
                            case EGeneralProgressId.End:
                                {
                                    this.Enable_Control_InUIThread(this.Button_Start, true);
                                    this.Enable_Control_InUIThread(this.Button_Abort, false);
                                    // The result is read only at End, after the library reports it
                                    // has finished.
                                    this.UpdateResult_InUIThread();
                                }
                                break;
                        }
                    }
                }
            });
            StaticHelper.BeginInvoke_Custom(this, methodInvoker);
        }
        /// <summary>
        /// Total picolitres is each dot count times the configured size of its dot class. With 1
        /// bit per pixel only bit1_fixed is used, weighted by big_pl; with 2 bits the big, middle
        /// and small counts each use their own size; any other bitsPerPixel leaves the total at 0.
        /// Example: 5,000 big dots at 12 pl plus 1,000,000 small dots at 3 pl gives 60,000 +
        /// 3,000,000 = 3,060,000 pl.
        /// </summary>
        void UpdateResult_InUIThread()
        {
            decimal all_pl = default(decimal);
            // Dot sizes are read when the result is computed, so edits made in the settings panel
            // during a run change the total.
            SInkSize inkSize = GlobalConfigDLL.ColorDensityParam_InkSize_Get();
            SCalculateInkQuantity calculateInkQuantity = RipFileInkQuantityDLL.CalculateInkQuantity_Get();
            switch (calculateInkQuantity.bitsPerPixel)
            {
                case 1:
                    all_pl = (decimal)calculateInkQuantity.bit1_fixed * (decimal)inkSize.big_pl;
                    break;
                case 2:
                    all_pl = (decimal)calculateInkQuantity.bit2_big * (decimal)inkSize.big_pl
                         + (decimal)calculateInkQuantity.bit2_middle * (decimal)inkSize.middle_pl
                         + (decimal)calculateInkQuantity.bit2_small * (decimal)inkSize.small_pl;
                    break;
            }

            MethodInvoker methodInvoker = new MethodInvoker(() =>
            {
                // Dividing by 1000 three times turns picolitres into millilitres (1 ml = 10^9 pl),
                // matching the "(ml)" label; the 3,060,000 pl example becomes 0.00306 ml, shown
                // with five decimals.
                decimal value = all_pl / 1000m / 1000m / 1000m;
                StaticHelper.NumericUpDown_SetValue(this.InkQuantity_Control, value);
            });
            StaticHelper.BeginInvoke_Custom(this, methodInvoker);
        }

        /// <summary>
        /// Captures the control and the flag in a delegate, so the Enabled change goes through
        /// BeginInvoke_Custom on this control instead of being set directly by the caller.
        /// </summary>
        void Enable_Control_InUIThread(Control control, bool enable)
        {
            MethodInvoker methodInvoker = new MethodInvoker(() =>
            {
                control.Enabled = enable;
            });
            StaticHelper.BeginInvoke_Custom(this, methodInvoker);
        }

        System.Windows.Forms.Label _inkQuantity_Label;
        public System.Windows.Forms.Label InkQuantity_Label
        {
            get
            {
                if (_inkQuantity_Label == null)
                {
                    _inkQuantity_Label = new Label();
                    // The "(ml)" unit matches the picolitre-to-millilitre conversion in
                    // UpdateResult_InUIThread.
                    _inkQuantity_Label.Text = LanguageResource.GetResourceString(EStringResourceId.Ink_Quantity) + "(ml)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkQuantity_Label);
                }
                return _inkQuantity_Label;
            }
        }
        System.Windows.Forms.NumericUpDown _inkQuantity_Control;
        public System.Windows.Forms.NumericUpDown InkQuantity_Control
        {
            get
            {
                if (_inkQuantity_Control == null)
                {
                    // Display only: it is disabled so the user cannot edit it, its Maximum is
                    // decimal.MaxValue so a large total never exceeds the range, and it shows five
                    // decimals because millilitre results are small.
                    _inkQuantity_Control = new NumericUpDown();
                    _inkQuantity_Control.TextAlign = HorizontalAlignment.Center;
                    _inkQuantity_Control.Enabled = false;
                    _inkQuantity_Control.Minimum = 0;
                    _inkQuantity_Control.Maximum = decimal.MaxValue;
                    _inkQuantity_Control.DecimalPlaces = 5;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkQuantity_Control);
                }
                return _inkQuantity_Control;
            }
        }
        System.Windows.Forms.ProgressBar _progress_Control;
        public System.Windows.Forms.ProgressBar Progress_Control
        {
            get
            {
                if (_progress_Control == null)
                {
                    _progress_Control = new ProgressBar();
                    _progress_Control.Minimum = 0;
                    _progress_Control.Maximum = 100;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_progress_Control);
                    // Width is set after the font adjustment, so the fixed 300-pixel width is the
                    // one the grid measures.
                    _progress_Control.Width = 300;
                }
                return _progress_Control;
            }
        }
        System.Windows.Forms.Button _button_Abort;
        public System.Windows.Forms.Button Button_Abort
        {
            get
            {
                if (_button_Abort == null)
                {
                    _button_Abort = new Button();
                    // Starts disabled and is enabled only when a Start progress message arrives.
                    _button_Abort.Enabled = false;
                    _button_Abort.Text = LanguageResource.GetResourceString(EStringResourceId.Abort);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Abort);
                    _button_Abort.Click += _button_Abort_Click;
                }
                return _button_Abort;
            }
        }
        void _button_Abort_Click(object sender, EventArgs e)
        {
        // Asks the library to cancel; the buttons are not reset here, since only an End message
        // does that.
        RipFileInkQuantityDLL.CalculateInkQuantity_Abort();        
        }

        System.Windows.Forms.Button _button_Start;
        public System.Windows.Forms.Button Button_Start
        {
            get
            {
                if (_button_Start == null)
                {
                    _button_Start = new Button();
                    _button_Start.Text = LanguageResource.GetResourceString(EStringResourceId.Start);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Start);
                    _button_Start.Click += _button_Start_Click;
                }
                return _button_Start;
            }
        }
        void _button_Start_Click(object sender, EventArgs e)
        {
            // The calculation runs on a new thread so the blocking wait below stays off the UI
            // thread; each click starts another thread.
            Thread thread = new Thread(new ThreadStart(this.CalculateInkQuantity_Proc));
            thread.Start();
        }
        void CalculateInkQuantity_Proc()
        {
            //! 计算油墨量
            RipFileInkQuantityDLL.CalculateInkQuantity_Start(this.RipFileFullPath, (byte)ESimulateRowNumber.面积_24层_12行);
            // Blocks this worker thread until the calculation exits or the given limit passes;
            // progress and completion reach the UI only through messages, not through this call.
            RipFileInkQuantityDLL.CalculateInkQuantity_WaitExit(3600000);
        }

        string _ripFileFullPath;
        public string RipFileFullPath
        {
            get
            {
                return _ripFileFullPath;
            }
            set
            {
                _ripFileFullPath = value;
            }
        }

        /// <summary>
        /// Called by the hosting InkQuantityMainControl; it unsubscribes and then aborts, as the
        /// Disposed handler does, so messages stop reaching this control even while it stays alive.
        /// </summary>
        public void Process_Abort()
        {
            MsgProcessor.Instance.Event_Message -= this.Instance_Event_Message;

            RipFileInkQuantityDLL.CalculateInkQuantity_Abort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the components container, so Dispose does dispose it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
