namespace Pelvilia.Common.UI.Layout
{
    /// <summary>
    /// Places one GridData in a grid, with its top-left cell in RowIndex and ColIndex. The Max
    /// properties give the last row and column the control covers, taking its spans into account.
    /// </summary>
    public class GridDataLocation
    {
        GridData _data;

        int _rowIndex;

        int _colIndex;

        public GridData Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public int RowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }

        public int ColIndex
        {
            get
            {
                return _colIndex;
            }
            set
            {
                _colIndex = value;
            }
        }

        public int MaxRowIndex
        {
            get
            {
                // The last row is inclusive: a row index of 2 with a vertical span of 3 covers
                // rows 2 to 4, so this returns 4. Data must be set before this is read.
                return RowIndex + Data.VerticalSpan - 1;
            }
        }

        public int MaxColIndex
        {
            get
            {
                return ColIndex + Data.HorizontalSpan - 1;
            }
        }

        public GridDataLocation()
        { }
    }
}
