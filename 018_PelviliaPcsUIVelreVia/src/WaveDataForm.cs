/*
 * Shows a WaveDataControl in a dialog-style window that is centered on its parent, kept out of the
 * taskbar and sized to fit the control.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class WaveDataForm : Form
    {
        private System.ComponentModel.IContainer components;

        public WaveDataForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The client size is read from the control before it is added. Once it is added with
            // Dock Fill it is resized to match the form, so this order makes the form fit the
            // control's own size.
            WaveDataControl.Dock = DockStyle.Fill;
            ClientSize = WaveDataControl.Size;
            
            Controls.Add(WaveDataControl);
        }

        WaveDataControl _waveDataControl;
        public WaveDataControl WaveDataControl
        {
            get
            {
                if (_waveDataControl == null)
                {
                    _waveDataControl = new WaveDataControl();
                }
                return _waveDataControl;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "WaveDataMainForm";
        }
    }
}
