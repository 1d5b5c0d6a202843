/*
 * Drives the shared printer status, firmware update and ink quantity screens in forms the test
 * makes, while a UiPump runs window messages and answers message boxes. Each test shows a screen,
 * acts through its controls or the native calls, then polls with UiPump.WaitFor for the text,
 * progress or button states the screen settles into. Firmware and job files are written into a
 * temporary folder that each test instance makes and deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Common.FWUpdate;
using Pelvilia.Pcs.UI.Common.StatusManager;
using Pelvilia.Pcs.UI.Common.Tools.InkQuantity;
using Xunit;

namespace Pelvilia.Tests.UICommon
{
    /// <summary>
    /// The shared screens of part 011 as the main windows and the tools menu show them, over the
    /// native stand-ins.
    /// </summary>
    public class SharedScreenTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test its own folder, since xUnit builds one instance
        /// per test, and Dispose deletes the folder with all it holds.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sharedscreens_" + Guid.NewGuid().ToString("N"));

        public SharedScreenTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string NewFile(string name)
        {
            string path = Path.Combine(_dir, name);
            // The update screen needs only a file that exists; these tests never check its four
            // bytes.
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4 });
            return path;
        }

        /// <summary>
        /// The expected text follows the UI language read at each call, so it matches whatever
        /// language the configuration holds.
        /// </summary>
        private static string UpdateText(EUpdateFWMsgIdType id)
        {
            return FirstConfigDLL.LanguageType_Get() == ELanguageType.Chinese_Simplified
                ? StaticHelper_Pcs.Enum2Chn_UpdateFWMsgIdType(id)
                : id.ToString();
        }
        private static string StatusText(EPrinterStatus status)
        {
            // The control names a status by its enum name, in Chinese when the UI is Chinese.
            return FirstConfigDLL.LanguageType_Get() == ELanguageType.Chinese_Simplified
                ? StaticHelper_Pcs.PrinterStatusType_ToChinese(status)
                : status.ToString();
        }

        [Fact]
        public void ThePrinterStatusControlFollowsTheStatusTheBoardPosts()
        {
            using (var pump = new UiPump())
            using (var form = new Form())
            {
                // Waits out any print still running on the board, so the label is seeded with a
                // status other than Printing and the print begun below brings a change the label
                // must follow.
                Assert.True(UiPump.WaitFor(() => PrinterStatusDLL.PrinterStatus_Get() != EPrinterStatus.Printing));
                var control = new PrinterStatusControl();
                form.Controls.Add(control);
                form.Show();
                // Single throws unless the control holds exactly one direct Label, which fixes
                // which text the test reads.
                Label status = control.Controls.OfType<Label>().Single();
                // On Load the label is seeded from the status the board has now.
                EPrinterStatus before = PrinterStatusDLL.PrinterStatus_Get();
                // The label's current text is the failure message, so a mismatch shows what was
                // displayed.
                Assert.True(UiPump.WaitFor(() => status.Text == StatusText(before)), status.Text);

                // A print on the board: it posts Printing, its progress, then Ready.
                string printing = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printing) + ":";
                Assert.True(DataProcessInterfaceDLL.Print_Begin(EPrintType.Pattern_CheckNozzle, IntPtr.Zero));
                Assert.True(UiPump.WaitFor(() => status.Text.StartsWith(printing)), status.Text);
                Assert.True(UiPump.WaitFor(() => status.Text == StatusText(EPrinterStatus.Ready)), status.Text);
                DataProcessInterfaceDLL.Print_End();
                Assert.Empty(pump.MessageBoxTexts);
            }
        }

        [Fact]
        public void TheFirmwareUpdateFormUpdatesTheBoardOfTheFileChosenAndShowsItsProgress()
        {
            using (var pump = new UiPump())
            using (var form = new FWUpdateForm())
            {
                form.Show();
                FWUpdateControl update = form.FWUpdateControl;
                update.FWFile_TextBox.Text = NewFile("main.fw");

                // PerformClick runs the handler on this thread before returning, so the button
                // states checked next are the ones the handler set.
                update.StartUpdate_Button.PerformClick();
                // Started: no second start until it is over.
                Assert.False(update.StartUpdate_Button.Enabled);
                Assert.True(update.AbortUpdate_Button.Enabled);
                Assert.True(UiPump.WaitFor(() => update.Status_Control.Text == UpdateText(EUpdateFWMsgIdType.Success)), update.Status_Control.Text);
                Assert.Equal(100, update.Progress_Control.Value);
                // Once the board is done the buttons turn back.
                Assert.True(UiPump.WaitFor(() => update.StartUpdate_Button.Enabled && !update.AbortUpdate_Button.Enabled));
                Assert.Empty(pump.MessageBoxTexts);
                form.Close();
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void AnUpdateOfAFileThatIsNotThereIsRefusedAndNothingStarts()
        {
            using (var pump = new UiPump())
            using (var form = new FWUpdateForm())
            {
                form.Show();
                FWUpdateControl update = form.FWUpdateControl;
                string missing = Path.Combine(_dir, "missing.fw");
                update.FWFile_TextBox.Text = missing;

                // The refusal box is shown modally inside the click handler; the pump's timer
                // ticks within that modal loop and closes it, so its text is already recorded when
                // PerformClick returns.
                update.StartUpdate_Button.PerformClick();

                Assert.Equal(new[] { "File does not exist: " + missing }, pump.MessageBoxTexts);
                Assert.False(UpdateFirmwareDLL.UpdateFirmware_IsRunning());
                Assert.True(update.StartUpdate_Button.Enabled);
                Assert.Equal(string.Empty, update.Status_Control.Text);
            }
        }

        [Fact]
        public void ClosingTheFirmwareFormDuringAnUpdateAsksAndOnlyAYesAbortsIt()
        {
            using (var pump = new UiPump(DialogResult.No))
            using (var form = new FWUpdateForm())
            {
                form.Show();
                FWUpdateControl update = form.FWUpdateControl;
                update.FWFile_TextBox.Text = NewFile("head.fw");
                update.StartUpdate_Button.PerformClick();
                Assert.True(UpdateFirmwareDLL.UpdateFirmware_IsRunning());

                // No: the window stays and the update goes on.
                form.Close();
                // Close raised one confirmation box, and the pump answered it No.
                Assert.Single(pump.MessageBoxTexts);
                Assert.True(form.Visible);

                // Yes: the update is aborted and waited for, then the window closes.
                pump.Answer = DialogResult.Yes;
                form.Close();
                // The second Close asks again; a count of two shows the Yes answered a new box.
                Assert.Equal(2, pump.MessageBoxTexts.Count);
                Assert.False(form.Visible);
                Assert.False(UpdateFirmwareDLL.UpdateFirmware_IsRunning());
            }
        }

        [Fact]
        public void TheInkQuantityFormShowsTheInkOfTheDropsOfTheJob()
        {
            var inkSize = new SInkSize { small_pl = 3, middle_pl = 6, big_pl = 12 };
            // These picolitre sizes are the factors in the expected total below.
            Assert.True(GlobalConfigDLL.ColorDensityParam_InkSize_Set(ref inkSize));
            // 400 x 100 pixels of 2 bits, 100 bytes a line: the first colour's bytes hold each
            // level once (0xE4: 3, 2, 1, 0), the second's a big drop first (0xC0), the third none.
            string job = JobFile.Write(Path.Combine(_dir, "job.prt"), 400, 100, 0xE4, 0xC0, 0x00);
            using (var pump = new UiPump())
            using (var form = new Form_InkQuantityStatistic(job))
            {
                form.Show();
                InkQuantityStatisticControl count = form.InkQuantityMainControl.InkQuantityStatisticControl;
                Assert.False(count.Button_Abort.Enabled);

                count.Button_Start.PerformClick();
                // Waiting for full progress and the buttons turned back means the count has ended
                // before its quantity is read.
                Assert.True(UiPump.WaitFor(() => count.Progress_Control.Value == 100 && count.Button_Start.Enabled && !count.Button_Abort.Enabled));

                // 20000 big, 10000 middle and 10000 small drops times their size in picolitres,
                // shown in millilitres.
                decimal pl = 20000 * 12m + 10000 * 6m + 10000 * 3m;
                // Traced: 100 bytes a line times 100 lines is 10000 bytes a colour. Each 0xE4 byte
                // holds one big, one middle and one small drop, each 0xC0 byte one big, so 20000
                // big, 10000 middle and 10000 small: 240000 + 60000 + 30000 = 330000 pl, or
                // 0.00033 ml after dividing by 10^9.
                Assert.True(UiPump.WaitFor(() => count.InkQuantity_Control.Value == pl / 1000000000m), count.InkQuantity_Control.Value.ToString());
                Assert.Empty(pump.MessageBoxTexts);
            }
        }
    }
}
