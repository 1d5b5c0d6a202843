/*
 * Acts as a union: all four axis direction enums sit at offset 0, so writing any one field changes
 * the bytes that the others read.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct UDirectionType
    {
        [FieldOffset(0)]
        public EScanDirection_X x;

        [FieldOffset(0)]
        public EScanDirection_Y y;

        [FieldOffset(0)]
        public EScanDirection_Z z;

        [FieldOffset(0)]
        public EScanDirection_M5 m5;
    }
}
