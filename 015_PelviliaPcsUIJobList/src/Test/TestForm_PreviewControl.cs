/*
 * Hosts one PreviewControl for a fresh PrintJobElement, filling the form, to try the control on
 * its own; each click on the preview flips the element's Selected flag.
 */
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.UI.JobList.Test
{
    public partial class TestForm_PreviewControl : Form
    {
        private PrintJobElement m_previewElement = new PrintJobElement();
        public TestForm_PreviewControl()
        {
            InitializeComponent();
            Intialize();
        }

        private void Intialize()
        {
            PreviewControl PC = new PreviewControl(m_previewElement, true);
            PC.Dock = DockStyle.Fill;
            PC.Event_Click += previewControl_Event_Click;
            this.Controls.Add(PC);

        }

        private void previewControl_Event_Click(object sender, PreviewControlClickArgs e)
        {
            // The click arguments are not used; every click flips the flag, whatever modifier keys
            // are held.
            m_previewElement.Selected = !m_previewElement.Selected;
        }
    }
}
