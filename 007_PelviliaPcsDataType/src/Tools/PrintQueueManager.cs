/*
 * Keeps one print queue of jobs and patterns, and runs one background worker thread that prints
 * them through the native print libraries. Callers add elements with PrintJob_Tail, PrintJob_Head
 * or PrintPattern. ThreadProc calls PrintingProcedure about once a second; it takes the head of
 * the queue, or a hot-folder file when the queue is empty, and prints each copy.
 * PrintCurrentElement starts a copy and then blocks on two ManualResetEvents. MessageProc sets
 * those events when the native message callback reports Print_Start and Print_End. Caller threads,
 * the worker and the callback all share the locked list, Element_CurPrinting, IsJobCanceled and
 * the cancel-all event; StartThread must run before anything prints.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.DataType.Tools
{
    /// <summary>
    /// 打印队列管理器，包括：打印作业队列、打印图案队列。
    /// 该类维护了一个打印线程。
    /// </summary>
    public class PrintQueueManager
    {
        #region log4net
        private log4net.ILog _log;
        /// <summary>
        /// Built on first use. The logger is named after the type that declares this getter, which
        /// is this class.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(fullName);
                }
                return _log;
            }
        }
        #endregion

        #region 单例模式
        private static PrintQueueManager _instance = null;
        /// <summary>
        /// 单例模式
        /// </summary>
        public static PrintQueueManager Instance
        {
            get
            {
                // The constructor is private, so this lazily created instance is the only way to
                // get a manager.
                if (_instance == null)
                {
                    _instance = new PrintQueueManager();
                }
                return _instance;
            }
        }
        #endregion

        #region 单打印进度（用于局部刷新界面进度条)
        private float _printPercent = 0;
        /// <summary>
        /// 获取或设置打印进度百分比，该功能是为了局部刷新界面
        /// </summary>
        public float PrintPercent
        {
            get
            {
                return _printPercent;
            }
            // Setting the percentage also writes it into the element now printing. With no current
            // element, only the backing field changes and an error is logged.
            set
            {
                _printPercent = value;
                Update_Printing_Progress(_printPercent);
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Index 0 is the next element to print. The list object is also the lock target for every
        /// queue access in this class.
        /// </summary>
        private List<JobPatternElementBase> _jobPatternElementBase = null;
        /// <summary>
        /// 打印队列
        /// queue<JobPatternElementBase></JobPatternElementBase>
        /// </summary>
        private List<JobPatternElementBase> JobPatternElementBaseList
        {
            get
            {
                if (_jobPatternElementBase == null)
                {
                    _jobPatternElementBase = new List<JobPatternElementBase>();
                }
                return _jobPatternElementBase;
            }
        }

        /// <summary>
        /// 当前打印元素（正在打印的元素）
        /// </summary>
        private JobPatternElementBase _element_CurPrinting = null;
        /// <summary>
        /// 当前打印元素（正在打印的元素）
        /// </summary>
        private JobPatternElementBase Element_CurPrinting
        {
            get
            {
                return _element_CurPrinting;
            }
            set
            {
                // The element leaving the printing slot has its progress reset to 0, so a finished
                // or cancelled element no longer shows progress. Assigning the same element again
                // also resets its progress.
                if (_element_CurPrinting != null)
                {
                    _element_CurPrinting.PrintingProgress = 0;
                }
                _element_CurPrinting = value;
            }
        }

        /// <summary>
        /// 已经完成打印次数发生变化事件
        /// </summary>
        public event EventHandler<PrintTimesRelativeInfo> Event_CompletedPrintTimes_Changed;

        /// <summary>
        /// 触发已经完成打印次数发生变化
        /// </summary>
        private void Invoke_Event_CompletedPrintTimes_Changed()
        {
            if (Event_CompletedPrintTimes_Changed != null)
            {
                //创建参数
                PrintTimesRelativeInfo eventArg = new PrintTimesRelativeInfo();
                // These defaults (0 of 1) are reported when nothing is printing or when the
                // current element is not a PrintJobElement, for example a pattern.
                eventArg.CompletedTimes = 0;
                eventArg.PrintTimes = 1;
                if (Element_CurPrinting != null && Element_CurPrinting is PrintJobElement)
                {
                    PrintJobElement ele = Element_CurPrinting as PrintJobElement;
                    eventArg.PrintTimes = ele.PrintTimes;
                    eventArg.CompletedTimes = ele.PrintTimes_Completed;
                }
                //触发事件
                Event_CompletedPrintTimes_Changed(this, eventArg);
            }
        }

        /// <summary>
        /// 打印线程状态发生变化事件
        /// </summary>
        public event EventHandler Event_CustomThreadStatus_Changed;

        /// <summary>
        /// 触发打印线程状态发生变化事件
        /// </summary>
        private void Invoke_Event_CustomThreadStatus_Changed()
        {
            if (Event_CustomThreadStatus_Changed != null)
            {
                Event_CustomThreadStatus_Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 打印线程状态
        /// </summary>
        private CustomThreadStatus _customThreadStatus = CustomThreadStatus.Stop;
        /// <summary>
        /// 打印线程状态
        /// </summary>
        public CustomThreadStatus PrintQueueThreadStatus
        {
            get
            {
                return _customThreadStatus;
            }
            set
            {
                // The log entry and the status event come only from a real change, so assigning
                // the same status again notifies no one.
                if (_customThreadStatus != value)
                {
                    _customThreadStatus = value;
                    log.Info("_customThreadStatus = " + _customThreadStatus);
                    Invoke_Event_CustomThreadStatus_Changed();
                }
            }
        }

        /// <summary>
        /// Manual-reset event, created unsignalled. MessageProc sets it on Print_Start, and it
        /// stays set until WaitOneJobPrintComplete or PrintCurrentElement resets it.
        /// </summary>
        private ManualResetEvent _event_OneJobPrintStart = null;
        /// <summary>
        /// 一次作业打印开始事件
        /// </summary>
        private ManualResetEvent Event_OneJobPrintStart
        {
            get
            {
                if (_event_OneJobPrintStart == null)
                {
                    _event_OneJobPrintStart = new ManualResetEvent(false);
                    _event_OneJobPrintStart.Reset();
                }
                return _event_OneJobPrintStart;
            }
        }

        /// <summary>
        /// Manual-reset event set by MessageProc on Print_End; it releases the worker's second wait
        /// in WaitOneJobPrintComplete.
        /// </summary>
        private ManualResetEvent _event_OneJobPrintComplete = null;
        /// <summary>
        /// 一次作业打印完成事件
        /// </summary>
        private ManualResetEvent Event_OneJobPrintComplete
        {
            get
            {
                if (_event_OneJobPrintComplete == null)
                {
                    _event_OneJobPrintComplete = new ManualResetEvent(false);
                    _event_OneJobPrintComplete.Reset();
                }
                return _event_OneJobPrintComplete;
            }
        }
        #endregion

        #region 历史记录
        /// <summary>
        /// 更新打印历史记录相关信息
        /// </summary>
        private void UpdatePrintHistoryRelativeInfo()
        {
            // Runs from the Print_End message before PrintPercent is forced to 100, so
            // PrintingProgress still holds the last value reported for this copy. Only
            // PrintJobElement copies are recorded; patterns return here.
            if (Element_CurPrinting == null)
            {
                return;
            }
            PrintJobElement jobEle = Element_CurPrinting as PrintJobElement;
            if (jobEle == null)
            {
                return;
            }
            //设置标志：该作业已经打印
            jobEle.IsPrinted = true;

            //面积得更新
            double area = jobEle.Area_m2_Get();//作业总面积
            double area_NotComplete = 0;//未完成的面积
            double area_Complete = 0;//完成的面积
            //1，如果被取消了
            if (IsJobCanceled)
            {
                //1.1 如果被取消的作业单一纵数为1
                if (jobEle.CopyConfig.yCopyCount <= 1)
                {
                    // Cancelled single-copy job: the printed share counts as not complete. For
                    // example, 10 m² at 60% progress gives 6 m² not complete and 0 m² complete.
                    area_NotComplete = area * jobEle.PrintingProgress / 100.0;
                }
                else//1.2 如果被取消的作业单一纵数不为1
                {
                    // Each vertical copy is worth 100/yCopyCount percent of progress. Whole copies
                    // count as complete and the rest as not complete. Example: 10 m², 4 copies,
                    // 60% progress gives uComplete 25, completedCount 2, complete 5 m², not
                    // complete 10*(60-50)/100 = 1 m².
                    double uComplete = 100.0 / jobEle.CopyConfig.yCopyCount;
                    int completedCount = (int)(jobEle.PrintingProgress / uComplete);
                    area_Complete = (area * completedCount * uComplete / 100.0);
                    area_NotComplete = area * (jobEle.PrintingProgress - completedCount * uComplete) / 100.0;
                }
            }
            else//2，如果被未被取消
            {
                // A copy that was not cancelled counts its whole area as complete, whatever the
                // last progress value was.
                area_Complete = area;
            }

            //更新历史记录相关类
            PrintAreaStatistic_Serialize.Instance_Create().Area_Add(jobEle.XResolution, jobEle.YResolution, area_Complete, area_NotComplete);

            //计算打印长度和实际打印进度
            double length_m = 0;
            SRegionConfig regionConfig = jobEle.RegionConfig;

            if (regionConfig.enable)
            {
                // The length comes from the region height when a region is enabled, otherwise from
                // the job height, in metres.
                length_m = regionConfig.height_mm / 1000f;
            }
            else
            {
                length_m = jobEle.JobInfo_Height_mm / 1000f;
            }
            SCopyConfig copyConfig = jobEle.CopyConfig;
            // Vertical spacing is added once per copy, the last copy included. Example: 500 mm
            // height, 20 mm spacing, 3 copies gives (0.5+0.02)*3 = 1.56 m; at 50% progress
            // printedLength_m is 0.78 m.
            length_m = ((length_m + copyConfig.yCopySpace_mm / 1000f) * copyConfig.yCopyCount);
            double printedLength_m = length_m * jobEle.PrintingProgress / 100.0;

            //更新历史记录
            GlobalConfigDLL.PrintHistory_Record_Add(
                jobEle.FileFullPath,
                jobEle.PassNum,
                IsJobCanceled,
                (float)(area_NotComplete + area_Complete),
                (float)printedLength_m);
        }
        #endregion

        #region 更新查询进度
        /// <summary>
        /// 该dll查询不到进度，进度由软件自己查询并更新
        /// </summary>
        /// <param name="printingProgress"></param>
        public void Update_Printing_Progress(float printingProgress)
        {
            // Public so progress can be pushed from outside. Inside this class it is reached
            // through the PrintPercent setter.
            if (Element_CurPrinting == null)
            {
                log.Error("Element_CurPrinting == null");
                return;
            }
            Element_CurPrinting.PrintingProgress = printingProgress;
        }
        #endregion

        #region 打印线程相关
        /// <summary>
        /// Stop flag for the worker. ThreadProc uses WaitOne with a timeout as a sleep that wakes
        /// early, and WaitOne(0) as a plain flag check.
        /// </summary>
        private ManualResetEvent _mEvent_IsStop;
        /// <summary>
        /// 线程是否关闭的状态变量
        /// </summary>
        private ManualResetEvent MEvent_IsStop
        {
            get
            {
                if (_mEvent_IsStop == null)
                {
                    _mEvent_IsStop = new ManualResetEvent(false);
                }
                return _mEvent_IsStop;
            }

            set
            {
                _mEvent_IsStop = value;
            }
        }

        /// <summary>
        /// Set by CancelAllJob_Direct and reset at the start of each PrintingProcedure run that has
        /// an element, so an earlier cancel-all does not stop a later run.
        /// </summary>
        private ManualResetEvent _mEvent_IsCancelAll;
        /// <summary>
        /// 线程是否Cancel all的状态变量
        /// </summary>
        private ManualResetEvent MEvent_IsCancelAll
        {
            get
            {
                if (_mEvent_IsCancelAll == null)
                {
                    _mEvent_IsCancelAll = new ManualResetEvent(false);
                }
                return _mEvent_IsCancelAll;
            }

            set
            {
                _mEvent_IsCancelAll = value;
            }
        }

        private Thread _threadPrintQueue;
        /// <summary>
        /// 队列线程
        /// </summary>
        private Thread ThreadPrintQueue
        {
            get
            {
                // Created on first access as a background thread, so it does not keep the process
                // alive. Thread.Start throws on a thread that has already started, so StartThread
                // may succeed only once per manager.
                if (_threadPrintQueue == null)
                {
                    _threadPrintQueue = new Thread(() => { ThreadProc(); });
                    _threadPrintQueue.IsBackground = true;
                    _threadPrintQueue.Priority = ThreadPriority.Normal;
                }
                return _threadPrintQueue;
            }

            set
            {
                _threadPrintQueue = value;
            }
        }

        /// <summary>
        /// 停止线程
        /// </summary>
        public void StopThread()
        {
            // Only signals. The worker exits after its current PrintingProcedure returns, and that
            // can block while a copy is printing; WaitExit_ThreadPrintQueue adds the join.
            MEvent_IsStop.Set();
        }

        /// <summary>
        /// 启动线程
        /// </summary>
        public void StartThread()
        {
            MEvent_IsStop.Reset();
            ThreadPrintQueue.Start();
        }
        #endregion

        #region JobPatternElementBaseList 属性访问
        /// <summary>
        /// 获取打印队列的当前数量
        /// </summary>
        private int JobPatternElementBaseListCount
        {
            get
            {
                // The count is read under the same lock that guards inserts and removals.
                int count = 0;
                lock (JobPatternElementBaseList)
                {
                    count = JobPatternElementBaseList.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// 从打印队列的头部取出一个JobPatternElementBase对象元素，并从打印队列中删除
        /// </summary>
        /// <returns></returns>
        private JobPatternElementBase PopPrintElement()
        {
            //什么也没有
            if (JobPatternElementBaseListCount <= 0)
            {
                return null;
            }

            JobPatternElementBase ele = null;
            lock (JobPatternElementBaseList)
            {
                if (JobPatternElementBaseList.Count <= 0)
                {
                    return null;
                }
                //取出
                ele = JobPatternElementBaseList[0];
                //删除
                JobPatternElementBaseList.Remove(ele);
            }
            return ele;
        }
        #endregion

        #region 其他
        /// <summary>
        /// The worker blocks here until the native side reports start and end. The loops only log
        /// every 6 s and 60 s; neither the stop event nor cancel-all is checked, so only the
        /// Print_Start and Print_End messages release it.
        /// </summary>
        private void WaitOneJobPrintComplete()
        {
            //等待本次作业打印开始
            while (!Event_OneJobPrintStart.WaitOne(6000))
            {
                log.Info("PrintQueueManager: Wait OneJob Print Start");
            }
            // Reset right after waking so the signal does not carry over to the next copy. The
            // element is then marked Printing until the end message arrives.
            Event_OneJobPrintStart.Reset();
            Element_CurPrinting.JobPrintingType = JobPrintingType.Printing;

            //等本次作业打印完成
            while (!Event_OneJobPrintComplete.WaitOne(60000))
            {
                log.Info("PrintQueueManager: Wait OneJob Print Complete");
            }
            Event_OneJobPrintComplete.Reset();

            Element_CurPrinting.JobPrintingType = JobPrintingType.Idle;
        }

        /// <summary>
        /// 通知界面需要显示的消息
        /// </summary>
        public event EventHandler<Pelvilia.Pcs.DataType.Other.CustomEventArgs> Event_ShowMsg;

        /// <summary>
        /// 触发消息通知
        /// </summary>
        /// <param name="msg">要通知的消息</param>
        private void Invoke_Event_ShowMsg(string msg)
        {
            if (Event_ShowMsg != null)
            {
                // The message text is carried in Tag.
                Pelvilia.Pcs.DataType.Other.CustomEventArgs eventArgs = new Pelvilia.Pcs.DataType.Other.CustomEventArgs();
                eventArgs.Tag = msg;//消息内容
                Event_ShowMsg(this, eventArgs);
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        private PrintQueueManager()
        { }

        /// <summary>
        /// 手动打印图案，会影响所以Job的打印
        /// </summary>
        /// <param name="printType"></param>
        /// <returns>true=成功, false=失败</returns>
        public bool PrintPattern(EPrintType printType)
        {
            //不应该在这里做图案
            if (printType == EPrintType.Job_Scanning)
            {
                // Job_Scanning is the job print type, so a pattern must not be created with it.
                throw new CustomApplicationException("Print pattern , but the param is job.");
            }

            // A pattern is accepted only when the queue is empty, nothing is printing and the
            // worker status is Stop. Otherwise each failing reason is logged, a modal box owned by
            // the main form is shown, and false is returned.
            if (JobPatternElementBaseListCount > 0
                || Element_CurPrinting != null
                || PrintQueueThreadStatus != CustomThreadStatus.Stop)
            {
                #region 冗余代码
                if (JobPatternElementBaseListCount > 0)
                {
                    log.Error("JobPatternElementBaseListCount = " + JobPatternElementBaseListCount);
                }
                if (Element_CurPrinting != null)
                {
                    log.Error("Element_CurPrinting != null");
                }
                if (PrintQueueThreadStatus != CustomThreadStatus.Stop)
                {
                    log.Error("PrintQueueThreadStatus = " + PrintQueueThreadStatus);
                }
                #endregion
                System.Windows.Forms.MessageBox.Show(Param.MainFormParam.MainForm, "Current printer status is not ready.");
                return false;
            }

            // During an emergency this returns false, and so never reaches PrintJob_Tail, which
            // would throw.
            if (GlobalConfigDLL.IsEmergency)
            {
                return false;
            }

            // The new pattern goes to the end of the empty queue; the worker picks it up on its
            // next poll.
            PrintPatternElement ele = new PrintPatternElement();
            ele.PrintType = printType;
            PrintJob_Tail(ele);
            return true;
        }

        /// <summary>
        /// 等待退出打印队列线程，方法内部会停止打印队列线程
        /// </summary>
        /// <param name="millisecondTimeout">等待超时，毫秒为单位</param>
        public void WaitExit_ThreadPrintQueue(int millisecondTimeout)
        {
            // Reading ThreadPrintQueue creates the Thread object if needed. A thread that never
            // started or has already ended is not alive, so nothing is stopped or joined.
            if (!ThreadPrintQueue.IsAlive)
            {
                return;
            }
            //停止线程
            StopThread();
            //等待
            if (!ThreadPrintQueue.Join(millisecondTimeout))
            {
                String errMsg = "Wait thread failure. millisecondTimeout = " + millisecondTimeout;
                log.Error(errMsg);
            }
        }

        /// <summary>
        /// 打印作业，并从队列尾部插入打印（每添加一个元素打印队列会自动开始打印）
        /// </summary>
        /// <param name="ele"></param>
        public void PrintJob_Tail(JobPatternElementBase ele)
        {
            // Emergency rejects new elements with an exception. The insert index equals the
            // current count, so the element is appended.
            if (GlobalConfigDLL.IsEmergency)
            {
                throw new CustomApplicationException("Emergency is enable");
            }
            PrintJob_Insert(JobPatternElementBaseListCount, ele);
        }

        /// <summary>
        /// 打印作业，并从队列头部插入打印（每添加一个元素打印队列会自动开始打印）
        /// </summary>
        /// <param name="ele"></param>
        public void PrintJob_Head(JobPatternElementBase ele)
        {
            // Index 0 puts the element ahead of every waiting element. It does not interrupt the
            // element already printing.
            PrintJob_Insert(0, ele);
        }

        /// <summary>
        /// Cancel all按钮响应处理
        /// </summary>
        /// <param name="runInBackground">是否在后台执行</param>
        public void CancelAllJob(bool runInBackground)
        {
            // In the background case the cancel runs on a new foreground thread and this call
            // returns at once.
            if (!runInBackground)
            {
                CancelAllJob_Direct();
                return;
            }
            //开启线程
            Thread td = new Thread(() =>
            {
                CancelAllJob_Direct();
            });
            td.Start();
        }

        /// <summary>
        /// 取消作业打印,如果该作业是队列中等待打印的作业，则从队列中删除，否则：取消正在打印作业（取消作业对应的线程将自动重置为等待新的作业）
        /// </summary>
        /// <param name="ele"></param>
        public void CancelJob(JobPatternElementBase ele)
        {
            //如果是当前正在打印的作业，通知打印线程取消打印
            if (ele == Element_CurPrinting)
            {
                CancelJob_2_Native();
                return;
            }
            //否则从队列中删除
            PrintJob_Remove(ele);
        }

        /// <summary>
        /// 线程主函数，线程的打印流程在该函数中实现
        /// </summary>
        private void ThreadProc()
        {
            //线程初始化
            Thread_Initialize();

            //等一会
            MEvent_IsStop.WaitOne(3 * 1000);

            while (!MEvent_IsStop.WaitOne(0))
            {
                PrintingProcedure();

                //间隔1s
                MEvent_IsStop.WaitOne(1 * 1000);
            }

            // Clearing the current element also resets its progress through the setter before the
            // message subscription is dropped.
            Element_CurPrinting = null;
            Thread_Uninitialize();
        }

        /// <summary>
        /// 线程初始化
        /// </summary>
        private void Thread_Initialize()
        {
            log.Info("PrintQueueManager: Initialize");
            // Subscribes before any printing so Print_Start and Print_End reach MessageProc.
            // Without this, WaitOneJobPrintComplete would never be released.
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
            // Every hot-folder file that can be occupied at startup is deleted, so files left from
            // before are not printed.
            RemoveAllElement_HotFolder();
        }

        /// <summary>
        /// 线程结束时反初始化
        /// </summary>
        private void Thread_Uninitialize()
        {
            // A new delegate of the same target and method matches the earlier subscription, so
            // this removes it.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
            log.Info("PrintQueueManager: Uninitialize");
        }

        /// <summary>
        /// 打印流程图： 队列 ---> 队列为空吗 --> 读取新任务 --> 有新任务 ---> 打印完所有份数吗 --->下一份
        ///                                     |                   |          |
        ///                                     |                   |          ---->删除作业文件 ----> 该驱动存储数据清空
        ///                                     |                   | 
        ///                                     |                   |
        ///                                     |                  无新任务
        ///                                     |                   |
        ///                                      ----------------------
        /// </summary>
        private void PrintingProcedure()
        {
            //读取新任务
            Element_CurPrinting = PrintElement_Get();

            //如果没有新的作业，下次再试
            if (Element_CurPrinting == null)
            {
                // With nothing to print, the status stays as it was and the worker polls again in
                // one second.
                return;
            }

            //开始打印
            Element_CurPrinting.PrintTimes_Completed = 0;
            //设置线程状态
            PrintQueueThreadStatus = CustomThreadStatus.Start;

            MEvent_IsCancelAll.Reset();
            // Head protection is stopped for the whole printing run and started again after the
            // copy loop, however that loop ends.
            PWCControllerDLL.HeadProtect_Stop();

            // Each pass prints one copy of the current element. The loop moves through later
            // elements too, so a queue is printed without leaving this method.
            while (!MEvent_IsCancelAll.WaitOne(0))
            {
                Invoke_Event_CompletedPrintTimes_Changed();

                //打印当前元素一份
                PrintCurrentElement();

                //如果当前打印队列单元发现故障，则强行跳出
                if (MEvent_IsCancelAll.WaitOne(0))
                {
                    break;
                }

                //计数：已经打印一份
                if (!IsJobCanceled)
                {
                    // Cancelled or failed copies are not counted, because PrintCurrentElement sets
                    // IsJobCanceled for both.
                    Element_CurPrinting.PrintTimes_Completed++;
                }

                //该作业元素是否所有份都完成了，或者是热文件夹作业
                if (IsJobCanceled || Element_CurPrinting.IsPrintTimes_Completed() || Element_CurPrinting.JobSource_IsHotFolder())
                {
                    //删除作业文件
                    Delete_JobFile();

                    //让小车复位，准备开始下一次的打印
                    if (!GlobalConfigDLL.DPConfig_XGotoOrigion_WhenEndPrint_Get())
                    {
                        MoveRelative_XDLL.Motor2Origin_X(EMotorParamType.X, true, IntPtr.Zero, 1000, true);
                    }

                    //该驱动存储数据清空
                    DPDataDefinitionDLL.PrintParam_PrintDataCache_Clear();

                    //读取新的作业
                    Element_CurPrinting = PrintElement_Get();

                    //如果新作业为null，下次循环打印
                    if (Element_CurPrinting == null)
                    {
                        // Breaking with no next element falls through to restart head protection
                        // and set status Stop, which lets PrintPattern accept work again.
                        break;
                    }
                    Element_CurPrinting.PrintTimes_Completed = 0;
                }
            }
            PWCControllerDLL.HeadProtect_Start();
            //整个队列停止了
            if (MEvent_IsCancelAll.WaitOne(0))
            {
                // After cancel-all, every waiting element is dropped and the hot folder is
                // emptied, so none of them starts on the next poll.
                CancelAll_QueueWaitElement();
            }
            //设置线程状态
            PrintQueueThreadStatus = CustomThreadStatus.Stop;
        }

        /// <summary>
        /// 删除作业文件
        /// </summary>
        private void Delete_JobFile()
        {
            // Only print jobs have a file; patterns return at once.
            PrintJobElement jobEle = Element_CurPrinting as PrintJobElement;
            if (jobEle == null)
            {
                return;
            }

            bool shouldDelete = false;
            // Hot-folder files are always deleted, cancelled or not, so a cancelled hot-folder job
            // is not picked up again. Other jobs are deleted only after a copy that was not
            // cancelled, and only if the configuration asks for it.
            if (jobEle.JobSource_IsHotFolder())
            {
                shouldDelete = true;
            }
            else if (!IsJobCanceled && GlobalConfigDLL.DPConfig_DeleteFileAfterPrint_Get())
            {
                shouldDelete = true;
            }

            if (!shouldDelete)
            {
                return;
            }

            //从作业列表中移除该作业元素
            JobElementListManager.Instance.RemoveJobElement(jobEle);

            //尝试删除，如果一直无法删除，表示该文件无法被删除
            int timeout = 5000;
            while (true)
            {
                if (StaticHelper.TryOccupyFile(jobEle.FileFullPath))
                {
                    System.IO.File.Delete(jobEle.FileFullPath);
                    return;
                }
                log.Error("File occupy : " + jobEle.FileFullPath);
                if (timeout <= 0)
                {
                    break;
                }
                Thread.Sleep(1000);
                timeout -= Math.Min(timeout, 1000);
            }
        }

        /// <summary>
        /// 取消全部的时候处理队列中等待打印的作业元素
        /// </summary>
        private void CancelAll_QueueWaitElement()
        {
            //恢复作业状态为初态
            JobPatternElementBase element;
            // Pops until the queue is empty and returns each element to Idle.
            while ((element = PopPrintElement()) != null)
            {
                element.JobPrintingType = JobPrintingType.Idle;
            }
            RemoveAllElement_HotFolder();
        }

        /// <summary>
        /// 读取新的作业
        /// </summary>
        /// <returns></returns>
        private JobPatternElementBase PrintElement_Get()
        {
            JobPatternElementBase result = null;
            //取出打印元素
            result = PopPrintElement();
            // The in-memory queue always comes first. The hot folder is read only when the queue
            // is empty.
            if (result == null)
            {
                result = PrintElement_Get_HotFolder();
            }
            return result;
        }

        private JobPatternElementBase PrintElement_Get_HotFolder()
        {
            String jobPath = null;
            //热文件夹为空，无作业
            foreach (String filePath in StaticHelper.AllFilePathList_Get(GlobalConfigDLL.HotFolderPath_Get()))
            {
                //文件无法被占用，继续下一个
                if (!StaticHelper.TryOccupyFile(filePath))
                {
                    continue;
                }
                //文件无法被驱动识别，继续下一个
                if (!DataProcessInterfaceDLL.IsValidRipFile(filePath, 2000, IntPtr.Zero))
                {
                    //如果文件加载失败不释放，否则：释放该文件
                    if (StaticHelper.TryOccupyFile(filePath))
                    {
                        log.Info("Delete unsupported file: " + filePath);
                        System.IO.File.Delete(filePath);
                    }
                    continue;
                }
                jobPath = filePath;
                break;
            }
            if (jobPath == null)
            {
                return null;
            }
            // The first valid file is registered as job information, marked as a hot-folder job
            // and added to the job list. The file stays in the folder until Delete_JobFile removes
            // it after printing.
            PrintJobElement jobEle = new PrintJobElement(UpperConfigDLL.JobInformation_Add(jobPath, false));
            jobEle.JobSource = EJobSource.HotFolder;
            JobElementListManager.Instance.AddJobElement(jobEle);
            return jobEle;
        }

        /// <summary>
        /// Deletes every file that can be occupied, without checking whether it is a valid job.
        /// </summary>
        private void RemoveAllElement_HotFolder()
        {
            //热文件夹为空，无作业
            foreach (String filePath in StaticHelper.AllFilePathList_Get(GlobalConfigDLL.HotFolderPath_Get()))
            {
                //文件无法被占用，继续下一个
                if (!StaticHelper.TryOccupyFile(filePath))
                {
                    continue;
                }
                log.Info("Delete file: " + filePath);
                System.IO.File.Delete(filePath);
            }
        }

        #region DataProcessInterfaceDLL事件回调函数
        /// <summary>
        /// 消息处理
        /// CMSDK该回调函数支持多连接通讯机制
        /// </summary>
        /// <param name="customParam">用户自定义参数指针</param>
        /// <param name="messageId">消息ID</param>
        /// <param name="messageBuffer">消息数据内存BUFFER指针</param>
        /// <param name="messageBufferLen">消息数据内存BUFFER长度(字节数)</param>
        /// <returns>无</returns>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // The return value is always true, whatever MessageProc does. The worker is blocked
            // waiting while a copy prints, so these messages are what release it.
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="messageId">消息ID</param>
        /// <param name="messageBuffer">消息数据内存BUFFER指针</param>
        /// <param name="messageBufferLen">消息数据内存BUFFER长度(字节数)</param>
        /// <returns>无</returns>
        private Int32 MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // The buffer is read as a printer-status structure.
                        SPrinterStatusData detailInfo = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        PrinterStatusChanged(ref detailInfo);
                    }
                    break;
                case EMessageIdType.PrintPercent_Changed:
                    {
                        Process_PrintPercentProgress(messageBuffer, messageBufferLen);
                    }
                    break;

                // The start event is set first, then progress is cleared to 0 for the new copy.
                case EMessageIdType.Print_Start:
                    {
                        Event_OneJobPrintStart.Set();
                        PrintPercent = 0;
                        log.Info("EMessageIdType.Print_Start");
                    }
                    break;

                // Order matters. History is recorded while PrintingProgress and IsJobCanceled
                // still describe the copy that just ended. Only then is the worker released; once
                // released it may clear IsJobCanceled or switch Element_CurPrinting.
                case EMessageIdType.Print_End:
                    {
                        UpdatePrintHistoryRelativeInfo();
                        PrintPercent = 100;
                        Event_OneJobPrintComplete.Set();
                        log.Info("EMessageIdType.Print_End");
                    }
                    break;
            }
            // Message IDs not listed are ignored, and 0 is returned in every case.
            return 0;
        }

        /// <summary>
        /// 读取并更新当前打印进度
        /// </summary>
        private void Process_PrintPercentProgress(IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // The percentage is read from the driver parameters, not from the message buffer.
            PrintPercent = DPDataDefinitionDLL.PrintParam_PrintPercent_Get();
        }

        //判断状态切换
        private Int32 PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            EPrinterStatus iOldStatus = detailInfo.printerStatus;
            switch (iOldStatus)
            {
                case EPrinterStatus.Ready:
                    break;
                default:
                    break;
            }

            return 0;
        }
        #endregion

        #region Cancel all按钮的实现

        /// <summary>
        /// 直接取消打印，不再反馈任何状态
        /// </summary>
        private void CancelAllJob_Direct()
        {
            // The flag is set first, so PrintingProcedure leaves its copy loop once the current
            // copy returns. A native abort is sent only if the printer reports printing; between
            // copies the flag alone stops the run.
            MEvent_IsCancelAll.Set();
            //打印机正在打印作业时取消当前作业
            if (PrinterStatusDLL.PrinterStatus_IsPrinting())
            {
                CancelJob_2_Native();
            }
        }
        #endregion

        /// <summary>
        /// A per-copy flag. PrintCurrentElement clears it for each copy; it is set by a native
        /// cancel or by a failed copy. History, copy counting and file deletion read it.
        /// </summary>
        bool _isJobCanceled = false;

        private bool IsJobCanceled
        {
            get { return _isJobCanceled; }
            set { _isJobCanceled = value; }
        }

        /// <summary>
        /// 只取消打印正在打印的，接口函数DP_Print_Abort将CMSDK置于空闲状态，因此调用前需取消才能让CMSDK进入取消状态
        /// </summary>
        private void CancelJob_2_Native()
        {
            //标志：该元素作业被取消了
            IsJobCanceled = true;
            //通知打印线程为取消状态
            if (!DataProcessInterfaceDLL.Print_Abort())
            {
                throw new CustomApplicationException("DataProcessInterfaceDLL.Print_Abort(...) failure.");
            }
        }

        #region 开始打印

        /// <summary>
        /// 打印当前的作业JobPatternElementBase对象，不包括删除和更改
        /// </summary>
        private void PrintCurrentElement()
        {
            // Any exception from starting, waiting or ending is caught here, so a failing copy
            // never ends the worker thread. The element is treated as cancelled and the queue
            // moves on.
            try
            {
                IsJobCanceled = false;
                //复位一些关键状态
                Event_OneJobPrintStart.Reset();
                Event_OneJobPrintComplete.Reset();

                //开始打印
                StartPrint();

                //一直等待打印结束
                WaitOneJobPrintComplete();

                //打印结束时发送命令
                DataProcessInterfaceDLL.Print_End();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // The copy did not print, so the job is treated as not completed.
                IsJobCanceled = true;
            }
        }

        private void PrepareBeforePrint()
        {
            // Patterns skip parameter preparation; only print jobs get their parameters prepared.
            PrintJobElement jobEle = Element_CurPrinting as PrintJobElement;
            if (jobEle == null)
            {
                return;
            }
            PrepareParamHelper.PrpareParam_Job(jobEle);
        }

        /// <summary>
        /// 开始打印
        /// </summary>
        private void StartPrint()
        {
            PrepareBeforePrint();
            // A false result from Print_Begin becomes an exception, which PrintCurrentElement
            // catches and counts as a cancelled copy.
            if (!DataProcessInterfaceDLL.Print_Begin(Element_CurPrinting.PrintType, IntPtr.Zero))
            {
                String errMsg = "DataProcessInterfaceDLL.Print(...) failure.";
                log.Error(errMsg);
                throw new CustomApplicationException(errMsg);
            }
        }
        /// <summary>
        /// 检查作业宽度是否不小于它的长度
        /// </summary>
        /// <param name="jobEle"></param>
        private void Check_JobWidth(PrintJobElement jobEle)
        {
            //没有jobEle 不检查
            if (jobEle == null)
            {
                return;
            }

            //只在没有光栅条开启时才检查
            if (GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType != ESensorTriggerType.None)
            {
                return;
            }
            //Regin
            SRegionConfig regionConfig = jobEle.RegionConfig;
            Double jobWidth_mm = 0;
            if (regionConfig.enable)
            {
                jobWidth_mm = regionConfig.width_mm;
            }
            else
            {
                jobWidth_mm = jobEle.JobInfo_Width_mm;
            }
            //图像总宽度
            SCopyConfig sCopyConfig = jobEle.CopyConfig;
            // With several horizontal copies the width includes the gaps between them. Example:
            // 300 mm width, 3 copies, 10 mm gap gives 300*3 + 10*2 = 920 mm.
            if (sCopyConfig.xCopyCount > 1)
            {
                //图像总宽度，单位：mm。图像宽度加上单印的横向间距，再加上横向的印次，即为：横向总长
                jobWidth_mm = jobWidth_mm * sCopyConfig.xCopyCount + sCopyConfig.xCopySpace_mm * (sCopyConfig.xCopyCount - 1);
            }

            // Pixels divided by the maximum X resolution give inches, and 25.4 turns inches into
            // mm. Example: 7200 px at 720 gives 10 in, 254 mm, plus 10 gives 264 mm.
            double mediaWidth_mm = (double)GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().mediaWidth_pixel / GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f + 10; //10mm为计算机和打印机之间的误差，取的是官方提供的经验值

            if (jobWidth_mm > mediaWidth_mm)
            {
                log.Error("jobWidth_mm = " + jobWidth_mm + ", mediaWidth_mm = " + mediaWidth_mm);
                // The exception text is built from localized string resources joined by
                // StringConnect, so the user sees it in the current language.
                List<String> sList = new List<String>();
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Invalid));
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Value));
                String str1 = Option.Language.LanguageResource.StringConnect(sList) + ": ";
                //Job
                sList.Clear();
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Job));
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Width));
                String str2 = str1 + Option.Language.LanguageResource.StringConnect(sList) + " > ";
                //Media
                sList.Clear();
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Media));
                sList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Option.Language.EStringResourceId.Width));

                throw new CustomApplicationException(str2 + Option.Language.LanguageResource.StringConnect(sList));
            }
        }
        #endregion

        #region 私有函数（打印队列）
        /// <summary>
        /// 向打印队列吃插入元素
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ele"></param>
        private void PrintJob_Insert(int index, JobPatternElementBase ele)
        {
            // The width check comes first and may throw; the insert and the Wait state change then
            // happen together under the lock.
            Check_JobWidth(ele as PrintJobElement);
            lock (JobPatternElementBaseList)
            {
                JobPatternElementBaseList.Insert(index, ele);
                //更改元素状态
                ele.JobPrintingType = JobPrintingType.Wait;
            }
        }

        /// <summary>
        /// 向打印队列中删除某个元素ele的，如果ele不存在的情况下仍将什么事情也不做
        /// </summary>
        /// <param name="ele"></param>
        private void PrintJob_Remove(JobPatternElementBase ele)
        {
            // Remove does nothing when the element is absent, but the element is still set to
            // Idle.
            lock (JobPatternElementBaseList)
            {
                JobPatternElementBaseList.Remove(ele);
                ele.JobPrintingType = JobPrintingType.Idle;
            }
        }
        #endregion
    }
}
