/*
 * Wraps the native RipParserCommon.dll. One call reads a print file's job information, and the
 * others drive a native task that turns a print file into print data and thumbnails. Callers start
 * that task with a path, a colour index and a band height, then poll whether it is running, block
 * on it with a timeout, or cancel it. The class keeps no state besides its logger, so the task's
 * progress is known only through these calls. Each wrapper returns the native bool unchanged,
 * except JobInfo_Get_ByPath, which logs a failure instead.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class RipParserCommonDLL
    {
        static ILog _log;
        /// <summary>
        /// Lazily created. The getter's declaring type is this class, so log lines carry its full
        /// name.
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
        /// 获取打印作业信息
        /// </summary>
        [DllImport("RipParserCommon.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RPC_JobInfo_Get_ByPath(
            [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath,
            ref SRipJobInfo jobInfo,
            uint millisecondTimeout,
            IntPtr exitContext);

        /// <summary>
        /// 开始解析打印文件（生成打印数据，生成后端缩略图和前端缩略图 ）。
        /// </summary>
        [DllImport("RipParserCommon.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RPC_ParserRipFile_Start(
            [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath,
            [MarshalAs(UnmanagedType.I4)] int ripColorIndex,
            [MarshalAs(UnmanagedType.I4)] int oneBandHeight);

        /// <summary>
        /// （如果没有运行，这个操作可有可无的）
        /// 软件关闭时，调用该函数，取消生成。
        /// 开始新的生成时，也建议调用一次该函数，取消上一次的生成。
        /// </summary>
        [DllImport("RipParserCommon.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RPC_ParserRipFile_Stop();

        /// <summary>
        /// 检查生成打印数据文件线程是否正在运行
        /// true： 还在运行
        /// false：并没有在运行
        /// </summary>
        [DllImport("RipParserCommon.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RPC_ParserRipFile_IsRunning();

        /// <summary>
        /// 等待打印数据文件生成任务结束，或者超时返回
        /// true： 等待结束。线程可能已经退出，也可能是还没开始执行任务
        /// false：等待超时
        /// </summary>
        [DllImport("RipParserCommon.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RPC_ParserRipFile_WaitExit(
                            [MarshalAs(UnmanagedType.U4)] uint millisecond);

        /// <summary>
        /// 获取打印作业信息
        /// </summary>
        public static SRipJobInfo JobInfo_Get_ByPath(
            string fileFullPath)
        {
            // Starts from a default-initialised struct, which is what the caller gets back if the
            // native side writes nothing into it.
            var jobInfo = new SRipJobInfo();
            // Allows the native call at most 1000 ms and passes a null exit context. A false
            // result is only logged, not thrown or returned.
            if (!RPC_JobInfo_Get_ByPath(fileFullPath, ref jobInfo, 1000, IntPtr.Zero))
                log.Error("RPC_JobInfo_Get_ByPath() failure.");
            // Returned whether or not the call succeeded, so a failed read cannot be told apart
            // from the struct alone.
            return jobInfo;
        }

        /// <summary>
        /// 开始解析打印文件（生成打印数据，生成后端缩略图和前端缩略图 ）。
        /// </summary>
        public static bool ParserRipFile_Start(
            string fileFullPath,
            int ripColorIndex,
            int oneBandHeight)
        {
            // ripColorIndex and oneBandHeight are passed as 32-bit ints unchanged, with no range
            // check on this side.
            return RPC_ParserRipFile_Start(fileFullPath, ripColorIndex, oneBandHeight);
        }

        /// <summary>
        /// （如果没有运行，这个操作可有可无的）
        /// 软件关闭时，调用该函数，取消生成。
        /// 开始新的生成时，也建议调用一次该函数，取消上一次的生成。
        /// </summary>
        public static bool ParserRipFile_Stop()
        {
            return RPC_ParserRipFile_Stop();
        }

        /// <summary>
        /// 检查生成打印数据文件线程是否正在运行
        /// true： 还在运行
        /// false：并没有在运行
        /// </summary>
        public static bool ParserRipFile_IsRunning()
        {
            return RPC_ParserRipFile_IsRunning();
        }

        /// <summary>
        /// 等待打印数据文件生成任务结束，或者超时返回
        /// true： 等待结束。线程可能已经退出，也可能是还没开始执行任务
        /// false：等待超时
        /// </summary>
        public static bool ParserRipFile_WaitExit(
			uint millisecond)
        {
            // The wait runs on the calling thread, so that thread can be held for up to the given
            // number of milliseconds.
            return RPC_ParserRipFile_WaitExit(millisecond);
        }
    }
}
