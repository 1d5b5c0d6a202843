/*
 * Lists where each row sits along its main axis: start, middle or end.
 */
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    public enum RowLayoutAlignment
    {
        Beginning,
        Center,
        End
    }
}
