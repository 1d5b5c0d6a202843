using System;
using System.Drawing;

namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 圆形锚点：旋转锚点，在上边中点外侧 ROTATE_DISTANCE 处 </summary>
    public class AnchorElementCircle : AnchorElement
    {
        /// <summary>
        /// upward: the handle goes above the top edge's midpoint; false (a rectangle flipped
        /// vertically, whose top edge is at the bottom) puts it below, so it stays outside.
        /// </summary>
        public AnchorElementCircle(RectangleF rectangle, AnchorPosition anchorPosition, AdjustAnchorCenterPos adjustAnchorCenterPos, bool upward)
            : base(rectangle, anchorPosition, adjustAnchorCenterPos)
        {
            PointF pt = CenterPoint;
            pt.Y += upward ? -ROTATE_DISTANCE : ROTATE_DISTANCE;
            CenterPoint = pt;
        }

        public override void Draw(Graphics g, float pageScale, bool special)
        {
            RectangleF bounds = GetBounds(pageScale);
            using (Pen pen = new Pen(Color.Black, 1 / pageScale))
            {
                g.FillEllipse(special ? Brushes.Black : Brushes.White, bounds);
                g.DrawEllipse(pen, bounds);
            }
        }

        /// <summary> 旋转锚点与上边的距离 </summary>
        private const float ROTATE_DISTANCE = 20.0f;
    }
}
