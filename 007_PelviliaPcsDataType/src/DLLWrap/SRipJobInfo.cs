/*
 * Describes a job image to native code: pixel size, bit depth, X and Y resolution, palette color
 * count, bytes per row, pass count, waveform and X scan mode. Sequential layout with Pack = 1
 * keeps the fields in declaration order with no padding, so reordering or retyping one shifts what
 * native code reads.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SRipJobInfo
    {
        /// <summary>
        /// All eleven fields marshal as 4-byte values, so the record is 44 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int width;

        [MarshalAs(UnmanagedType.I4)]
        public int height;

        [MarshalAs(UnmanagedType.I4)]
        public int bitsPerPixel;

        [MarshalAs(UnmanagedType.I4)]
        public int xResolution;

        [MarshalAs(UnmanagedType.I4)]
        public int yResolution;

        //内部调色板数组有多少种颜色.如果为0,说明不使用调色板
        [MarshalAs(UnmanagedType.I4)]
        public int colorCount;

        [MarshalAs(UnmanagedType.I4)]
        public int bytesPerLine;

        // 用于排版计算的
        [MarshalAs(UnmanagedType.I4)]
        public int passNum;

        /// <summary>
        /// 波形类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EWaveformMode waveformMode;

        /// <summary>
        /// X方向扫描模式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EScanMode_X scanMode_x;

        //包含该结构体大小。
        [MarshalAs(UnmanagedType.I4)]
        public int headerInfoSize;
    }
}
