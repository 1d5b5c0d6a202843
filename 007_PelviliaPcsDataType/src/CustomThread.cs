/*
 * Small shared types: thread run states, job printing states, the unit a spit interval is given
 * in, and a packed single-int struct for native calls.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType
{
    public enum CustomThreadStatus
    {
        Start,
        PreStop,
        Stop
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Integer_Wrap
    {
        public int integerValue;
    }
    public enum JobPrintingType
    {
        Idle,
        Wait,
        Printing
    }
    public enum SpitIntervalValueType
    {
        Cycle_us,
        Frequency_Hz
    }
}
