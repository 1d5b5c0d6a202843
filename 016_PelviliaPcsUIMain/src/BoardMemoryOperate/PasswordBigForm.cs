using System.Windows.Forms;

namespace Pelvilia.Pcs.BoardMemoryOperate.Password.Big
{
    /// <summary>
    /// Window of the test menu's "big" password entry (Menu_Test.menuPasswordBig_Click, which no
    /// menu item calls). It holds no password logic.
    /// </summary>
    public class PasswordBigForm : Form
    {
        public PasswordBigForm()
        {
            this.Text = "PasswordBigForm";
        }
    }
}
