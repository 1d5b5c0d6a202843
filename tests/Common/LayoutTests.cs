/*
 * Checks where three layout managers place child controls inside a fixed-size Panel. Each test
 * builds the container, registers each child with its layout data through AddData, calls
 * Layout(true), and then reads the children's bounds. The grid test also expects the container to
 * hold every registered child afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Xunit;

namespace Pelvilia.Tests.Common
{
    public class LayoutTests
    {
        private static Control Child(int width, int height)
        {
            return new Control { Size = new Size(width, height) };
        }

        [Fact]
        public void GridLayoutPlacesChildrenInRowsAndColumns()
        {
            var container = new Panel { Size = new Size(200, 100) };
            // Two columns: a and b fill the first row and c wraps to the second, which gives
            // RowCount 2.
            var layout = new GridLayout(container, 2);
            Control a = Child(50, 20), b = Child(60, 20), c = Child(40, 30);
            layout.AddData(new GridData(a, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top));
            // b uses Fill with the first flag true, and its right edge is expected at the
            // container's full width of 200.
            layout.AddData(new GridData(b, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false));
            layout.AddData(new GridData(c, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top));
            layout.Layout(true);

            Assert.Equal(3, container.Controls.Count);
            Assert.Equal(a.Top, b.Top);
            Assert.True(b.Left >= a.Right);
            Assert.Equal(200, b.Right);
            Assert.Equal(a.Left, c.Left);
            Assert.True(c.Top >= a.Bottom);
            Assert.Equal(2, layout.RowCount);
        }

        [Fact]
        public void BorderLayoutPutsTheCentreBetweenTheEdges()
        {
            var container = new Panel { Size = new Size(300, 200) };
            var layout = new BorderLayout(container);
            Control top = Child(10, 30), left = Child(40, 10), center = Child(10, 10);
            layout.AddData(new BorderData(top, BorderLayoutPosition.Top));
            layout.AddData(new BorderData(left, BorderLayoutPosition.Left));
            layout.AddData(new BorderData(center, BorderLayoutPosition.Center));
            layout.Layout(true);

            // Top spans the full 300 width at its own 30 height. Left starts below it at y 30. The
            // centre gets the rest: x from 40 (left's width) to 300, and y from 30 to 200.
            Assert.Equal(new Rectangle(0, 0, 300, 30), top.Bounds);
            Assert.Equal(30, left.Top);
            Assert.Equal(40, center.Left);
            Assert.Equal(30, center.Top);
            Assert.Equal(300, center.Right);
            Assert.Equal(200, center.Bottom);
        }

        [Fact]
        public void RowLayoutPlacesChildrenOneAfterAnother()
        {
            var container = new Panel { Size = new Size(300, 50) };
            var layout = new RowLayout(container, Orientation.Horizontal);
            Control a = Child(50, 20), b = Child(70, 20);
            layout.AddData(new RowData(a));
            layout.AddData(new RowData(b));
            layout.Layout(true);

            Assert.True(b.Left >= a.Right);
            Assert.Equal(a.Top, b.Top);
            // The preferred width must cover at least the two widths side by side, 50 + 70 = 120.
            Assert.True(layout.PreferredContainerWidth >= 120);
        }
    }
}
