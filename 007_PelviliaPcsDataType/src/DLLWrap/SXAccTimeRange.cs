/*
 * Minimum and maximum times in seconds as two floats, 8 bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SXAccTimeRange
    {
        public float min_s;
        public float max_s;
    }
}
