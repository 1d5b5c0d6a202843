/*
 * Maps an AnchorPosition to a point on a rectangle: the four corners, the four edge midpoints, or,
 * for Rotate, the top-edge midpoint, the same point Rectangle_Top gives.
 */
using System;
using System.Drawing;

namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 根据基本矩形和位置获得锚点的基础控制点，一般不用作用户交互的控制点 </summary>
    public class AnchorHelper
    {
        /// <summary> 获得锚点的基础控制点，通过此控制点可以生成最后的锚点的贝赛尔曲线 </summary>
        static public System.Drawing.PointF GetBasePoint(System.Drawing.RectangleF rectangle, AnchorPosition anchorPosition)
        {
            // Example with rectangle X=10, Y=20, Width=100, Height=40: Top gives (60,20), Right
            // gives (110,40), Bottom gives (60,60) and BottomLeft gives (10,60).
            switch (anchorPosition)
            {
                case AnchorPosition.Rotate:
                    return new PointF(rectangle.Left + rectangle.Width / 2, rectangle.Top);
                case AnchorPosition.Rectangle_TopLeft:
                    return rectangle.Location;
                case AnchorPosition.Rectangle_Top:
                    return new PointF(rectangle.Left + rectangle.Width / 2, rectangle.Top);
                case AnchorPosition.Rectangle_TopRight:
                    return new PointF(rectangle.Right, rectangle.Top);

                case AnchorPosition.Rectangle_Right:
                    return new PointF(rectangle.Right, rectangle.Top + rectangle.Height / 2);
                case AnchorPosition.Rectangle_BottomRight:
                    return new PointF(rectangle.Right, rectangle.Bottom);
                case AnchorPosition.Rectangle_Bottom:
                    // Right minus half the width is the same horizontal midpoint as Left plus half
                    // the width used for Top.
                    return new PointF(rectangle.Right - rectangle.Width / 2, rectangle.Bottom);
                case AnchorPosition.Rectangle_BottomLeft:
                    return new PointF(rectangle.Left, rectangle.Bottom);
                case AnchorPosition.Rectangle_Left:
                    return new PointF(rectangle.Left, rectangle.Top + rectangle.Height / 2);
                // Any other enum value has no base point and throws.
                default:
                    throw new System.ArgumentOutOfRangeException("anchorPosition");
            }
        }
    }
}
