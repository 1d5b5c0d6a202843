/*
 * Forwards four DLLParent.dll exports unchanged: the full initialization, the two staged halves
 * around the head board type, and a test call taking one int. Each returns the native one-byte
 * success flag, and no state is kept here.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over DLLParent.dll, which initializes the native libraries in their order:
    /// the part that does not depend on the head board type first, the rest once it is known.
    /// </summary>
    public static class DLLParentDLL
    {
        public static bool Initialize()
        {
            return DLLP_Initialize();
        }

        public static bool Initialize_BeforeHeadBoardType()
        {
            return DLLP_Initialize_BeforeHeadBoardType();
        }

        public static bool Initialize_AfterHeadBoardType()
        {
            return DLLP_Initialize_AfterHeadBoardType();
        }

        /// <summary>
        /// param goes to native code as a plain four-byte int; the result is only the success flag.
        /// </summary>
        public static bool TestFunc(int param)
        {
            return DLLP_TestFunc(param);
        }

        #region P/Invoke

        /// <summary>
        /// Cdecl must match how the exports were built: the caller removes the arguments from the
        /// stack, and a mismatch corrupts the stack on return.
        /// </summary>
        [DllImport("DLLParent.dll", EntryPoint = "DLLP_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DLLP_Initialize();

        [DllImport("DLLParent.dll", EntryPoint = "DLLP_Initialize_BeforeHeadBoardType", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DLLP_Initialize_BeforeHeadBoardType();

        [DllImport("DLLParent.dll", EntryPoint = "DLLP_Initialize_AfterHeadBoardType", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DLLP_Initialize_AfterHeadBoardType();

        [DllImport("DLLParent.dll", EntryPoint = "DLLP_TestFunc", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DLLP_TestFunc(int param);

        #endregion
    }
}
