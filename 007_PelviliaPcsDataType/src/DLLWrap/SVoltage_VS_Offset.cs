using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 自动电压：基准电压与偏移量，one point of a head's voltage curve.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SVoltage_VS_Offset
    {
        /// <summary>
        /// 基准电压
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float baseVoltage;
        /// <summary>
        /// 偏移量
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float offset;
    }
}
