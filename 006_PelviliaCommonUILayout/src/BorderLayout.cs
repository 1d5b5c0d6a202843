/*
 * Arranges up to five controls in a container: top, bottom, left, right and center, one control
 * per slot. AddData files each BorderData into the slot named by its Position, makes sure its
 * control is in the container, and lays out again. Layout works from the container's
 * DisplayRectangle minus Margins. It first reserves the edge sizes and Spacing to find the center
 * rectangle. Then it places the center and the four edges, using the center's location to line up
 * an edge that gives up a corner. The preferred width and height are built separately, from the
 * sizes captured when the controls were assigned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    public class BorderLayout : AbstractLayout
    {
        /// <summary>
        /// The five slots are the only record of added data. AddData and RemoveData here never call
        /// the base methods, so the base DataArray stays empty.
        /// </summary>
        BorderData _topData;

        BorderData _bottomData;

        BorderData _leftData;

        BorderData _rightData;

        BorderData _centerData;

        /// <summary>
        /// Constructs a new layout with the specified container.
        /// </summary>
        public BorderLayout(Control container)
            : base(container)
        { }


        /// <summary>
        /// Adds the control data.
        /// </summary>
        public override void AddData(AbstractData data)
        {
            // A null argument also fails this test, so null is rejected with the same exception.
            if (!(data is BorderData))
            {
                throw new ArgumentOutOfRangeException("data", "need BorderData");
            }

            BorderData borderData = (BorderData)data;

            // Adding data for a slot that is already filled replaces the previous data in that
            // slot.
            switch (borderData.Position)
            {
                case BorderLayoutPosition.Left:
                    LeftData = borderData;
                    break;
                case BorderLayoutPosition.Right:
                    RightData = borderData;
                    break;
                case BorderLayoutPosition.Top:
                    TopData = borderData;
                    break;
                case BorderLayoutPosition.Bottom:
                    BottomData = borderData;
                    break;
                case BorderLayoutPosition.Center:
                    CenterData = borderData;
                    break;
                default:
                    throw new InvalidOperationException("Unexpected value");
            }

            if (!Container.Controls.Contains(borderData.Control))
            {
                Container.Controls.Add(borderData.Control);
            }

            // The layout runs right away, so each added control is placed without waiting for the
            // container's next Layout event.
            Layout(true);
        }

        /// <summary>
        /// Removes the control data.
        /// </summary>
        public override void RemoveData(AbstractData data)
        {
            // The slots are checked in a fixed order, and at most one is cleared. The control is
            // removed from the container even when the data matched no slot.
            if (data == LeftData)
            {
                LeftData = null;
            }
            else if (data == RightData)
            {
                RightData = null;
            }
            else if (data == TopData)
            {
                TopData = null;
            }
            else if (data == BottomData)
            {
                BottomData = null;
            }
            else if (data == CenterData)
            {
                CenterData = null;
            }
            Container.Controls.Remove(data.Control);
        }

        /// <summary>
        /// Clears all the control data.
        /// </summary>
        public override void ClearData()
        {
            if (LeftData != null)
            {
                Container.Controls.Remove(LeftData.Control);
                LeftData = null;
            }

            if (RightData != null)
            {
                Container.Controls.Remove(RightData.Control);
                RightData = null;
            }

            if (TopData != null)
            {
                Container.Controls.Remove(TopData.Control);
                TopData = null;
            }

            if (BottomData != null)
            {
                Container.Controls.Remove(BottomData.Control);
                BottomData = null;
            }

            if (CenterData != null)
            {
                Container.Controls.Remove(CenterData.Control);
                CenterData = null;
            }
        }

        private Rectangle CalculateCenterRect(Rectangle displayRectangle, Size leftSize, Size rightSize,
                                             Size topSize, Size bottomSize)
        {
            // Builds the area left for the center: the display rectangle minus margins, minus the
            // left and right widths and the top and bottom heights, minus one Spacing gap on each
            // side. Each gap is given back when the edge on that side is empty.
            Rectangle rect = new Rectangle(0, 0, 0, 0);

            // Example: a 400 by 300 display at (0,0), all margins 10, left 50 wide, no right, top
            // 30 high, no bottom, spacing 5 by 5. Width = 400-10-10-50-0-10 = 320; height =
            // 300-20-30-0-10 = 240.
            rect.Width = displayRectangle.Width - Margins.Left - Margins.Right - leftSize.Width - rightSize.Width - Spacing.Width * 2;
            rect.Height = displayRectangle.Height - Margins.Top - Margins.Bottom - topSize.Height - bottomSize.Height - Spacing.Height * 2;

            // Continuing the example: X = 0+10+50+5 = 65 and Y = 0+10+30+5 = 45.
            rect.X = displayRectangle.X + Margins.Left + leftSize.Width + Spacing.Width;
            rect.Y = displayRectangle.Y + Margins.Top + topSize.Height + Spacing.Height;

            // With no left control there is no gap to leave. The width grows by one spacing and X
            // moves back by it, so the center starts right at the left margin.
            if (leftSize.Width == 0)
            {
                rect.Width += Spacing.Width;
                rect.X -= Spacing.Width;
            }

            // In the example the right is empty, so the width becomes 325. The center then ends at
            // 65+325 = 390, exactly at the right margin; the bottom works the same way, giving a
            // height of 245.
            if (rightSize.Width == 0)
            {
                rect.Width += Spacing.Width;
            }

            if (topSize.Height == 0)
            {
                rect.Height += Spacing.Height;
                rect.Y -= Spacing.Height;
            }

            if (bottomSize.Height == 0)
            {
                rect.Height += Spacing.Height;
            }

            return rect;
        }

        /// <summary>
        /// Lays out children of layout.
        /// </summary>
        /// <param name="flushCache">true to flush cache data.</param>
        public override void Layout(bool flushCache)
        {
            // Edge sizes use the hint when it is set, or else the control's current size. An empty
            // slot yields 0 by 0, which CalculateCenterRect treats as "no edge".
            Size topSize = ComputeSize(TopData);
            Size bottomSize = ComputeSize(BottomData);

            Size leftSize = ComputeSize(LeftData);
            Size rightSize = ComputeSize(RightData);

            Rectangle containerRectangle = Container.DisplayRectangle;
            Rectangle centerRect = CalculateCenterRect(containerRectangle, leftSize, rightSize,
                                                        topSize, bottomSize);

            // The center is computed and placed first because the top, bottom, left and right
            // controls that give up a corner take their start position from the center's location.
            Layout_Center(centerRect);

            Layout_Top(containerRectangle, centerRect.Location, topSize, leftSize, rightSize);

            Layout_Bottom(containerRectangle, centerRect.Location, bottomSize, leftSize, rightSize);

            Layout_Left(containerRectangle, centerRect.Location, leftSize, topSize, bottomSize);

            Layout_Right(containerRectangle, centerRect.Location, rightSize, topSize, bottomSize);
        }

        private void Layout_Center(Rectangle centerRect)
        {
            if (CenterData == null)
            {
                return;
            }

            CenterData.Control.SetBounds(centerRect.X, centerRect.Y, centerRect.Width, centerRect.Height);
        }

        private void Layout_Top(Rectangle displayRectangle, Point centerLocation, Size topSize, Size leftSize, Size rightSize)
        {
            if (!IsValidateControlData(TopData))
            {
                return;
            }

            // The top control starts across the full width between the margins, at the top-left
            // margin corner, with its own height.
            int Width = displayRectangle.Width - Margins.Left - Margins.Right;
            int Height = topSize.Height;

            int X = displayRectangle.X + Margins.Left;
            int Y = displayRectangle.Y + Margins.Top;


            // When the top control gives up its left corner, it starts at the center's X. It also
            // loses the left width plus one spacing, but only if a left control has width. With an
            // empty left column the center's X is already at the left margin, so nothing shifts.
            if (!TopData.LeftOrTopCorner)
            {
                if (leftSize.Width != 0)
                {
                    Width -= leftSize.Width + Spacing.Width;
                }

                X = centerLocation.X;
            }

            // Giving up the right corner only shortens the width; X stays where it is.
            if (!TopData.RightOrBottomCorner)
            {
                if (rightSize.Width != 0)
                {
                    Width -= rightSize.Width + Spacing.Width;
                }
            }

            TopData.Control.SetBounds(X, Y, Width, Height);
        }

        private void Layout_Bottom(Rectangle displayRectangle, Point centerLocation, Size bottomSize, Size leftSize, Size rightSize)
        {
            if (BottomData == null)
            {
                return;
            }

            int Width = displayRectangle.Width - Margins.Left - Margins.Right;
            int Height = bottomSize.Height;

            int X = displayRectangle.X + Margins.Left;
            // The bottom control is anchored to the bottom margin, so its Y is measured up from
            // the display rectangle's bottom by its own height.
            int Y = displayRectangle.Bottom - Margins.Bottom - Height;


            if (!BottomData.LeftOrTopCorner)
            {
                if (leftSize.Width != 0)
                {
                    Width -= leftSize.Width + Spacing.Width;
                }

                X = centerLocation.X;
            }

            if (!BottomData.RightOrBottomCorner)
            {
                if (rightSize.Width != 0)
                {
                    Width -= rightSize.Width + Spacing.Width;
                }
            }

            BottomData.Control.SetBounds(X, Y, Width, Height);
        }

        private void Layout_Left(Rectangle displayRectangle, Point centerLocation, Size leftSize, Size topSize, Size bottomSize)
        {
            if (LeftData == null)
            {
                return;
            }

            // The left control starts with the full height between the top and bottom margins.
            int Width = leftSize.Width;
            int Height = displayRectangle.Height - Margins.Top - Margins.Bottom;
            int X = displayRectangle.X + Margins.Left;
            int Y = displayRectangle.Y + Margins.Top;


            // The left control gives way at the top when it does not claim that corner or when the
            // top data claims its left corner. It then starts at the center's Y and gives up the
            // top height plus one spacing.
            if (!LeftData.LeftOrTopCorner || IsOccupyLeftOrTopCorner(TopData))
            {
                if (topSize.Height != 0)
                {
                    Height -= topSize.Height + Spacing.Height;
                }

                Y = centerLocation.Y;
            }

            // At the bottom it gives way when it does not claim its lower corner or when the
            // bottom data claims its left corner.
            if (!LeftData.RightOrBottomCorner || IsOccupyLeftOrTopCorner(BottomData))
            {
                if (bottomSize.Height != 0)
                {
                    Height -= bottomSize.Height + Spacing.Height;
                }
            }

            LeftData.Control.SetBounds(X, Y, Width, Height);
        }

        private void Layout_Right(Rectangle displayRectangle, Point centerLocation, Size rightSize, Size topSize, Size bottomSize)
        {
            if (RightData == null)
            {
                return;
            }

            int Width = rightSize.Width;
            int Height = displayRectangle.Height - Margins.Top - Margins.Bottom;
            // The right control is anchored to the right margin, so its X is measured back from
            // the display rectangle's right edge by its own width.
            int X = displayRectangle.Right - Margins.Right - Width;
            int Y = displayRectangle.Y + Margins.Top;


            // The right control gives way at the top when it does not claim that corner or when
            // the top data claims its right corner. Its bottom follows the same rule against the
            // bottom data.
            if (!RightData.LeftOrTopCorner || IsOccupyRightOrBottomCorner(TopData))
            {
                if (topSize.Height != 0)
                {
                    Height -= topSize.Height + Spacing.Height;
                }

                Y = centerLocation.Y;
            }

            if (!RightData.RightOrBottomCorner || IsOccupyRightOrBottomCorner(BottomData))
            {
                if (bottomSize.Height != 0)
                {
                    Height -= bottomSize.Height + Spacing.Height;
                }
            }

            RightData.Control.SetBounds(X, Y, Width, Height);
        }



        /// <summary>
        /// True only when the data exists and claims its left or top corner. An empty slot claims
        /// nothing.
        /// </summary>
        private bool IsOccupyLeftOrTopCorner(BorderData controlData)
        {
            return controlData != null && controlData.LeftOrTopCorner;
        }

        private bool IsOccupyRightOrBottomCorner(BorderData borderData)
        {
            return borderData != null && borderData.RightOrBottomCorner;
        }

        private Size ComputeSize(BorderData data)
        {
            if (data == null)
            {
                return new Size(0, 0);
            }

            // Unlike AbstractData.ControlWidth, a missing hint falls back to the control's current
            // size, not the size captured when the control was assigned.
            int Width = data.WidthHint < 0 ? data.Control.Width : data.WidthHint;
            int Height = data.HeightHint < 0 ? data.Control.Height : data.HeightHint;

            return new Size(Width, Height);
        }

        private void Container_Resize(object sender, EventArgs e)
        {
            Layout(true);
        }

        /// <summary>
        /// Returns the widest row from the original widths of the controls. The middle row is left,
        /// center and right, with spacing only between controls that are present. Example: left 50
        /// and center 200 with no right, spacing 5, gives 50 + 200 + 5 = 255.
        /// </summary>
        private int GetSumOfHorizontalControlOriginalWidth()
        {
            int width = 0;
            int subWidth = 0;
            bool hasProcess = false;

            if (IsValidateControlData(LeftData))
            {
                subWidth += LeftData.OriginalWidth;
                hasProcess = true;
            }

            if (IsValidateControlData(CenterData))
            {
                subWidth += CenterData.OriginalWidth + (hasProcess ? Spacing.Width : 0);
                hasProcess = true;
            }

            if (IsValidateControlData(RightData))
            {
                subWidth += RightData.OriginalWidth + (hasProcess ? Spacing.Width : 0);
            }

            width = Math.Max(width, subWidth);

            // A top row that gives up a corner must also fit the left or right column beside it.
            // Its width grows by that column's width plus one spacing, and the result competes
            // with the middle row in the maximum.
            if (IsValidateControlData(TopData))
            {
                int topBottomWidth = TopData.OriginalWidth;

                if (!TopData.LeftOrTopCorner && IsValidateControlData(LeftData))
                {
                    topBottomWidth += LeftData.OriginalWidth + Spacing.Width;
                }

                if (!TopData.RightOrBottomCorner && IsValidateControlData(RightData))
                {
                    topBottomWidth += RightData.OriginalWidth + Spacing.Width;
                }

                width = Math.Max(width, topBottomWidth);
            }

            if (IsValidateControlData(BottomData))
            {
                int topBottomWidth = BottomData.OriginalWidth;

                if (!BottomData.LeftOrTopCorner && IsValidateControlData(LeftData))
                {
                    topBottomWidth += LeftData.OriginalWidth + Spacing.Width;
                }

                if (!BottomData.RightOrBottomCorner && IsValidateControlData(RightData))
                {
                    topBottomWidth += RightData.OriginalWidth + Spacing.Width;
                }

                width = Math.Max(width, topBottomWidth);
            }

            return width;
        }

        /// <summary>
        /// This mirrors the width sum with the axes swapped. The middle column is top, center and
        /// bottom. The left and right columns add the top or bottom heights next to them when they
        /// give way at that end, using the same corner rules as Layout_Left and Layout_Right.
        /// </summary>
        private int GetSumOfVerticalControlOriginalHeight()
        {
            int height = 0;
            int subHeight = 0;
            bool hasProcess = false;

            if (IsValidateControlData(TopData))
            {
                subHeight += TopData.OriginalHeight;
                hasProcess = true;
            }

            if (IsValidateControlData(CenterData))
            {
                subHeight += CenterData.OriginalHeight + (hasProcess ? Spacing.Height : 0);
                hasProcess = true;
            }

            if (IsValidateControlData(BottomData))
            {
                subHeight += BottomData.OriginalHeight + (hasProcess ? Spacing.Height : 0);
            }

            height = Math.Max(subHeight, height);

            if (IsValidateControlData(LeftData))
            {
                int leftRightHeight = LeftData.OriginalHeight;

                if (!LeftData.LeftOrTopCorner || IsOccupyLeftOrTopCorner(TopData))
                {
                    if (IsValidateControlData(TopData))
                    {
                        leftRightHeight += TopData.OriginalHeight + Spacing.Height;
                    }
                }

                if (!LeftData.RightOrBottomCorner || IsOccupyLeftOrTopCorner(BottomData))
                {
                    if (IsValidateControlData(BottomData))
                    {
                        leftRightHeight += BottomData.OriginalHeight + Spacing.Height;
                    }
                }

                height = Math.Max(height, leftRightHeight);
            }

            if (IsValidateControlData(RightData))
            {
                int leftRightHeight = RightData.OriginalHeight;

                if (!RightData.LeftOrTopCorner || IsOccupyRightOrBottomCorner(TopData))
                {
                    if (IsValidateControlData(TopData))
                    {
                        leftRightHeight += TopData.OriginalHeight + Spacing.Height;
                    }
                }

                if (!RightData.RightOrBottomCorner || IsOccupyRightOrBottomCorner(BottomData))
                {
                    if (IsValidateControlData(BottomData))
                    {
                        leftRightHeight += BottomData.OriginalHeight + Spacing.Height;
                    }
                }

                height = Math.Max(height, leftRightHeight);
            }

            return height;
        }

        /// <summary>
        /// Gets the preferred width of the container.
        /// </summary>
        public override int PreferredContainerWidth
        {
            get
            {
                // Container.Width minus DisplayRectangle.Width adds whatever lies outside the
                // display area, such as the border, on top of the margins and the content width.
                return Margins.Left + Margins.Right
                    + (Container.Width - Container.DisplayRectangle.Width)
                    + GetSumOfHorizontalControlOriginalWidth();
            }
        }

        /// <summary>
        /// Gets the preferred height of the container.
        /// </summary>
        public override int PreferredContainerHeight
        {
            get
            {
                return Margins.Top + Margins.Bottom
                + (Container.Height - Container.DisplayRectangle.Height)
                + GetSumOfVerticalControlOriginalHeight();
            }
        }

        /// <summary>
        /// The slot properties only store and return the field. Assigning one neither adds nor
        /// removes a control from the container.
        /// </summary>
        private BorderData TopData
        {
            get
            {
                return _topData;
            }
            set
            {
                _topData = value;
            }
        }

        private BorderData BottomData
        {
            get
            {
                return _bottomData;
            }
            set
            {
                _bottomData = value;
            }
        }

        private BorderData LeftData
        {
            get
            {
                return _leftData;
            }
            set
            {
                _leftData = value;
            }
        }

        private BorderData RightData
        {
            get
            {
                return _rightData;
            }
            set
            {
                _rightData = value;
            }
        }

        private BorderData CenterData
        {
            get
            {
                return _centerData;
            }
            set
            {
                _centerData = value;
            }
        }
    }
}
