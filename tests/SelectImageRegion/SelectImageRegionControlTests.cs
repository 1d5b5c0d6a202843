/*
 * Drives the region control through its protected mouse handlers and checks the fractional region
 * it gives back. A subclass turns each drag into one left-button down, move and up, and Corner
 * turns a fraction of the image into a pixel point inside the control's ImageRect. Each test
 * starts from a region spanning 0.25 to 0.75 on both axes, then drags an anchor or the rectangle's
 * body and checks resizing, holding to the image's edges and the swapping of crossed edges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.UI.SelectImageRegion;
using Xunit;

namespace Pelvilia.Tests.SelectImageRegion
{
    /// <summary>
    /// The region control as the image region editor uses it: the region is given as fractions of
    /// the image, the user drags the rectangle's anchors with the left button.
    /// </summary>
    public class SelectImageRegionControlTests
    {
        /// <summary> The mouse handlers are protected; this drags as the user's mouse would. </summary>
        private class MouseRegionControl : SelectImageRegionControl
        {
            public MouseRegionControl(Image image) : base(image) { }

            /// <summary>
            /// Only one move lies between down and up, so the whole offset arrives in a single step
            /// before the mouse-up.
            /// </summary>
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        /// <summary>
        /// Rounds to the nearest pixel, so fractions come back only to about a pixel's accuracy,
        /// which is why the asserts compare to two decimal places; for an ImageRect at X 10 and
        /// width 200, fx 0.75 gives 10 + 150 = 160.
        /// </summary>
        private static Point Corner(Rectangle imageRect, float fx, float fy)
        {
            return new Point((int)Math.Round(imageRect.X + fx * imageRect.Width), (int)Math.Round(imageRect.Y + fy * imageRect.Height));
        }

        [Fact]
        public void DraggingTheBottomRightAnchorResizesTheRegionItGivesBack()
        {
            using (var image = new Bitmap(200, 100))
            using (var control = new MouseRegionControl(image))
            {
                control.PercentRegionRect = new RectangleF(0.25f, 0.25f, 0.5f, 0.5f);
                int changes = 0;
                control.Event_PercentRegionRect_Changed += (s, e) => changes++;
                Rectangle imageRect = control.ImageRect;
                // The 200 by 100 bitmap should keep its 2:1 ratio, so equal fractions on both axes
                // name the same relative spot.
                Assert.Equal(2.0, imageRect.Width / (double)imageRect.Height, 1);

                // The top-left corner stays at 0.25, so width and height become 0.875 − 0.25 =
                // 0.625.
                control.Drag(Corner(imageRect, 0.75f, 0.75f), Corner(imageRect, 0.875f, 0.875f));

                RectangleF region = control.PercentRegionRect;
                // The handler was attached after the starting region was set, so this counts only
                // changes from the drag.
                Assert.True(changes > 0);
                Assert.Equal(0.25f, region.X, 2);
                Assert.Equal(0.25f, region.Y, 2);
                Assert.Equal(0.625f, region.Width, 2);
                Assert.Equal(0.625f, region.Height, 2);
            }
        }

        [Fact]
        public void ADragOutsideTheImageIsHeldToTheImage()
        {
            using (var image = new Bitmap(200, 100))
            using (var control = new MouseRegionControl(image))
            {
                control.PercentRegionRect = new RectangleF(0.25f, 0.25f, 0.5f, 0.5f);
                Rectangle imageRect = control.ImageRect;

                // Held at 0, the top-left corner leaves the opposite corner at 0.75, giving a
                // width and height of 0.75.
                control.Drag(Corner(imageRect, 0.25f, 0.25f), new Point(-500, -500));
                RectangleF region = control.PercentRegionRect;
                Assert.Equal(0f, region.X, 3);
                Assert.Equal(0f, region.Y, 3);
                Assert.Equal(0.75f, region.Width, 2);
                Assert.Equal(0.75f, region.Height, 2);

                // Moving the whole rectangle far right stops at the image's right edge.
                control.Drag(Corner(imageRect, 0.3f, 0.3f), new Point(5000, 0));
                // The drag starts at 0.3, inside the region, so the rectangle moves rather than
                // resizing: the width stays 0.75, the right edge stops at 1, and Y stays at 0.
                region = control.PercentRegionRect;
                Assert.Equal(1f, region.Right, 2);
                Assert.Equal(0.75f, region.Width, 2);
                Assert.Equal(0f, region.Y, 3);
            }
        }

        [Fact]
        public void DraggingAnAnchorPastTheOppositeEdgeGivesTheRegionTheRightWayRound()
        {
            using (var image = new Bitmap(200, 100))
            using (var control = new MouseRegionControl(image))
            {
                control.PercentRegionRect = new RectangleF(0.25f, 0.25f, 0.5f, 0.5f);
                Rectangle imageRect = control.ImageRect;

                // The left edge dragged past the right edge, at 0.75, to 0.9.
                control.Drag(Corner(imageRect, 0.25f, 0.5f), Corner(imageRect, 0.9f, 0.5f));

                // The left edge at 0.9 and the right edge at 0.75 swap, so X is 0.75 and the width
                // is 0.9 − 0.75 = 0.15.
                RectangleF region = control.PercentRegionRect;
                Assert.Equal(0.75f, region.X, 2);
                Assert.Equal(0.15f, region.Width, 2);
                Assert.Equal(0.25f, region.Y, 2);
                Assert.Equal(0.5f, region.Height, 2);
                // The pixel rectangle, not only the fractional region, must also end up with a
                // positive width.
                Assert.True(control.RectangleElement.Rectangle.Width > 0);
            }
        }
    }
}
