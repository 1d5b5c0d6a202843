/*
 * Wraps a single 32-bit progress value passed across the native boundary.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SWriteFlash64KProgress
    {
        public int m_progress;
    }
}
