/*
 * Keeps one integer rectangle region together with a list of handle elements that is rebuilt from
 * it on every assignment of Rectangle. Setting Rectangle clears the list and adds eight
 * rectangle-shaped handles: four corners and four edge midpoints. Hit testing runs through
 * GetAnchorElement, which scans that list, and IsMovePosition, which tests a slightly enlarged
 * copy of the rectangle. CalculateAngleOfAnchor turns a handle position into a direction in
 * degrees and corrects it when the width or height is negative. Draw paints the outline and then
 * the handles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement.CursorRelative;


namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement
{
	[Serializable ]
	public sealed class RectangleElement
	{
		public RectangleElement()
		{
		}

		~RectangleElement()
		{
		}

		public Rectangle Rectangle
		{
            get { return _rectangle; }
			// Every assignment, even of an equal value, discards the old handles and builds new
			// ones from the new rectangle. Handle objects taken earlier from Anchors or
			// GetAnchorElement are then no longer in the list.
			set
			{
				_rectangle = value;
				UpdateAnchors();
			}
		}

        /// <summary>
        /// Clearing must come first, or each assignment would append eight more handles to the ones
        /// already there.
        /// </summary>
        private void UpdateAnchors()
        {
            DestroyAnchors();
            BuildAnchors();
        }

	    private void DestroyAnchors()
	    {
	        Anchors.Clear();
	    }


		
		/// <summary>
		/// Uses the current Rectangle, implicitly widened to RectangleF, with no centre adjustment.
		/// </summary>
		private AnchorElement CreateAnchor(AnchorPosition anchorPosition)
		{
			return CreateAnchor(Rectangle, anchorPosition, AdjustAnchorCenterPos.None);
		}

        /// <summary>
        /// Rotate yields a circle handle whose last argument records whether the height is
        /// non-negative. Any position not listed returns null, and DrawAnchors skips null entries.
        /// </summary>
        private AnchorElement CreateAnchor(RectangleF rectangle, AnchorPosition anchorPosition, AdjustAnchorCenterPos adjustAnchorCenterPos)
		{
            switch (anchorPosition)
            {
                case AnchorPosition.Rotate:
                    return new AnchorElementCircle(rectangle, AnchorPosition.Rotate, adjustAnchorCenterPos, rectangle.Height>=0);
                case AnchorPosition.Rectangle_TopLeft:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_TopLeft, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_Top:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_Top, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_TopRight:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_TopRight, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_Right:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_Right, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_BottomRight:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_BottomRight, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_Bottom:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_Bottom, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_BottomLeft:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_BottomLeft, adjustAnchorCenterPos);
                case AnchorPosition.Rectangle_Left:
                    return new AnchorElementRectangle(rectangle, AnchorPosition.Rectangle_Left, adjustAnchorCenterPos);
                default:
                    return null;
            }
		}

		public List<AnchorElement> Anchors
		{
            get { return _anchors; }
		}

		/// <summary>
		/// The order fixes hit-test priority: corners clockwise from top-left, then top, bottom,
		/// right and left midpoints. GetAnchorElement returns the first match, so on a small
		/// rectangle where handles overlap, a corner wins over an edge.
		/// </summary>
		private void BuildAnchors()
		{
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_TopLeft));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_TopRight));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_BottomRight));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_BottomLeft));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_Top));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_Bottom));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_Right));
			Anchors.Add(CreateAnchor(AnchorPosition.Rectangle_Left));
		}

		/// <summary>
		/// The first Rotate handle found is drawn before the others, so the size handles paint on
		/// top of it. pageScale and special are passed through unchanged.
		/// </summary>
		private void DrawAnchors(Graphics g, float pageScale, bool special)
		{
            foreach (AnchorElement anchor in Anchors)
            {
                if (anchor != null && anchor.AnchorPosition == AnchorPosition.Rotate)
                {
                    anchor.Draw(g ,pageScale, special);
                    break;
                }
            }
            foreach (AnchorElement anchor in Anchors)
            {
                if (anchor != null && anchor.AnchorPosition != AnchorPosition.Rotate)
                {
                    anchor.Draw(g ,pageScale, special);
                }
            }
		}

        /// <summary>
        /// Degrees measured from the right-hand direction and growing toward the bottom, because
        /// screen Y grows downward: Right 0, Bottom 90, Left 180, Top 270. Rotate and unknown
        /// positions keep -1.
        /// </summary>
        private float CalAngleInNormalRectangle(AnchorPosition anchorPos)
        {
            float angle = -1;
            switch (anchorPos)
            {
                case AnchorPosition.Rotate: //不处理
                    break;
                case AnchorPosition.Rectangle_Right:
                    angle = 0;
                    break;
                case AnchorPosition.Rectangle_BottomRight:
                    angle = 45;
                    break;
                case AnchorPosition.Rectangle_Bottom:
                    angle = 90;
                    break;
                case AnchorPosition.Rectangle_BottomLeft:
                    angle = 135;
                    break;
                case AnchorPosition.Rectangle_Left:
                    angle = 180;
                    break;
                case AnchorPosition.Rectangle_TopLeft:
                    angle = 225;
                    break;
                case AnchorPosition.Rectangle_Top:
                    angle = 270;
                    break;
                case AnchorPosition.Rectangle_TopRight:
                    angle = 315;
                    break;
            }
            return angle;
        }

        /// <summary>
        /// A negative width mirrors the rectangle left to right, so each handle sits where its
        /// mirror partner would be. Example: TopLeft with width &lt; 0 gives 225 + 90 = 315, the
        /// TopRight direction. TopRight gives 315 + 270 = 585, and 585 % 360 = 225. Both sizes
        /// negative flips every direction by 180. Rotate keeps -1 only when neither size is
        /// negative, and otherwise throws.
        /// </summary>
        private float CalAngleInHorizontalRectangle(AnchorPosition anchorPos, RectangleF rect)
        {
            float angle = CalAngleInNormalRectangle(anchorPos);
            if (rect.Width >= 0 && rect.Height >= 0)
            {
                
            }
            else if (rect.Width < 0 && rect.Height < 0)
            {
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_Right:
                    case AnchorPosition.Rectangle_BottomRight:
                    case AnchorPosition.Rectangle_Bottom:
                    case AnchorPosition.Rectangle_BottomLeft:
                    case AnchorPosition.Rectangle_Left:
                    case AnchorPosition.Rectangle_TopLeft:
                    case AnchorPosition.Rectangle_Top:
                    case AnchorPosition.Rectangle_TopRight:
                        angle += 180;
                        break;
                    default:
                        throw new NotImplementedException("Other anchor position isn't processed!");
                }
            }
            else if (rect.Width < 0)
            {
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_TopLeft:
                        angle += 90;
                        break;
                    case AnchorPosition.Rectangle_Top:
                        break;
                    case AnchorPosition.Rectangle_TopRight:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_Right:
                        angle += 180;
                        break;
                    case AnchorPosition.Rectangle_BottomRight:
                        angle += 90;
                        break;
                    case AnchorPosition.Rectangle_Bottom:
                        break;
                    case AnchorPosition.Rectangle_BottomLeft:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_Left:
                        angle += 180;
                        break;
                    default:
                        throw new NotImplementedException("Other anchor position isn't processed!");
                }
            }
            else if (rect.Height < 0)
            {
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_TopLeft:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_Top:
                        angle += 180;
                        break;
                    case AnchorPosition.Rectangle_TopRight:
                        angle += 90;
                        break;
                    case AnchorPosition.Rectangle_Right:
                        break;
                    case AnchorPosition.Rectangle_BottomRight:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_Bottom:
                        angle += 180;
                        break;
                    case AnchorPosition.Rectangle_BottomLeft:
                        angle += 90;
                        break;
                    case AnchorPosition.Rectangle_Left:
                        break;
                    default:
                        throw new NotImplementedException("Other anchor position isn't processed!");
                }
            }
            // Brings results such as 585 back below 360. A float -1 % 360 stays -1.
            angle = angle % 360;
            
            return angle;
        }

        PointF CenterPoint
        {
            get
            {
                // Width / 2 is integer division, so the centre is truncated toward zero. Example:
                // Left 0 and Width 5 give X 2, and Width -5 gives X -2.
                return new PointF((Rectangle.Left + Rectangle.Width / 2), (Rectangle.Top + Rectangle.Height / 2));
            }
        }

        /// <summary>
        /// Twice sqrt(|a² - b²|) with half-axes a and b: the distance between the foci of the
        /// ellipse inscribed in the rectangle. The RectangleF cast keeps the halves fractional.
        /// Example: 10 x 6 gives a 5, b 3, sqrt(16) = 4, result 8. A square gives 0.
        /// </summary>
        private float LengthBetweenFocus
        {
            get
            {
                RectangleF rect = (RectangleF)Rectangle;
                double a = rect.Width / 2;
                double b = rect.Height / 2;
                return (float)(Math.Sqrt(Math.Abs(a * a - b * b)) * 2);
            }
        }

        /// <summary>
        /// The foci lie on the longer axis. When |width| equals |height| the vertical branch runs,
        /// but the distance is 0, so the point is the centre. The sign factor keeps this focus on
        /// the side of the Left or Top coordinate even when the size is negative. Example:
        /// (0,0,10,6) has centre (5,3) and gives (1,3).
        /// </summary>
        private PointF LeftFocus
        {
            get
            {
                PointF pt = CenterPoint;
                RectangleF rect = (RectangleF)(Rectangle);
                if (Math.Abs(rect.Width) > Math.Abs(rect.Height))
                {
                    return new PointF((pt.X - LengthBetweenFocus / 2 * (rect.Width >= 0 ? 1 : -1)), pt.Y);
                }
                else
                {
                    return  new PointF(pt.X, (pt.Y - LengthBetweenFocus /2 * (rect.Height >= 0 ? 1 : -1)));
                }
                
            }
        }
        /// <summary>
        /// Mirror of LeftFocus on the far side of the centre. For (0,0,10,6) it gives (9,3).
        /// </summary>
        private PointF RightFocus
        {
            get
            {
                PointF pt = CenterPoint;
                RectangleF rect = (RectangleF)(Rectangle);
                if (Math.Abs(rect.Width) > Math.Abs(rect.Height))
                {
                    return new PointF((pt.X + LengthBetweenFocus / 2 * (rect.Width >= 0 ? 1 : -1)), pt.Y);
                }
                else
                {
                    return  new PointF(pt.X, (pt.Y + LengthBetweenFocus /2 * (rect.Height >= 0 ? 1 : -1)));
                }
                
            }
        }

		
		/// <summary>
		/// Any point inside the enlarged bound counts, including the interior and the handle areas.
		/// </summary>
		public bool IsMovePosition(PointF pt)
		{
			return IsInBoundRectangle(pt);

		}

	

        /// <summary>
        /// Grows the rectangle by NEIGHBOR_DISTANCE on every side. RectangleF.Contains includes the
        /// left and top edges and excludes the right and bottom edges. Example: (10,10,100,50)
        /// becomes (7,7,106,56), so (8,30) is accepted and (113,30) is not.
        /// </summary>
        private bool IsInBoundRectangle(PointF pt)
        {
            RectangleF rectInflate = ((RectangleF)Rectangle);
            RectangleF rectShrink = rectInflate;
            rectInflate.Inflate(NEIGHBOR_DISTANCE, NEIGHBOR_DISTANCE);
            rectShrink.Inflate(-NEIGHBOR_DISTANCE, -NEIGHBOR_DISTANCE);
            return rectInflate.Contains(pt);
        }
       



        /// <summary>
        /// Plain Euclidean distance, computed in double precision.
        /// </summary>
        private double Distance(PointF ptOne, PointF ptTwo)
        {
            return Math.Sqrt((ptOne.X - ptTwo.X) * (ptOne.X - ptTwo.X) + (ptOne.Y - ptTwo.Y) * (ptOne.Y - ptTwo.Y));
        }






        /// <summary>
        /// Depends only on the argument, not on the rectangle. Rotate maps to the rotate cursor and
        /// the eight size handles to the size cursor. Any other value throws ApplicationException.
        /// </summary>
        public CursorState GetCursorState_MouseMove_NoLButton(AnchorPosition anchorPosition)
        {
            CursorState eCursorState = CursorState.Default;
            switch (anchorPosition)
            {
                case AnchorPosition.Rotate:
                    eCursorState = CursorState.Rotate;
                    break;
                case AnchorPosition.Rectangle_TopLeft:
                case AnchorPosition.Rectangle_TopRight:
                case AnchorPosition.Rectangle_BottomRight:
                case AnchorPosition.Rectangle_BottomLeft:
                case AnchorPosition.Rectangle_Top:
                case AnchorPosition.Rectangle_Bottom:
                case AnchorPosition.Rectangle_Right:
                case AnchorPosition.Rectangle_Left:
                    eCursorState = CursorState.Size;
                    break;
                default:
                    throw new ApplicationException("unexpected anchor type");
            }
            return eCursorState;
        }

        /// <summary>
        /// Tests handles in BuildAnchors order with a tolerance argument of 1 and returns the first
        /// hit. Returns null when nothing matches, including before Rectangle has ever been set.
        /// </summary>
        public AnchorElement GetAnchorElement(PointF pt)
        {
            foreach (AnchorElement anchorElement in Anchors)
            {
                if (anchorElement.Contains(pt, 1))
                {
                    return anchorElement;
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the current Rectangle so that its negative width or height selects the mirrored
        /// direction.
        /// </summary>
        public float CalculateAngleOfAnchor(AnchorPosition anchorPosition)
        {
            return CalAngleInHorizontalRectangle(anchorPosition, Rectangle);
        }

      

      


        /// <summary>
        /// The 3-pixel black pen is released when the using block ends. Handles are drawn after the
        /// outline so they appear over it, at scale 1 with special off.
        /// </summary>
        public void Draw(Graphics g)
        {
            using (Pen blackPen = new Pen(Brushes.Black, 3))
            {

                g.DrawRectangle(blackPen, Rectangle);
                DrawAnchors(g, 1, false);
            }
        }




		


		/// <summary>
		/// Starts empty with no handles. Anchors stays empty until Rectangle is first assigned.
		/// </summary>
		private System.Drawing.Rectangle _rectangle = Rectangle.Empty;
        private List<AnchorElement> _anchors = new List<AnchorElement>();

		/// <summary>
		/// Hit tolerance for IsInBoundRectangle, in the same units as the rectangle coordinates.
		/// </summary>
		private float NEIGHBOR_DISTANCE = 3.0f;

		
	}
}
