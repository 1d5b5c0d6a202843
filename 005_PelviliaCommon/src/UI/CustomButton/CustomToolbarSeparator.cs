/*
 * A thin separator bar for toolbars, drawn as a grey line with a white line one pixel beside it.
 * The orientation passed at construction sets the thickness to 2 pixels across the line, and the
 * container decides the length. Each paint chooses which pair of lines to draw from the current
 * Orientation. Changing Orientation later does not reset that thickness.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// 工具栏分割条
    /// </summary>
    public class CustomToolbarSeparator : UserControl
    {
        private IContainer components;
        Orientation _orientation = Orientation.Vertical;

        /// <summary>
        /// 工具栏分割条
        /// </summary>
        public CustomToolbarSeparator(Orientation orientation)
        {
            InitializeComponent();
            this.Orientation = orientation;
            Initialize();
        }

        private void Initialize()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
            UpdateStyles();
            switch (this.Orientation)
            {
                case Orientation.Vertical:      // 左右分割 垂直分割
                    // Only the width is fixed here; the height comes from the container or the
                    // layout.
                    this.Width = 2;
                    break;
                case Orientation.Horizontal:    // 上下分割 水平线
                    this.Height = 2;
                    break;
            }
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            this.CustomPaint(e.Graphics);
            base.OnPaint(e);
        }
        private void CustomPaint(Graphics g)
        {
            switch (this.Orientation)
            {
                case Orientation.Vertical:  // 左右分割 垂直分割
                    using (Pen pen = new Pen(Color.FromArgb(189, 189, 189), -1))
                    {
                        // For a height of 20, the grey line covers y 0 to 19 at x 0 and the white
                        // line covers y 1 to 20 at x 1. The white line's last pixel lies outside
                        // the client area.
                        g.DrawLine(pen, 0, 0, 0, this.Height - 1);
                    }
                    using (Pen pen = new Pen(Color.FromArgb(255, 255, 255), -1))
                    {
                        g.DrawLine(pen, 1, 1, 1, this.Height);
                    }
                    break;
                case Orientation.Horizontal:    // 上下分割 水平线
                    using (Pen pen = new Pen(Color.FromArgb(189, 189, 189), -1))
                    {
                        // This is the horizontal counterpart: grey along row 0 and white along row
                        // 1, shifted one pixel to the right.
                        g.DrawLine(pen, 0, 0, this.Width - 1, 0);
                    }
                    using (Pen pen = new Pen(Color.FromArgb(255, 255, 255), -1))
                    {
                        g.DrawLine(pen, 1, 1, this.Width, 1);
                    }
                    break;
            }
        }
        /// <summary>
        /// 摆放方向
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                // The setter only stores the value; it neither resizes nor invalidates.
                _orientation = value;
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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
