/*
 * Hosts a single HeadSettingControl in a dialog with no minimize or maximize box and no taskbar
 * entry, centred on its parent and titled from two localized strings. A Ctrl+Shift+Alt+F12 chord
 * flips the static ShowActualVoltage flag, which all instances share and which keeps its value
 * after the form closes.
 */
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class HeadSettingForm : Form
    {
        #region 变量

        /// <summary>
        /// Because it is static, the value persists across form instances for the life of the
        /// process.
        /// </summary>
        private static bool _showActualVoltage = false;

        private HeadSettingControl _headSettingControl;

        private System.ComponentModel.IContainer components = null;

        #endregion 变量

        public HeadSettingForm()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            this.KeyPreview = true;

            // Joins the localized head-parameter and machine strings through
            // LanguageResource.StringConnect to form the title.
            this.Text = LanguageResource.StringConnect(new System.Collections.Generic.List<string>()
                {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_STR_HEAD_PARAMETER)
                ,FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_STR_MACHINE)
                });

            this.Load += new System.EventHandler(this.HeadSettingForm_Load);
            this.Disposed += new System.EventHandler(this.HeadSettingForm_Disposed);

            Initialize_Layout();
        }

        private void HeadSettingForm_Disposed(object sender, System.EventArgs e)
        {
            this.Load -= new System.EventHandler(this.HeadSettingForm_Load);
            this.Disposed -= new System.EventHandler(this.HeadSettingForm_Disposed);
        }

        private void HeadSettingForm_Load(object sender, System.EventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Matches only the exact chord with all three modifiers, and each press toggles the
            // flag; the key still goes on to base processing.
            if (keyData == (Keys.F12 | Keys.Shift | Keys.Control | Keys.Alt))
            {
                ShowActualVoltage = !ShowActualVoltage;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public static bool ShowActualVoltage
        {
            get { return _showActualVoltage; }
            set { _showActualVoltage = value; }
        }

        private void Initialize_Layout()
        {
            // ClientSize is taken from the control's size as built, before it is added, so the
            // form opens at the content's size; Dock fill then keeps the control covering the
            // client area.
            HeadSettingControl.Dock = DockStyle.Fill;
            ClientSize = this.HeadSettingControl.Size;
            this.Controls.Add(this.HeadSettingControl);
        }

        public HeadSettingControl HeadSettingControl
        {
            get
            {
                if (_headSettingControl == null)
                {
                    // Created lazily; Initialize_Layout triggers the first creation.
                    _headSettingControl = new HeadSettingControl();
                }
                return _headSettingControl;
            }
            set { _headSettingControl = value; }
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "HeadSettingForm";
        }
    }
}
