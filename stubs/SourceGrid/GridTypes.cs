// Stand-in for the SourceGrid library's small types used by the callers in 003: the selection
// and clipboard modes, the row event data and the cell context a controller receives.
using System;

namespace SourceGrid
{
    /// <summary>What a click selects.</summary>
    public enum GridSelectionMode
    {
        Cell,
        Row
    }

    /// <summary>Whether the selected cells can be copied to the clipboard.</summary>
    public enum ClipboardMode
    {
        None,
        All
    }

    public class RowEventArgs : EventArgs
    {
        private readonly int _row;

        public RowEventArgs(int row)
        {
            _row = row;
        }

        /// <summary>Grid row, fixed rows included.</summary>
        public int Row
        {
            get { return _row; }
        }
    }

    /// <summary>The grid, position and cell an event is about.</summary>
    public struct CellContext
    {
        private readonly Grid _grid;
        private readonly Position _position;
        private readonly Cells.Cell _cell;

        public CellContext(Grid grid, Position position, Cells.Cell cell)
        {
            _grid = grid;
            _position = position;
            _cell = cell;
        }

        public Grid Grid
        {
            get { return _grid; }
        }

        public Position Position
        {
            get { return _position; }
        }

        public Cells.Cell Cell
        {
            get { return _cell; }
        }

        /// <summary>The cell's current value.</summary>
        public object Value
        {
            get { return _cell == null ? null : _cell.Value; }
        }
    }
}
