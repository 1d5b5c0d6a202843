/*
 * Holds a list of SMnData entries and an index into it. The getter never returns null: the list is
 * created on first read, and assigning null makes the next read build a new empty list.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnDataCurveParam
    {
        private List<SMnData> _mnDataList;
        public List<SMnData> MnDataList
        {
            get
            {
                if (_mnDataList == null)
                {
                    _mnDataList = new List<SMnData>();
                }
                return _mnDataList;
            }
            set
            {
                _mnDataList = value;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
            }
        }
        /// <summary>
        /// Starts at -1, which is not a valid list index; the setter does not check the value
        /// against MnDataList's count.
        /// </summary>
        int _selectedIndex = -1;
    }
}
