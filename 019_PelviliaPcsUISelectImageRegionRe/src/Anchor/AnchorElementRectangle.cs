/*
 * Draws the square resize handles. The base class places each handle at its point on the
 * rectangle. Draw fills the handle white, or black when special, and then outlines it in black.
 */
using System;
using System.Drawing;

namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 方形锚点：矩形的四个顶点和四条边的中点 </summary>
    public class AnchorElementRectangle : AnchorElement
    {
        public AnchorElementRectangle(RectangleF rectangle, AnchorPosition anchorPosition, AdjustAnchorCenterPos adjustAnchorCenterPos)
            : base(rectangle, anchorPosition, adjustAnchorCenterPos)
        {
        }

        public override void Draw(Graphics g, float pageScale, bool special)
        {
            RectangleF bounds = GetBounds(pageScale);
            // A pen width of 1 / pageScale keeps the outline one screen pixel wide at any zoom.
            using (Pen pen = new Pen(Color.Black, 1 / pageScale))
            {
                g.FillRectangle(special ? Brushes.Black : Brushes.White, bounds);
                g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }
    }
}
