/*
 * A one-pixel-wide control placed between tabs that can draw a short vertical line. The header
 * decides through EnableDrawLine whether each separator shows it, and new separators start with
 * the line off. Its height follows the same text measurement a tab uses, so separators line up
 * with the tabs.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class TabPageSeparator : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private TabControlParameter _tabControlParameter;
        public TabPageSeparator(TabControlParameter tabControlParameter)
        {
            InitializeComponent();
            this.TabControlParameter = tabControlParameter;
            Initialize();
        }
        public TabControlParameter TabControlParameter
        {
            get { return _tabControlParameter; }
            set { _tabControlParameter = value; }
        }



        private void Initialize()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.ResizeRedraw |
                          System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                          System.Windows.Forms.ControlStyles.DoubleBuffer,
                true);
            this.UpdateStyles();
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            Initialize_Size();
        }
        private void Initialize_Size()
        {
            using (Graphics g = this.CreateGraphics())
            {
                using (Font font = new Font(this.TabControlParameter.FontName, this.TabControlParameter.FontSize, (FontStyle.Regular)))
                {
                    // Height uses a tab's formula minus 7, measured on fixed sample text so every
                    // separator gets the same height. The computed width is not used; the width is
                    // fixed at 1. Example: a measured height of 15.2 with a reserve of 4 and
                    // margins of 3 and 3 gives 16+4+3+3 = 26, so the separator is 19 high.
                    SizeF size = g.MeasureString("Test文本", font);

                    int w = (int)Math.Ceiling(size.Width) + this.TabControlParameter.TextMargins.Left + this.TabControlParameter.TextMargins.Right;
                    int h = (int)Math.Ceiling(size.Height) + this.TabControlParameter.TabPageHeader_TopReserveHeight + this.TabControlParameter.TextMargins.Top + this.TabControlParameter.TextMargins.Bottom;

                    this.Size = new Size(1, h - 7);
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            CustomPaint(e.Graphics);
        }
        private void CustomPaint(System.Drawing.Graphics g)
        {
            if (EnableDrawLine == false)
            {
                return;
            }

            // The line starts at y = 7 and ends at the bottom edge, leaving the top 7 pixels
            // blank; at a height of 19 it spans 12 pixels.
            Point p1 = new Point(0, 7);
            Point p2 = new Point(0, this.Height);
            using (Pen pen = new Pen(Color.FromArgb(121, 138, 166), 1))
            {
                g.DrawLine(pen, p1, p2);
            }
        }

        private bool _enableDrawLine;
        public bool EnableDrawLine
        {
            get { return _enableDrawLine; }
            set
            {
                // There is no equality check, so every assignment repaints once the handle exists;
                // Adjust_Separator can set one separator several times per call.
                _enableDrawLine = value;
                if (this.IsHandleCreated)
                {
                    this.Refresh();
                }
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
