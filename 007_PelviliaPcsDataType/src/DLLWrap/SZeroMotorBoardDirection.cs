/*
 * One scan direction per axis (X, Y, Z, M5) in separate fields, unlike UDirectionType, where the
 * four overlap.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SZeroMotorBoardDirection
    {
        public EScanDirection_X x;

        public EScanDirection_Y y;

        public EScanDirection_Z z;

        public EScanDirection_M5 m5;
    }
}
