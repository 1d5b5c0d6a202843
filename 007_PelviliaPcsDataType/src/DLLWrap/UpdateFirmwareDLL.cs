using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over UpdateFirmware.dll. The update runs on a native thread: Start begins
    /// it, IsRunning and WaitExit follow it, Abort stops it. Paths are passed as UTF-16 strings.
    /// </summary>
    public static class UpdateFirmwareDLL
    {
        /// <summary>
        /// Reads from the firmware file which board it is for.
        /// </summary>
        public static bool UpdateFile2BoardType(string fileFullPath, ref EBoardType boardType)
        {
            return UF_UpdateFile2BoardType(fileFullPath, ref boardType);
        }

        public static bool UpdateFirmware_Start(EBoardType boardType, string fileFullPath)
        {
            return UF_UpdateFirmware_Start(boardType, fileFullPath);
        }

        public static bool UpdateFirmware_IsRunning()
        {
            return UF_UpdateFirmware_IsRunning();
        }

        public static bool UpdateFirmware_Abort()
        {
            return UF_UpdateFirmware_Abort();
        }

        /// <summary>
        /// Waits up to milliseconds for the update thread to end; false when it is still running.
        /// </summary>
        public static bool UpdateFirmware_WaitExit(int milliseconds)
        {
            return UF_UpdateFirmware_WaitExit(milliseconds);
        }

        #region P/Invoke

        [DllImport("UpdateFirmware.dll", EntryPoint = "UF_UpdateFile2BoardType", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool UF_UpdateFile2BoardType([MarshalAs(UnmanagedType.LPWStr)] string fileFullPath, [MarshalAs(UnmanagedType.I4)] ref EBoardType boardType);

        [DllImport("UpdateFirmware.dll", EntryPoint = "UF_UpdateFirmware_Start", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool UF_UpdateFirmware_Start([MarshalAs(UnmanagedType.I4)] EBoardType boardType, [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath);

        [DllImport("UpdateFirmware.dll", EntryPoint = "UF_UpdateFirmware_IsRunning", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool UF_UpdateFirmware_IsRunning();

        [DllImport("UpdateFirmware.dll", EntryPoint = "UF_UpdateFirmware_Abort", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool UF_UpdateFirmware_Abort();

        [DllImport("UpdateFirmware.dll", EntryPoint = "UF_UpdateFirmware_WaitExit", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool UF_UpdateFirmware_WaitExit(int milliseconds);

        #endregion
    }
}
