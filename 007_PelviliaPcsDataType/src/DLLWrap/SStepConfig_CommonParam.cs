/*
 * Common step settings passed to native code: a percentage, a color index, a scale font size in mm
 * and a one-byte flag, 13 bytes with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SStepConfig_CommonParam
    {
        public int basicStep_percent;
        public Int32 colorIndexOfDraw;
        public float fontSizeOfScale_mm;
        [MarshalAs(UnmanagedType.I1)]
        public Boolean showDetailCalibration;
    }
}
