using System.Collections.Generic;

namespace Pelvilia.Common.UI.Layout
{
    /// <summary>
    /// Orders grid locations by their last covered column or last covered row, chosen by SortKind.
    /// This lets a list be sorted to find where spanning controls end.
    /// </summary>
    public class GridDataLocationComparer : IComparer<GridDataLocation>
    {
        GridDataLocationCompareKind _sortKind;

        public GridDataLocationComparer(GridDataLocationCompareKind sk)
        {
            SortKind = sk;
        }

        public GridDataLocationCompareKind SortKind
        {
            get
            {
                return _sortKind;
            }
            set
            {
                _sortKind = value;
            }
        }


        public int Compare(GridDataLocation obj1, GridDataLocation obj2)
        {
            int ret = 0;

            // Null locations sort before any non-null one, and two nulls compare as equal.
            if (obj1 == null && obj2 == null)
            {
                return 0;
            }
            else if (obj1 != null && obj2 == null)
            {
                return 1;
            }
            else if (obj1 == null && obj2 != null)
            {
                return -1;
            }

            // obj1 not null and obj2 not null

            if (SortKind == GridDataLocationCompareKind.MaxColIndex)
            {
                // The difference has the sign that IComparer expects. For example, columns ending
                // at 3 and 5 give -2, so the first location sorts first.
                ret = obj1.MaxColIndex - obj2.MaxColIndex;
            }
            else if (SortKind == GridDataLocationCompareKind.MaxRowIndex)
            {
                ret = obj1.MaxRowIndex - obj2.MaxRowIndex;
            }

            // For any SortKind other than these two, every pair of non-null locations compares as
            // equal.
            return ret;
        }
    }
}
