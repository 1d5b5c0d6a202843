/*
 * Runs the whole main program once and drives it as a user would: toolbar clicks sent as mouse
 * messages, file dialogs answered by typing into them, job rows selected, menu items clicked.
 * MainProgramRun is the shared fixture. It makes a temporary folder for job files, starts the
 * program and creates a UiPump on the program's thread to collect message box texts. Control
 * access goes through Run.Call or Run.Post so it runs on the window's thread, and WaitFor polls
 * for steps that finish later. The tests share the job list, print history and printer state, and
 * the last one makes the program exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.ConfigFile;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Common.Tools;
using Pelvilia.Pcs.UI.Config.Job;
using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.UI.JobList;
using Pelvilia.Pcs.UI.Main.CustomControl;
using Pelvilia.Pcs.UI.Main.Toolbar;
using Pelvilia.Pcs.UI.Main.Tools;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.Main
{
    /// <summary>
    /// The main program started as its Program starts it, once for these tests, over the native
    /// stand-ins; the tests run in the order written, the last one ends the program.
    /// </summary>
    public sealed class MainProgramRun : IDisposable
    {
        internal readonly ProgramRun Run;
        /// <summary>
        /// The GUID keeps each run's files apart; Dispose deletes the folder with everything in it.
        /// </summary>
        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "mainprogram_" + Guid.NewGuid().ToString("N"));
        internal UiPump Pump;

        public MainProgramRun()
        {
            Directory.CreateDirectory(Dir);
            Run = new ProgramRun("AT.MainAppForm.exe");
            // Window is null when the program did not reach its main window. The pump is then
            // skipped, and the test class constructor fails every test on its checks.
            if (Run.Window != null)
            {
                // Made inside Call so the pump is created on the program's UI thread rather than
                // the test thread.
                Run.Call(() => Pump = new UiPump());
            }
        }

        public void Dispose()
        {
            // After the time-used-up test the program has already exited, so its job list is only
            // cleared while it still runs.
            if (!Run.HasExited)
            {
                Run.Call(() => JobElementListManager.Instance.RemoveAllJobElement());
            }
            Run.Dispose();
            // The true argument deletes the folder recursively, including the job files the tests
            // wrote.
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Declaration order matters because later tests rely on the printer state earlier ones leave
    /// and the last test closes the window the others use.
    /// </summary>
    [TestCaseOrderer("Pelvilia.Tests.Main.DeclarationOrderer", "Pelvilia.Tests")]
    public class MainProgramTests : IClassFixture<MainProgramRun>
    {
        /// <summary> CommonMessage's CM_PostMessage (the program posts through it too: BidirectionCorrectionControl,
        /// StepCorrectionControl, HeadIndexControl): a message as the board posts it. </summary>
        [DllImport("libstub_CommonMessage.so", EntryPoint = "CM_PostMessage", CallingConvention = CallingConvention.Cdecl)]
        private static extern byte CM_PostMessage(int messageId, IntPtr messageBuffer, int messageBufferLen);

        private readonly MainProgramRun _program;
        private readonly ProgramRun _run;

        /// <summary>
        /// xUnit hands the one fixture to every test's new class instance, so a failed start fails
        /// each test here at once.
        /// </summary>
        public MainProgramTests(MainProgramRun program)
        {
            _program = program;
            _run = program.Run;
            Assert.Null(_run.Error);
            Assert.NotNull(_run.Window);
        }

        private ToolbarCollection Toolbar
        {
            get { return ToolbarCollection.Instance; }
        }

        private List<string> JobNames()
        {
            return _run.Call(() => UiPump.Find<JobListControl>(_run.Window).JobListView.Items.Cast<ListViewItem>().Select(i => i.Text).ToList());
        }

        /// <summary> The jobs of the job list's rows; called on the window's thread. </summary>
        private List<PrintJobElement> Jobs()
        {
            // Makes no thread switch itself; callers invoke it inside _run.Call or _run.WaitFor.
            return UiPump.Find<JobListControl>(_run.Window).JobListView.Items.Cast<ListViewItem>().Select(i => (PrintJobElement)i.Tag).ToList();
        }

        /// <summary> The text of the job's row in the given column of the job list. </summary>
        private string RowText(PrintJobElement job, int column)
        {
            // Rows are matched by the job held in their Tag, so Single fails if the job is missing
            // or listed twice.
            return _run.Call(() => UiPump.Find<JobListControl>(_run.Window).JobListView.Items.Cast<ListViewItem>().Single(i => i.Tag == job).SubItems[column].Text);
        }

        private List<string> MessageBoxTexts()
        {
            // ToList takes a snapshot on the window's thread, so the test never reads the live
            // list while the program adds to it.
            return _run.Call(() => _program.Pump.MessageBoxTexts.ToList());
        }

        /// <summary> A left click as Windows sends it, on the window's thread; the click returns at once. </summary>
        private void Click(Control control)
        {
            // A disabled control would ignore the click, and the test would only fail later on a
            // timeout.
            Assert.True(_run.WaitFor(() => control.Enabled), "not enabled");
            // Post queues the click and returns, so a click that opens a modal dialog, such as Add
            // Job, does not block the test that has to answer that dialog.
            _run.Post(() =>
            {
                // lParam packs the point with y in the high word and x in the low word. For
                // example, a 100 x 40 control gives (20 << 16) | 50, its centre.
                IntPtr point = (IntPtr)((control.Height / 2 << 16) | (control.Width / 2));
                // 0x0201 is WM_LBUTTONDOWN with MK_LBUTTON in wParam, and 0x0202 below is
                // WM_LBUTTONUP. Delivering both through WindowTarget runs the control's own
                // message handling, which raises Click as a real press and release would.
                Message down = Message.Create(control.Handle, 0x0201, (IntPtr)1, point);
                control.WindowTarget.OnMessage(ref down);
                Message up = Message.Create(control.Handle, 0x0202, IntPtr.Zero, point);
                control.WindowTarget.OnMessage(ref up);
            });
        }

        /// <summary> Answers the open-file dialog the program shows with the files, as a user types them. </summary>
        private void ChooseFiles(params string[] files)
        {
            // The dialog form is a nested type of CommonDialog, so it is matched by full type
            // name. WaitForForm gives null if none opens, which the next line catches.
            Form dialog = _run.WaitForForm(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
            Assert.NotNull(dialog);
            _run.Call(() =>
            {
                List<Control> all = AllControls(dialog).ToList();
                // The file name box is the one editable plain ComboBox. Several files are typed
                // each in quotes and separated by spaces, as in "a.prn" "b.prt"; a single file is
                // typed as is.
                all.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text =
                    files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
                // Found by the caption Open, so this relies on the dialog's English text.
                all.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
        }

        private static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Writes a job file of the given pixel size into the run's folder and returns its path.
        /// </summary>
        private string NewJobFile(string name, int width = 720, int height = 360)
        {
            return JobFile.Write(Path.Combine(_program.Dir, name), width, height, 0, 0, 0, 0);
        }

        /// <summary> Adds the files through the toolbar's Add Job button and its file dialog. </summary>
        private List<PrintJobElement> AddJobs(params string[] files)
        {
            Click(Toolbar.Button_AddJob);
            ChooseFiles(files);
            // Each path is looked up rather than counting rows, so jobs left by earlier tests do
            // not matter.
            Assert.True(_run.WaitFor(() => files.All(f => Jobs().Any(j => j.FileFullPath == f))), "jobs not added");
            // Last picks the newest job for a path, in case the same file was added before.
            return _run.Call(() => files.Select(f => Jobs().Last(j => j.FileFullPath == f)).ToList());
        }

        /// <summary> Selects the job's row in the job list, as a click on it does. </summary>
        private void Select(PrintJobElement job)
        {
            _run.Call(() =>
            {
                ListView view = UiPump.Find<JobListControl>(_run.Window).JobListView;
                // Clearing first leaves only this row selected, which
                // SelectedPreviewElement_Single needs in order to name one job.
                view.SelectedItems.Clear();
                view.Items.Cast<ListViewItem>().Single(i => i.Tag == job).Selected = true;
            });
            // Waiting until the toolbar follows the selection makes the next toolbar click act on
            // this job.
            Assert.True(_run.WaitFor(() => Toolbar.SelectedPreviewElement_Single == job), "not selected");
        }

        [Fact]
        public void TheStartReachesTheMainWindowWithItsJobListAndToolbar()
        {
            Assert.IsType<AT.MainAppForm.MainForm>(_run.Window);
            Assert.Same(_run.Window, MainFormParam.MainForm);
            Assert.True(_run.Call(() => _run.Window.Visible));
            Assert.True(_run.WaitFor(() => _run.Window.Text.StartsWith(GlobalConfigDLL.PrinterName_Get() + "_X")), "title");
            Assert.NotNull(_run.Call(() => UiPump.Find<JobListControl>(_run.Window)));
            Assert.True(_run.Call(() => Toolbar.Button_AddJob.FindForm() == _run.Window && Toolbar.Button_AddJob.Visible));
            // The scan mode check below is only meaningful once the printer reports Ready.
            Assert.True(_run.WaitFor(() => Toolbar.PrinterStatusType == EPrinterStatus.Ready), "printer not ready");
            // With no job chosen, the ready printer leaves the scan mode locked.
            Assert.Null(Toolbar.SelectedPreviewElement_Single);
            Assert.False(_run.Call(() => UiPump.Find<PrintDirectionControl>(_run.Window).ScanModeControl.Enabled));
        }

        [Fact]
        public void TwoJobsAddedThroughTheToolbarShowTheirSizesAndChangesAFileThatIsNoJobIsSkippedAndTheOneRemovedGoes()
        {
            string first = NewJobFile("first.prn", 720, 360);
            string second = NewJobFile("second.prt", 1440, 1800);
            string noJob = Path.Combine(_program.Dir, "nojob.prn");
            File.WriteAllBytes(noJob, new byte[64]);
            // Read before adding, so the counts below are compared against it rather than assuming
            // an empty list.
            int nativeCount = UpperConfigDLL.JobInformation_Count_Get();

            Click(Toolbar.Button_AddJob);
            // The 64 zero bytes of nojob.prn do not form a job, so only two of the three chosen
            // files should become jobs, with no message box.
            ChooseFiles(first, noJob, second);
            Assert.True(_run.WaitFor(() => Jobs().Count(j => j.FileFullPath == first || j.FileFullPath == second) == 2), "jobs not added");
            // Skip keeps the last two rows, the jobs just added, since earlier tests may have left
            // others.
            List<PrintJobElement> jobs = _run.Call(() => Jobs().Skip(Jobs().Count - 2).ToList());

            Assert.Equal(new[] { "first.prn", "second.prt" }, JobNames().Skip(JobNames().Count - 2));
            Assert.DoesNotContain("nojob.prn", JobNames());
            Assert.Equal(nativeCount + 2, UpperConfigDLL.JobInformation_Count_Get());
            // 720 x 360 and 1440 x 1800 pixels at 720 dpi, in the list's length unit.
            Func<float, float, string> size = (w, h) => LengthUnitHelper.Millimeter_2_CurrentUnitValue(w).ToString("0.00") + " x " + LengthUnitHelper.Millimeter_2_CurrentUnitValue(h).ToString("0.00");
            // At 720 dpi, 720 px is 1 in, 25.4 mm, and 1800 px is 2.5 in, 63.5 mm. Column 1 holds
            // the size.
            Assert.Equal(new[] { size(25.4f, 12.7f), size(50.8f, 63.5f) }, _run.Call(() => UiPump.Find<JobListControl>(_run.Window).JobListView.Items
                .Cast<ListViewItem>().Where(i => jobs.Contains((PrintJobElement)i.Tag)).Select(i => i.SubItems[1].Text).ToList()));
            Assert.Empty(MessageBoxTexts());

            Select(jobs[0]);
            Click(Toolbar.Button_RemoveJob);

            Assert.True(_run.WaitFor(() => !Jobs().Contains(jobs[0])), "not removed");
            Assert.DoesNotContain("first.prn", JobNames());
            Assert.Contains("second.prt", JobNames());
            // Removing a job also removes its native job record, one fewer than after adding.
            Assert.Equal(nativeCount + 1, UpperConfigDLL.JobInformation_Count_Get());

            // The copies changed in the job's properties show in its row once they close, and so
            // does a pass number chosen in the settings strip.
            Select(jobs[1]);
            // Posted because the menu item opens the properties form, which the test then finds
            // and drives.
            _run.Post(() => JobListControlManager.Instance.ContextMenuManager.Menu_Property.PerformClick());
            JobPropertyForm properties = (JobPropertyForm)_run.WaitForForm(f => f is JobPropertyForm);
            Assert.NotNull(properties);
            NumericUpDown xCopies = _run.Call(() => UiPump.Find<NumericUpDown>(UiPump.Find<CopyConfigControl>(properties)));
            Assert.True(_run.WaitFor(() => xCopies.Enabled), "properties not enabled");
            _run.Call(() => xCopies.Value = 3);
            Click(properties.Button_Close);
            Assert.True(_run.WaitFor(() => !properties.Visible), "properties not closed");
            // The job's copy count is checked directly after closing, and the row's column 5 is
            // then polled until the list shows it.
            Assert.Equal(3, jobs[1].CopyConfig.xCopyCount);
            Assert.True(_run.WaitFor(() => RowText(jobs[1], 5) == "3"), "copies not in the row");

            ComboBox passNum = _run.Call(() => UiPump.Find<ComboBox>(UiPump.Find<PassNumControl>(_run.Window)));
            Assert.True(_run.WaitFor(() => passNum.Enabled && passNum.Items.Count > 1), "no pass numbers");
            // The last pass number offered is chosen and must differ from the job's current one,
            // or the check below would pass without any change.
            int chosen = _run.Call(() => (int)passNum.Items[passNum.Items.Count - 1]);
            Assert.NotEqual(chosen, jobs[1].PassNum);
            _run.Call(() => passNum.SelectedItem = chosen);
            Assert.Equal(chosen, jobs[1].PassNum);
            Assert.True(_run.WaitFor(() => RowText(jobs[1], 3) == chosen.ToString()), "pass number not in the row");
        }

        [Fact]
        public void APrintStartedFromTheToolbarEndsWithTheJobDone()
        {
            PrintJobElement job = AddJobs(NewJobFile("printed.prn")).Single();
            int recordCount = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            Select(job);
            // The job information gives the job's 12.7 mm in metres, none of it printed yet.
            JobInfoControl_MultipleControl info = _run.Call(() => UiPump.Find<JobInfoControl_MultipleControl>(_run.Window));
            // 12.7 mm is 0.0127 m, shown as 0.01, with nothing printed yet; ControlList[2] is the
            // length field.
            string length = "0 / 0.01 " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Meter);
            Assert.True(_run.WaitFor(() => info.ControlList[2].Text == length), "length not in metres");
            Assert.True(_run.WaitFor(() => UiPump.Find<PrintDirectionControl>(_run.Window).ScanModeControl.Enabled), "scan mode locked");

            Click(Toolbar.Button_PrintJob);

            Assert.True(_run.WaitFor(() => job.IsPrinted, 30000), "not printed");
            Assert.True(_run.WaitFor(() => GlobalConfigDLL.PrintHistory_RecordCount_Get() == recordCount + 1));
            // The new record sits at index recordCount, the count before printing, so history
            // indexes start at 0.
            Assert.Equal(job.FileFullPath, GlobalConfigDLL.PrintHistory_Property_JobFullPath_Get(recordCount));
            Assert.False(GlobalConfigDLL.PrintHistory_Property_Cancelled_Get(recordCount));
            Assert.True(_run.WaitFor(() => Toolbar.PrinterStatusType == EPrinterStatus.Ready), "printer not ready again");
            Assert.Empty(MessageBoxTexts());
        }

        [Fact]
        public void SettingsOfAnotherHeadBoardTypeAreRefusedByTheOptionMenuImportAndTheBoardsAreTaken()
        {
            // Settings live in a folder per head board type and printer sub-type under the
            // program's startup path.
            string settingDir = Path.Combine(Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get();
            string zAxisFile = Path.Combine(settingDir, "ZAxisParam.xml");
            string package = Path.Combine(_program.Dir, "other_board.Dat");
            Directory.CreateDirectory(settingDir);
            // The file's previous text, or null when it did not exist, is put back in finally.
            string before = File.Exists(zAxisFile) ? File.ReadAllText(zAxisFile) : null;
            try
            {
                File.WriteAllText(zAxisFile, "<z>exported</z>");
                new SettingImportExport().SettingExport(package, false);
                // The package is also written to the board, so the board holds the settings marked
                // exported. The local file then reads here, which shows below which source an
                // import took.
                Assert.True(Command_CommonDLL.ConfigData_Write(File.ReadAllBytes(package), 10000, IntPtr.Zero));
                File.WriteAllText(zAxisFile, "<z>here</z>");
                // The head board type is the second Int32 of the package's version block.
                using (FileStream fs = new FileStream(package, FileMode.Open, FileAccess.Write))
                {
                    fs.Position = 4;
                    // Writing the board's own type plus one makes the package claim a board type
                    // that differs from the board's.
                    new BinaryWriter(fs).Write((int)Command_CommonDLL.HeadBoardType_Get() + 1);
                }
                // Messages shown before the import are counted, so the index of the new message is
                // known.
                int shown = MessageBoxTexts().Count;

                List<ToolStripMenuItem> option = _run.Call(() => UiPump.Find<MenuStrip>(_run.Window).Items.OfType<ToolStripMenuItem>()
                    .Single(m => m.Text == FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Option)).DropDownItems.OfType<ToolStripMenuItem>().ToList());
                // Items are taken by position in the Option menu: index 0 imports a file, and
                // index 2 below imports from the board.
                ToolStripMenuItem import = option[0];
                _run.Post(() => import.PerformClick());
                ChooseFiles(package);

                Assert.True(_run.WaitFor(() => _program.Pump.MessageBoxTexts.Count > shown), "no message");
                Assert.StartsWith("HeadBoardType mismatch", MessageBoxTexts()[shown]);
                // The local file still reads here, so the refused package wrote nothing.
                Assert.Equal("<z>here</z>", File.ReadAllText(zAxisFile));
                // The pause lets any further message appear, and the count check then proves the
                // refusal showed exactly one.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(shown + 1, MessageBoxTexts().Count);

                // The settings of this type, which the board holds, are taken by the import from the
                // board into the Temp folder the program ships; its progress window is closed when
                // the import is over.
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, @"AssemblyData\Temp"));
                ToolStripMenuItem fromBoard = option[2];
                _run.Post(() => fromBoard.PerformClick());
                Assert.True(_run.WaitFor(() => _program.Pump.MessageBoxTexts.Count > shown + 1), "no restart message");
                // The expected restart prompt is built from the same three localized words the
                // program joins.
                Assert.Equal(LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Please),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Restart), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Application) }), MessageBoxTexts()[shown + 1]);
                // The file now holds the exported content again, which came from the board.
                Assert.Equal("<z>exported</z>", File.ReadAllText(zAxisFile));
                Assert.True(_run.WaitFor(() => !Application.OpenForms.OfType<GeneralProgressForm>().Any()), "progress window not closed");
            }
            finally
            {
                // Restores the zAxisFile's text from before the test, or deletes the file when it
                // did not exist before.
                if (before == null) File.Delete(zAxisFile); else File.WriteAllText(zAxisFile, before);
            }
        }

        [Fact]
        public void TheTimeUsedUpMessageCancelsTheJobsAndClosesTheWindow()
        {
            PrintJobElement job = AddJobs(NewJobFile("expired.prn")).Single();
            int recordCount = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            Select(job);
            Click(Toolbar.Button_PrintJob);
            // The message must arrive during a print, so that the program has a running job to
            // cancel.
            Assert.True(_run.WaitFor(() => PrinterStatusDLL.PrinterStatus_IsPrinting(), 20000), "not printing");
            int shown = MessageBoxTexts().Count;
            // The fixture's pump is kept locally, because after the exit it can no longer be
            // reached through the program's thread.
            UiPump pump = _program.Pump;

            // The message carries no data, so a null buffer and zero length are posted.
            CM_PostMessage((int)EMessageIdType.AvailableTimeUsedUp, IntPtr.Zero, 0);

            Assert.True(_run.WaitExit(30000), "window not closed");
            Assert.Null(_run.Error);
            // Read directly from the pump rather than through MessageBoxTexts(), since that calls
            // onto a window thread that has ended.
            Assert.Equal(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._21), pump.MessageBoxTexts[shown]);
            Assert.True(UiPump.WaitFor(() => GlobalConfigDLL.PrintHistory_RecordCount_Get() == recordCount + 1, 5000));
            // The printing job is recorded in the history as cancelled, at the index that was free
            // before printing.
            Assert.True(GlobalConfigDLL.PrintHistory_Property_Cancelled_Get(recordCount));
            Assert.True(_run.Window.IsDisposed);
        }
    }
}
