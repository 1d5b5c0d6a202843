// Stand-in for the SourceGrid library's Grid: a table of Cells.Cell with fixed (header) rows, row
// selection and the cell editors. Written from the callers in 003 only. The showing and editing is
// handed to a DataGridView filling the control: grid row 0 (when FixedRows is 1 or more) is the
// DataGridView's column header row, the rows from FixedRows on are its rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Drawing;

namespace SourceGrid
{
    public class Grid : UserControl
    {
        #region 成员
        private readonly DataGridView _view = new DataGridView();
        private readonly List<GridRow> _rows = new List<GridRow>();
        private readonly List<int> _naturalWidths = new List<int>();
        private readonly GridRows _gridRows;
        private readonly GridColumns _gridColumns;
        private readonly Selection _selection;
        private int _columnsCount;
        private int _fixedRows;
        private int _fixedColumns;
        private bool _autoStretchColumnsToFitWidth;
        private GridSelectionMode _selectionMode = GridSelectionMode.Cell;
        private ClipboardMode _clipboardMode = ClipboardMode.None;
        /// <summary>Set while values are written into the view, so its change events are not taken as edits.</summary>
        private bool _isUpdatingView;
        private int _lastFocusRow = -1;
        #endregion

        public Grid()
        {
            _gridRows = new GridRows(this);
            _gridColumns = new GridColumns(this);
            _selection = new Selection(this);

            _view.Dock = DockStyle.Fill;
            _view.AllowUserToAddRows = false;
            _view.AllowUserToDeleteRows = false;
            _view.AllowUserToResizeRows = false;
            _view.RowHeadersVisible = false;
            _view.ColumnHeadersVisible = false;
            _view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _view.MultiSelect = true;
            _view.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            _view.BackgroundColor = SystemColors.Window;
            _view.CellValueChanged += _view_CellValueChanged;
            _view.CurrentCellChanged += _view_CurrentCellChanged;
            _view.CellPainting += _view_CellPainting;
            this.Controls.Add(_view);
        }

        #region 公共属性
        public GridRows Rows
        {
            get { return _gridRows; }
        }

        public GridColumns Columns
        {
            get { return _gridColumns; }
        }

        public Selection Selection
        {
            get { return _selection; }
        }

        /// <summary>Rows, fixed rows included.</summary>
        public int RowsCount
        {
            get { return _rows.Count; }
        }

        public int ColumnsCount
        {
            get { return _columnsCount; }
            set
            {
                _columnsCount = value;
                foreach (GridRow row in _rows)
                {
                    row.Resize(value);
                }
                while (_naturalWidths.Count < value)
                {
                    _naturalWidths.Add(100);
                }
                _naturalWidths.RemoveRange(value, _naturalWidths.Count - value);
                _isUpdatingView = true;
                try
                {
                    _view.ColumnCount = value;
                }
                finally
                {
                    _isUpdatingView = false;
                }
                RefreshAll();
            }
        }

        /// <summary>Header rows at the top; the first is shown as the column header row.</summary>
        public int FixedRows
        {
            get { return _fixedRows; }
            set { _fixedRows = value; RefreshAll(); }
        }

        /// <summary>Columns at the left that hold no data; only counted here.</summary>
        public int FixedColumns
        {
            get { return _fixedColumns; }
            set { _fixedColumns = value; }
        }

        /// <summary>When set, columns narrower together than the grid are widened to fill it.</summary>
        public bool AutoStretchColumnsToFitWidth
        {
            get { return _autoStretchColumnsToFitWidth; }
            set { _autoStretchColumnsToFitWidth = value; ApplyColumnWidths(); }
        }

        public GridSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                _view.SelectionMode = (value == GridSelectionMode.Row) ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        public ClipboardMode ClipboardMode
        {
            get { return _clipboardMode; }
            set
            {
                _clipboardMode = value;
                // Only ClipboardMode.All turns copying on here, and cut, paste and delete are
                // never offered, unlike SourceGrid, where each clipboard mode flag turns on its
                // own action.
                _view.ClipboardCopyMode = (value == ClipboardMode.All) ? DataGridViewClipboardCopyMode.EnableWithoutHeaderText : DataGridViewClipboardCopyMode.Disable;
            }
        }

        /// <summary>The cell at that place; null where none was put.</summary>
        public Cells.Cell this[int row, int column]
        {
            get { return _rows[row].Cells[column]; }
            set
            {
                Cells.Cell old = _rows[row].Cells[column];
                if (old != null)
                {
                    old.Detach();
                }
                _rows[row].Cells[column] = value;
                if (value != null)
                {
                    value.Attach(this, new Position(row, column));
                }
                RefreshCell(new Position(row, column));
            }
        }
        #endregion

        #region 公共函数
        /// <summary>Sizes each column to its widest cell, header included.</summary>
        public void AutoSizeCells()
        {
            for (int i = 0; i < _view.Columns.Count; i++)
            {
                _naturalWidths[i] = _view.Columns[i].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
            }
            ApplyColumnWidths();
        }

        public void RecalcCustomScrollBars()
        {
            _view.PerformLayout();
        }

        /// <summary>Scrolls a data row into view.</summary>
        public void ShowCell(Position position, bool ensureVisible)
        {
            // Only the row is scrolled to: the position's column is not used, and a header row, a
            // row out of range or a view with no handle yet does nothing, unlike SourceGrid, which
            // scrolls to bring the cell itself into view.
            int viewRow = position.Row - this.FixedRows;
            if (viewRow < 0 || viewRow >= _view.RowCount)
            {
                return;
            }
            if (ensureVisible && !_view.Rows[viewRow].Displayed && _view.IsHandleCreated)
            {
                _view.FirstDisplayedScrollingRowIndex = viewRow;
            }
        }
        #endregion

        #region 行与视图
        internal GridRow RowAt(int index)
        {
            return _rows[index];
        }

        internal void InsertRow(int index)
        {
            GridRow row = new GridRow(_columnsCount);
            _rows.Insert(index, row);
            ReattachFrom(index);
            if ((this.FixedRows > 0 && index < this.FixedRows) || _view.ColumnCount == 0)
            {
                RefreshAll();
                return;
            }
            _isUpdatingView = true;
            try
            {
                _view.Rows.Insert(ViewRowIndex(index), 1);
                _view.Rows[ViewRowIndex(index)].Height = row.Height;
            }
            finally
            {
                _isUpdatingView = false;
            }
        }

        internal void RemoveRows(int index, int count)
        {
            for (int i = index; i < index + count; i++)
            {
                foreach (Cells.Cell cell in _rows[i].Cells)
                {
                    if (cell != null)
                    {
                        cell.Detach();
                    }
                }
            }
            _rows.RemoveRange(index, count);
            ReattachFrom(index);
            RefreshAll();
        }

        internal void SetRowHeight(int index, int height)
        {
            _rows[index].Height = height;
            if (index < this.FixedRows)
            {
                if (index == 0)
                {
                    _view.ColumnHeadersHeight = Math.Max(4, height);
                }
                return;
            }
            if (ViewRowIndex(index) < _view.RowCount)
            {
                _view.Rows[ViewRowIndex(index)].Height = Math.Max(_view.Rows[ViewRowIndex(index)].MinimumHeight, height);
            }
        }

        internal void ClearColumns()
        {
            this.ColumnsCount = 0;
        }

        internal void SelectRow(int row, bool select)
        {
            int viewRow = row - this.FixedRows;
            if (viewRow < 0 || viewRow >= _view.RowCount)
            {
                return;
            }
            if (select && !this.Selection.EnableMultiSelection)
            {
                _view.ClearSelection();
            }
            _view.Rows[viewRow].Selected = select;
        }

        internal void ApplyMultiSelection()
        {
            _view.MultiSelect = this.Selection.EnableMultiSelection;
        }

        /// <summary>Shows the cell at that place as its model now is.</summary>
        internal void RefreshCell(Position position)
        {
            if (position.Row >= _rows.Count || position.Column >= _columnsCount)
            {
                return;
            }
            Cells.Cell cell = _rows[position.Row].Cells[position.Column];
            string text = (cell == null) ? string.Empty : cell.DisplayText;
            _isUpdatingView = true;
            try
            {
                if (position.Row < this.FixedRows)
                {
                    if (position.Row == 0)
                    {
                        DataGridViewColumn column = _view.Columns[position.Column];
                        column.HeaderText = text;
                        // The view's rows must stay in the model's order, so they are never sorted
                        // by a header click (the callers turn sorting off too).
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    return;
                }
                DataGridViewCell viewCell = _view.Rows[ViewRowIndex(position.Row)].Cells[position.Column];
                viewCell.Value = text;
                viewCell.ReadOnly = (cell == null || cell.Editor == null);
                viewCell.Style.BackColor = (cell != null && cell.View != null) ? cell.View.BackColor : Color.Empty;
            }
            finally
            {
                _isUpdatingView = false;
            }
        }

        private int ViewRowIndex(int row)
        {
            return row - this.FixedRows;
        }

        private void ReattachFrom(int index)
        {
            for (int r = index; r < _rows.Count; r++)
            {
                for (int c = 0; c < _rows[r].Cells.Length; c++)
                {
                    if (_rows[r].Cells[c] != null)
                    {
                        _rows[r].Cells[c].Attach(this, new Position(r, c));
                    }
                }
            }
        }

        /// <summary>Builds the view anew from the model: header, rows, heights and cells.</summary>
        private void RefreshAll()
        {
            _isUpdatingView = true;
            try
            {
                _view.ColumnHeadersVisible = (this.FixedRows > 0 && _rows.Count > 0 && _columnsCount > 0);
                int viewRowCount = Math.Max(0, _rows.Count - this.FixedRows);
                if (_view.ColumnCount == 0)
                {
                    _view.Rows.Clear();
                }
                else if (_view.RowCount != viewRowCount)
                {
                    _view.Rows.Clear();
                    if (viewRowCount > 0)
                    {
                        _view.Rows.Add(viewRowCount);
                    }
                }
            }
            finally
            {
                _isUpdatingView = false;
            }
            for (int r = 0; r < _rows.Count; r++)
            {
                if (r >= this.FixedRows || r == 0)
                {
                    if (_columnsCount > 0)
                    {
                        SetRowHeight(r, _rows[r].Height);
                    }
                }
                for (int c = 0; c < _columnsCount; c++)
                {
                    RefreshCell(new Position(r, c));
                }
            }
        }

        private void ApplyColumnWidths()
        {
            int total = 0;
            foreach (int width in _naturalWidths)
            {
                total += width;
            }
            int available = _view.ClientSize.Width - 2;
            foreach (Control control in _view.Controls)
            {
                if (control is VScrollBar && control.Visible)
                {
                    available -= control.Width;
                }
            }
            for (int i = 0; i < _view.Columns.Count && i < _naturalWidths.Count; i++)
            {
                int width = _naturalWidths[i];
                if (_autoStretchColumnsToFitWidth && total > 0 && total < available)
                {
                    // The spare width is shared out in proportion to each column's own width.
                    width += (available - total) * _naturalWidths[i] / total;
                }
                _view.Columns[i].Width = Math.Max(_view.Columns[i].MinimumWidth, width);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyColumnWidths();
        }
        #endregion

        #region 视图事件
        /// <summary>
        /// An edit ends here: the text is turned into the editor's type and given to the cell, which
        /// tells its controllers. Text that is not such a value is dropped and the old value shown.
        /// </summary>
        private void _view_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_isUpdatingView || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            int row = e.RowIndex + this.FixedRows;
            Cells.Cell cell = _rows[row].Cells[e.ColumnIndex];
            if (cell == null || cell.Editor == null)
            {
                return;
            }
            string text = Convert.ToString(_view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            object value;
            if (cell.Editor.TryParse(text, out value))
            {
                cell.Value = value;
            }
            RefreshCell(new Position(row, e.ColumnIndex));
        }

        private void _view_CurrentCellChanged(object sender, EventArgs e)
        {
            int row = (_view.CurrentCell == null) ? -1 : _view.CurrentCell.RowIndex + this.FixedRows;
            if (row == _lastFocusRow)
            {
                return;
            }
            _lastFocusRow = row;
            if (row >= this.FixedRows)
            {
                this.Selection.Invoke_FocusRowEntered(new RowEventArgs(row));
            }
        }

        /// <summary>Header cells with a view draw their background through it.</summary>
        private void _view_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only header cells reach their view's drawing. For data cells, RefreshCell copies
            // just the view's BackColor into the cell style, so an overridden OnDrawBackground
            // takes effect on the header row alone, unlike SourceGrid, where each cell is drawn by
            // its own view.
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || this.FixedRows <= 0 || _rows.Count == 0)
            {
                return;
            }
            Cells.Cell cell = _rows[0].Cells[e.ColumnIndex];
            if (cell == null || cell.View == null)
            {
                return;
            }
            e.PaintBackground(e.CellBounds, false);
            cell.View.DrawBackground(new GraphicsCache(e.Graphics), e.CellBounds);
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Background);
            e.Handled = true;
        }
        #endregion
    }

    /// <summary>One grid row: its cells, height and a free Tag.</summary>
    public class GridRow
    {
        private Cells.Cell[] _cells;
        private int _height = 20;
        private object _tag;

        internal GridRow(int columnsCount)
        {
            _cells = new Cells.Cell[columnsCount];
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public int Height
        {
            get { return _height; }
            internal set { _height = value; }
        }

        internal Cells.Cell[] Cells
        {
            get { return _cells; }
        }

        internal void Resize(int columnsCount)
        {
            Array.Resize(ref _cells, columnsCount);
        }
    }

    /// <summary>The rows of a Grid, fixed rows included.</summary>
    public class GridRows
    {
        private readonly Grid _grid;

        internal GridRows(Grid grid)
        {
            _grid = grid;
        }

        public GridRow this[int index]
        {
            get { return _grid.RowAt(index); }
        }

        public int Count
        {
            get { return _grid.RowsCount; }
        }

        /// <summary>Inserts an empty row at that index.</summary>
        public void Insert(int index)
        {
            _grid.InsertRow(index);
        }

        public void RemoveRange(int startIndex, int count)
        {
            _grid.RemoveRows(startIndex, count);
        }

        public void Clear()
        {
            if (_grid.RowsCount > 0)
            {
                _grid.RemoveRows(0, _grid.RowsCount);
            }
        }

        public void SetHeight(int index, int height)
        {
            _grid.SetRowHeight(index, height);
        }
    }

    /// <summary>The columns of a Grid.</summary>
    public class GridColumns
    {
        private readonly Grid _grid;

        internal GridColumns(Grid grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return _grid.ColumnsCount; }
        }

        /// <summary>Removes every column, and with them the cells.</summary>
        public void Clear()
        {
            _grid.ClearColumns();
        }
    }

    /// <summary>The selected rows of a Grid and the focus row.</summary>
    public class Selection
    {
        private readonly Grid _grid;
        private bool _enableMultiSelection = true;

        internal Selection(Grid grid)
        {
            _grid = grid;
        }

        public bool EnableMultiSelection
        {
            get { return _enableMultiSelection; }
            set { _enableMultiSelection = value; _grid.ApplyMultiSelection(); }
        }

        /// <summary>Raised when the focus moves to another data row, by the user or by code.</summary>
        public event EventHandler<RowEventArgs> FocusRowEntered;

        /// <summary>Selects or deselects a whole row (grid index, fixed rows included).</summary>
        public void SelectRow(int row, bool select)
        {
            _grid.SelectRow(row, select);
        }

        internal void Invoke_FocusRowEntered(RowEventArgs e)
        {
            if (FocusRowEntered != null)
            {
                FocusRowEntered(_grid, e);
            }
        }
    }
}
