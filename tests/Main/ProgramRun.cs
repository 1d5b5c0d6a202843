using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("Pelvilia.Tests.Main.CleanConfigurationFramework", "Pelvilia.Tests")]

namespace Pelvilia.Tests.Main
{
    /// <summary>
    /// A program started through its own Program.Main (PrepareStartForm shown modally, going on
    /// only when IsInitCompleted and IsCanRunApp, then Application.Run of the main window), run
    /// as the process's entry assembly on a thread of its own, which then runs the window's
    /// messages as the program's main thread would. The test thread reaches the window through
    /// Call (Invoke) and Post (BeginInvoke, for clicks that open a modal dialog).
    /// </summary>
    internal sealed class ProgramRun : IDisposable
    {
        private readonly Thread _thread;
        private readonly ManualResetEvent _exited = new ManualResetEvent(false);

        public Form Window { get; private set; }
        public Exception Error { get; private set; }

        public ProgramRun(string exeFileName)
        {
            ResetQueueAndMessages(false);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeFileName);
            _thread = new Thread(() => Run(exe)) { IsBackground = true, Name = "program main" };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!HasExited && DateTime.Now < end)
            {
                Form window = MainFormParam.MainForm;
                if (window != null && window.IsHandleCreated && window.Visible)
                {
                    Window = window;
                    break;
                }
                Thread.Sleep(50);
            }
        }

        private void Run(string exe)
        {
            try
            {
                AppDomain.CurrentDomain.ExecuteAssembly(exe);
            }
            catch (Exception e)
            {
                Error = e;
            }
            finally
            {
                _exited.Set();
            }
        }

        public bool HasExited
        {
            get { return _exited.WaitOne(0); }
        }

        public bool WaitExit(int milliseconds)
        {
            return _exited.WaitOne(milliseconds);
        }

        public T Call<T>(Func<T> function)
        {
            return (T)Window.Invoke(function);
        }

        public void Call(Action action)
        {
            Window.Invoke(action);
        }

        public void Post(Action action)
        {
            Window.BeginInvoke(action);
        }

        /// <summary> Polls the condition on the window's thread until it holds or the time is up. </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (true)
            {
                if (!HasExited && Call(condition))
                {
                    return true;
                }
                if (DateTime.Now > end || HasExited)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary> The open form that matches (a dialog the program opened), once it is shown. </summary>
        public Form WaitForForm(Func<Form, bool> match, int milliseconds = 10000)
        {
            Form found = null;
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f))) != null, milliseconds);
            return found;
        }

        /// <summary> Closes the window through its own closing path, if it is still open. </summary>
        public void Dispose()
        {
            if (Window != null && !HasExited)
            {
                Post(() => Window.Close());
                WaitExit(30000);
            }
            ResetQueueAndMessages(true);
        }

        /// <summary>
        /// A program's window starts the print queue thread, which runs once a queue, and when it
        /// is disposed it stops the thread and takes the message processors off the board's
        /// messages. Other tests of this run start the queue themselves. Before a program run, a
        /// queue running is stopped and a new one made; after it, the processors are taken off
        /// the messages (again: a processor left on them after it is dropped would be called after
        /// its delegate is gone) and made anew on their next use, as in a process of their own.
        /// </summary>
        private static void ResetQueueAndMessages(bool afterRun)
        {
            PrintQueueManager.Instance.WaitExit_ThreadPrintQueue(20000);
            Instance(typeof(PrintQueueManager)).SetValue(null, null);
            if (!afterRun)
            {
                return;
            }
            if (Instance(typeof(MsgProcessor)).GetValue(null) != null)
            {
                MsgProcessor.UnInitialize();
                Instance(typeof(MsgProcessor)).SetValue(null, null);
            }
            if (Instance(typeof(LCDMsgProcessor)).GetValue(null) != null)
            {
                LCDMsgProcessor.UnInitialize();
                Instance(typeof(LCDMsgProcessor)).SetValue(null, null);
            }
            MainFormParam.MainForm = null;
        }

        private static FieldInfo Instance(Type singleton)
        {
            return singleton.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
        }
    }

    /// <summary> Runs the tests of a class in the order they are written. </summary>
    public class DeclarationOrderer : ITestCaseOrderer
    {
        public System.Collections.Generic.IEnumerable<TTestCase> OrderTestCases<TTestCase>(System.Collections.Generic.IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
        }
    }

    /// <summary>
    /// Each run starts from a clean configuration: before the first test, the settings that the
    /// programs and the printer stand-ins wrote in an earlier run under the AssemblyData of the
    /// program folder (Application.StartupPath, the test host's) are removed.
    /// </summary>
    public class CleanConfigurationFramework : XunitTestFramework
    {
        public CleanConfigurationFramework(IMessageSink messageSink) : base(messageSink)
        {
            string dir = Path.Combine(Application.StartupPath, "AssemblyData");
            if (Application.StartupPath != AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) && Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
