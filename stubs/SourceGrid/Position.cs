// Stand-in for the SourceGrid library's Position: a cell's row and column in the grid, fixed
// (header) rows included. Written from the callers in 003 only.
namespace SourceGrid
{
    public struct Position
    {
        private readonly int _row;
        private readonly int _column;

        public Position(int row, int column)
        {
            _row = row;
            _column = column;
        }

        public int Row
        {
            get { return _row; }
        }

        public int Column
        {
            get { return _column; }
        }
    }
}
