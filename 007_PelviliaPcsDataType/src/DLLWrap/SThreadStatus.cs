/*
 * A thread id marshalled as 4 bytes and a one-byte busy flag, 5 bytes with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SThreadStatus
    {
        [MarshalAs(UnmanagedType.I4)]
        private ECustomThreadId progressId;

        [MarshalAs(UnmanagedType.I1)]
        Boolean isBusy;
    }
}
