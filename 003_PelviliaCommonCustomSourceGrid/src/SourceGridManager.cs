/*
 * Wraps a SourceGrid Grid so callers work with a list of RowContentProperty entries instead of
 * cells. That list is the source of truth: each add, delete or list replacement rebuilds every
 * content row from it and then reselects the previous position, clamped to the new row count. Each
 * grid row's Tag holds its entry, which lets selection report the entry and lets a cell edit be
 * written back into its RowContent. InitializeColumn builds the single fixed header row and the
 * columns that content rows fill, and the grid itself is created on first access to GridControl.
 */
using log4net;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class SourceGridManager : ISourceGridManager
    {
        #region log
        /// <summary>
        /// Set per instance by the constructor, so every method that logs depends on the
        /// constructor having run.
        /// </summary>
        private ILog log;
        private void Initialize_logger()
        {
            string name = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
            log = LogManager.GetLogger(name);
        }
        #endregion

        Grid m_gridControl;
        /// <summary>
        /// Built on first read; every member reaches the grid through this property, so the first
        /// use of the manager creates it.
        /// </summary>
        public Grid GridControl
        {
            get
            {
                if (m_gridControl == null)
                    Initialize_Grid();

                return m_gridControl;
            }
        }

        private void Initialize()
        {
            Initialize_logger();
        }

        private void RowContentListProperty_Event_ContentChanged(object sender, EventArgs e)
        {
            CustomRefresh(true);
        }

        private void Initialize_Grid()
        {
            m_gridControl = new Grid();
            // These lines read the GridControl property, which does not recurse because the field
            // was assigned just above.
            GridControl.SelectionMode = SourceGrid.GridSelectionMode.Row;
            GridControl.ClipboardMode = SourceGrid.ClipboardMode.All;
            GridControl.Selection.EnableMultiSelection = false;
            // One fixed header row at index 0; the content-row arithmetic throughout adds or
            // subtracts FixedRows.
            GridControl.FixedRows = 1;
            GridControl.AutoStretchColumnsToFitWidth = true;

            // Moving focus to a row feeds its grid index into SelectedRowIndex, which refreshes
            // the reported selected entry.
            GridControl.Selection.FocusRowEntered += Selection_FocusRowEntered;
		}

        RangeRegion _selectedRangeRegion = new RangeRegion();
        RangeRegion SelectedRangeRegion
        {
            get { return _selectedRangeRegion; }
            set { _selectedRangeRegion = value; }
        }

        private void Selection_SelectionChanged(object sender, RangeRegionChangedEventArgs e)
        {
            if (e.AddedRange != null)
                foreach (Range addedRangeIndex in e.AddedRange)
                    if (addedRangeIndex.Start.Row >= 0)
                        if (addedRangeIndex.Start.Column >= 0)
                            if (addedRangeIndex.End.Row >= 0)
                                if (addedRangeIndex.End.Column >= 0)
                                    SelectedRangeRegion.Add(addedRangeIndex);

            if (e.RemovedRange != null)
                SelectedRangeRegion.Remove(e.RemovedRange);

            if (SelectedRangeRegion.Count > 0)
            {
                SelectedRowIndex = SelectedRangeRegion[0].Start.Row;
            }
            else
            {
                SelectedRowIndex = -1;
            }
        }

        private void Selection_FocusRowEntered(object sender, RowEventArgs e)
        {
            SelectedRowIndex = e.Row;
        }

        RowContentProperty _selectedRowContentProperty;
        /// <summary>
        /// The change event fires only when the reference changes; assigning the same entry again
        /// stays silent.
        /// </summary>
        public RowContentProperty SelectedRowContentProperty
        {
            get { return _selectedRowContentProperty; }
            set 
            {
                if (_selectedRowContentProperty != value)
                {
                    _selectedRowContentProperty = value;
                    Invoke_SelectedRowContentChanged();
                }
            }
        }
        /// <summary>
        /// Backing delegate for the explicit interface event; it stays null until someone
        /// subscribes.
        /// </summary>
        EventHandler<RowContentProperty> Event_SelectedRowContentChanged;
        private void Invoke_SelectedRowContentChanged()
        {
            if (Event_SelectedRowContentChanged != null)
            {
                Event_SelectedRowContentChanged(this, SelectedRowContentProperty);
            }
        }

        /// <summary>
        /// Selects and scrolls to a grid row after a rebuild, clamping it into range. With a header
        /// and three content rows (RowsCount 4), 5 becomes 3, 2 stays 2, and 0 or a grid with no
        /// content rows gives -1 with nothing selected.
        /// </summary>
        private void AdjustSelectedRowIndex(int expectedSelectedRowIndex)
        {
            if (expectedSelectedRowIndex < GridControl.FixedRows || GridControl.RowsCount == GridControl.FixedRows)
            {
                SelectedRowIndex = -1;
            }
            else
            {
                if (expectedSelectedRowIndex >= GridControl.RowsCount)
                    expectedSelectedRowIndex = GridControl.RowsCount - 1;

                GridControl.Selection.SelectRow(expectedSelectedRowIndex, true);
                GridControl.ShowCell(new Position(expectedSelectedRowIndex, 0), true);

                SelectedRowIndex = expectedSelectedRowIndex;
            }
        }

        /// <summary>
        /// Rebuilds every content row from the list and keeps the header. The selection is not
        /// reset here, so callers can reapply their saved index afterwards. A null list leaves only
        /// the header.
        /// </summary>
        private void LoadCertainRowContentList(List<RowContentProperty> rowContentList, bool autoSizeCell)
        {
            DeleteAllRow_Internal(false);

            if (rowContentList != null)
                foreach (RowContentProperty rowContent in rowContentList)
                    AddRow_Internal(rowContent);

            if (autoSizeCell)
            {
                GridControl.AutoSizeCells();
                // Scroll bars are recalculated after resizing so they match the new cell sizes.
                GridControl.RecalcCustomScrollBars();
            }
        }

        /// <summary>
        /// Appends one grid row for the entry. Null or empty content is logged and skipped. Content
        /// shorter than the column count leaves the row's later cells unset: three columns and two
        /// values give two cells and an error log.
        /// </summary>
        private void AddRow_Internal(RowContentProperty rowContent)
        {
            if (rowContent == null || rowContent.RowContent == null || rowContent.RowContent.Count <= 0)
            {
                log.Error("(rowContent == null || rowContent.RowContent == null || rowContent.RowContent.Length <= 0)");
                return;
            }

            int targetRow = GridControl.RowsCount;
            GridControl.Rows.Insert(targetRow);
            // Height comes from SourceGridProperty, which is 20 unless set otherwise.
            GridControl.Rows.SetHeight(targetRow, SourceGridProperty.Content_RowHeight);
            // The Tag links the grid row back to its entry; selection, DeleteRow and the edit
            // write-back all read it.
            GridControl.Rows[targetRow].Tag = rowContent;
            for (int i = 0; i + GridControl.FixedColumns < GridControl.ColumnsCount; ++i)
            {
                if (i >= rowContent.RowContent.Count)
                {
                    log.Error("rowContent.RowContent.Length = " + rowContent.RowContent.Count);
                    return;
                }

                int coulumnIndex = i + GridControl.FixedColumns;
                Cell cell = new Cell(rowContent.RowContent[i]);
                cell.Editor = GetColumnEditor(coulumnIndex);
                // Every content cell shares one controller, so all edits reach a single handler.
                cell.AddController(ValueChangedController);
                // Cells with the same back color share one cached view object.
                cell.View = GetCellView(rowContent.BackColor);
                GridControl[targetRow, i + GridControl.FixedColumns] = cell;
            }
        }

        /// <summary>
        /// rowIndex counts content rows only, so 0 becomes grid row 1 under the header. Bad
        /// content, an out-of-range row or too few values throw ApplicationException. Values are
        /// written into the existing cells, and cells written before a short-length throw keep
        /// their new values. Values past the column count are ignored.
        /// </summary>
        public void UpdateRow(int rowIndex, RowContentProperty rowContent)
        {
            if (rowContent == null || rowContent.RowContent == null || rowContent.RowContent.Count <= 0)
            {
                log.Error("(rowContent == null || rowContent.RowContent == null || rowContent.RowContent.Length <= 0)");
                throw new ApplicationException("(rowContent == null || rowContent.RowContent == null || rowContent.RowContent.Length <= 0)");
            }

            rowIndex += GridControl.FixedRows;
            if (rowIndex < 0 || rowIndex >= GridControl.RowsCount)
                throw new ApplicationException("(rowIndex < 0 || rowIndex >= GridControl.RowsCount)");

            for (int i = 0; i + GridControl.FixedColumns < GridControl.ColumnsCount; ++i)
            {
                if (i >= rowContent.RowContent.Count)
                    throw new ApplicationException("rowContent.RowContent.Length = " + rowContent.RowContent.Count);

                int coulumnIndex = i + GridControl.FixedColumns;
                GridControl[rowIndex, i + GridControl.FixedColumns].Value = rowContent.RowContent[i];

            }
        }

        /// <summary>
        /// Content rows only; the header row is excluded.
        /// </summary>
        int RowCount
        {
            get
            {
                return GridControl.RowsCount - GridControl.FixedRows;
            }
        }

        ValueChangedController _valueChangedController;
        /// <summary>
        /// Created and subscribed once on first use, so the handler is attached exactly once
        /// however many cells share the controller.
        /// </summary>
        ValueChangedController ValueChangedController
        {
            get 
            {
                if (_valueChangedController == null)
                {
                    _valueChangedController = new ValueChangedController();
                    _valueChangedController.Event_CellValueChanged += _valueChangedController_Event_CellValueChanged;
                }

                return _valueChangedController;
            }
        }

        void _valueChangedController_Event_CellValueChanged(object sender, CellValueChangedArgs e)
        {
            Invoke_Event_CellValueChanged(e);
        }

        /// <summary>
        /// columnIndex is a grid column index used directly on ColumnList, which lines up because
        /// InitializeColumn makes one grid column per entry. An explicit Editor takes priority.
        /// Otherwise Factory.Create runs for each cell, so editors built from Type are not shared.
        /// A column with neither gets null.
        /// </summary>
        private EditorBase GetColumnEditor(int columnIndex)
        {
            if (columnIndex >= ColumnList.Count)
                return null;

            if (ColumnList[columnIndex].Editor != null)
                return ColumnList[columnIndex].Editor;
            else if (ColumnList[columnIndex].Type != null)
                return SourceGrid.Cells.Editors.Factory.Create(ColumnList[columnIndex].Type);
            
            return null;
        }

        /// <summary>
        /// Keyed by color, so rows with the same BackColor share one view instead of each cell
        /// getting its own.
        /// </summary>
        Dictionary<Color, SourceGrid.Cells.Views.Cell> m_backColorVsCellView = new Dictionary<Color, SourceGrid.Cells.Views.Cell>();
        private SourceGrid.Cells.Views.Cell GetCellView(Color backColor)
        {
            if (!m_backColorVsCellView.ContainsKey(backColor))
            {
                SourceGrid.Cells.Views.Cell cell = new SourceGrid.Cells.Views.Cell();
                cell.BackColor = backColor;
                m_backColorVsCellView.Add(backColor, cell);
            }

            return m_backColorVsCellView[backColor];
        }

        /// <summary>
        /// Removes every row after the header and clears the selection only when asked to.
        /// </summary>
        private void DeleteAllRow_Internal(bool updateSelectedRowIndex)
        {
            int tempCount = GridControl.RowsCount - GridControl.FixedRows;
            if (tempCount > 0)
                GridControl.Rows.RemoveRange(GridControl.FixedRows, tempCount);

            if (updateSelectedRowIndex)
                SelectedRowIndex = -1;
        }

        List<ColumnProperty> _columnList;
        public List<ColumnProperty> ColumnList
        {
            get { return _columnList; }
            set { _columnList = value; }
        }

        EventHandler<CellValueChangedArgs> Event_CellValueChanged;
        /// <summary>
        /// Subscribers run before the value is stored, so inside a handler the row's RowContent
        /// still holds the old value.
        /// </summary>
        private void Invoke_Event_CellValueChanged(CellValueChangedArgs e)
        {
            if (Event_CellValueChanged != null)
                Event_CellValueChanged(this, e);

            // The edited row's Tag gives its list entry and the column offset is removed; the
            // stored value is replaced in place by remove then insert.
            RowContentProperty targetRowContent = GridControl.Rows[e.RowIndex].Tag as RowContentProperty;
            // With no fixed columns, ColIndex 2 replaces RowContent[2].
            int targetColumnIndex = e.ColIndex - GridControl.FixedColumns;
            targetRowContent.RowContent.RemoveAt(targetColumnIndex);
            targetRowContent.RowContent.Insert(targetColumnIndex, e.NewValue);
        }

        List<RowContentProperty> m_rowContentPropertyList;
        /// <summary>
        /// The grid is rebuilt from this list. Changing the returned list in place does not touch
        /// the grid until CustomRefresh runs.
        /// </summary>
        private List<RowContentProperty> RowContentPropertyList
        {
            get
            {
                if (m_rowContentPropertyList == null)
                    m_rowContentPropertyList = new List<RowContentProperty>();

                return m_rowContentPropertyList;

            }
            set 
            {
                // Assigning the same list does nothing. A different list triggers a rebuild
                // without autosizing and then reselects the previous position, clamped.
                if (m_rowContentPropertyList != value)
                {
                    m_rowContentPropertyList = value;

                    int tempSelectedRowIndex = SelectedRowIndex;
                    CustomRefresh(false);
                    AdjustSelectedRowIndex(tempSelectedRowIndex);
                }
            }
        }


        /// <summary>
        /// Grid row index including the header, so the first content row is 1; -1 means none.
        /// </summary>
        int _selectedRowIndex = -1;
        private int SelectedRowIndex
        {
            get { return _selectedRowIndex; }
            set 
            {
                if (_selectedRowIndex != value)
                {
                    _selectedRowIndex = value;
                }

                // Recomputed on every set, even when the index is unchanged, so after a rebuild
                // the same index reports the entry now at that row. Index 0 (the header), -1 and
                // out-of-range indexes give null.
                RowContentProperty rowContentProperty = null;
                if (_selectedRowIndex >= GridControl.FixedRows
                    && _selectedRowIndex < GridControl.RowsCount)
                    rowContentProperty = GridControl.Rows[_selectedRowIndex].Tag as RowContentProperty;

                SelectedRowContentProperty = rowContentProperty;

            }
        }

        /// <summary>
        /// rowIndex is a grid index, so the first content row is 1. The entry found through the
        /// row's Tag is removed from the list, the grid is rebuilt, and the same index is
        /// reselected. With content rows 1 to 3, deleting row 3 leaves RowsCount 3, so the
        /// selection clamps to 2.
        /// </summary>
        private void DeleteRow(int rowIndex, bool autoSizeCell)
        {
            if (rowIndex >= GridControl.RowsCount || rowIndex < GridControl.FixedRows)
            {
                log.Error("rowIndex = " + rowIndex + ",Grid.RowsCount = " + GridControl.RowsCount + ",Grid.FixedRows = " + GridControl.FixedRows);
                return;
            }

            RowContentPropertyList.Remove(GridControl.Rows[rowIndex].Tag as RowContentProperty);

            int tempSelectedRowIndex = SelectedRowIndex;
            CustomRefresh(autoSizeCell);
            AdjustSelectedRowIndex(tempSelectedRowIndex);
        }

        /// <summary>
        /// With nothing selected the index is -1, so DeleteRow logs and returns.
        /// </summary>
        private void DeleteSelectedRow(bool autoSizeCell)
        {
            DeleteRow(SelectedRowIndex, autoSizeCell);
        }

        /// <summary>
        /// Each add rebuilds every row from the list rather than inserting a single grid row.
        /// </summary>
        private void AddRow(RowContentProperty rowContent, bool autoSizeCell)
        {
            RowContentPropertyList.Add(rowContent);

            int tempSelectedRowIndex = SelectedRowIndex;
            CustomRefresh(autoSizeCell);
            AdjustSelectedRowIndex(tempSelectedRowIndex);
        }

        /// <summary>
        /// The whole batch is added before a single rebuild.
        /// </summary>
        private void AddMultipleRow(List<RowContentProperty> rowContentList, bool autoSizeCell)
        {
            RowContentPropertyList.AddRange(rowContentList);

            int tempSelectedRowIndex = SelectedRowIndex;
            CustomRefresh(autoSizeCell);
            AdjustSelectedRowIndex(tempSelectedRowIndex);
        }

        SourceGridProperty _sourceGridProperty;
        /// <summary>
        /// A default instance with both heights at 20 is made when none was given.
        /// </summary>
        SourceGridProperty SourceGridProperty
        {
            get 
            {
                if (_sourceGridProperty == null)
                    _sourceGridProperty = new SourceGridProperty();
                
                return _sourceGridProperty; 
            }
            set { _sourceGridProperty = value; }
        }

        /// <summary>
        /// Resets the grid to one header row with one column per entry. Existing content rows are
        /// cleared and not reloaded here; they return on the next refresh. A null list is logged
        /// and leaves the grid with no columns or rows.
        /// </summary>
        private void InitializeColumn(List<ColumnProperty> columnList, SourceGridProperty property, bool autoSizeCell)
        {
            ColumnList = columnList;
            // A null property is replaced by a default one on the next read of SourceGridProperty.
            SourceGridProperty = property;

            GridControl.Columns.Clear();
            GridControl.Rows.Clear();

            if (columnList == null)
            {
                log.Error("(columnList == null)");
                return;
            }

            GridControl.ColumnsCount = columnList.Count;
            GridControl.Rows.Insert(0);
            GridControl.Rows.SetHeight(0, SourceGridProperty.Head_RowHeight);
            for (int i = 0; i < columnList.Count; ++i)
            {
                ColumnHeader cell = new ColumnHeader(columnList[i].ColumnName);
                cell.AutomaticSortEnabled = false;
                GridControl[0, i] = cell;
                if (SourceGridProperty.Head_CellView != null)
                    cell.View = SourceGridProperty.Head_CellView;
            }

            if (autoSizeCell)
                GridControl.AutoSizeCells();
        }      

        private void CustomRefresh(bool autoSizeCell)
        {
            LoadCertainRowContentList(RowContentPropertyList, autoSizeCell);
        }

        /// <summary>
        /// Only the logger is set up here; the grid is created on first access.
        /// </summary>
        public SourceGridManager()
        {
            Initialize();
        }

        #region ISourceGridManager成员
        /// <summary>
        /// The interface is implemented explicitly and forwards to private members, so most
        /// operations are reachable only through an ISourceGridManager reference.
        /// </summary>
        void ISourceGridManager.InitializeColumn(List<ColumnProperty> columnList, SourceGridProperty property, bool autoSizeCell)
        {
            InitializeColumn(columnList, property, autoSizeCell);
        }

        void ISourceGridManager.DeleteAllRow(bool autoSizeCell)
        {
            // The fresh list triggers a rebuild through the setter, and -1 then clears the
            // selection.
            RowContentPropertyList = new List<RowContentProperty>();
            AdjustSelectedRowIndex(-1);
        }

        void ISourceGridManager.DeleteRow(int rowIndex, bool autoSizeCell)
        {
            DeleteRow(rowIndex, autoSizeCell);
        }

        void ISourceGridManager.DeleteSelectedRow(bool autoSizeCell)
        {
            DeleteSelectedRow(autoSizeCell);
        }

        void ISourceGridManager.AddRow(RowContentProperty rowContent, bool autoSizeCell)
        {
            AddRow(rowContent, autoSizeCell);
        }

        void ISourceGridManager.UpdateRow(int rowIndex, RowContentProperty rowContent)
        {
            UpdateRow(rowIndex, rowContent);
        }

        int ISourceGridManager.RowCount
        {
            get { return RowCount; }
        }

        void ISourceGridManager.AddMultipleRow(List<RowContentProperty> rowContentList, bool autoSizeCell)
        {
            AddMultipleRow(rowContentList, autoSizeCell);
        }

        int ISourceGridManager.SelectedRowIndex
        {
            get
            {
                return SelectedRowIndex;
            }
            set
            {
                SelectedRowIndex = value;
            }
        }

        RowContentProperty ISourceGridManager.SelectedRowContentProperty
        {
            get { return SelectedRowContentProperty; }
        }

        event EventHandler<RowContentProperty> ISourceGridManager.Event_SelectedRowContentChanged
        {
            add
            {
                Event_SelectedRowContentChanged += value;
            }
            remove
            {
                Event_SelectedRowContentChanged -= value;
            }
        }

        Font ISourceGridManager.CustomFont
        {
            get
            {
                return GridControl.Font;
            }
            set
            {
                // Changing the font resizes every cell to fit the new text size.
                GridControl.Font = value;
                GridControl.AutoSizeCells();
            }
        }

        Grid ISourceGridManager.GridControl
        {
            get 
            {
                return GridControl;
            }
        }

        List<RowContentProperty> ISourceGridManager.RowContentPropertyList
        {
            get
            {
                return RowContentPropertyList;
            }
            set
            {
                // Goes through the setter, so only a different list instance causes a rebuild.
                RowContentPropertyList = value;
            }
        }

        event EventHandler<CellValueChangedArgs> ISourceGridManager.Event_CellValueChanged
        {
            add
            {
                Event_CellValueChanged += value;
            }
            remove
            {
                Event_CellValueChanged -= value;
            }
        }

        void ISourceGridManager.CustomRefresh(bool autoSizeCell)
        {
            CustomRefresh(autoSizeCell);
        }

        #endregion
    }
}
