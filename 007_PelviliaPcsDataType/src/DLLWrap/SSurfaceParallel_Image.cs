/*
 * Block widths, connecting-line width and height, and interval, all in millimetres, plus a loop
 * count. The six fields are 4 bytes each, 24 bytes in declaration order with no padding.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSurfaceParallel_Image
    {
        [MarshalAs(UnmanagedType.R4)]
        public float bigBlockWidth_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float connectLineWidth_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float connectLineHeight_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float smallBlockWidth_mm;
        [MarshalAs(UnmanagedType.R4)]
        public float interval_mm;
        [MarshalAs(UnmanagedType.I4)]
        public int loopCount;
    }
}
