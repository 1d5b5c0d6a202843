/*
 * Wraps the native AutoAdjustParam.dll reload entry point in a public static method, so callers
 * can ask that library to reload its parameters without using P/Invoke. The result comes straight
 * from the native call, marshalled from a one-byte value to bool.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvilia.Pcs.DataType.DLLWrap {
    public class AutoAdjustParamDLL {

        private static log4net.ILog _log;
        /// <summary>
        /// Created on first access and named after the declaring class.
        /// </summary>
        private static log4net.ILog log {
            get {
                if (_log == null) {
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        /// <summary>
        /// 重新加载参数
        /// </summary>
        /// <returns></returns>
        [DllImport("AutoAdjustParam.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool AAP_ReloadParam();
        /// <summary>
        /// 重新加载参数
        /// </summary>
        /// <returns></returns>
        public static bool ReloadParam() {
            return AAP_ReloadParam();
        }
    }
}
