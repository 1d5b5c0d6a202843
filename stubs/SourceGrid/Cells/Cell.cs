// Stand-in for the SourceGrid library's Cells.Cell and Cells.ColumnHeader: a value with its
// editor, view and controllers, shown by the Grid it is put in. Written from the callers in 003.
using System.Collections.Generic;

namespace SourceGrid.Cells
{
    public class Cell
    {
        private object _value;
        private Editors.EditorBase _editor;
        private Views.Cell _view;
        private readonly List<Controllers.ControllerBase> _controllers = new List<Controllers.ControllerBase>();
        private Grid _grid;
        private Position _position;

        public Cell()
        {
        }

        public Cell(object value)
        {
            _value = value;
        }

        /// <summary>
        /// A new value of a cell in a grid is shown at once and reported to the cell's controllers,
        /// whether it came from the editor or from code; an equal value changes nothing.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (object.Equals(_value, value))
                {
                    return;
                }
                _value = value;
                if (_grid != null)
                {
                    _grid.RefreshCell(_position);
                    CellContext context = new CellContext(_grid, _position, this);
                    foreach (Controllers.ControllerBase controller in _controllers.ToArray())
                    {
                        controller.OnValueChanged(context, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>The editor the user changes the value with; null leaves the cell read-only.</summary>
        public Editors.EditorBase Editor
        {
            get { return _editor; }
            set { _editor = value; RefreshInGrid(); }
        }

        /// <summary>How the cell is drawn; null draws it as the grid's default.</summary>
        public Views.Cell View
        {
            get { return _view; }
            set { _view = value; RefreshInGrid(); }
        }

        public void AddController(Controllers.ControllerBase controller)
        {
            if (!_controllers.Contains(controller))
            {
                _controllers.Add(controller);
            }
        }

        /// <summary>The text the grid shows for the value.</summary>
        public virtual string DisplayText
        {
            get { return _value == null ? string.Empty : System.Convert.ToString(_value); }
        }

        internal void Attach(Grid grid, Position position)
        {
            _grid = grid;
            _position = position;
        }

        internal void Detach()
        {
            _grid = null;
        }

        private void RefreshInGrid()
        {
            if (_grid != null)
            {
                _grid.RefreshCell(_position);
            }
        }
    }

    /// <summary>A header cell: its value is the column's title.</summary>
    public class ColumnHeader : Cell
    {
        private bool _automaticSortEnabled = true;

        public ColumnHeader(object value)
            : base(value)
        {
        }

        /// <summary>
        /// Whether a click on the header sorts the rows by that column. This stand-in never sorts
        /// (its callers turn sorting off), so the flag is only kept.
        /// </summary>
        public bool AutomaticSortEnabled
        {
            get { return _automaticSortEnabled; }
            set { _automaticSortEnabled = value; }
        }
    }
}
