/*
 * Exposes six Command_Epson.dll exports as public static methods, one wrapper per export, each
 * forwarding its arguments unchanged and returning the native result. The three setters and the
 * two position getters return a one-byte native success flag, while PulseWidth_Get returns the
 * width itself. No state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over Command_Epson.dll, the commands of the head boards for Epson heads:
    /// pulse width and the positions head protection moves to. The X origin is in dots at the
    /// printer's maximum X resolution.
    /// </summary>
    public static class Command_EpsonDLL
    {
        /// <summary>
        /// The int comes straight back from native code with no success flag, so the returned value
        /// is the only output.
        /// </summary>
        public static int PulseWidth_Get()
        {
            return CmdE_PulseWidth_Get();
        }

        public static bool PulseWidth_Set(int pulseWidth)
        {
            return CmdE_PulseWidth_Set(pulseWidth);
        }

        /// <summary>
        /// position is passed by reference, so native code writes the read value into the caller's
        /// variable; milliseconds and exitContext go through untouched.
        /// </summary>
        public static bool InkTrayProtectPosition_Get(ref uint position, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdE_InkTrayProtectPosition_Get(ref position, milliseconds, exitContext);
        }

        public static bool InkTrayProtectPosition_Set(uint position)
        {
            return CmdE_InkTrayProtectPosition_Set(position);
        }

        /// <summary>
        /// Reads into a signed int while XOriginPosition_Set takes a uint, so callers convert
        /// between the two; values from 0 to int.MaxValue keep their number both ways.
        /// </summary>
        public static bool XOriginPosition_Get(ref int position, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdE_XOriginPosition_Get(ref position, milliseconds, exitContext);
        }

        public static bool XOriginPosition_Set(uint position)
        {
            return CmdE_XOriginPosition_Set(position);
        }

        #region P/Invoke

        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_PulseWidth_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CmdE_PulseWidth_Get();

        /// <summary>
        /// I1 makes the runtime read the return as a one-byte bool; without it the default
        /// four-byte BOOL marshalling would read bytes beyond the native result.
        /// </summary>
        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_PulseWidth_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdE_PulseWidth_Set(int pulseWidth);

        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_InkTrayProtectPosition_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdE_InkTrayProtectPosition_Get(ref uint position, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_InkTrayProtectPosition_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdE_InkTrayProtectPosition_Set(uint position);

        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_XOriginPosition_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdE_XOriginPosition_Get(ref int position, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Epson.dll", EntryPoint = "CmdE_XOriginPosition_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdE_XOriginPosition_Set(uint position);

        #endregion
    }
}
