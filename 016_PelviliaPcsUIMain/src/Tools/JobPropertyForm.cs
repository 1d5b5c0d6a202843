/*
 * Shows a JobPropertyControl above a Close button in a fixed-size dialog centred on its owner. The
 * constructor runs InitializeComponent and then Initialize. Initialize sets the localized title
 * and the font, then builds a one-column grid. The grid's first read of each lazy property creates
 * that child control, and the form takes the grid's preferred size. Callers reach the job control
 * through the JobPropertyControl property.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Config.Job;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// 任务属性: shows JobPropertyControl for the selected job (job list context menu, or a
    /// double click on a job). The control writes each change to the job as it is made.
    /// </summary>
    public class JobPropertyForm : Form
    {
        private Button _button_Close;
        private JobPropertyControl _jobPropertyControl;
        private System.ComponentModel.IContainer components = null;

        public JobPropertyForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // The title is two localized words joined by a space, so it follows the current
            // language.
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job) + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Property);
            this.Font = GlobalOption.Instance.Font;
            // This replaces the Font mode that InitializeComponent set just before, so WinForms
            // does not auto-scale the form against the font set above; the grid's computed sizes
            // are used as they are.
            this.AutoScaleMode = AutoScaleMode.None;

            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // One column, so the job control sits above the Close button in the order the GridData
            // objects are created.
            GridLayout gl = new GridLayout(this, 1);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);
            new GridData(JobPropertyControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = gl };
            new GridData(Button_Close, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = gl };
            this.Size = gl.PreferredContainerSize;
        }

        public Button Button_Close
        {
            get
            {
                if (_button_Close == null)
                {
                    _button_Close = new Button();
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);
                    // With DialogResult set, a click on the button closes the form when it is
                    // shown as a modal dialog, without needing a Click handler.
                    _button_Close.DialogResult = DialogResult.OK;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                }
                return _button_Close;
            }
        }

        public JobPropertyControl JobPropertyControl
        {
            get
            {
                if (_jobPropertyControl == null)
                {
                    _jobPropertyControl = new JobPropertyControl();
                }
                return _jobPropertyControl;
            }
        }

        /// <summary>
        /// Child controls are disposed by base.Dispose; components only holds what
        /// InitializeComponent registers.
        /// </summary>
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
