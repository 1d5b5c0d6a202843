using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomButton;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Main.Toolbar
{
    /// <summary>
    /// Column on the right edge of the main window with the X-axis origin buttons of
    /// ToolbarCollection, which the toolbar itself does not place (it holds Y and Z only).
    /// </summary>
    public class NavigationButtonControl : UserControl
    {
        private IContainer components;

        public NavigationButtonControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // As in the toolbar: fixed sizes from the layout, no font scaling afterwards.
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Initialize_Layout();
        }

        private void AddButton_2_Layout(CustomToolbarButton button, GridLayout layout)
        {
            new GridData(button, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
        }

        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 1);
            layout.SetMargins(4, 4, 4, 4);
            layout.SetSpacing(4, 4);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_GotoOrigin_X, layout);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_SetAsOrigin_X, layout);
            Size = layout.PreferredContainerSize;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
