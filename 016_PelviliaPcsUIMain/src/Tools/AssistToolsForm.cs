/*
 * Hosts one AssistToolControl in a fixed-size window. The control fills a one-column grid inside a
 * margin of 8 on each side, and the window is sized to the grid's preferred size.
 */
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// The assist tools panel (AssistToolControl, the window of the assist tools program) in a
    /// window of its own, for the main program's test menu.
    /// </summary>
    public class AssistToolsForm : Form
    {
        private AssistToolControl _assistToolControl;
        private System.ComponentModel.IContainer components = null;

        public AssistToolsForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Text = "AssistTools";
            this.Font = GlobalOption.Instance.Font;
            // Set after InitializeComponent, which chose Font scaling; with None, the size
            // computed below is not rescaled later.
            this.AutoScaleMode = AutoScaleMode.None;
            // Centring on the parent takes effect when the form is shown modally with ShowDialog.
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            GridLayout layout = new GridLayout(this, 1);
            layout.SetMargins(8, 8, 8, 8);
            new GridData(AssistToolControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill) { Layout = layout };
            this.Size = layout.PreferredContainerSize;
        }

        public AssistToolControl AssistToolControl
        {
            get
            {
                // Created on first read, which is the layout call in Initialize; later reads
                // return the same instance.
                if (null == _assistToolControl)
                {
                    _assistToolControl = new AssistToolControl();
                }
                return _assistToolControl;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // base.Dispose also disposes the hosted AssistToolControl as a child control.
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
