/*
 * Queues print job elements for preview work behind a Mutex, and runs one low-priority background
 * thread that takes them off the queue. AddPreviewElement inserts each element at the front and
 * starts the thread if it is not running. The thread repeatedly pops the front element and sleeps
 * two seconds whenever the list is empty, until StopThread clears the running flag. Every list
 * access waits at most one second for the mutex; on timeout it logs an error and gives up.
 */
using log4net;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Pelvilia.Pcs.DataType.JobElement
{
    public class JobElement_LoadPreview
    {
        /// <summary>
        /// The logger is static, so every instance shares it. It is created on first use.
        /// </summary>
        private static ILog _log;
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    var logHandle = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logHandle);
                }

                return _log;
            }
        }

        private static JobElement_LoadPreview _instance;
        public static JobElement_LoadPreview Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JobElement_LoadPreview();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Guards _previewElementList. Every reader and writer waits up to 1000 ms and then gives
        /// up.
        /// </summary>
        Mutex _mutex_previewElementList = new Mutex();
        private List<PrintJobElement> _previewElementList;
        private List<PrintJobElement> PreviewElementList
        {
            get
            {
                if (_previewElementList == null)
                {
                    _previewElementList = new List<PrintJobElement>();
                }

                return _previewElementList;
            }
        }

        /// <summary>
        /// This flag both blocks a second start and keeps the worker loop going.
        /// </summary>
        private bool _isThreadRunning;
        public bool IsThreadRunning
        {
            get
            {
                return _isThreadRunning;
            }

            set
            {
                _isThreadRunning = value;
            }
        }
        #region thread

        private void ThreadProc()
        {
            // The flag is checked once per pass, so after StopThread the loop ends when any
            // current sleep finishes, up to two seconds later.
            while (this.IsThreadRunning)
            {
                PrintJobElement element = PopPreviewElement();
                if (element == null)
                {
                    // When nothing is queued, the thread polls every two seconds instead of
                    // looping without pause.
                    Thread.Sleep(2000);
                }
            }
        }

        public void StopThread()
        {
            IsThreadRunning = false;
        }

        private void StartThread()
        {
            if (IsThreadRunning)
            {
                return;
            }
            IsThreadRunning = true;

            Thread thread = new Thread(delegate()
            {
                ThreadProc();
            });
            // A background thread does not keep the process alive, and the lowest priority keeps
            // it behind other work.
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Lowest;

            thread.Start();
        }
        
        #endregion
        public void AddPreviewElement(PrintJobElement ele)
        {
            // On timeout the element is dropped and only an error is logged.
            if (!_mutex_previewElementList.WaitOne(1000))
            {
                log.Error("get mutex failure : _mutex_previewElementList");
                return;
            }

            // Inserting at index 0 puts the newest element first. Adding A and then B gives [B,
            // A], and the next pop returns B.
            PreviewElementList.Insert(0, ele);
            _mutex_previewElementList.ReleaseMutex();
            // Called after the mutex is released. It returns at once when the thread is already
            // running.
            StartThread();
        }

        int PreviewElementListCount
        {
            get
            {
                if (!_mutex_previewElementList.WaitOne(1000))
                {
                    log.Error("get mutex failure : _mutex_previewElementList");
                    // On timeout the count reads as 0, so PopPreviewElement treats the list as
                    // empty.
                    return 0;
                }

                int count = PreviewElementList.Count;
                _mutex_previewElementList.ReleaseMutex();

                return count;
            }
        }

        PrintJobElement PopPreviewElement()
        {
            // The count takes and releases the mutex on its own, before the second wait below.
            if (PreviewElementListCount <= 0)
            {
                return null;
            }

            if (!_mutex_previewElementList.WaitOne(1000))
            {
                log.Error("get mutex failure : _mutex_previewElementList");
                return null;
            }

            PrintJobElement element = PreviewElementList[0];
            // Remove drops the first equal entry, which here is the one just read from index 0.
            PreviewElementList.Remove(element);
            _mutex_previewElementList.ReleaseMutex();

            return element;
        }
    }
}
