/*
 * Paints a container's whole client area with a two-colour linear gradient in the given direction,
 * in place of a flat background colour. The constructor stores the colours and the mode and turns
 * on user painting with double buffering. After that, OnPaintBackground draws the gradient on
 * every repaint, including each resize, and never calls the base method, so BackColor is not
 * painted.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomControl
{
    /// <summary>
    /// 以线性渐变填充背景的容器控件
    /// </summary>
    public class LinearGradientControl : UserControl
    {
        /// <summary>
        /// The three gradient settings are set only in the constructor and nothing here changes
        /// them, so a different look needs a new control.
        /// </summary>
        private Color _color_Begin;
        private Color _color_End;
        private LinearGradientMode _linearGradientMode;

        public LinearGradientControl(Color color_Begin, Color color_End, LinearGradientMode linearGradientMode)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            _color_Begin = color_Begin;
            _color_End = color_End;
            _linearGradientMode = linearGradientMode;
            // The whole background is repainted on resize, since the gradient spans the client area.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // An empty client area cannot make a gradient brush.
            if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, _color_Begin, _color_End, _linearGradientMode))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }
    }
}
