/*
 * Base for objects that run work on one background thread. Start resets the stop state and starts
 * the thread, whose procedure raises Event_Thread_Begin, calls Prepare once, then calls OneLoop
 * repeatedly until it returns false or Stop sets IsStop. Finally then always runs, even after an
 * exception, which is logged, and the end event follows once IsRunning is false. Subclasses
 * override Prepare, OneLoop and Finally; an override of Finally has to call the base so the spent
 * thread is dropped and the next Start can create a fresh one. Both events are raised on the
 * worker thread.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using System.Threading;
namespace Pelvilia.Common.Tools
{
    public class ThreadBase
    {
        #region 公共属性
        /// <summary>
        /// Created unsignaled on first use. Stop sets it and it stays set until the next Start
        /// resets it; WaitStop waits on it.
        /// </summary>
        public ManualResetEvent Event_Stop
        {
            get
            {
                if (_event_Stop == null)
                    _event_Stop = new ManualResetEvent(false);
                return _event_Stop;
            }
        }
        public bool IsStop { get { return _isStop; } private set { _isStop = value; } }
        public bool IsPause { get { return _isPause; } set { _isPause = value; } }
        public bool IsReady { get { return _isReady; } private set { _isReady = value; } }

        public bool IsRunning { get { return _isRunning; } private set { _isRunning = value; } }
        public bool IsExecuteSuccess { get { return _isExecuteSuccess; } protected set { _isExecuteSuccess = value; } }
        public event EventHandler Event_Thread_Begin;
        public event EventHandler Event_Thread_End;
        #endregion
        #region 公共函数
        /// <summary>
        /// Logs and returns false when already running, leaving the live thread and its stop state
        /// untouched.
        /// </summary>
        public virtual bool Start()
        {
            if (IsRunning)
            {
                log.Error("already running.");
                return false;
            }
            Event_Stop.Reset();
            this.IsStop = false;
            this.IsReady = false;
            this.IsPause = false;
            Thread.Start();
            return true;
        }
        /// <summary>
        /// Only flags the request: the loop checks IsStop between OneLoop calls, so a step blocked
        /// in I/O runs on until it returns.
        /// </summary>
        public virtual void Stop()
        {
            if (!Event_Stop.Set())
                log.Error("set event stop : failure.");
            this.IsStop = true;
        }
        public void WaitStop(int millisecondTimeout)
        {
            const int millisecondSleep = 100;
            // Waits in slices of at most 100 ms and returns as soon as Stop signals. A timeout of
            // 250 gives waits of 100, 100 and 50; zero or a negative value returns at once.
            for (int waitTime = millisecondTimeout; waitTime > 0; waitTime -= (int)Math.Min(millisecondSleep, waitTime))
            {
                var sleepTime = Math.Min(millisecondSleep, waitTime);
                if (Event_Stop.WaitOne(sleepTime))
                    break;
            }
        }
        public virtual bool WaitExit(int millisecondTimeout = -1)
        {
            bool result = true;
            // Reading Thread creates an unstarted thread when none exists. Such a thread, like a
            // finished one, is not alive, so the result stays true. The default of -1 waits
            // without limit.
            if (Thread != null && Thread.IsAlive)
            {
                result = Thread.Join(millisecondTimeout);
            }
            return result;
        }
        #endregion
        #region 私有成员
        private ILog _log;
        private ManualResetEvent _event_Stop;
        private bool _isStop;
        private bool _isPause;
        private bool _isReady;
        private bool _isRunning;
        private bool _isExecuteSuccess;
        private Thread _thread;
        #endregion

        #region 私有属性
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string strClassName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(strClassName);
                }
                return _log;
            }
        }
        private Thread Thread
        {
            get
            {
                if (_thread == null)
                {
                    // IsBackground lets the process exit without waiting for this thread.
                    _thread = new Thread(ThreadProc);
                    _thread.IsBackground = true;
                }
                return _thread;
            }
            set
            {
                if (_thread != value)
                {
                    _thread = value;
                }
            }
        }
        #endregion

        #region 客户函数
        private void Invoke_Event_Thread_Begin()
        {
            if (Event_Thread_Begin != null)
                Event_Thread_Begin(this, EventArgs.Empty);
        }
        private void Invoke_Event_Thread_End()
        {
            if (Event_Thread_End != null)
                Event_Thread_End(this, EventArgs.Empty);
        }
        #endregion
        #region 私有函数
        private void ThreadProc()
        {
            try
            {
                this.IsRunning = true;
                Invoke_Event_Thread_Begin();
                if (this.Prepare())
                {
                    this.IsReady = true;
                    while (!this.IsStop)
                    {
                        if (!OneLoop())
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            try
            {
                this.Finally();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // IsRunning is cleared before the end event, so a handler may call Start again.
            this.IsRunning = false;
            Invoke_Event_Thread_End();
        }

        #endregion
        #region 客户函数
        protected virtual bool OneLoop()
        {
            return true;
        }
        protected virtual bool Prepare()
        {
            return true;
        }
        protected virtual void Finally()
        {
            this.Thread = null;
        }
        #endregion
    }
}
