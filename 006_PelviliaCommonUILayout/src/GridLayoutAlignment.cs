/*
 * Declares a combinable flag set selecting maximum row and column index comparisons, plus vertical
 * and horizontal alignment choices, including None and Fill.
 */
using System;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    [Flags]
    public enum GridDataLocationCompareKind
    {
        None = 0x0,
        MaxRowIndex = 0x1,
        MaxColIndex = 0x2
    }

    public enum GridLayoutVAlignment
    {
        None,
        Top,
        Center,
        Bottom,
        Fill
    }

    public enum GridLayoutHAlignment
    {
        None,
        Left,
        Center,
        Right,
        Fill
    }
}
