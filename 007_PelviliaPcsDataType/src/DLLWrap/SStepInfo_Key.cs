/*
 * Key step values: X and Y resolution, pass count and the feather settings. With Pack = 1, the
 * one-byte flag leaves featherNozzlePercent at offset 13, so the record is 17 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SStepInfo_Key
    {
        [MarshalAs(UnmanagedType.I4)]
        public int xResolution;
        [MarshalAs(UnmanagedType.I4)]
        public int yResolution;
        [MarshalAs(UnmanagedType.I4)]
        public int passNum;
        [MarshalAs(UnmanagedType.I1)]
        public Boolean useNozzleFeather;
        [MarshalAs(UnmanagedType.I4)]
        public int featherNozzlePercent;
    }
}
