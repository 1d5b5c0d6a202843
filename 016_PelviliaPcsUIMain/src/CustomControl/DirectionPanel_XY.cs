/*
 * Places the four jog buttons held by ToolbarCollection in a three-by-three grid, with one-pixel
 * labels filling the corners and the centre so that each button lands in its cell. The panel is
 * then sized to what the grid prefers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Main.Toolbar;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    /// <summary>
    /// The X and Y jog buttons of ToolbarCollection set out as a cross: Y up and down above and
    /// below, X left and right at the sides. Each moves while pressed, like Ctrl+arrow keys.
    /// </summary>
    public class DirectionPanel_XY : UserControl
    {
        private IContainer components;

        public DirectionPanel_XY()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Replaces the Font scaling chosen in InitializeComponent, so the size computed below
            // is kept as it is.
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Three columns: cells fill row by row in the order they are added, so the nine
            // entries below make three rows.
            GridLayout layout = new GridLayout(this, 3);
            layout.SetSpacing(2, 2);
            // Row 1: -, up, -; row 2: left, -, right; row 3: -, down, -.
            new GridData(new Label() { Size = new Size(1, 1) }) { Layout = layout };
            // Each filler counts as a cell, so dropping or reordering one shifts every later
            // button to another cell of the cross.
            new GridData(ToolbarCollection.Instance.Button_MoveUp_Y, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(new Label() { Size = new Size(1, 1) }) { Layout = layout };
            new GridData(ToolbarCollection.Instance.Button_MoveLeft, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(new Label() { Size = new Size(1, 1) }) { Layout = layout };
            new GridData(ToolbarCollection.Instance.Button_MoveRight, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(new Label() { Size = new Size(1, 1) }) { Layout = layout };
            new GridData(ToolbarCollection.Instance.Button_MoveDown_Y, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(new Label() { Size = new Size(1, 1) }) { Layout = layout };
            // Read only after all nine cells are added, so the size covers the full grid.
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
