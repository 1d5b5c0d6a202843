/*
 * Forwards the add and the remove of a native callback for panel data changes, passing customParam
 * and the delegate unchanged and returning the native one-byte success flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over LCDController.dll, which reports the changes made on the printer's
    /// panel. The callback passed in must stay referenced until it is removed again.
    /// </summary>
    public static class LCDControllerDLL
    {
        /// <summary>
        /// The runtime turns callback into a native function pointer for this call; customParam
        /// goes as a pointer-size value that this wrapper never reads.
        /// </summary>
        public static bool LCDRelativeDataChanged_Callback_Add(IntPtr customParam, Callback_LCDRelativeDataChanged callback)
        {
            return LCDC_LCDRelativeDataChanged_Callback_Add(customParam, callback);
        }

        public static bool LCDRelativeDataChanged_Callback_Remove(IntPtr customParam, Callback_LCDRelativeDataChanged callback)
        {
            return LCDC_LCDRelativeDataChanged_Callback_Remove(customParam, callback);
        }

        #region P/Invoke

        /// <summary>
        /// Cdecl here covers these two exports; the delegate type's own calling convention is set
        /// where that type is declared.
        /// </summary>
        [DllImport("LCDController.dll", EntryPoint = "LCDC_LCDRelativeDataChanged_Callback_Add", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool LCDC_LCDRelativeDataChanged_Callback_Add(IntPtr customParam, Callback_LCDRelativeDataChanged callback);

        [DllImport("LCDController.dll", EntryPoint = "LCDC_LCDRelativeDataChanged_Callback_Remove", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool LCDC_LCDRelativeDataChanged_Callback_Remove(IntPtr customParam, Callback_LCDRelativeDataChanged callback);

        #endregion
    }
}
