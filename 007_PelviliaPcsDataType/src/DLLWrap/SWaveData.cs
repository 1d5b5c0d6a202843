/*
 * Start voltage, end voltage and a time in microseconds, as three floats totalling 12 bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SWaveData
    {
        public float startVoltage;

        public float endVoltage;

        //单位是us
        public float time_us;
    }
}
