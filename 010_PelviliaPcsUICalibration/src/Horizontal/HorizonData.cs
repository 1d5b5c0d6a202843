/*
 * Builds a horizontal calibration data tree from the global configuration when constructed. It
 * reads the base draw unit id, then creates one HorizonData_Color per pattern color, and each of
 * those loads its own units.
 */
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    public class HorizonData
    {
        private List<HorizonData_Color> _list_HorizonData_Color;

        /// <summary>
        /// Stays -1 only until the constructor replaces it with the configured value.
        /// </summary>
        private int _baseDraw_UnitId = -1;

        public HorizonData()
        {
            BaseDraw_UnitId = GlobalConfigDLL.CaliConfig_Horizon_BaseDrawUnitId_Get();

            int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();

            // Color indices run from 0 to colorCount - 1, so a count of 3 gives colors 0, 1 and 2.
            // A count of zero or less leaves the list empty.
            for (int i = 0; i < colorCount; i++)
            {
                List_HorizonData_Color.Add(new HorizonData_Color(i));
            }
        }

        public List<HorizonData_Color> List_HorizonData_Color
        {
            get
            {
                // The list is created on first access, so the constructor's Add never meets null
                // and the getter never returns null.
                if (_list_HorizonData_Color == null)
                {
                    _list_HorizonData_Color = new List<HorizonData_Color>();
                }
                return _list_HorizonData_Color;
            }
        }

        public int BaseDraw_UnitId
        {
            get
            {
                return _baseDraw_UnitId;
            }
            set
            {
                _baseDraw_UnitId = value;
            }
        }
    }
}
