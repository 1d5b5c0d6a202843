/*
 * Pairs a temperature with a ratio as two consecutive floats, 8 bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SVoltageRatio
    {
        public float temperature;

        public float ratio;
    }
}
