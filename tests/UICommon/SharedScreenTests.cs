using System;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Common.StatusManager;
using Xunit;

namespace Pelvilia.Tests.UICommon
{
    /// <summary>
    /// The shared screens of part 011 as the main windows and the tools menu show them, over the
    /// native stand-ins.
    /// </summary>
    public class SharedScreenTests
    {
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
                Assert.True(UiPump.WaitFor(() => PrinterStatusDLL.PrinterStatus_Get() != EPrinterStatus.Printing));
                var control = new PrinterStatusControl();
                form.Controls.Add(control);
                form.Show();
                Label status = control.Controls.OfType<Label>().Single();
                // On Load the label is seeded from the status the board has now.
                EPrinterStatus before = PrinterStatusDLL.PrinterStatus_Get();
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
    }
}
