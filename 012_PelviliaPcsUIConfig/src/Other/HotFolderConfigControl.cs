/*
 * Shows the configured hot folder path in a read-only text box between a label and a browse
 * button, and lets the user change it only through a folder dialog. The constructor creates the
 * three controls by reading their properties while placing them in a GridLayout, so the path is
 * read from GlobalConfigDLL once, at construction. A choice made in the dialog is first written to
 * the configuration, and the box is then refilled from it.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// PDF打印目录: the hot folder path (GlobalConfigDLL.HotFolderPath_Get/_Set), shown in a
    /// read-only box and chosen with a folder dialog.
    /// </summary>
    public class HotFolderConfigControl : UserControl
    {
        private ILog _log;
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(moduleName);
                }

                return _log;
            }
        }

        private Label _hotFolder_Label;
        private TextBox _hotFolder_TextBox;
        private Button _browse_Button;
        private System.ComponentModel.IContainer components = null;

        public HotFolderConfigControl()
        {
            // Runs before Initialize, which replaces the Font AutoScaleMode set here with None.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            AutoScaleMode = AutoScaleMode.None;

            GridLayout gridLayout = new GridLayout(this, 3);
            gridLayout.SetSpacing(4, 4);

            new GridData(HotFolder_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false).Layout = gridLayout;
            // Only the text box fills its cell horizontally; the label stays left and the button
            // right.
            new GridData(HotFolder_TextBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(Browse_Button, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false).Layout = gridLayout;

            // Read after all three controls are added, so the preferred size includes them.
            this.Size = gridLayout.PreferredContainerSize;
        }

        private Label HotFolder_Label
        {
            get
            {
                if (null == _hotFolder_Label)
                {
                    _hotFolder_Label = new Label();
                    _hotFolder_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Hot_Folder);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_hotFolder_Label);
                    _hotFolder_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }

                return _hotFolder_Label;
            }
        }

        private TextBox HotFolder_TextBox
        {
            get
            {
                if (null == _hotFolder_TextBox)
                {
                    _hotFolder_TextBox = new TextBox();
                    // Read-only, so the path changes only through the browse button.
                    _hotFolder_TextBox.ReadOnly = true;
                    // The width is fixed at 240 and the box is not passed to
                    // SetFont_AdjustControlSize, so a long path scrolls inside the box instead of
                    // widening it.
                    _hotFolder_TextBox.Width = 240;
                    _hotFolder_TextBox.Text = GlobalConfigDLL.HotFolderPath_Get();
                }

                return _hotFolder_TextBox;
            }
        }

        private Button Browse_Button
        {
            get
            {
                if (null == _browse_Button)
                {
                    _browse_Button = new Button();
                    _browse_Button.Text = "...";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_browse_Button);
                    _browse_Button.Click += browseButton_Click;
                }

                return _browse_Button;
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the path now shown.
                dialog.SelectedPath = HotFolder_TextBox.Text;
                // Cancel or closing the dialog leaves the setting and the box unchanged; the using
                // block disposes the dialog on every path.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // On failure the box keeps the path it showed before.
                if (!GlobalConfigDLL.HotFolderPath_Set(dialog.SelectedPath))
                {
                    log.Error("GlobalConfigDLL.HotFolderPath_Set(...) failure.");
                    return;
                }

                // Refilled from the configuration and not from the dialog, so the box shows what
                // the store now holds.
                HotFolder_TextBox.Text = GlobalConfigDLL.HotFolderPath_Get();
            }
        }

        /// <summary>
        /// Disposes the component container when called with disposing true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container; Initialize later overwrites this AutoScaleMode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
