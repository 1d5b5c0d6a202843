/*
 * Declares an empty public class in the native initialization namespace.
 */
namespace Pelvilia.Pcs.InitializeNative
{
    public class NativeInitHelper
    {
    }
}
