/*
 * Holds the units of one pattern color. The constructor stores the color index, asks the global
 * configuration for that color's unit ids, and wraps each id in a HorizonData_Unit in the order
 * returned.
 */
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    public class HorizonData_Color
    {
        private List<HorizonData_Unit> _list_HorizonData_Unit;

        private int _colorIndex = -1;

        public HorizonData_Color(int colorIndex)
        {
            // This must come first, because the unit lookup below reads ColorIndex.
            ColorIndex = colorIndex;

            var unitList = GlobalConfigDLL.Pattern_UnitIdList_Get(ColorIndex);

            foreach (int unitId in unitList)
            {
                List_HorizonData_Unit.Add(new HorizonData_Unit(unitId));
            }
        }

        public int ColorIndex
        {
            get
            {
                return _colorIndex;
            }
            set
            {
                _colorIndex = value;
            }
        }

        public List<HorizonData_Unit> List_HorizonData_Unit
        {
            get
            {
                // The list is created on first access, and there is no setter, so callers can
                // change only its contents.
                if (_list_HorizonData_Unit == null)
                {
                    _list_HorizonData_Unit = new List<HorizonData_Unit>();
                }
                return _list_HorizonData_Unit;
            }
        }
    }
}
