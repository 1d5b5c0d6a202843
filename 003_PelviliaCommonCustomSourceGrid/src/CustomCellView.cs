/*
 * Cell view used for header cells; its background drawing only defers to the base view.
 */
using DevAge.Drawing;
using System.Drawing;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class CustomCellView : SourceGrid.Cells.Views.Cell
    {
        protected override void OnDrawBackground(GraphicsCache graphics, RectangleF area)
        {
            base.OnDrawBackground(graphics, area);
        }
    }
}
