/*
 * Builds a fixed dialog with three text boxes and two buttons. Update_KeyInfo fills the read-only
 * boxes from the board once at start, and clicking OK sends the typed hex key with Password_Add.
 * After each attempt the same Update_KeyInfo call rereads the board, so the shown key information
 * matches what the board now holds. A parsing error stops the attempt before anything reaches the
 * board.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// 机器授权 (Help menu): shows the key information the board holds and the board's request
    /// code, and sends a key typed by the user (hex) to the board. The board alone decides whether
    /// the key is accepted; nothing here makes or checks a key.
    /// </summary>
    public class AuthorizationForm : Form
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

        private TextBox _keyInfo_Control;
        private TextBox _requestCode_Control;
        private TextBox _password_Control;
        private Button _button_OK;
        private Button _button_Close;
        private System.ComponentModel.IContainer components = null;

        public AuthorizationForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Authorization);
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            // Centring on the parent takes effect when the form is shown modally with ShowDialog.
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Initialize_Layout();
            Update_KeyInfo();
        }

        private void Initialize_Layout()
        {
            // Two columns: the three text boxes span both, so each takes a full row. OK and Close
            // share the last row, and OK's cell takes the spare width so that both buttons sit at
            // the right.
            GridLayout gl = new GridLayout(this, 2);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);
            new GridData(KeyInfo_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true, 2) { Layout = gl };
            new GridData(RequestCode_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2) { Layout = gl };
            new GridData(Password_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2) { Layout = gl };
            new GridData(Button_OK, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gl };
            new GridData(Button_Close, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = gl };
            this.Size = gl.PreferredContainerSize;
        }

        /// <summary>
        /// Reads the key information and the request code from the board; what cannot be read is
        /// shown as empty.
        /// </summary>
        private void Update_KeyInfo()
        {
            SPasswordInfoALL info;
            if (BoardInfoDLL.PasswordInfo_Get(out info))
            {
                // X8 writes the board ID as eight upper-case hex digits padded with zeros, so 255
                // shows as 000000FF. The other values are shown as the board returns them.
                KeyInfo_Control.Text =
                    "User : " + info.userId + Environment.NewLine +
                    "Board ID : " + info.boardId.ToString("X8") + Environment.NewLine +
                    "Date : " + BoardInfoDLL.FormatDate2DateTimeString(info.formatDate) + Environment.NewLine +
                    "Available (h) : " + info.availableHour_1 + Environment.NewLine +
                    "Used : " + info.usedHour + " h " + info.usedMinute + " min" + Environment.NewLine +
                    "Time available : " + BoardInfoDLL.CurrentPasswordTime_IsAvailable();
            }
            else
            {
                log.Error("BoardInfoDLL.PasswordInfo_Get(...) failure.");
                // Clearing on failure keeps stale text from an earlier read from remaining after a
                // refresh.
                KeyInfo_Control.Text = string.Empty;
            }

            byte[] inputFixed;
            // Shown as hex only when the call succeeds and yields an array. A failed call, or a
            // true result with a null array, leaves the box empty.
            RequestCode_Control.Text = BoardInfoDLL.Password_InputDataALL_Fixed_Get(out inputFixed) && inputFixed != null
                ? BoardInfoDLL.ByteArray2HexString(inputFixed)
                : string.Empty;
        }

        public TextBox KeyInfo_Control
        {
            get
            {
                if (_keyInfo_Control == null)
                {
                    // Multiline, with a fixed 400 by 120 size to hold the six lines built in
                    // Update_KeyInfo.
                    _keyInfo_Control = new TextBox() { Multiline = true, ReadOnly = true, Width = 400, Height = 120 };
                }
                return _keyInfo_Control;
            }
        }

        public TextBox RequestCode_Control
        {
            get
            {
                if (_requestCode_Control == null)
                {
                    _requestCode_Control = new TextBox() { ReadOnly = true, Width = 400 };
                    GlobalOption.Instance.SetFont_AdjustControlSize(_requestCode_Control);
                }
                return _requestCode_Control;
            }
        }

        public TextBox Password_Control
        {
            get
            {
                if (_password_Control == null)
                {
                    // The only editable box; its text is trimmed and parsed as hex only when OK is
                    // clicked.
                    _password_Control = new TextBox() { Width = 400 };
                    GlobalOption.Instance.SetFont_AdjustControlSize(_password_Control);
                }
                return _password_Control;
            }
        }

        public Button Button_OK
        {
            get
            {
                if (_button_OK == null)
                {
                    _button_OK = new Button();
                    _button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);
                    _button_OK.Click += _button_OK_Click;
                }
                return _button_OK;
            }
        }

        public Button Button_Close
        {
            get
            {
                if (_button_Close == null)
                {
                    _button_Close = new Button();
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);
                    // When the form is shown with ShowDialog, a click sets the form's DialogResult
                    // to Cancel and closes it, so no Click handler is needed.
                    _button_Close.DialogResult = DialogResult.Cancel;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                }
                return _button_Close;
            }
        }

        /// <summary>
        /// Sends the typed key to the board and shows whether the board took it.
        /// </summary>
        private void _button_OK_Click(object sender, EventArgs e)
        {
            byte[] password;
            try
            {
                // Surrounding spaces are trimmed first. Any exception from the conversion is shown
                // to the user, and the method returns without calling the board.
                password = BoardInfoDLL.HexString2ByteArray(Password_Control.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Tip");
                return;
            }

            // The board's answer alone decides success. The result is logged and shown, and the
            // key text stays in the box either way.
            bool result = BoardInfoDLL.Password_Add(password);
            log.Info("Password_Add : " + result);
            MessageBox.Show(this, result ? "OK" : "Failure", "Tip");
            // Rereads the board after success and failure alike, so the key information box shows
            // the board's current state.
            Update_KeyInfo();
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
