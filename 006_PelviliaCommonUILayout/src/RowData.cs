/*
 * Holds a control and its width and height hints as layout data; the control-only constructor
 * passes the object's current hint values to Initialize.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Pelvilia.Common.UI.Layout
{
    public sealed class RowData : AbstractData
    {
        public RowData(Control control)
        {
            this.Initialize(control, this.WidthHint, this.HeightHint);
        }

        public RowData(Control control, Size size)
        {
            this.Initialize(control, size.Width, size.Height);
        }

        public RowData(Control control, int widthHint, int heightHint)
        {
            this.Initialize(control, widthHint, heightHint);
        }
    }
}
