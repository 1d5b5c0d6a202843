/*
 * Adds two records to the native print history, then shows PrintJobHistoryControl and checks row
 * for row what its grid displays. Through the control's private grid manager it then updates one
 * row. It checks that exactly the changed cell is reported and shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.CustomSourceGrid;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.Main.Tools;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.Main
{
    /// <summary>
    /// The print history grid (Help > print history): PrintJobHistoryControl fills its grid through
    /// SourceGridManager from the history records the print queue adds.
    /// </summary>
    public class PrintJobHistoryControlTests
    {
        [Fact]
        public void TheGridShowsTheHistoryRecordsAndReportsACellChangedThroughItsManager()
        {
            // Records are appended, so the count before adding is the zero-based index of the
            // first new record.
            int first = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            Assert.True(GlobalConfigDLL.PrintHistory_Record_Add(@"/jobs/done.prn", 4, false, 1.5f, 2.25f));
            Assert.True(GlobalConfigDLL.PrintHistory_Record_Add(@"/jobs/stopped.prt", 8, true, 0.5f, 0.75f));

            using (var form = new Form())
            {
                var history = new PrintJobHistoryControl { Dock = DockStyle.Fill };
                form.Controls.Add(history);
                form.Show();
                Application.DoEvents();

                DataGridView view = UiPump.Find<DataGridView>(history);
                // The grid lists every history record, earlier ones included.
                Assert.Equal(first + 2, view.RowCount);
                Assert.Equal(6, view.ColumnCount);
                // Returns a grid row's cell values as strings.
                Func<int, string[]> row = r => view.Rows[r].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                // The time column is shown zero-padded as year-month-day hour:minute:second, so
                // month 3 appears as 03.
                string time = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}",
                    GlobalConfigDLL.PrintHistory_Property_PrintTime_Year_Get(first), GlobalConfigDLL.PrintHistory_Property_PrintTime_Month_Get(first),
                    GlobalConfigDLL.PrintHistory_Property_PrintTime_Day_Get(first), GlobalConfigDLL.PrintHistory_Property_PrintTime_Hour_Get(first),
                    GlobalConfigDLL.PrintHistory_Property_PrintTime_Minute_Get(first), GlobalConfigDLL.PrintHistory_Property_PrintTime_Second_Get(first));
                // The file name appears without its folder, Cancelled false appears as "N", and
                // the floats use their default ToString.
                Assert.Equal(new[] { time, "done.prn", "4", "N", 1.5f.ToString(), 2.25f.ToString() }, row(first));
                // Skip(1) leaves out the time column, which is not checked for this record.
                Assert.Equal(new[] { "stopped.prt", "8", "Y", 0.5f.ToString(), 0.75f.ToString() }, row(first + 1).Skip(1));
                // The history is for reading: no column has an editor.
                Assert.True(view.Rows[first].Cells.Cast<DataGridViewCell>().All(c => c.ReadOnly));

                // The manager is private, so it is read through reflection by its field name.
                var manager = (ISourceGridManager)typeof(PrintJobHistoryControl).GetField("_iSourceGridManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history);
                var reported = new List<CellValueChangedArgs>();
                manager.Event_CellValueChanged += (s, e) => reported.Add(e);
                // The row is rewritten with the same values, except Cancelled changes from "Y" to
                // "N". The time cell is copied from the grid so it does not count as a change.
                manager.UpdateRow(first + 1, new RowContentProperty(new List<object> { row(first + 1)[0], "stopped.prt", 8, "N", 0.5f, 0.75f }));

                // Only the one cell whose value differs is reported.
                CellValueChangedArgs change = reported.Single();
                // The reported RowIndex is one above the index passed to UpdateRow.
                Assert.Equal(first + 1 + 1, change.RowIndex);
                // Column 3 holds the Cancelled flag.
                Assert.Equal(3, change.ColIndex);
                Assert.Equal("N", change.NewValue);
                Assert.Equal("N", row(first + 1)[3]);
            }
        }
    }
}
