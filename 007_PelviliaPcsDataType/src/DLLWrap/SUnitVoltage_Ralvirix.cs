/*
 * Pairs a unit index with its voltage for native code: a 4-byte integer, then a 4-byte float, 8
 * bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SUnitVoltage_Ralvirix
    {
        /// <summary>
        /// 单元序号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int unitIndex;

        /// <summary>
        /// 电压值
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float voltage;
    }
}
