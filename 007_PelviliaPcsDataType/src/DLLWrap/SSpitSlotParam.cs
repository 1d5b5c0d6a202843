/*
 * An enable flag plus a position and width in millimetres, with no padding: one flag byte and two
 * floats, 9 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSpitSlotParam
    {
        [MarshalAs(UnmanagedType.I1)]
        public Boolean enable;

        [MarshalAs(UnmanagedType.R4)]
        public float position_mm;

        [MarshalAs(UnmanagedType.R4)]
        public float width_mm;
    }
}
