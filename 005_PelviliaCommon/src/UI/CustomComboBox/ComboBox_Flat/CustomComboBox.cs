/*
 * Lets the ComboBox paint itself normally, then on every WM_PAINT draws over it through a Graphics
 * taken from the window handle. It draws a button strip on the right, a triangle and a one-pixel
 * border. Mouse and focus events move a ControlState, and every property setter or state change
 * calls Invalidate, which brings the next WM_PAINT and so the redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomComboBox.ComboBox_Flat
{
    /// <summary>
    /// 扁平风格组合框：在标准绘制之上画单色边框与下拉三角。
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>
        /// The Windows paint message code; WndProc checks for it after the base has handled the
        /// message.
        /// </summary>
        private const int WM_PAINT = 0x000F;

        private Color _borderColor = SystemColors.ControlDark;
        private Color _arrowColor = SystemColors.ControlText;
        private bool _drawTriangleButtonBackground = true;
        /// <summary>
        /// Hover and Focused only show when the strip background is drawn: they turn it
        /// ControlLight instead of Control.
        /// </summary>
        private ControlState _controlState = ControlState.Normal;

        public CustomComboBox()
        {
            this.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 下拉三角颜色
        /// </summary>
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set { _arrowColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 是否绘制下拉按钮背景；false 时按钮区域用控件背景色
        /// </summary>
        public bool DrawTriangleButtonBackground
        {
            get { return _drawTriangleButtonBackground; }
            set { _drawTriangleButtonBackground = value; this.Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetControlState(ControlState.Hover);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // After the mouse leaves, the focused look stays as long as the box still has focus.
            SetControlState(this.Focused ? ControlState.Focused : ControlState.Normal);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            SetControlState(ControlState.Focused);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Losing focus goes to Normal even while the pointer is over the box; Hover comes back
            // only on the next OnMouseEnter.
            SetControlState(ControlState.Normal);
        }

        private void SetControlState(ControlState state)
        {
            if (_controlState != state)
            {
                _controlState = state;
                this.Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base call comes first, so the flat drawing goes on top of what the standard
            // paint left.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    DrawFlat(g);
                }
            }
        }

        /// <summary>
        /// Paints over the standard frame: the button area, the triangle and a one-pixel border.
        /// </summary>
        private void DrawFlat(Graphics g)
        {
            Rectangle client = this.ClientRectangle;
            // The strip takes the system's vertical scroll bar width.
            int buttonWidth = SystemInformation.VerticalScrollBarWidth;
            // The strip is inset one pixel at the top, bottom and right so the border drawn last
            // stays visible. For example, a 120x21 client with a 17-pixel scroll bar gives a strip
            // at x 102, y 1, 17 wide and 19 tall.
            Rectangle buttonRect = new Rectangle(client.Right - buttonWidth - 1, client.Top + 1, buttonWidth, client.Height - 2);

            Color buttonColor = this.BackColor;
            if (this.DrawTriangleButtonBackground)
            {
                buttonColor = (_controlState == ControlState.Hover || _controlState == ControlState.Focused) ? SystemColors.ControlLight : SystemColors.Control;
            }
            using (Brush brush = new SolidBrush(buttonColor))
            {
                g.FillRectangle(brush, buttonRect);
            }

            // A downward triangle 8 pixels wide, centred in the button.
            Point center = new Point(buttonRect.Left + buttonRect.Width / 2, buttonRect.Top + buttonRect.Height / 2);
            // For that strip the centre is (110, 10), giving the points (106, 8), (114, 8) and
            // (110, 12).
            Point[] triangle = new Point[]
            {
                new Point(center.X - 4, center.Y - 2),
                new Point(center.X + 4, center.Y - 2),
                new Point(center.X, center.Y + 2)
            };
            using (Brush brush = new SolidBrush(this.ArrowColor))
            {
                g.FillPolygon(brush, triangle);
            }

            using (Pen pen = new Pen(this.BorderColor))
            {
                // Width and height are each one less because DrawRectangle's outline reaches one
                // pixel past the given size.
                g.DrawRectangle(pen, client.Left, client.Top, client.Width - 1, client.Height - 1);
            }
        }
    }
}
