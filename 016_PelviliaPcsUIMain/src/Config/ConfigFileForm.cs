/*
 * Builds a fixed-size dialog with one button per import or export command and a Close button, all
 * stacked in a single column. Each command button forwards its click to a menu item, so the form
 * holds no import or export logic of its own. Initialize runs after InitializeComponent and
 * overrides what that set, and the form's size is read from the layout only after every button is
 * placed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Main.Menu;

namespace Pelvilia.Pcs.UI.Config
{
    /// <summary>
    /// 配置文件导入/导出: one button for each import and export of the settings (from and to a
    /// file, from and to the board). Each button runs the matching item of the Option menu
    /// (Menu_Option.MenuOption_Tools), so both places do the same.
    /// </summary>
    public class ConfigFileForm : Form
    {
        private Button _button_Close;
        private System.ComponentModel.IContainer components = null;

        public ConfigFileForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Import) + " / " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Export);
            this.Font = GlobalOption.Instance.Font;
            // This comes after the Font scaling set in InitializeComponent, so None applies and
            // the form is not rescaled. Its size comes from the layout instead.
            this.AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Initialize_Layout();
        }

        /// <summary>
        /// The first four items of the menu are the imports and exports; the last one, the
        /// preference, is not offered here.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gl = new GridLayout(this, 1);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);

            // The items come from a new Menu_Option instance, and only its Tools drop-down is
            // used.
            ToolStripMenuItem menuOption = new Menu_Option().MenuOption_Tools;
            // OfType drops entries that are not menu items before Take counts, so entries such as
            // separators don't fill any of the four slots. If fewer than four items remain, fewer
            // buttons appear.
            foreach (ToolStripMenuItem item in menuOption.DropDownItems.OfType<ToolStripMenuItem>().Take(4))
            {
                Button button = new Button() { Text = item.Text };
                GlobalOption.Instance.SetFont_AdjustControlSize(button);
                // The lambda captures this local, so each button clicks its own menu item.
                ToolStripMenuItem menuItem = item;
                button.Click += (sender, e) => menuItem.PerformClick();
                new GridData(button, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gl };
            }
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
                    // With Cancel as its DialogResult, clicking Close ends a modal showing of the
                    // form without any click handler.
                    _button_Close.DialogResult = DialogResult.Cancel;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                }
                return _button_Close;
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
