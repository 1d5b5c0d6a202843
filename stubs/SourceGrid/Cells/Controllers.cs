// Stand-in for the SourceGrid library's Cells.Controllers.ControllerBase: told of the events of the
// cells it is added to. Written from the callers in 003 only (they use the value change).
using System;

namespace SourceGrid.Cells.Controllers
{
    public class ControllerBase
    {
        /// <summary>Called after the value of a cell with this controller changed.</summary>
        public virtual void OnValueChanged(CellContext sender, EventArgs e)
        {
        }
    }
}
