/*
 * Wraps a single 32-bit nozzle value for the normal step setup.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SStepConfig_Normal
    {
        public Int32 headNozzleOfStep;
    }
}
