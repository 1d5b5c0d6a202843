/*
 * Tests that JobListControl mirrors JobElementListManager. Rows appear as jobs are added, the
 * status cell follows a job's printing state, and a row goes away when its job is removed. The
 * setup is the same as in the job element list tests: a per-test temp folder, native job
 * information for each file, and a manager emptied before and after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.UI.JobList;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.JobList
{
    /// <summary>
    /// The job list of the main window, fed by the job element list as the toolbar and the print
    /// queue feed it.
    /// </summary>
    public class JobListControlTests : IDisposable
    {
        /// <summary>
        /// Index of the status cell among a row's 12 subitems.
        /// </summary>
        private const int StatusColumn = 8;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "joblistui_" + Guid.NewGuid().ToString("N"));
        private readonly JobElementListManager _manager = JobElementListManager.Instance;

        public JobListControlTests()
        {
            Directory.CreateDirectory(_dir);
            _manager.SelectedJobElement = null;
            _manager.RemoveAllJobElement();
        }

        public void Dispose()
        {
            _manager.SelectedJobElement = null;
            _manager.RemoveAllJobElement();
            Directory.Delete(_dir, true);
        }

        private PrintJobElement NewJob(string name)
        {
            string path = Path.Combine(_dir, name);
            JobFile.Write(path, 720, 360, 0, 0, 0, 0);
            return new PrintJobElement(UpperConfigDLL.JobInformation_Add(path, false));
        }

        [Fact]
        public void ShowsTheAddedJobsAndTheStateOfTheOnePrinting()
        {
            using (var form = new Form())
            {
                var jobList = new JobListControl { Dock = DockStyle.Fill };
                form.Controls.Add(jobList);
                form.Show();
                Application.DoEvents();

                PrintJobElement first = NewJob("first.prt");
                PrintJobElement second = NewJob("second.prt");
                _manager.AddJobElement(first);
                _manager.AddJobElement(second);
                // DoEvents lets the control handle what the adds caused before the rows are read.
                Application.DoEvents();

                // The collection is live, so later reads of rows see updates and removals.
                ListView.ListViewItemCollection rows = jobList.JobListView.Items;
                Assert.Equal(new[] { "first.prt", "second.prt" }, rows.Cast<ListViewItem>().Select(r => r.Text));
                Assert.Equal(12, rows[0].SubItems.Count);
                // The status text of a job that is not printing, kept for comparison.
                string idle = rows[1].SubItems[StatusColumn].Text;

                // Changing only the state of second should update only its row's status cell, to
                // second.Status.
                second.JobPrintingType = JobPrintingType.Printing;
                Application.DoEvents();

                Assert.Equal(second.Status, rows[1].SubItems[StatusColumn].Text);
                Assert.NotEqual(idle, rows[1].SubItems[StatusColumn].Text);
                // The first row's status is untouched.
                Assert.Equal(idle, rows[0].SubItems[StatusColumn].Text);

                _manager.RemoveJobElement(first);
                Application.DoEvents();
                // Removing first from the manager removes its row, leaving second as the single
                // row.
                Assert.Equal("second.prt", rows.Cast<ListViewItem>().Single().Text);
            }
        }
    }
}
