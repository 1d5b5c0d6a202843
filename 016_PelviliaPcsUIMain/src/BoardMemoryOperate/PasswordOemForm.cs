using System.Windows.Forms;

namespace Pelvilia.Pcs.BoardMemoryOperate.Password.Oem
{
    /// <summary>
    /// Window of the test menu's OEM password entry (Menu_Test.menuPasswordOem_Click, which no
    /// menu item calls). It holds no password logic.
    /// </summary>
    public class PasswordOemForm : Form
    {
        public PasswordOemForm()
        {
            this.Text = "PasswordOemForm";
        }
    }
}
