/*
 * Wraps one 32-bit integer as a one-field struct of 4 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Struct_Int32
    {
        public Int32 value;
    }
}
