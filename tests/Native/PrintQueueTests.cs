/*
 * Runs jobs through the print queue and watches the board messages that MsgProcessor raises.
 * Native initialisation and the queue thread start once per process, guarded by a static lock and
 * flag. Each instance registers its own message callback, records message ids and printer
 * statuses, and registers its job files in the native job list. Dispose unhooks the callback,
 * removes those native entries and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.InitializeNative;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.Native
{
    /// <summary>
    /// Printing through the print queue over the native stand-ins, started as the programs start it
    /// (the splash's native initialisation, then the main window's print queue thread).
    /// </summary>
    public class PrintQueueTests : IDisposable
    {
        /// <summary>
        /// Test instances can be created concurrently, so the once-only start is guarded by this
        /// lock.
        /// </summary>
        private static readonly object StartLock = new object();
        private static bool _started;

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "printqueue_" + Guid.NewGuid().ToString("N"));
        private readonly List<EMessageIdType> _messages = new List<EMessageIdType>();
        private readonly List<EPrinterStatus> _statuses = new List<EPrinterStatus>();
        private readonly List<IntPtr> _jobs = new List<IntPtr>();
        /// <summary>
        /// The same delegate instance is kept so that Dispose can remove exactly what the
        /// constructor added.
        /// </summary>
        private readonly CM_Callback _callback;

        public PrintQueueTests()
        {
            lock (StartLock)
            {
                if (!_started)
                {
                    Init_NativeALL.Initialize();
                    try
                    {
                        // Starting a thread that is already started throws ThreadStateException,
                        // which is caught below.
                        PrintQueueManager.Instance.StartThread();
                    }
                    catch (ThreadStateException)
                    {
                        // Already started by another test of this run: the queue runs once a process.
                    }
                    _started = true;
                }
            }
            Directory.CreateDirectory(_dir);
            _callback = OnMessage;
            MsgProcessor.Instance.Event_Message += _callback;
            // Waits up to 5 s for the printer to be ready before the test starts; the result is
            // not checked.
            Wait(() => PrinterStatusDLL.PrinterStatus_Get() == EPrinterStatus.Ready, 5000);
        }

        public void Dispose()
        {
            MsgProcessor.Instance.Event_Message -= _callback;
            foreach (IntPtr job in _jobs)
            {
                // Native entries are removed here because these jobs are never added to
                // JobElementListManager.
                UpperConfigDLL.JobInformation_Remove(job, false);
            }
            Directory.Delete(_dir, true);
        }

        private bool OnMessage(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // The callback and the test's Seen checks use the same lists, so all of them take the
            // one lock on _messages.
            lock (_messages)
            {
                _messages.Add(messageId);
                if (messageId == EMessageIdType.PrinterStatus)
                {
                    // For a PrinterStatus message, the buffer holds an SPrinterStatusData struct,
                    // which is copied out to read its status.
                    SPrinterStatusData data = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                    _statuses.Add(data.printerStatus);
                }
            }
            // The callback returns true for every message it receives.
            return true;
        }

        private bool Seen(EMessageIdType id)
        {
            lock (_messages) { return _messages.Contains(id); }
        }

        private bool SeenStatus(EPrinterStatus status)
        {
            lock (_messages) { return _statuses.Contains(status); }
        }

        /// <summary>
        /// Polls every 20 ms and returns false once the timeout has passed with the condition still
        /// false. The condition is always checked at least once.
        /// </summary>
        private static bool Wait(Func<bool> condition, int millisecondTimeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(millisecondTimeout);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A job as the toolbar's add-job makes it: the native job information of a file.
        /// </summary>
        private PrintJobElement NewJob(string name)
        {
            string path = Path.Combine(_dir, name);
            JobFile.Write(path, 720, 360, 0, 0, 0, 0);
            IntPtr job = UpperConfigDLL.JobInformation_Add(path, false);
            // Recorded so that Dispose can remove this native entry.
            _jobs.Add(job);
            return new PrintJobElement(job);
        }

        [Fact]
        public void OneJobPrintsToPrintEndAndLeavesAHistoryRecord()
        {
            int recordCount = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            PrintJobElement job = NewJob("one.prn");

            PrintQueueManager.Instance.PrintJob_Tail(job);

            Assert.True(Wait(() => Seen(EMessageIdType.Print_End), 20000), "no Print_End");
            Assert.True(Seen(EMessageIdType.Print_Start));
            Assert.True(SeenStatus(EPrinterStatus.Printing));
            // The new record appears after Print_End, so the wait allows for it. Its index is the
            // old count.
            Assert.True(Wait(() => GlobalConfigDLL.PrintHistory_RecordCount_Get() == recordCount + 1, 5000));
            Assert.Equal(job.FileFullPath, GlobalConfigDLL.PrintHistory_Property_JobFullPath_Get(recordCount));
            Assert.False(GlobalConfigDLL.PrintHistory_Property_Cancelled_Get(recordCount));
            Assert.True(job.IsPrinted);
            Assert.True(Wait(() => PrinterStatusDLL.PrinterStatus_Get() == EPrinterStatus.Ready, 5000));
        }

        [Fact]
        public void PausingResumingAndCancellingChangeThePrinterStatus()
        {
            int recordCount = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            PrintJobElement job = NewJob("cancelled.prn");
            // With two copies, the test can show that a cancel also stops the copy that has not
            // started yet.
            job.PrintTimes = 2;

            PrintQueueManager.Instance.PrintJob_Tail(job);
            Assert.True(Wait(() => Seen(EMessageIdType.Print_Start), 20000), "no Print_Start");

            Assert.True(DataProcessInterfaceDLL.Print_Pause());
            // Pausing changes the status reported at once; the matching status message may arrive
            // later, so it is waited for below.
            Assert.Equal(EPrinterStatus.Printing_Pause, PrinterStatusDLL.PrinterStatus_Get());
            Assert.True(Wait(() => SeenStatus(EPrinterStatus.Printing_Pause), 2000));

            Assert.True(DataProcessInterfaceDLL.Print_Resume());
            Assert.Equal(EPrinterStatus.Printing, PrinterStatusDLL.PrinterStatus_Get());
            Assert.True(PrinterStatusDLL.PrinterStatus_IsPrinting());

            PrintQueueManager.Instance.CancelJob(job);

            Assert.True(Wait(() => Seen(EMessageIdType.Print_End), 5000), "no Print_End");
            Assert.True(SeenStatus(EPrinterStatus.Printing_Cancel));
            Assert.True(Wait(() => GlobalConfigDLL.PrintHistory_RecordCount_Get() == recordCount + 1, 5000));
            // The history record of a cancelled job has Cancelled set to true.
            Assert.True(GlobalConfigDLL.PrintHistory_Property_Cancelled_Get(recordCount));
            Assert.True(Wait(() => PrinterStatusDLL.PrinterStatus_Get() == EPrinterStatus.Ready, 5000));
            // Cancelling ends the job: its second copy does not start.
            Assert.False(Wait(() => { lock (_messages) { return _messages.Count(m => m == EMessageIdType.Print_Start) > 1; } }, 3000));
        }
    }
}
