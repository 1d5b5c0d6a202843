/*
 * Hosts the assist tools' motor setting page in a fixed-size dialog with a Close button below it.
 * Initialize sets the localized title, the font and the border, then lays out the page and the
 * button in one column and sizes the form to fit. The page is created on first access to its
 * property, which happens during that layout.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config
{
    /// <summary>
    /// 电机设置 of the assist tools: the motor, axis and origin page AdvancedSettingControl_Tools
    /// with a Close button, as AdvancedSettingForm shows AdvancedSettingControl.
    /// </summary>
    public class MotorSettingForm_Tools : Form
    {
        private Button _button_Close;
        private AdvancedSettingControl_Tools _advancedSettingControl_Tools;
        private System.ComponentModel.IContainer components = null;

        public MotorSettingForm_Tools()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // The window reuses the Advanced_Setting string for its title.
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Advanced_Setting);
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;

            StartPosition = FormStartPosition.CenterParent;
            // A FixedSingle border with no maximize or minimize box keeps the size that the layout
            // computes below.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // One column: the page comes first and fills the width, then Close sits aligned to the
            // right under it.
            GridLayout gl = new GridLayout(this, 1);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);

            // The page disables itself unless the printer is Ready; Close stays outside it.
            new GridData(AdvancedSettingControl_Tools, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = gl };
            new GridData(Button_Close, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = gl };

            this.Size = gl.PreferredContainerSize;
        }

        public Button Button_Close
        {
            get
            {
                if (_button_Close == null)
                {
                    _button_Close = new Button();
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);
                    // A DialogResult of Cancel lets Close end a dialog shown with ShowDialog
                    // without a click handler; if the form is shown modelessly, the click does not
                    // close it by itself.
                    _button_Close.DialogResult = DialogResult.Cancel;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                }
                return _button_Close;
            }
        }

        public AdvancedSettingControl_Tools AdvancedSettingControl_Tools
        {
            get
            {
                if (_advancedSettingControl_Tools == null)
                {
                    // The page is created on first read, which is during Initialize_Layout, so it
                    // is built as part of the constructor.
                    _advancedSettingControl_Tools = new AdvancedSettingControl_Tools();
                }
                return _advancedSettingControl_Tools;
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
