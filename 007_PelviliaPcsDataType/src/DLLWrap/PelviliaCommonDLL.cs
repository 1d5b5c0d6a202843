/*
 * Hands a managed array of sub-file sizes to a native split routine. The wrapper rejects a missing
 * or empty size list and pins the array so its address can be passed to native code. It releases
 * the pin whether the call returns or throws. The array length is sent as the count, so the native
 * side sees exactly as many sizes as the caller supplied.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

using log4net;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Wraps PelviliaCommon.DLL for splitting one file into several sub-files of given sizes.
    /// </summary>
    public class PelviliaCommonDLL
    {
        static ILog _log;
        static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return PelviliaCommonDLL._log;
            }
        }

        [DllImport("PelviliaCommon.DLL", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool PelviliaCommom_FileSplitContent([MarshalAs(UnmanagedType.LPWStr)]string fileFullPath,
            IntPtr subFileSize_Buffer, int subFileCount,
            [MarshalAs(UnmanagedType.LPWStr)]string subFilePrefixName_FullPath);

        public static bool FileSplitContent(string fileFullPath, long [] vecSubFileSize, string subFilePrefixName_FullPath)
        {
            // An empty or null array returns false without reaching the DLL.
            if (vecSubFileSize == null || vecSubFileSize.Length == 0)
            {
                return false;
            }
            // UnsafeAddrOfPinnedArrayElement does not pin the array, so the array is pinned here
            // to keep it unmoved during the call.
            GCHandle handle = GCHandle.Alloc(vecSubFileSize, GCHandleType.Pinned);
            try
            {
                return PelviliaCommom_FileSplitContent(fileFullPath,
                    Marshal.UnsafeAddrOfPinnedArrayElement(vecSubFileSize, 0), vecSubFileSize.Length,
                    subFilePrefixName_FullPath);
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
