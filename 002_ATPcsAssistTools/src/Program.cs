using System;
using System.Windows.Forms;
using log4net.Config;
using Pelvilia.Pcs.UI.Main.Tools;

namespace AT.Pcs.AssistTools
{
    static class Program
    {
        /// <summary>
        /// PrepareStartForm initializes the native DLLs and waits for the printer (or the user's
        /// choice of the demo); the main window runs only when both its flags say so.
        /// </summary>
        [STAThread]
        static void Main()
        {
            BasicConfigurator.Configure();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (PrepareStartForm prepareStartForm = new PrepareStartForm())
            {
                prepareStartForm.ShowDialog();
                if (!prepareStartForm.IsInitCompleted || !prepareStartForm.IsCanRunApp)
                {
                    return;
                }
            }

            Application.Run(new MainForm());
        }
    }
}
