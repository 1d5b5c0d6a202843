/*
 * Locates wave data by head index, unit index and unit id, stored as three 32-bit integers
 * totalling 12 bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SWaveDataLocation
    {
        /// <summary>
        /// 所属头板
        /// </summary>
        public int headIndex;

        public int unitIndex;

        public int unitId;
    }
}
