using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Win32.Tool
{
    /// <summary>
    /// 防止系统休眠：keeps the PC awake while the program runs, through kernel32's
    /// SetThreadExecutionState. The state returned by PreventSleep is given back on exit.
    /// </summary>
    public static class SleepStateController
    {
        /// <summary>
        /// 线程执行状态 (EXECUTION_STATE)
        /// </summary>
        [Flags]
        public enum ExecutionState : uint
        {
            Undefined = 0,
            SystemRequired = 0x00000001,
            DisplayRequired = 0x00000002,
            AwayModeRequired = 0x00000040,
            Continuous = 0x80000000,
        }

        /// <summary>
        /// Returns the previous state, or Undefined when the call fails.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern ExecutionState SetThreadExecutionState(ExecutionState state);

        /// <summary>
        /// 阻止系统休眠，返回之前的状态
        /// </summary>
        public static ExecutionState PreventSleep()
        {
            return SetThreadExecutionState(ExecutionState.Continuous | ExecutionState.SystemRequired);
        }
    }
}
