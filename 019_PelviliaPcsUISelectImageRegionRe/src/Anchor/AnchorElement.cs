using System;
using System.Drawing;

namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 矩形上的锚点（用户拖动它来改变矩形的大小） </summary>
    public abstract class AnchorElement
    {
        /// <summary>
        /// The handle is placed from the rectangle as it is at creation; RectangleElement builds new
        /// handles whenever its rectangle changes.
        /// </summary>
        protected AnchorElement(RectangleF rectangle, AnchorPosition anchorPosition, AdjustAnchorCenterPos adjustAnchorCenterPos)
        {
            _anchorPosition = anchorPosition;
            _adjustAnchorCenterPos = adjustAnchorCenterPos;
            _centerPoint = AnchorHelper.GetBasePoint(rectangle, anchorPosition);
        }

        public AnchorPosition AnchorPosition
        {
            get { return _anchorPosition; }
        }

        public AdjustAnchorCenterPos AdjustAnchorCenterPos
        {
            get { return _adjustAnchorCenterPos; }
        }

        /// <summary> 锚点的中心 </summary>
        public PointF CenterPoint
        {
            get { return _centerPoint; }
            protected set { _centerPoint = value; }
        }

        /// <summary>
        /// The handle's bounds: ANCHOR_SIZE screen pixels wide whatever the zoom, so with pageScale
        /// 2 a handle is 4 page units wide.
        /// </summary>
        public RectangleF GetBounds(float pageScale)
        {
            float size = ANCHOR_SIZE / pageScale;
            return new RectangleF(CenterPoint.X - size / 2, CenterPoint.Y - size / 2, size, size);
        }

        /// <summary> 点是否落在锚点上 </summary>
        public bool Contains(PointF pt, float pageScale)
        {
            return GetBounds(pageScale).Contains(pt);
        }

        /// <summary> special 为真时锚点填充为黑色（突出显示） </summary>
        public abstract void Draw(Graphics g, float pageScale, bool special);

        /// <summary> 锚点的边长（屏幕像素） </summary>
        protected const float ANCHOR_SIZE = 8.0f;

        private AnchorPosition _anchorPosition;
        private AdjustAnchorCenterPos _adjustAnchorCenterPos;
        private PointF _centerPoint;
    }
}
