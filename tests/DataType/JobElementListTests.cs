/*
 * Tests that the shared JobElementListManager adds, selects and removes print jobs with the
 * matching events, and that it reloads the stored job list from the config file. Each job is made
 * by writing a job file into a per-test temp folder and registering it in the native job
 * information list. The resulting pointer is wrapped in a PrintJobElement. The constructor and
 * Dispose clear the selection and empty the manager, so every test meets an empty list. Dispose
 * also deletes the folder together with the job files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.InitializeNative;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.DataType
{
    public class JobElementListTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form makes the folder name unique, so test instances never share job
        /// files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "joblist_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Instance is a process-wide singleton, so jobs, selection and event handlers outlive a
        /// test unless they are undone here and in Dispose.
        /// </summary>
        private readonly JobElementListManager _manager = JobElementListManager.Instance;

        public JobElementListTests()
        {
            Directory.CreateDirectory(_dir);
            // The selection is cleared before the list is emptied, so each test starts with no
            // jobs and no selection.
            _manager.SelectedJobElement = null;
            _manager.RemoveAllJobElement();
        }

        public void Dispose()
        {
            _manager.SelectedJobElement = null;
            _manager.RemoveAllJobElement();
            // Deleting recursively also removes the job files that NewJob wrote.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A job as the toolbar's add-job makes it: the native job information of a file.
        /// </summary>
        private PrintJobElement NewJob(string name)
        {
            string path = Path.Combine(_dir, name);
            JobFile.Write(path, 720, 360, 0, 0, 0, 0);
            return new PrintJobElement(UpperConfigDLL.JobInformation_Add(path, false));
        }

        [Fact]
        public void AddsSelectsAndRemovesJobs()
        {
            var added = new List<PrintJobElement>();
            var removed = new List<PrintJobElement>();
            var selections = new List<List<PrintJobElement>>();
            // The handlers are kept in locals so that the finally block can remove exactly these
            // delegates from the singleton.
            EventHandler<PrintJobElementArgs> onAdd = (s, e) => added.Add(e.PrintJobElement);
            EventHandler<PrintJobElementArgs> onRemove = (s, e) => removed.Add(e.PrintJobElement);
            EventHandler<SelectedJobElementChangedArgs> onSelect = (s, e) => selections.Add(e.SelectedJobElement);
            _manager.Event_AddElement += onAdd;
            _manager.Event_RemoveElement += onRemove;
            _manager.Event_SelectedJobElementChanged += onSelect;
            try
            {
                // This baseline is taken before NewJob registers two native entries. Adding to the
                // manager does not change the native count, but removing from it does: baseline +2
                // after NewJob, +1 after removing first, +0 after RemoveAll.
                int nativeCount = UpperConfigDLL.JobInformation_Count_Get();
                PrintJobElement first = NewJob("first.prt");
                PrintJobElement second = NewJob("second.prt");

                _manager.AddJobElement(first);
                _manager.AddJobElement(second);
                // A null job is ignored: the count stays 2 and no add event is raised.
                _manager.AddJobElement(null);
                Assert.Equal(2, _manager.GetAllJobElementCount());
                Assert.Equal(new[] { first, second }, added);
                Assert.Equal("second.prt", second.Title);

                _manager.SelectedJobElement = second;
                // Selecting the same job again raises no second event, so only one selection is
                // recorded.
                _manager.SelectedJobElement = second;
                Assert.Single(selections);
                Assert.Equal(new[] { second }, selections[0]);

                _manager.RemoveJobElement(first);
                Assert.Equal(1, _manager.GetAllJobElementCount());
                Assert.Equal(new[] { first }, removed);
                Assert.Equal(nativeCount + 1, UpperConfigDLL.JobInformation_Count_Get());

                _manager.SelectedJobElement = null;
                // selections[1] comes from setting the selection to null, which reports an empty
                // list.
                Assert.Empty(selections[1]);
                Assert.Empty(_manager.GetAllSelectedJobElementList());

                _manager.SelectedJobElement = second;
                _manager.RemoveAllJobElement();
                Assert.Empty(_manager.GetAllSelectedJobElementList());
                // selections[2] comes from selecting second; selections[3] shows that
                // RemoveAllJobElement also clears the selection and reports it as empty.
                Assert.Empty(selections[3]);
                Assert.Equal(0, _manager.GetAllJobElementCount());
                Assert.Equal(new[] { first, second }, removed);
                Assert.Equal(nativeCount, UpperConfigDLL.JobInformation_Count_Get());
            }
            finally
            {
                _manager.Event_AddElement -= onAdd;
                _manager.Event_RemoveElement -= onRemove;
                _manager.Event_SelectedJobElementChanged -= onSelect;
            }
        }

        /// <summary>
        /// The jobs that loading from the config file adds, in the order of their add events.
        /// </summary>
        private List<PrintJobElement> LoadAll()
        {
            // Only the add events raised during this one load are collected, because the handler
            // is removed right after.
            var added = new List<PrintJobElement>();
            EventHandler<PrintJobElementArgs> onAdd = (s, e) => added.Add(e.PrintJobElement);
            _manager.Event_AddElement += onAdd;
            try
            {
                _manager.LoadAllElement_FromConfigFile();
            }
            finally
            {
                _manager.Event_AddElement -= onAdd;
            }
            return added;
        }

        [Fact]
        public void LoadingFromTheConfigFileAddsTheStoredJobsInTheirOrder()
        {
            NewJob("a.prt");
            NewJob("b.prt");
            List<PrintJobElement> added = LoadAll();

            // After the load the manager holds as many elements as there are native job
            // information entries.
            Assert.Equal(UpperConfigDLL.JobInformation_Count_Get(), _manager.GetAllJobElementCount());
            // Entries left from other tests may precede these, so only the last two adds are
            // checked, in their creation order.
            Assert.True(added.Count >= 2);
            Assert.Equal("a.prt", added[added.Count - 2].Title);
            Assert.Equal("b.prt", added[added.Count - 1].Title);
        }

        [Fact]
        public void TheSavedJobListComesBackAtTheNextStartWithoutTheJobsWhoseFileIsGone()
        {
            PrintJobElement a = NewJob("a.prt"), b = NewJob("b.prt"), gone = NewJob("gone.prt");
            _manager.AddJobElement(a);
            _manager.AddJobElement(b);
            _manager.AddJobElement(gone);
            b.PassNum = 3;   // saves the list
            // With its file gone, gone.prt should be dropped when the saved list is loaded again.
            File.Delete(Path.Combine(_dir, "gone.prt"));

            Init_NativeALL.Initialize();   // as a start does
            // The list is emptied so that LoadAll reports every job that the load adds back.
            _manager.RemoveAllJobElement();
            List<PrintJobElement> added = LoadAll();

            Assert.Equal(new[] { "a.prt", "b.prt" }, new[] { added[added.Count - 2].Title, added[added.Count - 1].Title });
            // Job a kept the default PassNum of 1, while b brings back the 3 that was saved.
            Assert.Equal(1, added[added.Count - 2].PassNum);
            Assert.Equal(3, added[added.Count - 1].PassNum);
        }
    }
}
