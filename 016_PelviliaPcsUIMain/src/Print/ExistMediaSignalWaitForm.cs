using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Main.Print
{
    /// <summary>
    /// Waits for the media-exist sensor before the print goes on (MainForm, MediaExistSignal stage 1).
    /// </summary>
    public class ExistMediaSignalWaitForm : SignalWaitForm
    {
        public ExistMediaSignalWaitForm()
            : base(EMessageIdType.MediaExistSignal, "Waiting for the media signal ...")
        {
        }
    }
}
