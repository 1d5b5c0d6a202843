/*
 * Wraps one float as a one-field struct of 4 bytes.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Struct_Float
    {
        public float value;
    }
}
