/*
 * Asks the native ThreadStatusMonitor.dll whether the thread identified by an ECustomThreadId
 * value is busy. The public method only forwards the enum and returns the native answer.
 */
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class ThreadStatusMonitorDLL
    {
        static ILog _log;
        /// <summary>
        /// Built on first use and named after this class through the getter's declaring type.
        /// </summary>
        static ILog log
        {
            get
            {
                if (_log == null)
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                return _log;
            }
        }

        /// <summary>
        /// 线程是在忙吗（进行状态跟踪。是组件方式，还是全局变量方式：组件方式，更安全一些。）
        /// 内部计算（创建临时堆实例，数组的遍历），避免在时间片内部挂起！
        /// </summary>
        [DllImport("ThreadStatusMonitor.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TSM_ThreadStatus_IsBusy_Get(ECustomThreadId threadId);

        /// <summary>
        /// 线程是在忙吗（进行状态跟踪。是组件方式，还是全局变量方式：组件方式，更安全一些。）
        /// 内部计算（创建临时堆实例，数组的遍历），避免在时间片内部挂起！
        /// </summary>
        public static bool ThreadStatus_IsBusy_Get(
            ECustomThreadId threadId)
        {
            // The enum is marshalled as its underlying integer, and the native one-byte bool
            // becomes the result.
            return TSM_ThreadStatus_IsBusy_Get(threadId);
        }
    }
}
