using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Main.Print
{
    /// <summary>
    /// Shown by MainForm when the printer reports stage 1 of a signal it waits for before printing.
    /// The form closes itself when the same message reports any other stage; Cancel aborts the
    /// print and closes it.
    /// </summary>
    public abstract class SignalWaitForm : Form
    {
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string logName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logName);
                }
                return _log;
            }
        }

        private readonly EMessageIdType _messageId;
        private Label _message_Label;
        private Button _button_Cancel;

        protected SignalWaitForm(EMessageIdType messageId, string message)
        {
            _messageId = messageId;
            this.Text = "Tip";
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;

            Message_Label.Text = message;
            GlobalOption.Instance.SetFont_AdjustControlSize(Message_Label);

            GridLayout layout = new GridLayout(this, 1);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);
            new GridData(Message_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            new GridData(Button_Cancel, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = layout };
            this.Size = layout.PreferredContainerSize;

            // Subscribed here, not on Load: MainForm creates the form on the UI thread right after
            // the stage-1 message, and the next stage may follow at once.
            MsgProcessor.Instance.Event_Message += this.Instance_Event_Message;
            this.FormClosed += (sender, e) => MsgProcessor.Instance.Event_Message -= this.Instance_Event_Message;
        }

        public Label Message_Label
        {
            get
            {
                if (_message_Label == null)
                {
                    _message_Label = new Label();
                }
                return _message_Label;
            }
        }

        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();
                    _button_Cancel.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                    _button_Cancel.Click += _button_Cancel_Click;
                }
                return _button_Cancel;
            }
        }

        private void _button_Cancel_Click(object sender, EventArgs e)
        {
            log.Info("wait for " + _messageId + " cancelled");
            DataProcessInterfaceDLL.Print_Abort();
            this.Close();
        }

        /// <summary>
        /// Runs on the native callback thread; the payload is read here and the close is queued to
        /// the UI thread. A malformed payload is ignored, like MainForm does.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageId != _messageId || messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return true;
            }

            int stage = Marshal.ReadInt32(messageBuffer);
            if (stage != 1)
            {
                MethodInvoker mi = () =>
                {
                    this.Close();
                };
                StaticHelper.BeginInvoke_Custom(this, mi);
            }
            return true;
        }
    }
}
