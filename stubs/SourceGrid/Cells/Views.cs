// Stand-in for the SourceGrid library's Cells.Views.Cell: the background colour of a cell and the
// drawing of its background, which a view class may override. Written from the callers in 003.
using System.Drawing;
using DevAge.Drawing;

namespace SourceGrid.Cells.Views
{
    public class Cell
    {
        private Color _backColor = Color.Empty;

        public Cell()
        {
        }

        /// <summary>Background colour; Color.Empty keeps the grid's own background.</summary>
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        /// <summary>Fills the area with BackColor, when one is set.</summary>
        protected virtual void OnDrawBackground(GraphicsCache graphics, RectangleF area)
        {
            if (this.BackColor.IsEmpty)
            {
                return;
            }
            using (Brush brush = new SolidBrush(this.BackColor))
            {
                graphics.Graphics.FillRectangle(brush, area);
            }
        }

        internal void DrawBackground(GraphicsCache graphics, RectangleF area)
        {
            OnDrawBackground(graphics, area);
        }
    }
}
