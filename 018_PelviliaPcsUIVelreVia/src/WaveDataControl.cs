/*
 * Stacks a head index control, a wave data container, the combined curve control and an Mn data
 * container in one column, and locks the whole panel while a general progress operation runs. Both
 * containers are built with the same head index and curve instances from the lazy getters, so all
 * children share them. From Load until Disposed the control listens to the global message
 * processor. Progress messages are copied out of the native buffer on the calling thread, then
 * applied on the UI thread through BeginInvoke_Custom.
 */
using System;
using System.Windows.Forms;

using log4net;

using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class WaveDataControl : UserControl
    {
        ILog _log;
        private WaveAndMnDataCurveControl_ALL _waveAndMnDataCurveControl_ALL = null;
        private ContainerControl_MnData _containerControl_MnData = null;
        private ContainerControl_WaveData _containerControl_WaveData = null;
        private HeadIndexControl _headIndexControl = null;
        private System.ComponentModel.IContainer components = null;

        public WaveDataControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Created on first use. GetCurrentMethod here returns the property getter, so its
        /// DeclaringType is this class and the logger is named by the full type name.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
                    System.Type type = methodBase.DeclaringType;
                    string funcName = type.ToString();

                    _log = LogManager.GetLogger(funcName);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            // Subscribing on Load means no messages are handled before the control is loaded.
            // Unsubscribing on Disposed stops the singleton processor from keeping a reference to
            // this instance.
            this.Load += WaveDataControl_Load;
            this.Disposed += WaveDataControl_Disposed;

            Initialize_Layout();
        }

        private void WaveDataControl_Disposed(object sender, EventArgs e)
        {
            Pcs.DataType.Tools.MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }

        private void WaveDataControl_Load(object sender, EventArgs e)
        {
            Pcs.DataType.Tools.MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }

        // CM调用线程
        // true: 参数处理完毕，可以直接释放
        private bool Instance_Event_Message(IntPtr customParam, Pcs.DataType.DLLWrap.EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Only GeneralProgress is acted on, yet every message id returns true, so the caller
            // may release the buffer in every case.
            if (messageId == Pcs.DataType.DLLWrap.EMessageIdType.GeneralProgress)
            {
                GeneralProgress(messageId, messageBuffer, messageBufferLen);
            }

            return true;
        }

        private void GeneralProgress(Pcs.DataType.DLLWrap.EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // The struct is copied into managed memory at once, because the buffer may be released
            // as soon as the handler returns true, while the delegate below runs later.
            Pcs.DataType.DLLWrap.SGeneralProgress gp = (Pcs.DataType.DLLWrap.SGeneralProgress)Marshal.PtrToStructure(messageBuffer, typeof(Pcs.DataType.DLLWrap.SGeneralProgress));

            MethodInvoker methodInvoker = null;
            methodInvoker = delegate ()
            {
                GeneralProgress(gp);
            };

            // The delegate is posted rather than run while the caller waits, so the message thread
            // returns immediately with the copied gp captured.
            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, methodInvoker);
        }
        private void GeneralProgress(Pcs.DataType.DLLWrap.SGeneralProgress gp)
        {
            // Start disables the panel and all its children, End enables it again, and other ids
            // leave it unchanged. Starts are not counted, so a single End re-enables the panel
            // after two Starts.
            switch (gp.progressId)
            {
                case Pcs.DataType.DLLWrap.EGeneralProgressId.Start:
                    this.Enabled = false;
                    break;
                case Pcs.DataType.DLLWrap.EGeneralProgressId.End:
                    this.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        private void Initialize_Layout()
        {
            // With one column, each GridData below becomes a new row in the order written, and
            // reading each property here creates that child on first access.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(HeadIndexControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(ContainerControl_WaveData, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(WaveAndMnDataCurveControl_ALL, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill, true, true) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(ContainerControl_MnData, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill, true, false) { Layout = gridLayout };

            // Set after all four rows are registered, so the preferred size covers every row plus
            // the 8-pixel margins and 4-pixel spacing.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public WaveAndMnDataCurveControl_ALL WaveAndMnDataCurveControl_ALL
        {
            get
            {
                if (_waveAndMnDataCurveControl_ALL == null)
                {
                    _waveAndMnDataCurveControl_ALL = new WaveAndMnDataCurveControl_ALL();
                }
                return _waveAndMnDataCurveControl_ALL;
            }
        }

        public ContainerControl_MnData ContainerControl_MnData
        {
            get
            {
                if (_containerControl_MnData == null)
                {
                    // Both containers receive the shared HeadIndexControl and
                    // WaveAndMnDataCurveControl_ALL instances, whichever container property is
                    // read first.
                    _containerControl_MnData = new ContainerControl_MnData(HeadIndexControl, WaveAndMnDataCurveControl_ALL);
                }
                return _containerControl_MnData;
            }
        }

        public ContainerControl_WaveData ContainerControl_WaveData
        {
            get
            {
                if (_containerControl_WaveData == null)
                {
                    _containerControl_WaveData = new ContainerControl_WaveData(HeadIndexControl, WaveAndMnDataCurveControl_ALL);
                }
                return _containerControl_WaveData;
            }
        }

        public HeadIndexControl HeadIndexControl
        {
            get
            {
                if (_headIndexControl == null)
                {
                    _headIndexControl = new HeadIndexControl();
                    // Attached only once, when the head index control is first created.
                    _headIndexControl.Event_HeadIndex_Changed += _headIndexControl_Event_HeadIndex_Changed;
                }
                return _headIndexControl;
            }
        }

        private void _headIndexControl_Event_HeadIndex_Changed(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // On a disposing call, base.Dispose raises Disposed, which runs
            // WaveDataControl_Disposed and drops the message subscription.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
