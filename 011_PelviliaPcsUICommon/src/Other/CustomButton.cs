/*
 * A Windows Forms button that adds nothing beyond running its designer initialization.
 */
using System.Windows.Forms;

using Pelvilia.Common.Timer;

namespace Pelvilia.Pcs.UI.Common.Other
{
    public partial class CustomButton : System.Windows.Forms.Button
    {
        public CustomButton()
        {
            InitializeComponent();

        }
    }
}
