using System;
using System.Reflection;
using System.Threading;
using System.Timers;
using log4net;

namespace Pelvilia.Common.Timer
{
    /// <summary>
    /// 定时器：Elapsed 处理函数仍在运行时到达的触发被忽略，不会与之重叠执行。
    /// </summary>
    public class TimerIgnoreRunTime
    {
        #region 本地成员
        private ILog _log;
        private System.Timers.Timer _timer;
        /// <summary>
        /// 1 while a handler runs; the next tick only runs when it can change 0 to 1.
        /// </summary>
        private int _isRunning;

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        private System.Timers.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Timers.Timer();
                    _timer.Elapsed += _timer_Elapsed;
                }
                return _timer;
            }
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 触发间隔（毫秒）
        /// </summary>
        public double Interval_Milliseconds
        {
            get { return Timer.Interval; }
            set { Timer.Interval = value; }
        }

        /// <summary>
        /// true 周期触发；false 只触发一次
        /// </summary>
        public bool AutoReset
        {
            get { return Timer.AutoReset; }
            set { Timer.AutoReset = value; }
        }

        /// <summary>
        /// Raised on a thread-pool thread, never while the previous call is still running.
        /// </summary>
        public event ElapsedEventHandler Elapsed;
        #endregion

        #region 公共函数
        public void Start()
        {
            Timer.Start();
        }

        public void Stop()
        {
            Timer.Stop();
        }
        #endregion

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A tick that arrives while the handler still runs is dropped, not queued.
            if (Interlocked.CompareExchange(ref _isRunning, 1, 0) != 0)
            {
                return;
            }
            try
            {
                ElapsedEventHandler handler = Elapsed;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                Interlocked.Exchange(ref _isRunning, 0);
            }
        }
    }
}
