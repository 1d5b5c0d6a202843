using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over PrinterStatus.dll, which keeps the printer status that the boards
    /// report and the application changes.
    /// </summary>
    public static class PrinterStatusDLL
    {
        public static bool Initialize()
        {
            return PS_Initialize();
        }

        public static EPrinterStatus PrinterStatus_Get()
        {
            return PS_PrinterStatus_Get();
        }

        /// <summary>
        /// True while a job is printing, paused included.
        /// </summary>
        public static bool PrinterStatus_IsPrinting()
        {
            return PS_PrinterStatus_IsPrinting();
        }

        /// <summary>
        /// Puts the printer into the error state described by detailInfo.
        /// </summary>
        public static bool PrinterStatus_2_Error(ref SPrinterStatusData detailInfo)
        {
            return PS_PrinterStatus_2_Error(ref detailInfo);
        }

        /// <summary>
        /// Signals the status thread to try opening the board connection again.
        /// </summary>
        public static bool SetEvent_TryOpen()
        {
            return PS_SetEvent_TryOpen();
        }

        #region P/Invoke

        [DllImport("PrinterStatus.dll", EntryPoint = "PS_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PS_Initialize();

        [DllImport("PrinterStatus.dll", EntryPoint = "PS_PrinterStatus_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern private EPrinterStatus PS_PrinterStatus_Get();

        [DllImport("PrinterStatus.dll", EntryPoint = "PS_PrinterStatus_IsPrinting", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PS_PrinterStatus_IsPrinting();

        [DllImport("PrinterStatus.dll", EntryPoint = "PS_PrinterStatus_2_Error", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PS_PrinterStatus_2_Error(ref SPrinterStatusData detailInfo);

        [DllImport("PrinterStatus.dll", EntryPoint = "PS_SetEvent_TryOpen", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool PS_SetEvent_TryOpen();

        #endregion
    }
}
