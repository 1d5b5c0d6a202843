/*
 * Shows a small fixed-border dialog with a password box and an OK button, and refuses to close
 * until the typed text matches the fixed value in its closing check. The OK button and the Enter
 * key both just call Close, so every way of closing, including the window's close button, passes
 * through the FormClosing handler. The title and labels come from localized string resources, and
 * a two-column grid lays out the controls and sets the form's size.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class LockForm : Form
    {
        System.ComponentModel.IContainer components;

        public LockForm()
        {
            InitializeComponent();
            this.Initialize();
        }

        void Initialize()
        {
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDC_LSTRING148);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Font = GlobalOption.Instance.Font;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += LockForm_FormClosing;
            this.Initialize_Layout();
        }

        /// <summary>
        /// On a mismatch the close is cancelled and the whole entry is selected, so the next typing
        /// replaces it.
        /// </summary>
        void LockForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Password_Control.Text != "1")
            {
                e.Cancel = true;
                Password_Control.SelectAll();
            }
        }

        void Initialize_Layout()
        {
            // Two columns: the label and the password box fill the first row, and the OK button
            // follows.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4,4);
            layout.SetMargins(8, 8,8, 8);

            new GridData(Password_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false).Layout = layout;
            new GridData(Password_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false).Layout = layout;

            new GridData(Button_OK, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false, 2,1).Layout = layout;

            // The form is sized from the layout's preferred size only after all three controls are
            // added, so every GridData must be assigned before this line.
            this.Size = layout.PreferredContainerSize;
        }

        Button _button_OK;
        /// <summary>
        /// Clicking OK only requests a close; the password check happens in LockForm_FormClosing.
        /// </summary>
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

        private void _button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        Label _password_Label;
        public Label Password_Label
        {
            get 
            {
                if (_password_Label == null)
                {
                    _password_Label = new Label();
                    _password_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Password);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_password_Label);
                }
                return _password_Label;
            }
        }

        TextBox _password_Control;
        public TextBox Password_Control
        {
            get 
            {
                if (_password_Control == null)
                {
                    _password_Control = new TextBox();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_password_Control);
                    // The fixed width of 100 is set after the font-based sizing, so it replaces
                    // whatever width that sizing chose; typed characters show as '*'.
                    _password_Control.Width = 100;
                    _password_Control.TextAlign = HorizontalAlignment.Center;
                    _password_Control.PasswordChar = '*';
                    _password_Control.KeyDown += _password_Control_KeyDown;
                }
                return _password_Control;
            }
        }

        /// <summary>
        /// Enter acts like OK; other keys are left to the text box.
        /// </summary>
        private void _password_Control_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Return)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize runs after this and replaces the title set here with the localized text.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "LockForm";
        }
    }
}
