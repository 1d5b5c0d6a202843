/*
 * Static wrappers that bridge managed code to the native CommonMessage library. Initialize and
 * UnInitialize pass straight through to CM_Initialize and CM_UnInitialize. Callbacks are
 * registered and removed as pairs of a custom parameter and a delegate. Messages are posted as an
 * id, a raw buffer and its byte length. The progress overload packs a progress id and percentage
 * into an SGeneralProgress struct, copies it to unmanaged memory and posts it. Each wrapper
 * returns the native bool result unchanged, and only callback registration writes a log entry.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class CommonMessageDLL
    {
        public static bool Initialize()
        {
            if (!CM_Initialize())
            {
                return false;
            }

            return true;
        }

        public static bool UnInitialize()
        {
            if (!CM_UnInitialize())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The function pointer is computed only so its address can appear in the log; the native
        /// call receives the delegate itself and the marshaler produces the pointer. A marshaled
        /// delegate pointer does not keep the delegate alive, so the caller must hold a reference
        /// to callback for as long as it stays registered.
        /// </summary>
        public static bool Callback_Add(IntPtr customParam, CM_Callback callback, string idString)
        {
            IntPtr ptr = Marshal.GetFunctionPointerForDelegate(callback);
            log.Info("Callback_Add: " + idString + ", callbackPtr = 0x" + ptr.ToString("X"));

            if (!CM_Callback_Add(customParam, callback))
            {
                return false;
            }
            return true;
        }

        public static bool Callback_Remove(IntPtr customParam, CM_Callback callback)
        {
            if (!CM_Callback_Remove(customParam, callback))
            {
                return false;
            }

            return true;
        }

        public static bool PostMessage(EMessageIdType messageId, IntPtr messageBuffer, int messageBufferLen)
        {
            return CM_PostMessage(messageId, messageBuffer, messageBufferLen);
        }

        /// <summary>
        /// Example: progressId P with progress 40 becomes an SGeneralProgress {P, 40}, posted with
        /// Marshal.SizeOf of that struct as the length. The buffer is freed as soon as
        /// CM_PostMessage returns, so it is valid only during that call.
        /// </summary>
        public static bool PostMessage(EMessageIdType messageId, EGeneralProgressId progressId, int progress)
        {
            SGeneralProgress progressInfo = new SGeneralProgress();
            progressInfo.progressId = progressId;
            progressInfo.progress_percent = progress;
            IntPtr buffer = MarshalHelper.Struct_2_IntPtr<SGeneralProgress>(progressInfo);
            bool ret = CommonMessageDLL.PostMessage(messageId, buffer, Marshal.SizeOf(progressInfo));
            Marshal.FreeHGlobal(buffer);
            return ret;
        }

        #region P/Invoke

        /// <summary>
        /// Every export uses the cdecl convention and returns a one-byte bool (UnmanagedType.I1)
        /// rather than the four-byte Win32 BOOL.
        /// </summary>
        [DllImport("CommonMessage.DLL", EntryPoint = "CM_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CM_Initialize();

        [DllImport("CommonMessage.DLL", EntryPoint = "CM_UnInitialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CM_UnInitialize();

        [DllImport("CommonMessage.DLL", EntryPoint = "CM_Callback_Add", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CM_Callback_Add(IntPtr customParam, CM_Callback callback);

        [DllImport("CommonMessage.DLL", EntryPoint = "CM_Callback_Remove", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CM_Callback_Remove(IntPtr customParam, CM_Callback callback);

        [DllImport("CommonMessage.DLL", EntryPoint = "CM_PostMessage", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CM_PostMessage(EMessageIdType messageId, System.IntPtr messageBuffer, int messageBufferLen);

        #endregion

        #region log4net

        private static ILog _log;

        /// <summary>
        /// Created on first access and named after the declaring type, which is found by
        /// reflection.
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion
    }
}
