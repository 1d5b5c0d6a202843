/*
 * Holds wave-curve state as plain data: a list of SWaveData with a selected index, and a wrapper
 * that pairs one such set with a row number. Each object getter creates its value on first read,
 * so callers never receive null.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pelvilia.Common;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;
using Point = System.Drawing.Point;

#endregion

namespace Pelvilia.Pcs.UI.VelreVia
{
    /// <summary>
    /// One curve's waves, plus which of them is selected.
    /// </summary>
    public class WaveDataCurveParam
    {
        private List<SWaveData> _waveData_List;
        public List<SWaveData> WaveData_List
        {
            get
            {
                // Assigning null through the setter is allowed; the next read replaces it with a
                // new empty list.
                if (_waveData_List == null)
                {
                    _waveData_List = new List<SWaveData>();
                }
                return _waveData_List;
            }
            set
            {
                _waveData_List = value;
            }
        }
        /// <summary>
        /// Starts at -1 until set; nothing here checks it against the list's count.
        /// </summary>
        private int _selectedIndex = -1;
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
    }

    /// <summary>
    /// 存放全部的波形参数
    /// </summary>
    public class WaveDataCurveParam_ALL
    {
        private WaveDataCurveParam _waveDataCurveParam;
        /// <summary>
        /// 波形参数
        /// </summary>
        public WaveDataCurveParam WaveDataCurveParam
        {
            get
            {
                // After a null assignment, the next read yields a fresh, empty parameter set.
                if (_waveDataCurveParam == null)
                {
                    _waveDataCurveParam = new WaveDataCurveParam();
                }
                return _waveDataCurveParam;
            }
            set
            {
                _waveDataCurveParam = value;
            }
        }
        /// <summary>
        /// 对应于DataGridView里面的行
        /// </summary>
        private int _rowIndex;
        /// <summary>
        /// 行号
        /// </summary>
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
    }
}
