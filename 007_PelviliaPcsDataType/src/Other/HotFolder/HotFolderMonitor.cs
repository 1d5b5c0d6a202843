/*
 * Runs a worker thread that feeds files from the configured hot folder into the print queue, one
 * job at a time. The thread listens for printer status messages from MsgProcessor. Each second
 * while the status is Ready, it tries to delete the file it last submitted once printing has been
 * seen and the file can be taken. When that succeeds or nothing is pending, it submits the next
 * valid file. Stop signals the event, joins the thread and drops it, so a later Start builds a new
 * thread.
 */
using System;
using System.Linq;
using System.IO;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using System.Threading;
using System.Reflection;
using log4net;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.Other.HotFolder
{
    public class HotFolderMonitor
    {
        private ILog log { get { if (_log == null) { string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(fullName); } return _log; } }
        private ILog _log;

        #region member variable

        #region thread

        #region UserEvent
        /// <summary>
        /// Manual reset means it stays signaled after Stop, so every WaitOne in the loop returns at
        /// once. Start resets it first.
        /// </summary>
        public ManualResetEvent MEvent_IsStop { get { if (_mEvent_IsStop == null) { _mEvent_IsStop = new ManualResetEvent(false); } return _mEvent_IsStop; } set { _mEvent_IsStop = value; } }
        private ManualResetEvent _mEvent_IsStop;
        #endregion

        /// <summary>
        /// Stop sets this to null because a finished Thread cannot be started again.
        /// </summary>
        private Thread Monitor { get { if (_monitor == null) { ThreadStart threadStart = new ThreadStart(ThreadProc); _monitor = new Thread(threadStart); } return _monitor; } set { _monitor = value; } }
        private Thread _monitor;
        #endregion

        #endregion

        #region operation

        public void Start()
        {
            MEvent_IsStop.Reset();
            Monitor.Start();
        }

        public void Stop()
        {
            MEvent_IsStop.Set();
            Monitor.Join();
            Monitor = null;
        }

        private void ThreadProc()
        {
            // The handler writes PrinterStatusType and IsPrinting on whatever thread MsgProcessor
            // raises it, alongside this loop's reads.
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;

            // The status is read directly so the loop has a value before any status message
            // arrives.
            PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get();
            // Initial delay of up to 3 seconds, cut short by Stop.
            MEvent_IsStop.WaitOne(3000);
            while (!MEvent_IsStop.WaitOne(0))
            {
                // Polls about once per second. If Stop ends the wait early, the rest of this pass
                // still runs before the loop test.
                MEvent_IsStop.WaitOne(1000);

                // Printing is latched, so DeletePrintedFile can tell the job started even after
                // the status has returned to Ready.
                if (!IsPrinting && PrinterStatusType == EPrinterStatus.Printing)
                {
                    IsPrinting = true;
                }

                if (PrinterStatusType == EPrinterStatus.Ready)
                {
                    // A new job is added only after the previous file is gone or deleted, so at
                    // most one hot folder job is in flight.
                    if (DeletePrintedFile())
                    {
                        AddOneJob();
                    }
                }
            }

            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }

        public bool IsPrinting { get { return _isPrinting; } set { _isPrinting = value; } }
        private bool _isPrinting;


        private void AddOneJob()
        {
            string hotFolder = GlobalConfigDLL.HotFolderPath_Get();

            // Files are taken in the order returned. Files that fail the RIP check are deleted
            // when they can be taken and skipped; the first valid file is submitted and the scan
            // stops.
            foreach (string singleFile in StaticHelper.AllFilePathList_Get(hotFolder))
            {
                if (!DataProcessInterfaceDLL.IsValidRipFile(singleFile, 2000, IntPtr.Zero))
                {
                    bool isOk = StaticHelper.TryOccupyFile(singleFile);
                    if (isOk)
                    {
                        log.Info("Delete unsupported file: " + singleFile);
                        File.Delete(singleFile);
                    }

                    continue;
                }

                PrintOneJob(singleFile);
                break;
            }
        }

        private bool DeletePrintedFile()
        {
            // Nothing is pending, so the next job may be added.
            if (CurPrintFile == null)
            {
                return true;
            }

            // The file was removed outside this class, so the path is cleared and the next job is
            // allowed.
            if (!File.Exists(CurPrintFile))
            {
                CurPrintFile = null;
                return true;
            }

            // If the file cannot be taken yet, it is kept and retried on a later pass.
            if (!StaticHelper.TryOccupyFile(CurPrintFile))
            {
                return false;
            }

            // Ready without Printing having been seen means the job has not run yet, so the file
            // is kept.
            if (!IsPrinting)
            {
                return false;
            }

            // CurPrintFile is not cleared here. The next pass finds the file missing and clears
            // it, unless AddOneJob has already replaced the path.
            File.Delete(CurPrintFile);
            IsPrinting = false;

            return true;
        }

        private string CurPrintFile
        {
            get
            {
                return _curPrintFile;
            }
            set
            {
                _curPrintFile = value;
            }
        }
        private string _curPrintFile;

        private void PrintOneJob(string singleFile)
        {
            // Recorded before queueing so DeletePrintedFile can find the file on later passes.
            CurPrintFile = singleFile;
            // Registers the file with UpperConfigDLL, adds the job to the job list marked as from
            // the hot folder, then appends it to the tail of the print queue.
            PrintJobElement printJobElement = new PrintJobElement(UpperConfigDLL.JobInformation_Add(singleFile, false));
            printJobElement.JobSource = EJobSource.HotFolder;
            JobElementListManager.Instance.AddJobElement(printJobElement);
            PrintQueueManager.Instance.PrintJob_Tail(printJobElement);
        }

        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            // Always reports the message as handled, whatever MessageProc returns.
            return true;
        }

        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageId == EMessageIdType.PrinterStatus)
            {
                // Only PrinterStatus messages are marshaled; other message ids are ignored.
                SPrinterStatusData data = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                PrinterStatusChanged(ref data);
            }

            return 0;
        }

        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            PrinterStatusType = detailInfo.printerStatus;
            if (detailInfo.printerStatus == EPrinterStatus.Printing)
            {
                IsPrinting = true;
            }
            return 0;
        }

        public EPrinterStatus PrinterStatusType { get { return _printerStatusType; } set { _printerStatusType = value; } }
        private EPrinterStatus _printerStatusType;
        #endregion
    }
}
