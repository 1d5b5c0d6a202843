using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Main.Print
{
    /// <summary>
    /// Waits for the external print-start signal (MainForm, PrintStartSignal stage 1).
    /// </summary>
    public class PrintStartSignalWaitForm : SignalWaitForm
    {
        public PrintStartSignalWaitForm()
            : base(EMessageIdType.PrintStartSignal, "Waiting for the print start signal ...")
        {
        }
    }
}
