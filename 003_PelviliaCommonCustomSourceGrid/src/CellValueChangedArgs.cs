/*
 * Carries the grid position and new value of an edited cell. ValueChangedController fills it from
 * the cell's context, and the grid manager passes it on to subscribers and then writes NewValue
 * back into that row's content list.
 */
using System;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class CellValueChangedArgs : EventArgs
    {
        public CellValueChangedArgs() 
        { 
        }

        /// <summary>
        /// Indexes are grid positions, so the header row and any fixed columns are counted in them.
        /// </summary>
        public CellValueChangedArgs(int rowIndex, int colIndex, Object newValue) 
        { 
            RowIndex = rowIndex;
            ColIndex = colIndex;
            NewValue = newValue;
        }

        int _rowIndex;

        public int RowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        int _colIndex;

        public int ColIndex
        {
            get { return _colIndex; }
            set { _colIndex = value; }
        }

        Object _newValue;

        public Object NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }
    }

}
