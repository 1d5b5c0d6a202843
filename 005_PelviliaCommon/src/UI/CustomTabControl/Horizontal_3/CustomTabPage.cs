/*
 * Draws one clickable tab. It measures its text once at construction to size itself, then on each
 * paint fills with the selected or normal background colour and centres its text in a colour
 * chosen by Selected. Sizes, fonts and colours all come from the shared TabControlParameter. A
 * band of TabPageHeader_TopReserveHeight pixels at the top is left out of the text area. Selected
 * repaints the tab when its value changes, and SubControl is only held here for the owning control
 * to show.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI;
using System.Drawing.Drawing2D;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class CustomTabPage : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private TabControlParameter _tabControlParameter;
        public CustomTabPage(string text, TabControlParameter tabControlParameter)
        {
            InitializeComponent();
            this.Text = text;
            // The parameter must be set before Initialize, which measures the text with its font.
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
            // Selected is still false here, so the regular font is measured, and the size is not
            // recomputed later when the tab becomes selected.
            using (Graphics g = this.CreateGraphics())
            {
                using (Font font = new Font(this.TabControlParameter.FontName, this.TabControlParameter.FontSize, (this.Selected? FontStyle.Bold : FontStyle.Regular)))
                {
                    SizeF size = g.MeasureString(Text, font);

                    // Example: text measuring 80.3 x 15.2, with left and right margins of 6, top
                    // and bottom margins of 3 and a reserve of 4, gives 6+81+6 = 93 wide and
                    // 16+4+3+3 = 26 high.
                    int w = (int)Math.Ceiling(size.Width) + this.TabControlParameter.TextMargins.Left + this.TabControlParameter.TextMargins.Right;
                    int h = (int)Math.Ceiling(size.Height) + this.TabControlParameter.TabPageHeader_TopReserveHeight + this.TabControlParameter.TextMargins.Top + this.TabControlParameter.TextMargins.Bottom;

                    this.Size = new Size(w, h);
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            CustomPaint(e.Graphics);

            base.OnPaint(e);
        }
        private void CustomPaint(System.Drawing.Graphics g)
        {
            Draw_Background(g);
            Draw_Text(g);
        }

        private void Draw_Background(System.Drawing.Graphics g)
        {
            if (Selected)
            {
                g.Clear(this.TabControlParameter.SelectedTextBkColor);
            }
            else
            {
                // Clear fills the whole control, including the top reserve band.
                g.Clear(this.TabControlParameter.TabPageHeader_Background);
            }
        }
        private void Draw_Text(System.Drawing.Graphics g)
        {
            // The text rectangle starts below the reserve band and inside the margins. Its width
            // and height subtract the same values Initialize_Size added, so at the measured size
            // it matches the measured text.
            Rectangle tRc = new Rectangle(this.TabControlParameter.TextMargins.Left, this.TabControlParameter.TabPageHeader_TopReserveHeight + this.TabControlParameter.TextMargins.Top, this.Width - this.TabControlParameter.TextMargins.Left - this.TabControlParameter.TextMargins.Right, this.Height - this.TabControlParameter.TabPageHeader_TopReserveHeight - this.TabControlParameter.TextMargins.Bottom - this.TabControlParameter.TextMargins.Top);

            using (Font font = new Font(this.TabControlParameter.FontName, this.TabControlParameter.FontSize, (this.Selected? FontStyle.Regular : FontStyle.Regular)))
            {
                using (Brush brush = new SolidBrush((this.Selected ? this.TabControlParameter.SelectedTextColor : this.TabControlParameter.FontColor)))
                {
                    StringFormat strFormat = new StringFormat();
                    //左右居中  
                    strFormat.Alignment = StringAlignment.Center;
                    //上下居中  
                    strFormat.LineAlignment = StringAlignment.Center;

                    g.DrawString(Text, font, brush, tRc, strFormat);
                }
            }


        }


        private void Draw_TextBorder(System.Drawing.Graphics g)
        {
            Rectangle rc = new Rectangle(0, this.TabControlParameter.TabPageHeader_TopReserveHeight, this.Width, this.Height - this.TabControlParameter.TabPageHeader_TopReserveHeight);
            Point p1 = new Point(rc.Left, rc.Bottom - 1);
            Point p2 = new Point(rc.Left, rc.Top);
            Point p3 = new Point(rc.Right - 1, rc.Top);
            Point p4 = new Point(rc.Right - 1, rc.Bottom - 1);

            using (Pen pen = new Pen(this.TabControlParameter.SeparatorLineColor, -1))
            {
                if (Selected)
                {
                    g.DrawLine(pen, p1, p2);
                    g.DrawLine(pen, p2, p3);
                    g.DrawLine(pen, p3, p4);
                }
                else
                {
                    g.DrawLine(pen, p1, p4);
                }
            }
        }



        private System.Windows.Forms.Control _subControl;
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        /// <summary>
        /// Shown by the owning control's content area when this tab becomes active. This class
        /// neither adds it to its own controls nor disposes it.
        /// </summary>
        public System.Windows.Forms.Control SubControl
        {
            get { return _subControl; }
            set { _subControl = value; }
        }
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Only a real change repaints, so ActivateTabPage setting false on every page
                // costs nothing for pages already unselected. Refresh is skipped before the handle
                // exists, since the first paint draws the current state anyway.
                if (_selected != value)
                {
                    _selected = value;

                    if (this.IsHandleCreated)
                    {
                        this.Refresh();
                    }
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
