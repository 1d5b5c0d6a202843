/*
 * Paints a tool strip separator as one vertical line in a chosen colour, replacing the base
 * drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomControl
{
    /// <summary>
    /// 自定义线分割器颜色
    /// </summary>
    public class CustomToolStripSeparator : System.Windows.Forms.ToolStripSeparator
    {
        public CustomToolStripSeparator(Color customLineColor)
            : base()
        {
            this.CustomLineColor = customLineColor;
        }
       
        /// <summary>
        /// Black applies only until the constructor assigns the caller's colour.
        /// </summary>
        Color _customLineColor = Color.Black;
        /// <summary>
        /// 线颜色
        /// </summary>
        public Color CustomLineColor
        {
            get { return _customLineColor; }
            set { _customLineColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The pen is disposed as soon as the line is drawn.
            using (Pen pen = new Pen(this.CustomLineColor))
            {
                // The line sits at the horizontal centre with 4 pixels trimmed top and bottom;
                // width 6 and height 25 draw from (3,4) to (3,21).
                e.Graphics.DrawLine(pen, this.Width / 2, 4, this.Width / 2, this.Height - 4);
            }
        }
    }
}
