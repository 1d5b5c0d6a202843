/*
 * A cell controller that turns SourceGrid's value-changed notification into an event carrying the
 * cell's grid row, grid column and new value. The grid manager attaches one shared instance to
 * every content cell.
 */
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using System;
using System.Windows.Forms;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class ValueChangedController : ControllerBase    
    {
        public event EventHandler<CellValueChangedArgs> Event_CellValueChanged;

        private void Invoke_Event_CellValueChanged(int rowIndex, int colIndex, Object newValue)
        {
            if (Event_CellValueChanged != null)
            {
                CellValueChangedArgs args = new CellValueChangedArgs(rowIndex, colIndex, newValue);
                Event_CellValueChanged(this, args);
            }
        }

        public override void OnValueChanged(CellContext sender, EventArgs e)
        {
            // Base handling runs first; the event arguments are built only when there is a
            // subscriber.
            base.OnValueChanged(sender, e);

            Invoke_Event_CellValueChanged(sender.Position.Row, sender.Position.Column, sender.Value);
        }
    }
}
