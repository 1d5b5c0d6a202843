/*
 * Prepare-stage step setup: a pulse count, then line width, line height and title font size in
 * millimetres, 16 bytes in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SStepConfig_Prepare
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 stepPulse;
        [MarshalAs(UnmanagedType.R4)]
        public float lineWidth_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float lineHeight_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float fontSizeOfTitle_mm;
    }
}
