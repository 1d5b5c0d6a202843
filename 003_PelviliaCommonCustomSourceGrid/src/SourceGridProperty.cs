/*
 * Holds row heights and an optional header cell view, with both heights at 20 unless set.
 * InitializeColumn applies Head_RowHeight and Head_CellView to the header row, and each content
 * row added by the grid manager gets Content_RowHeight.
 */
namespace Pelvilia.Common.CustomSourceGrid
{
    public class SourceGridProperty
    {
        public SourceGridProperty() { }
        public SourceGridProperty(int headRowHeight, int contentRowHeight) 
        {
            Head_RowHeight = headRowHeight;
            Content_RowHeight = contentRowHeight;
        }

        int _head_RowHeight = 20;

        public int Head_RowHeight
        {
            get { return _head_RowHeight; }
            set { _head_RowHeight = value; }
        }

        int _content_RowHeight = 20;

        public int Content_RowHeight
        {
            get { return _content_RowHeight; }
            set { _content_RowHeight = value; }
        }

        CustomCellView _head_CellView;
        public CustomCellView Head_CellView
        {
            get { return _head_CellView; }
            set { _head_CellView = value; }
        }
    }
}
