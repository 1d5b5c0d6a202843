/*
 * Fills the control with a split container whose top panel holds the job list shared through
 * JobListControlManager and whose bottom panel holds the shared JobPreview_JobInfo_Control_A
 * instance. The split container is built lazily by its property on first use, which is the call in
 * Initialize_Layout, right after InitializeComponent has created the components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.UI.Main.Tools;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    /// <summary>
    /// Centre of the main window: the job list (through JobListControlManager, which gives it its
    /// context menu) above, the job preview and job information below.
    /// </summary>
    public class CenterControl_Job : UserControl
    {
        private SplitContainer _spliter_Job;
        private IContainer components;

        public CenterControl_Job()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.BackColor = Color.Transparent;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            Spliter_Job.Dock = DockStyle.Fill;
            this.Controls.Add(Spliter_Job);
        }

        /// <summary>
        /// Both parts are shared instances: the job list of JobListControlManager and the preview
        /// and information control of JobPreview_JobInfo_Control_A.
        /// </summary>
        private SplitContainer Spliter_Job
        {
            get
            {
                if (_spliter_Job == null)
                {
                    _spliter_Job = new SplitContainer();
                    // Horizontal orientation stacks the two panels, with Panel1 above and Panel2
                    // below.
                    _spliter_Job.Orientation = Orientation.Horizontal;
                    _spliter_Job.BorderStyle = BorderStyle.Fixed3D;
                    _spliter_Job.BackColor = Color.Transparent;
                    _spliter_Job.SplitterWidth = 3;

                    JobListControl.Dock = DockStyle.Fill;
                    // Adding a control to a new Controls collection removes it from any earlier
                    // parent, so these shared instances can appear in only one place at a time.
                    _spliter_Job.Panel1.Controls.Add(JobListControl);

                    JobPreview_JobInfo_Control.Dock = DockStyle.Fill;
                    _spliter_Job.Panel2.Controls.Add(JobPreview_JobInfo_Control);
                }
                return _spliter_Job;
            }
        }

        public Pelvilia.Pcs.UI.JobList.JobListControl JobListControl
        {
            get
            {
                // Not cached here; each read returns whatever the manager holds at that moment.
                return JobListControlManager.Instance.JobListControl;
            }
        }

        public JobPreview_JobInfo_Control_A JobPreview_JobInfo_Control
        {
            get
            {
                return JobPreview_JobInfo_Control_A.Instance;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls, which include the split container and
            // the two shared instances inside it.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
