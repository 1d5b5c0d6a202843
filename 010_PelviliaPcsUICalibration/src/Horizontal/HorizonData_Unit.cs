/*
 * Wraps one unit id with the name and actual head layout information fetched for it from the
 * global configuration at construction. Afterwards these values change only through the setters
 * and are never fetched again.
 */
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    public class HorizonData_Unit
    {
        private SActualHeadLayoutInfo_Unit _actualHeadLayoutInfo_Unit;

        private string _unitName;

        private int _unitId = -1;

        public HorizonData_Unit(int unitId)
        {
            UnitId = unitId;
            // Both lookups take the constructor argument rather than UnitId, so they do not depend
            // on the assignment above.
            UnitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
            ActualHeadLayoutInfo_Unit = GlobalConfigDLL.ActualHeadLayout_UnitInfo_Get(unitId);
        }

        public SActualHeadLayoutInfo_Unit ActualHeadLayoutInfo_Unit
        {
            get
            {
                return _actualHeadLayoutInfo_Unit;
            }
            set
            {
                _actualHeadLayoutInfo_Unit = value;
            }
        }

        public string UnitName
        {
            get
            {
                return _unitName;
            }
            set
            {
                _unitName = value;
            }
        }

        public int UnitId
        {
            get
            {
                return _unitId;
            }
            set
            {
                _unitId = value;
            }
        }
    }
}
