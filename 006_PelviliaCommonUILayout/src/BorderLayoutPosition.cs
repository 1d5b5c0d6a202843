/*
 * Lists five placement positions: the four edges and the center.
 */
using System.Windows.Forms;
namespace Pelvilia.Common.UI.Layout
{
    public enum BorderLayoutPosition
    {
        Top,
        Bottom,
        Left,
        Right,
        Center
    }
}
