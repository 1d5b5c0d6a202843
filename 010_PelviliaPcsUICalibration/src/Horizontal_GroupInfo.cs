/*
 * Groups horizontal calibration units in one list that is created empty with the object, so it is
 * non-null until something assigns another list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Horizontal_GroupInfo
    {
        private List<Horizontal_UnitInfo> _unitInfoList = new List<Horizontal_UnitInfo>();
        public List<Horizontal_UnitInfo> UnitInfoList
        {
            get { return _unitInfoList; }
            // The setter swaps the whole list; code still holding the old list no longer sees this
            // group's contents.
            set { _unitInfoList = value; }
        }
    }
}
