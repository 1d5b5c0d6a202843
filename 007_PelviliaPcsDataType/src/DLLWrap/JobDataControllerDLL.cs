/*
 * Exposes two JobDataController.dll functions, initialisation and a print time in milliseconds, as
 * static wrappers, with a log4net logger created on first use.
 */
using log4net;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class JobDataControllerDLL
    {
        private static ILog _log;

        /// <summary>
        /// This return is marshalled as a one-byte bool, unlike the 4-byte default used by the
        /// config.dll imports.
        /// </summary>
        [DllImport("JobDataController.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool JDC_Initialize();

        [DllImport("JobDataController.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int JDC_PrintUsedTime_ms();

        static ILog log
        {
            get
            {
                // The logger is created on the first read and named after JobDataControllerDLL.
                if (_log == null)
                {
                    _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }

                return _log;
            }
        }

        /// <summary>
        /// 初始化工作
        /// </summary>
        public static bool Initialize()
        {
            return JDC_Initialize();
        }

        /// <summary>
        /// 計算列印時間
        /// </summary>
        public static int PrintUsedTime_ms()
        {
            return JDC_PrintUsedTime_ms();
        }

    }
}
