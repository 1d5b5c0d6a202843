/*
 * Which bars exist in the layout is fixed at construction. The flags are stored before Initialize,
 * and Initialize_Layout registers only bars whose flag is true. The control subscribes to
 * MsgProcessor.Instance.Event_Message on Load and unsubscribes on Disposed. For a GeneralProgress
 * message, the handler copies the native struct on the calling thread, then passes the copy in a
 * delegate to StaticHelper.BeginInvoke_Custom, where a switch sets the bars.
 * UpdateProgress_UIThread and UpdateProgress_Sub_UIThread set the bars through the same
 * BeginInvoke_Custom path without a message.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    /// <summary>
    /// Up to two progress bars, each with range 0 to 100. While loaded, the control follows
    /// GeneralProgress messages from MsgProcessor.Instance.
    /// </summary>
    public class GeneralProgressControl : UserControl
    {
        private ILog _log;

        private bool _show_ProgressBar_Sub;
        private bool _show_ProgressBar_Main;
        private ProgressBar _progressBar_Sub;
        private ProgressBar _progressBar_Main;

        private IContainer components;

        public GeneralProgressControl(bool show_ProgressBar_Main, bool show_ProgressBar_Sub)
        {
            InitializeComponent();

            // The flags must be set before Initialize because Initialize_Layout reads them. For
            // example, with (true, false), only ProgressBar_Main is registered.
            Show_ProgressBar_Main = show_ProgressBar_Main;
            Show_ProgressBar_Sub = show_ProgressBar_Sub;

            Initialize();
        }

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // Load and Disposed are wired here rather than subscribing directly, so messages start
            // arriving only after the control has loaded.
            this.Load += GeneralProgressControl_Load;
            this.Disposed += GeneralProgressControl_Disposed;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 2);
            gLayout.SetSpacing(4, 4);
            gLayout.SetMargins(0, 0, 0, 0);
            // The sub bar is registered before the main bar, so when both are shown the sub bar
            // comes first in the grid's order.
            if (this.Show_ProgressBar_Sub)
            {
                GridData data = new GridData(this.ProgressBar_Sub, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
            if (this.Show_ProgressBar_Main)
            {
                GridData data = new GridData(this.ProgressBar_Main, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
            this.Size = gLayout.PreferredContainerSize;
        }

        private void GeneralProgressControl_Disposed(object sender, EventArgs e)
        {
            // Removing the handler on Disposed stops MsgProcessor.Instance from calling into this
            // control after it is disposed.
            DataType.Tools.MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }

        private void GeneralProgressControl_Load(object sender, EventArgs e)
        {
            DataType.Tools.MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // True is returned for every message, whether or not it was a GeneralProgress message.
            if (messageId == EMessageIdType.GeneralProgress)
            {
                GeneralProgress(messageId, messageBuffer, messageBufferLen);
            }
            return true;
        }

        private void GeneralProgress(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // The struct is copied out of messageBuffer before the delegate is queued, so the
            // delegate works only on this managed copy and never touches the buffer.
            SGeneralProgress gp = (SGeneralProgress)Marshal.PtrToStructure(messageBuffer, typeof(SGeneralProgress));
            MethodInvoker method = delegate
            {
                GeneralProgress(gp);
            };
            StaticHelper.BeginInvoke_Custom(this, method);
        }
        private void GeneralProgress(SGeneralProgress gp)
        {
            // Start and Sub_Start reset their bar to 0, and Progress and Sub_Progress set the
            // reported percent. Any other id leaves both bars unchanged. If a bar's flag was
            // false, its getter still creates a bar outside the layout, and that bar receives the
            // value.
            switch(gp.progressId)
            {
                case EGeneralProgressId.Start:
                    {
                        this.ProgressBar_Main.Value = 0;
                    }
                    break;
                case EGeneralProgressId.Progress:
                    {
                        // progress_percent must lie in 0 to 100, since ProgressBar.Value throws
                        // ArgumentOutOfRangeException outside Minimum to Maximum.
                        this.ProgressBar_Main.Value = gp.progress_percent;
                    }
                    break;

                case EGeneralProgressId.Sub_Start:
                    {
                        this.ProgressBar_Sub.Value = 0;
                    }
                    break;
                case EGeneralProgressId.Sub_Progress:
                    {
                        this.ProgressBar_Sub.Value = gp.progress_percent;
                    }
                    break;
                    
            }
        }

        /// <summary>
        /// percent must lie in 0 to 100 for the same reason, and the check happens inside the
        /// delegate, not at this call.
        /// </summary>
        public void UpdateProgress_UIThread(int percent)
        {
            MethodInvoker method = delegate
            {
                ProgressBar_Main.Value = percent;
            };
            StaticHelper.BeginInvoke_Custom(this, method);
        }
        public void UpdateProgress_Sub_UIThread(int percent)
        {
            MethodInvoker method = delegate
            {
                ProgressBar_Sub.Value = percent;
            };
            StaticHelper.BeginInvoke_Custom(this, method);
        }

        /// <summary>
        /// This is only read by Initialize_Layout during construction. Changing it later does not
        /// add or remove a bar.
        /// </summary>
        public bool Show_ProgressBar_Sub
        {
            get
            {
                return _show_ProgressBar_Sub;
            }
            set
            {
                _show_ProgressBar_Sub = value;
            }
        }
        public bool Show_ProgressBar_Main
        {
            get
            {
                return _show_ProgressBar_Main;
            }
            set
            {
                _show_ProgressBar_Main = value;
            }
        }

        public ProgressBar ProgressBar_Sub
        {
            get
            {
                if (_progressBar_Sub == null)
                {
                    // The range is fixed at 0 to 100, so all values written are percentages.
                    _progressBar_Sub = new ProgressBar();
                    _progressBar_Sub.Minimum = 0;
                    _progressBar_Sub.Maximum = 100;
                }
                return _progressBar_Sub;
            }
        }
        public ProgressBar ProgressBar_Main
        {
            get
            {
                if (_progressBar_Main == null)
                {
                    _progressBar_Main = new ProgressBar();
                    _progressBar_Main.Minimum = 0;
                    _progressBar_Main.Maximum = 100;
                }
                return _progressBar_Main;
            }
        }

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
    }
}
