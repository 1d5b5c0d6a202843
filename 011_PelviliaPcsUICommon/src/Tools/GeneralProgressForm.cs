/*
 * Fixed-size dialog without minimize or maximize boxes that opens centered on its parent and hosts
 * one GeneralProgressControl. The two flags are passed through to that control, and they decide
 * which of its bars are laid out. Progress updates come from the inner control itself, so the form
 * only provides the frame and size.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    public class GeneralProgressForm : Form
    {
        private GeneralProgressControl _generalProgressControl;

        private bool _show_ProgressBar_Sub;
        private bool _show_ProgressBar_Main;

        private IContainer components;

        public GeneralProgressForm(bool show_ProgressBar_Main, bool show_ProgressBar_Sub)
        {
            InitializeComponent();

            // These must be set before Initialize. Intialize_Layout reads GeneralProgressControl,
            // whose getter builds the control from these flags. If the layout ran first, both
            // flags would still be false and no bar would be registered.
            Show_ProgressBar_Main = show_ProgressBar_Main;
            Show_ProgressBar_Sub = show_ProgressBar_Sub;

            Initialize();
        }

        private void Initialize()
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;

            Intialize_Layout();
        }

        private void Intialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 1);
            {
                // There is an 8-pixel margin on all sides and 4-pixel spacing, both included in
                // the preferred size below.
                gLayout.SetMargins(8, 8, 8, 8);
                gLayout.SetSpacing(4, 4);
            }
            {
                GridData data = new GridData(this.GeneralProgressControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
            this.Size = gLayout.PreferredContainerSize;
        }
        public GeneralProgressControl GeneralProgressControl
        {
            get
            {
                if(_generalProgressControl == null)
                {
                    _generalProgressControl = new GeneralProgressControl(this.Show_ProgressBar_Main, this.Show_ProgressBar_Sub);
                    // The control's own Size came from its layout, so this assignment replaces
                    // only its width, with 300, before the form measures it.
                    _generalProgressControl.Width = 300;
                }
                return _generalProgressControl;
            }
        }

        /// <summary>
        /// This is read only when the inner control is first created. Changing it afterwards does
        /// not affect that control.
        /// </summary>
        public bool Show_ProgressBar_Sub
        {
            get
            {
                return _show_ProgressBar_Sub;
            }
            set
            {
                _show_ProgressBar_Sub = value;
            }
        }
        public bool Show_ProgressBar_Main
        {
            get
            {
                return _show_ProgressBar_Main;
            }
            set
            {
                _show_ProgressBar_Main = value;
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GeneralProgressForm";
        }
    }
}
