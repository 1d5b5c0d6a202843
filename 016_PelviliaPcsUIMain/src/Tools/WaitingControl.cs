/*
 * Places a label centred above a marquee progress bar in a one-column grid and sizes the control
 * to the grid's preferred size. Each child is created on the first read of its property, and the
 * layout code in Initialize makes that first read.
 */
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// 等待: a "Waiting" text over a running marquee bar, for the start-up splash.
    /// </summary>
    public class WaitingControl : UserControl
    {
        private Label _waiting_Label;
        private ProgressBar _waiting_Control;
        private System.ComponentModel.IContainer components = null;

        public WaitingControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            // This overrides the Font mode set by InitializeComponent just before, so the font set
            // above does not trigger WinForms auto-scaling of the grid's sizes.
            this.AutoScaleMode = AutoScaleMode.None;

            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            new GridData(Waiting_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom, true, true) { Layout = gridLayout };
            new GridData(Waiting_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, true) { Layout = gridLayout };
            this.Size = gridLayout.PreferredContainerSize;
        }

        public Label Waiting_Label
        {
            get
            {
                if (_waiting_Label == null)
                {
                    _waiting_Label = new Label();
                    // The text is fixed rather than read from the string resources, so it does not
                    // change with the language.
                    _waiting_Label.Text = "Waiting";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_waiting_Label);
                }
                return _waiting_Label;
            }
        }

        public ProgressBar Waiting_Control
        {
            get
            {
                if (_waiting_Control == null)
                {
                    _waiting_Control = new ProgressBar();
                    // A marquee bar animates without any Value being set, so nothing has to report
                    // progress to it; MarqueeAnimationSpeed is the time between animation updates
                    // in milliseconds.
                    _waiting_Control.Style = ProgressBarStyle.Marquee;
                    _waiting_Control.MarqueeAnimationSpeed = 50;
                    _waiting_Control.Width = 280;
                }
                return _waiting_Control;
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
        }
    }
}
