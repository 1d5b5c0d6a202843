/*
 * A dialog that hosts one given control. The constructor builds the bare form, sets the title and
 * stores the control. It then sets the window options and lays the control out in a one-column
 * grid with 8-pixel margins and 4-pixel spacing, filling both directions.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.Tools
{
    /// <summary>
    /// 只显示一个子控件的对话框，窗体大小取子控件在构造时的大小加边距。
    /// </summary>
    public class OneSubControlForm : Form
    {
        private Control _subControl;
        private IContainer components;

        public OneSubControlForm(string formTitle, Control subControl)
        {
            InitializeComponent();
            // Set after InitializeComponent, whose placeholder Text would otherwise win.
            this.Text = formTitle;
            this.SubControl = subControl;
            // Initialize reads SubControl, so the control must be stored before this call.
            Initialize();
        }

        private void Initialize()
        {
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // The user can resize the window. With minimize and maximize off and no taskbar entry,
            // it is shown centred over its parent.
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 1);
            gLayout.SetMargins(8, 8, 8, 8);
            gLayout.SetSpacing(4, 4);

            GridData data = new GridData(this.SubControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true);
            data.Layout = gLayout;

            // ClientSize is set only here, in the constructor, from the layout's preferred size.
            this.ClientSize = gLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 子控件
        /// </summary>
        public Control SubControl
        {
            get { return _subControl; }
            private set { _subControl = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // components only holds the container made in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "OneSubControlForm";
        }
    }
}
