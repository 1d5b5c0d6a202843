using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.Other
{
    /// <summary>
    /// 单元Id与颜色：the colour given to one unit of a head in the ink channel map.
    /// </summary>
    public class UnitId_vs_ColorCode
    {
        /// <summary>
        /// 单元Id
        /// </summary>
        public int UnitId { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public EColorCode ColorCode { get; set; }
    }
}
