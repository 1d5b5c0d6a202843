/*
 * Each public method passes its arguments unchanged to the PWCController.dll export of the same
 * name with a PWCC_ prefix and returns that export's result. The wrapper adds no checks, state or
 * logging. Native results are one-byte booleans, which the MarshalAs(I1) attributes turn into C#
 * bools. Enum arguments cross as 4-byte integers and file paths as UTF-16 pointers that the
 * marshaller builds for each call.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over PWCController.dll, which runs the cleaning procedures and head
    /// protection. The operation calls take runInBackgroundThread, an exit context, a timeout in
    /// milliseconds and whether the printer status follows the operation, then what to run: a
    /// procedure of the configuration by clean type and index, or one of an operation file,
    /// whose path is passed as a UTF-16 string.
    /// </summary>
    public static class PWCControllerDLL
    {
        /// <summary>
        /// Whether a print may start now, as the cleaning controller sees it.
        /// </summary>
        public static bool CanPrint_Get()
        {
            // The result comes straight from the native export; nothing is cached, so every call
            // asks the DLL again.
            return PWCC_CanPrint_Get();
        }

        /// <summary>
        /// Whatever the native abort returns is passed on as is; the wrapper does not wait for a
        /// running procedure to end.
        /// </summary>
        public static bool CleanProcessor_Abort()
        {
            return PWCC_CleanProcessor_Abort();
        }

        public static bool HeadProtect_Enable_Get()
        {
            return PWCC_HeadProtect_Enable_Get();
        }

        /// <summary>
        /// The flag crosses as a single byte because its import parameter carries MarshalAs(I1);
        /// without that, P/Invoke would send a 4-byte Win32 BOOL.
        /// </summary>
        public static bool HeadProtect_Enable_Set(bool enable)
        {
            return PWCC_HeadProtect_Enable_Set(enable);
        }

        public static bool HeadProtect_Start()
        {
            return PWCC_HeadProtect_Start();
        }

        public static bool HeadProtect_Stop()
        {
            return PWCC_HeadProtect_Stop();
        }

        public static bool HeadProtect_Restart()
        {
            return PWCC_HeadProtect_Restart();
        }

        public static bool HeadProtect_HeadProtect()
        {
            return PWCC_HeadProtect_HeadProtect();
        }

        public static bool HeadProtect_HeadUnprotect()
        {
            return PWCC_HeadProtect_HeadUnprotect();
        }

        /// <summary>
        /// Runs the whole procedure cleanParamIndex of cleanType.
        /// </summary>
        public static bool MultipleOperation_2(bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus,
            EPWCConfigCleanType cleanType, int cleanParamIndex)
        {
            // exitContext and milliseconds are not checked here, so IntPtr.Zero or 0 reaches the
            // native call exactly as given.
            return PWCC_MultipleOperation_2(runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus, cleanType, cleanParamIndex);
        }

        /// <summary>
        /// Runs the operations of an operation file, with the printer status set to
        /// printerStatus while they run.
        /// </summary>
        public static bool MultipleOperation_3(bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus,
            string fileFullPath, EPrinterStatus printerStatus)
        {
            // fileFullPath becomes a null-terminated UTF-16 buffer that exists only for the
            // duration of this call; a null string arrives as a null pointer.
            return PWCC_MultipleOperation_3(runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus, fileFullPath, printerStatus);
        }

        /// <summary>
        /// Runs only step operationIndex of procedure cleanParamIndex of cleanType.
        /// </summary>
        public static bool SingleOperation_ByIndex(bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus,
            EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            // cleanParamIndex and operationIndex are plain ints with no range check here; a
            // negative or out-of-range index goes to the DLL unchanged.
            return PWCC_SingleOperation_ByIndex(runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus, cleanType, cleanParamIndex, operationIndex);
        }

        /// <summary>
        /// As SingleOperation_ByIndex, for a procedure of the operation file fileFullPath.
        /// </summary>
        public static bool SingleOperation_ByIndex_2(bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus,
            string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            // Here the path comes before cleanType, so the order must match the native parameter
            // list; P/Invoke maps arguments by position, not by name.
            return PWCC_SingleOperation_ByIndex_2(runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus, fileFullPath, cleanType, cleanParamIndex, operationIndex);
        }

        #region P/Invoke

        /// <summary>
        /// Every import below uses Cdecl and a one-byte bool return. Any change to a native
        /// signature needs the same change here, because a mismatch in size or order is not
        /// detected at compile time.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_CanPrint_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_CanPrint_Get();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_CleanProcessor_Abort", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_CleanProcessor_Abort();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_Enable_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_Enable_Get();

        /// <summary>
        /// The I1 attribute on enable matches the one-byte native bool described at the wrapper
        /// method above.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_Enable_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_Enable_Set([MarshalAs(UnmanagedType.I1)] bool enable);

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_Start", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_Start();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_Stop", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_Stop();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_Restart", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_Restart();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_HeadProtect", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_HeadProtect();

        [DllImport("PWCController.dll", EntryPoint = "PWCC_HeadProtect_HeadUnprotect", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_HeadProtect_HeadUnprotect();

        /// <summary>
        /// cleanType is sent as its 32-bit numeric value, so renumbering EPWCConfigCleanType
        /// changes which procedure the DLL selects.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_MultipleOperation_2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_MultipleOperation_2([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus,
            [MarshalAs(UnmanagedType.I4)] EPWCConfigCleanType cleanType, int cleanParamIndex);

        /// <summary>
        /// The path is marshalled as LPWStr and printerStatus as a 32-bit integer. As with the
        /// clean type, the DLL sees only the enum's number.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_MultipleOperation_3", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_MultipleOperation_3([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus,
            [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath, [MarshalAs(UnmanagedType.I4)] EPrinterStatus printerStatus);

        /// <summary>
        /// This signature matches PWCC_MultipleOperation_2 plus a trailing operationIndex. That
        /// index comes last on the native side as well.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_SingleOperation_ByIndex", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_SingleOperation_ByIndex([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus,
            [MarshalAs(UnmanagedType.I4)] EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        /// <summary>
        /// The last four parameters are path, clean type, procedure index and step index, in that
        /// order. Swapping the two ints would still compile but would select a different step.
        /// </summary>
        [DllImport("PWCController.dll", EntryPoint = "PWCC_SingleOperation_ByIndex_2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PWCC_SingleOperation_ByIndex_2([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus,
            [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath, [MarshalAs(UnmanagedType.I4)] EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        #endregion
    }
}
