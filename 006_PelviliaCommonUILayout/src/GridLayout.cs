/*
 * Arranges a container's child controls on a grid: each GridData in DataArray is placed row by row
 * into the first run of free cells wide enough for its horizontal span, and filler cells with
 * IsItemData false mark spanned or skipped positions. When there is data, Layout rebuilds this
 * grid. It then derives column widths and row heights from the single-span controls and widens the
 * spans of controls that do not fit. It also records which columns and rows take excess space.
 * Copies of those sizes then receive the container's leftover display space, and each control gets
 * bounds from its cell, span and alignment. The preferred width and height read the built grid and
 * sum per-column or per-row maxima of original sizes with spacing, margins and the container's
 * border.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Pelvilia.Common.UI.Layout
{
    public sealed class GridLayout : AbstractLayout
    {
        /// <summary>
        /// Content-based column widths set by CalculateGridDimensions and widened by
        /// AdjustGridDimensions; Layout applies container-dependent growth to a copy, so these stay
        /// content-based.
        /// </summary>
        private int[] pixelColumnWidths;
        /// <summary>
        /// Content-based row heights with the same lifecycle; the length is RowCount as it was when
        /// CalculateGridDimensions ran.
        /// </summary>
        private int[] pixelRowHeights;
        /// <summary>
        /// Distinct indexes of columns that receive a share of leftover width; each is the last
        /// column spanned by a control that grabs horizontal space.
        /// </summary>
        private int[] expandableColumns;
        /// <summary>
        /// Distinct indexes of rows that receive a share of leftover height; each is the last row
        /// spanned by a control that grabs vertical space.
        /// </summary>
        private int[] expandableRows;
        /// <summary>
        /// The grid, one array of ColumnCount cells per row: a control's GridData sits at its
        /// top-left cell, filler data marks spanned or skipped cells, and null means not yet
        /// filled.
        /// </summary>
        private List<GridData[]> _rowDataList = new List<GridData[]>();
        /// <summary>
        /// Changing this does not resize existing rows; CreateGrid rebuilds every row with the
        /// current count.
        /// </summary>
        private int _columnCount = 1;
        /// <summary>
        /// When set, every column gets the widest single-span width plus one spacing width, and at
        /// placement each column gets an equal share of the display width.
        /// </summary>
        private bool _isColumnsEqualWidth;

        /// <summary>
        /// One column, unequal widths and zero spacing.
        /// </summary>
        public GridLayout(Control container)
            : this(container, 1, false, new Size(0, 0))
        {
        }

        public GridLayout(Control container, int numColumns)
            : this(container, numColumns, false, new Size(0, 0))
        {
        }

        public GridLayout(Control container, int numColumns, bool makeColumnsEqualWidth)
            : this(container, numColumns, makeColumnsEqualWidth, new Size(0, 0))
        {
        }

        public GridLayout(Control container, int numColumns, bool makeColumnsEqualWidth, Size spacing)
            : base(container)
        {
            ColumnCount = numColumns;
            IsColumnsEqualWidth = makeColumnsEqualWidth;
            Spacing = spacing;
        }


        /// <summary>
        /// Not validated here; CreateGrid clamps each control's horizontal span to this count.
        /// </summary>
        public int ColumnCount { get { return this._columnCount; } set { this._columnCount = value; } }
        /// <summary>
        /// Counts the rows of the built grid, which CreateGrid grows as cells run out, so it
        /// reflects the most recent Layout.
        /// </summary>
        public int RowCount { get { if (this._rowDataList == null) return 0; else return this._rowDataList.Count; } }
        public bool IsColumnsEqualWidth { get { return this._isColumnsEqualWidth; } set { this._isColumnsEqualWidth = value; } }

        /// <summary>
        /// A negative hint means the control's current size is used: with hints (-1, 30) and a
        /// control of 80 by 20, the result is 80 by 30.
        /// </summary>
        private Size ComputeSize(Control control, int widthHint, int heightHint, bool flushCache)
        {
            if (control == null) return new Size(0, 0);
            var width = (widthHint < 0) ? control.Width : widthHint;
            var height = (heightHint < 0) ? control.Height : heightHint;
            return new Size(width, height);
        }

        /// <summary>
        /// Sums the widths of the columns a multi-column control covers, plus the spacing between
        /// them. If the control plus its indent is wider, the shortfall is added to columns.
        /// Example: span 2 over widths 40 and 50 with spacing 5 gives an extent of 95, so a
        /// 110-wide control with no indent leaves a shortfall of 15.
        /// </summary>
        private void AdjustWidthOfSpannedCell(GridData spec, int row, int column)
        {
            if (spec != null && spec.IsItemData && spec.HorizontalSpan > 1)
            {
                int extentWidth = 0;
                for (int i = column; i < column + spec.HorizontalSpan; i++)
                {
                    extentWidth += this.pixelColumnWidths[i];
                }
                extentWidth += Spacing.Width * (spec.HorizontalSpan - 1);

                var size = spec.ComputeControlSize();
                if (size.Width + spec.HorizontalIndent > extentWidth)
                {
                    int diff = size.Width + spec.HorizontalIndent - extentWidth;
                    int columnToAdapt = column + spec.HorizontalSpan - 1;
                    // Equal-width mode spreads the shortfall over all columns so they stay equal,
                    // with the remainder going to the last spanned column: a shortfall of 15 over
                    // 4 columns adds 3 to each and 3 more to that column.
                    if (IsColumnsEqualWidth)
                    {
                        int columnExtra = 0;
                        if (ColumnCount != 0) columnExtra = diff / ColumnCount;

                        int remain = diff % ColumnCount;
                        for (int i = 0; i < ColumnCount; i++)
                        {
                            this.pixelColumnWidths[i] += columnExtra;
                        }
                        this.pixelColumnWidths[columnToAdapt] += remain;
                    }
                    else
                    {
                        // Collects the spanned columns that are expandable. The shortfall is split
                        // evenly among them, with the remainder going to the last spanned column.
                        // If none of them expands, that last column takes the whole shortfall.
                        ArrayList list = new ArrayList();
                        for (int j = column; j <= columnToAdapt; j++)
                        {
                            for (int k = 0; k < this.expandableColumns.Length; k++)
                            {
                                if (this.expandableColumns[k] == j)
                                {
                                    list.Add(j);
                                }
                            }
                        }
                        if (list.Count > 0)
                        {
                            int columnExtra = 0;
                            if (list.Count != 0) columnExtra = diff / list.Count;


                            int remain = diff % list.Count;
                            for (int j = 0; j < list.Count; j++)
                            {
                                this.pixelColumnWidths[(int)list[j]] += columnExtra;
                            }
                            this.pixelColumnWidths[columnToAdapt] += remain;
                        }
                        else
                        {
                            this.pixelColumnWidths[columnToAdapt] += diff;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The vertical counterpart of the width adjustment, without an indent. Example: three rows
        /// of 20 with spacing 4 give 68, so an 80-high control is 12 short, and with rows 0 and 2
        /// expandable each gets 6.
        /// </summary>
        private void AdjustHeightOfSpannedCell(GridData spec, int row, int column)
        {
            if (spec != null && spec.IsItemData && spec.VerticalSpan > 1)
            {
                int extentHeight = 0;
                for (int i = row; i < row + spec.VerticalSpan; i++)
                {
                    extentHeight += this.pixelRowHeights[i];
                }
                extentHeight += Spacing.Height * (spec.VerticalSpan - 1);

                var size = spec.ComputeControlSize();
                if (size.Height > extentHeight)
                {
                    int rowToAdapt = row + spec.VerticalSpan - 1;
                    ArrayList list = new ArrayList();
                    for (int i = row; i <= rowToAdapt; i++)
                    {
                        for (int j = 0; j < this.expandableRows.Length; j++)
                        {
                            if (this.expandableRows[j] == i)
                            {
                                list.Add(i);
                            }
                        }
                    }
                    if (list.Count > 0)
                    {
                        int diff = (size.Height - extentHeight);
                        int rowExtra = 0;
                        if (list.Count != 0) rowExtra = diff / list.Count;
                        int remain = diff % list.Count;
                        for (int i = 0; i < list.Count; i++)
                        {
                            this.pixelRowHeights[(int)list[i]] += rowExtra;
                        }
                        this.pixelRowHeights[rowToAdapt] += remain;
                    }
                    else
                    {
                        this.pixelRowHeights[rowToAdapt] += (size.Height - extentHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Must follow CalculateGridDimensions and ComputeExpandableCells, since it reads the sizes
        /// and the expandable lists. Cells are read without a null check, so it relies on
        /// CreateGrid having filled the grid. Cells are visited row by row, so a later spanning
        /// control sees widths already widened by earlier ones.
        /// </summary>
        private void AdjustGridDimensions()
        {
            for (int i = 0; i < RowCount; i++)
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    var spec = this._rowDataList[i][j];
                    if (spec.IsItemData)
                    {
                        AdjustWidthOfSpannedCell(spec, i, j);
                        AdjustHeightOfSpannedCell(spec, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// Each column's width is its widest single-span control plus indent, and each row's height
        /// is its tallest single-span control. Controls spanning several columns or rows are left
        /// to AdjustGridDimensions.
        /// </summary>
        private void CalculateGridDimensions()
        {
            this.pixelColumnWidths = new int[ColumnCount];
            this.pixelRowHeights = new int[RowCount];

            for (int j = 0; j < ColumnCount; j++)
            {
                this.pixelColumnWidths[j] = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    var spec = this._rowDataList[i][j];
                    if (spec != null && spec.IsItemData && spec.HorizontalSpan == 1)
                    {
                        this.pixelColumnWidths[j] = Math.Max(this.pixelColumnWidths[j], spec.ControlWidth + spec.HorizontalIndent);
                    }
                }
            }

            // Example: widths 30, 50 and 40 with spacing 5 all become 55.
            if (IsColumnsEqualWidth)
            {
                int max = 0;
                for (int i = 0; i < ColumnCount; i++)
                {
                    max = Math.Max(max, this.pixelColumnWidths[i]);
                }
                max += Spacing.Width;

                for (int i = 0; i < ColumnCount; i++)
                {
                    this.pixelColumnWidths[i] = max;
                }
            }

            for (int i = 0; i < RowCount; i++)
            {
                this.pixelRowHeights[i] = 0;
                for (int j = 0; j < ColumnCount; j++)
                {
                    var spec = this._rowDataList[i][j];
                    if (spec != null && spec.IsItemData && spec.VerticalSpan == 1)
                    {
                        this.pixelRowHeights[i] = Math.Max(this.pixelRowHeights[i], spec.ControlHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the last column or row of each grabbing control's span. A control at column 1
        /// spanning 2 columns that grabs horizontal space marks column 2. The scan is column by
        /// column, so the lists are in order of discovery, not sorted.
        /// </summary>
        private void ComputeExpandableCells()
        {
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            for (int j = 0; j < ColumnCount; j++)
            {
                for (int i = 0; i < RowCount; i++)
                {
                    var spec = this._rowDataList[i][j];
                    if (spec.IsItemData)
                    {
                        if (spec.GrabExcessHorizontalSpace)
                        {
                            AddDifferentIntegerToArrayList(list, j + (spec.HorizontalSpan - 1));
                        }
                        if (spec.GrabExcessVerticalSpace)
                        {
                            AddDifferentIntegerToArrayList(list2, i + (spec.VerticalSpan - 1));
                        }
                    }
                }
            }
            this.expandableColumns = (int[])list.ToArray(typeof(int));
            this.expandableRows = (int[])list2.ToArray(typeof(int));
        }

        /// <summary>
        /// Appends only values not yet present, so each column or row receives a single share of
        /// leftover space.
        /// </summary>
        private void AddDifferentIntegerToArrayList(ArrayList arrayList, int integer)
        {
            if (arrayList == null) return;
            foreach (int i in arrayList)
            {
                if (i == integer) return;
            }
            arrayList.Add(integer);
        }

        /// <summary>
        /// Adds the margins, the spacing between columns or rows, and all widths or heights; a
        /// non-negative hint replaces that dimension. Example: margins 5 and 5 with three 40-wide
        /// columns and spacing 4 give 10 + 8 + 120 = 138.
        /// </summary>
        private Size ComputeLayoutSize(int wHint, int hHint)
        {
            int width = Margins.Left + Margins.Right + (ColumnCount - 1) * Spacing.Width;
            for (int i = 0; i < ColumnCount; i++)
            {
                width += this.pixelColumnWidths[i];
            }

            int height = Margins.Top + Margins.Bottom + (RowCount - 1) * Spacing.Height;
            for (int i = 0; i < this.pixelRowHeights.Length; i++)
            {
                height += this.pixelRowHeights[i];
            }

            if (wHint >= 0) width = wHint;
            if (hHint >= 0) height = hHint;
            return new Size(width, height);
        }


        /// <summary>
        /// With no data the size is zero; Layout calls this only when there is data.
        /// </summary>
        private Size ComputeSize(int wHint, int hHint)
        {
            if (DataArray.Count > 0) return this.ComputeLayoutSize(wHint, hHint);
            return new Size(0, 0);
        }

        /// <summary>
        /// Scans right from the given cell to the first null cell. At the end of a row it moves to
        /// column 0 of the next row, appending a row if the grid ends there, and searches again.
        /// The Point holds the row in X and the column in Y, as throughout the grid code.
        /// </summary>
        private Point GetFirstEmptyCell(int row, int column)
        {
            GridData[] rowData = this._rowDataList[row];
            while (column < ColumnCount && rowData[column] != null)
            {
                column++;
            }

            if (column == ColumnCount)
            {
                row++;
                column = 0;

                if (row == RowCount)
                    this._rowDataList.Add(new GridData[ColumnCount]);

                return GetFirstEmptyCell(row, column);
            }
            return new Point(row, column);
        }

        /// <summary>
        /// From a free cell, walks right over consecutive null cells and returns the last one: in a
        /// 5-column row with columns 1 to 3 free and column 4 taken, starting at 1 yields column 3.
        /// </summary>
        private Point GetLastEmptyCell(int row, int column)
        {
            GridData[] rowData = this._rowDataList[row];
            while (column < ColumnCount && rowData[column] == null) column++;
            return new Point(row, column - 1);
        }

        /// <summary>
        /// If the free run at the first empty cell is narrower than hSpan, the run is filled with
        /// filler so it is skipped, and the search resumes from its last cell. Example: with 3
        /// columns, only column 2 free and a span of 2, column 2 becomes filler and the control
        /// moves to the next row. The search ends at a row with room, if need be a newly appended
        /// one.
        /// </summary>
        private Point GetAppropriateCell(int row, int column, int hSpan)
        {
            var c = GetFirstEmptyCell(row, column);
            var lastCellAtRow = GetLastEmptyCell(c.X, c.Y);
            if (((lastCellAtRow.Y - c.Y) + 1) < hSpan)
            {
                var rowData = this._rowDataList[c.X];
                for (int i = c.Y; i <= lastCellAtRow.Y; i++)
                {
                    rowData[i] = new GridData { IsItemData = false };
                }
                return GetAppropriateCell(lastCellAtRow.X, lastCellAtRow.Y, hSpan);
            }
            return c;
        }

        /// <summary>
        /// Moves the cursor to the top-left cell where a control of this span will go.
        /// </summary>
        private void AdjustCellPosition(ref int row, ref int column, int horizontalSpan)
        {
            var appropriateCell = GetAppropriateCell(row, column, horizontalSpan);
            row = appropriateCell.X;
            column = appropriateCell.Y;
        }

        /// <summary>
        /// Rebuilds the grid from DataArray in order, starting from a single empty row. The cursor
        /// stays on each control's last spanned column, so the search for the next control starts
        /// there and moves past the control.
        /// </summary>
        private void CreateGrid()
        {
            this._rowDataList.Clear();
            this._rowDataList.Add(new GridData[ColumnCount]);

            int row = 0, column = 0;
            for (int index = 0; index < DataArray.Count; index++)
            {
                var data = (GridData)DataArray[index];
                // Clamps the span on the data object itself, so a span of 5 in a 3-column grid
                // stays 3 afterwards.
                data.HorizontalSpan = Math.Min(data.HorizontalSpan, ColumnCount);
                AdjustCellPosition(ref row, ref column, data.HorizontalSpan);
                // Appends rows until the control's vertical span fits: at row 0 with span 3 and
                // one row, j = 2 and j = 3 each add a row, giving rows 0 to 2.
                for (int j = 2; j <= data.VerticalSpan; j++)
                {
                    if (row + j > RowCount) this._rowDataList.Add(new GridData[ColumnCount]);
                }
                this._rowDataList[row][column] = data;
                // Records the data's position in DataArray.
                data.ChildIndex = index;
                // Marks the rest of the control's first row as filler, then the rows below across
                // the whole span; with spans of 1 both ranges are empty and nothing is marked.
                FillRectangleGridCellSpacerData(new Point(row, column + 1), new Point(row, column + (data.HorizontalSpan - 1)));
                FillRectangleGridCellSpacerData(new Point(row + 1, column), new Point(row + (data.VerticalSpan - 1), column + (data.HorizontalSpan - 1)));
                column = column + data.HorizontalSpan - 1;
            }
            // Fills every remaining null cell from the last control's row to the end of the grid,
            // so later passes can read any cell.
            FillRectangleGridCellSpacerData(new Point(row, 0), new Point(RowCount - 1, ColumnCount - 1));
        }

        /// <summary>
        /// Only null cells in the inclusive rectangle are filled, so placed controls and existing
        /// filler stay; when the start is past the end, nothing happens.
        /// </summary>
        private void FillRectangleGridCellSpacerData(Point topLeftCell, Point bottomRightCell)
        {
            for (int i = topLeftCell.X; i <= bottomRightCell.X; i++)
            {
                for (int j = topLeftCell.Y; j <= bottomRightCell.Y; j++)
                {
                    var gridData = new GridData { IsItemData = false };
                    if (this._rowDataList[i][j] == null)
                    {
                        this._rowDataList[i][j] = gridData;
                    }
                }
            }
        }

        #region function(5)_preferred_*_

        /// <summary>
        /// Splits the leftover width (display width minus the whole layout's width) evenly over the
        /// expandable columns. The remainder goes to the highest-indexed one. A negative difference
        /// shrinks them. Example: display 300 and layout 260 with two expandable columns adds 20 to
        /// each. Afterwards each expandable column is raised to at least the largest WidthHint
        /// among its single-span controls.
        /// </summary>
        private void AdjustColumnWidth(Size wholeLayoutExtent, int[] columnWidths)
        {
            if (expandableColumns.Length > 0)
            {
                int widthDiff = Container.DisplayRectangle.Width - wholeLayoutExtent.Width;
                int columnAdapt = 0;
                if (expandableColumns.Length != 0) columnAdapt = widthDiff / expandableColumns.Length;

                int remain = widthDiff % expandableColumns.Length;
                int columnToAdapt = 0;
                for (int i = 0; i < expandableColumns.Length; i++)
                {
                    columnWidths[expandableColumns[i]] += columnAdapt;
                    columnToAdapt = Math.Max(columnToAdapt, expandableColumns[i]);
                }
                columnWidths[columnToAdapt] += remain;
            }

            for (int i = 0; i < expandableColumns.Length; i++)
            {
                int width = 0;
                for (int j = 0; j < RowCount; j++)
                {
                    var spacer = this._rowDataList[j][expandableColumns[i]];
                    if (spacer.IsItemData && spacer.HorizontalSpan == 1)
                    {
                        width = Math.Max(width, spacer.WidthHint);
                    }
                }
                columnWidths[expandableColumns[i]] = Math.Max(columnWidths[expandableColumns[i]], width);
            }
        }

        /// <summary>
        /// Splits the leftover height the same way over the expandable rows, remainder to the
        /// highest-indexed row. Each expandable row is then raised to at least the largest
        /// HeightHint among its single-span controls.
        /// </summary>
        private void AdjustRowHeight(Size wholeLayoutExtent, int[] rowHeights)
        {
            if (expandableRows.Length > 0)
            {
                int heightDiff = Container.DisplayRectangle.Height - wholeLayoutExtent.Height;
                int rowAdapt = 0;

                if (expandableRows.Length != 0) rowAdapt = heightDiff / expandableRows.Length;

                int remain = heightDiff % expandableRows.Length;
                int rowToAdapt = 0;
                for (int i = 0; i < expandableRows.Length; i++)
                {
                    rowHeights[expandableRows[i]] += rowAdapt;
                    rowToAdapt = Math.Max(rowToAdapt, expandableRows[i]);
                }
                rowHeights[rowToAdapt] += remain;
            }

            for (int i = 0; i < expandableRows.Length; i++)
            {
                int height = 0;
                var data = this._rowDataList[expandableRows[i]];
                for (int j = 0; j < ColumnCount; j++)
                {
                    var spc = data[j];
                    if (spc.IsItemData && spc.VerticalSpan == 1)
                    {
                        height = Math.Max(height, spc.HeightHint);
                    }
                }
                rowHeights[expandableRows[i]] = Math.Max(rowHeights[expandableRows[i]], height);
            }
        }

        /// <summary>
        /// The layout size is measured from the content-based fields, not from the copies, and only
        /// the copies grow.
        /// </summary>
        private void AdjustDimensionByExpandableCell(int[] columnWidths, int[] rowHeights)
        {
            var size = this.ComputeSize(-1, -1);
            AdjustColumnWidth(size, columnWidths);
            AdjustRowHeight(size, rowHeights);
        }
        #endregion

        #region 3-level_draft

        /// <summary>
        /// Order matters: the grid must exist before sizes are measured, and span adjustment needs
        /// both the sizes and the expandable lists.
        /// </summary>
        private void InitializeCachedInfomation()
        {
            this.CreateGrid();
            this.CalculateGridDimensions();
            this.ComputeExpandableCells();
            this.AdjustGridDimensions();
        }

        /// <summary>
        /// With no data nothing is computed and controls keep their bounds. Working on copies keeps
        /// the container-dependent growth out of the fields that AdjustDimensionByExpandableCell
        /// measures.
        /// </summary>
        public override void Layout(bool flushCache)
        {
            if (DataArray.Count > 0)
            {
                this.InitializeCachedInfomation();

                int[] colWidths = new int[ColumnCount];
                Array.Copy(this.pixelColumnWidths, colWidths, colWidths.Length);

                int[] rowHeights = new int[this.pixelRowHeights.Length];
                Array.Copy(this.pixelRowHeights, rowHeights, rowHeights.Length);

                this.AdjustDimensionByExpandableCell(colWidths, rowHeights);
                this.LayoutAllControls(colWidths, rowHeights);
            }
        }

        /// <summary>
        /// Starts at the display rectangle's origin plus the margins. Each cell advances the x
        /// cursor by its own column width plus spacing, and each row advances y, filler cells
        /// included. Controls are therefore positioned by their top-left cell.
        /// </summary>
        private void LayoutAllControls(int[] columnWidths, int[] rowHeights)
        {
            int curRowY = (Margins.Top + Container.DisplayRectangle.Y);
            int rowCount = Math.Max(1, RowCount);
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                int curColumnX = (Margins.Left + Container.DisplayRectangle.X);
                int rowHeight = rowHeights[rowIndex];
                var rowData = _rowDataList[rowIndex];
                for (int columnIndex = 0; columnIndex < rowData.Length; columnIndex++)
                {
                    var spec = rowData[columnIndex];
                    var size = CalculateSpannedSize(spec, columnWidths, rowHeights, rowIndex, columnIndex, rowHeight);
                    PlaceCertainControl(spec, curColumnX, curRowY, size.Width, size.Height);
                    curColumnX = (curColumnX + columnWidths[columnIndex]) + Spacing.Width;
                }
                curRowY = (curRowY + rowHeights[rowIndex]) + Spacing.Height;
            }
        }

        /// <summary>
        /// In equal-width mode every entry of columnWidths is overwritten with an equal share of
        /// the display width, which LayoutAllControls then uses to advance x. Example: display
        /// width 320, margins 10 and 10, 3 columns and spacing 5 give (300 - 10) / 3 = 96.
        /// </summary>
        private Size CalculateSpannedSize(
            GridData spec,
            int[] columnWidths,
            int[] rowHeights,
            int rowIndex,
            int columnIndex,
            int rowHeight)
        {
            int spanWidth = 0, spanHeight = 0, width = 0;
            if (this.IsColumnsEqualWidth)
            {
                width = (Container.DisplayRectangle.Width - (Margins.Left + Margins.Right)) - ((ColumnCount - 1) * Spacing.Width);
                if (ColumnCount != 0) width /= ColumnCount;

                for (int j = 0; j < columnWidths.Length; j++)
                {
                    columnWidths[j] = width;
                }
            }
            else
            {
                width = columnWidths[columnIndex];
            }

            // Each further spanned column adds its width plus one spacing, as each further row
            // adds its height: widths 40 and 50 with spacing 5 give 95.
            spanWidth = width;
            for (int i = 1; i < spec.HorizontalSpan; i++)
            {
                if ((columnIndex + i) <= ColumnCount)
                {
                    if (!IsColumnsEqualWidth)
                        width = columnWidths[columnIndex + i];
                    spanWidth = (spanWidth + width) + this.Spacing.Width;
                }
            }
            spanHeight = rowHeight;
            for (int j = 1; j < spec.VerticalSpan; j++)
            {
                if ((rowIndex + j) <= RowCount)
                {
                    spanHeight = (spanHeight + rowHeights[rowIndex + j]) + Spacing.Height;
                }
            }
            return new Size(spanWidth, spanHeight);
        }

        /// <summary>
        /// Filler cells and cells without a control are skipped. Placement works within the spanned
        /// area computed by CalculateSpannedSize.
        /// </summary>
        private void PlaceCertainControl(GridData spec, int curColumnX, int curRowY, int spannedWidth, int spannedHeight)
        {
            if (spec == null || !spec.IsItemData || spec.Control == null) return;

            var controlSize = spec.ComputeControlSize();
            
            int controlX = curColumnX;
            switch (spec.GridLayoutHAlignment)
            {
                case GridLayoutHAlignment.Center:
                    // Halves are taken separately: a 95-wide span and a 40-wide control give an
                    // offset of 47 - 20 = 27.
                    controlX += (spannedWidth / 2) - (controlSize.Width / 2);
                    break;
                case GridLayoutHAlignment.Right:
                    // Right alignment keeps the indent as a gap from the right edge.
                    controlX += (spannedWidth - controlSize.Width) - spec.HorizontalIndent;
                    break;
                case GridLayoutHAlignment.Left:
                    controlX += spec.HorizontalIndent;
                    break;
                case GridLayoutHAlignment.Fill:
                    controlX = curColumnX + spec.HorizontalIndent;
                    break;
                default:
                    break;
            }
            int controlWidth = 0;
            // Fill stretches the control over the span less its indent; other alignments keep the
            // control's computed width.
            if (spec.GridLayoutHAlignment == GridLayoutHAlignment.Fill)
                controlWidth = spannedWidth - spec.HorizontalIndent;
            else
                controlWidth = controlSize.Width;

            int controlY = curRowY;
            // Vertical placement has no indent; values without a case keep the control at the
            // row's top.
            switch (spec.GridLayoutVAlignment)
            {
                case GridLayoutVAlignment.Center:
                    controlY += (spannedHeight / 2) - (controlSize.Height / 2);
                    break;
                case GridLayoutVAlignment.Bottom:
                    controlY += (spannedHeight - controlSize.Height);
                    break;
                case GridLayoutVAlignment.Fill:
                    controlY = curRowY;
                    break;
                default:
                    break;
            }
            int controlHeight = 0;
            if (spec.GridLayoutVAlignment == GridLayoutVAlignment.Fill)
                controlHeight = spannedHeight;
            else
                controlHeight = controlSize.Height;
            spec.Control.SetBounds(controlX, controlY, controlWidth, controlHeight);

        }
        #endregion

        #region function(6)_preferred width & height

        #region function(7)_width_size_calculation_for_last_layout
        /// <summary>
        /// Sums the widest cell in each column of the given sizes, then adds spacing, margins and
        /// the container's border (outer width minus display width). Example: column maxima 60 and
        /// 80, spacing 4, margins 5 and 5, and border 2 give 156.
        /// </summary>
        private int GetPreferredContainerWidth(Size[,] gridCellSize)
        {
            if (gridCellSize == null) return 0;

            int width = 0;
            int nRow = gridCellSize.GetLength(0);
            int nCol = gridCellSize.GetLength(1);
            for (int j = 0; j < nCol; j++)
            {
                int maxWidthInColumn = 0;
                for (int i = 0; i < nRow; i++)
                {
                    maxWidthInColumn = Math.Max(maxWidthInColumn, gridCellSize[i, j].Width);
                }
                width += maxWidthInColumn;
            }
            width += (nCol - 1) * Spacing.Width;
            width += Margins.Left + Margins.Right;
            width += Container.Width - Container.DisplayRectangle.Width;
            return width;
        }

        /// <summary>
        /// Takes each row's tallest single-span OriginalHeight. Then, in the comparer's order, any
        /// multi-row control taller than the rows it covers adds the deficit to its last row;
        /// spacing is not counted in that comparison. Example: rows of 20 and 25 under a control of
        /// 60 grow the second row to 40. With no grid built yet it returns 0.
        /// </summary>
        private int GetPreferredContainerHeight()
        {
            if (_rowDataList == null || RowCount <= 0 || ColumnCount <= 0) return 0;
            List<int> maxHeightByRows = new List<int>();
            List<GridDataLocation> multipleVerticalSpanGridData = new List<GridDataLocation>();
            for (int rowDataIndex = 0; rowDataIndex < RowCount; rowDataIndex++)
            {
                int rowHeight = 0;
                for (int columnIndex = 0; columnIndex < ColumnCount; columnIndex++)
                {
                    GridData gridData = this._rowDataList[rowDataIndex][columnIndex];
                    if (gridData.IsItemData)
                        if (gridData.VerticalSpan == 1)
                        {
                            rowHeight = Math.Max(rowHeight, gridData.OriginalHeight);
                        }
                        else
                        {
                            GridDataLocation gdl = new GridDataLocation();
                            gdl.Data = gridData;
                            gdl.RowIndex = rowDataIndex;
                            gdl.ColIndex = columnIndex;
                            multipleVerticalSpanGridData.Add(gdl);
                        }
                }
                maxHeightByRows.Add(rowHeight);
            }

            multipleVerticalSpanGridData.Sort(new GridDataLocationComparer(GridDataLocationCompareKind.MaxRowIndex));
            while (multipleVerticalSpanGridData.Count > 0)
            {
                GridDataLocation gdl = multipleVerticalSpanGridData[0];
                // Entries are taken one at a time from the front, so a row grown for one control
                // counts toward the next control's comparison.
                multipleVerticalSpanGridData.Remove(gdl);
                int RowHeights = 0;
                for (int index = gdl.RowIndex; index < gdl.RowIndex + gdl.Data.VerticalSpan; index++)
                {
                    RowHeights += maxHeightByRows[index];
                }
                if (RowHeights < gdl.Data.OriginalHeight)
                {
                    maxHeightByRows[gdl.RowIndex + gdl.Data.VerticalSpan - 1] += gdl.Data.OriginalHeight - RowHeights;
                }
            }

            int height = 0;
            foreach (int currMaxHeight in maxHeightByRows)
            {
                height += currMaxHeight;
            }
            height += (RowCount - 1) * this.Spacing.Height;
            height += this.Margins.Top + this.Margins.Bottom;
            height += Container.Height - Container.DisplayRectangle.Height;
            return height;
        }

        /// <summary>
        /// The width counterpart: each column's widest single-span OriginalWidth, then multi-column
        /// controls add their deficit to their last column, followed by spacing, margins and
        /// border.
        /// </summary>
        private int GetPreferredContainerWidth()
        {
            if (_rowDataList == null || RowCount <= 0 || ColumnCount <= 0) return 0;
            List<int> maxWidthByColumns = new List<int>();
            List<GridDataLocation> multipleHorizontalSpanGridData = new List<GridDataLocation>();
            for (int columnIndex = 0; columnIndex < ColumnCount; columnIndex++)
            {
                int columnWidth = 0;
                for (int rowIndex = 0; rowIndex < RowCount; rowIndex++)
                {
                    GridData gridData = this._rowDataList[rowIndex][columnIndex];
                    if (gridData.IsItemData)
                        if (gridData.HorizontalSpan == 1)
                        {
                            columnWidth = Math.Max(columnWidth, gridData.OriginalWidth);
                        }
                        else
                        {
                            GridDataLocation gdl = new GridDataLocation();
                            gdl.Data = gridData;
                            gdl.RowIndex = rowIndex;
                            gdl.ColIndex = columnIndex;
                            multipleHorizontalSpanGridData.Add(gdl);
                        }
                }
                maxWidthByColumns.Add(columnWidth);
            }

            multipleHorizontalSpanGridData.Sort(new GridDataLocationComparer(GridDataLocationCompareKind.MaxColIndex));
            while (multipleHorizontalSpanGridData.Count > 0)
            {
                GridDataLocation gdl = multipleHorizontalSpanGridData[0];
                multipleHorizontalSpanGridData.Remove(gdl);
                int columnWidths = 0;
                for (int index = gdl.ColIndex; index < gdl.ColIndex + gdl.Data.HorizontalSpan; index++)
                {
                    columnWidths += maxWidthByColumns[index];
                }
                if (columnWidths < gdl.Data.OriginalWidth)
                {
                    maxWidthByColumns[gdl.ColIndex + gdl.Data.HorizontalSpan - 1] += gdl.Data.OriginalWidth - columnWidths;
                }
            }

            int width = 0;
            foreach (int currMaxWidth in maxWidthByColumns)
            {
                width += currMaxWidth;
            }
            width += (ColumnCount - 1) * Spacing.Width;
            width += Margins.Left + Margins.Right;
            width += Container.Width - Container.DisplayRectangle.Width;
            return width;
        }
        /// <summary>
        /// These read the grid as the most recent Layout built it and do not rebuild it.
        /// </summary>
        public override int PreferredContainerWidth { get { return this.GetPreferredContainerWidth(); } }
        public override int PreferredContainerHeight { get { return this.GetPreferredContainerHeight(); } }
        #endregion
        #endregion
    }
}
