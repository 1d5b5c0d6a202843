/*
 * Builds a two-pane view: a job preview image sits on one side of a splitter and the job
 * information control on the other. The splitter's orientation and position are read from, and
 * written back to, the job info control configuration. Construction runs InitializeComponent and
 * then Initialize, which hooks Load and builds the splitter through lazily created properties;
 * each child control is created once on first read and reused afterward. The Load handler pulls an
 * oversized saved splitter distance back to the middle, a splitter move stores the new distance
 * and panel heights, and the orientation menu items switch and store the orientation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.UI.Common.Other;
using Pelvilia.Pcs.UI.JobList;
using Pelvilia.Pcs.UI.VelreVia;
using Pelvilia.Pcs.UI.MotionTester;
using Pelvilia.Pcs.UI.HeadSetting;
using Pelvilia.Common.UI.CustomControl;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Config.Job;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class JobPreview_JobInfo_Control : UserControl
    {
        #region Singleton

        /// <summary>
        /// Backing field for Instance; stays null until Instance is first read.
        /// </summary>
        static JobPreview_JobInfo_Control _instance;

        #endregion

        /// <summary>
        /// Created on first read of Spliter_JobInfoControl; holds LeftControl in Panel1 and
        /// RightControl in Panel2.
        /// </summary>
        SplitContainer _spliter_JobInfoControl;
        UserControl _rightControl;
        UserControl _leftControl;

        /// <summary>
        /// Only filled by JobInfoControl_Container, which places the logo above the job info
        /// control.
        /// </summary>
        Control _jobInfoControl_Container;
        LogoImage _logoImage;
        JobInfoControl_MultipleControl _jobInfoControl;


        Control _jobPreviewControl_Container;
        ImageControlWithProgress _jobPreviewControl;

        ToolStripMenuItem _vertical_ToolStripMenuItem;
        ToolStripMenuItem _horizontal_ToolStripMenuItem;

        System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Builds the whole control tree in the constructor, so the public child properties read
        /// afterward return controls already placed in the splitter.
        /// </summary>
        public JobPreview_JobInfo_Control()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// Creates one shared instance on first read; the public constructor still allows separate
        /// instances, each with its own child controls.
        /// </summary>
        public static JobPreview_JobInfo_Control Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new JobPreview_JobInfo_Control();
                }
                return _instance;
            }
        }

        void Initialize()
        {
            this.BackColor = Color.Transparent;
            // The stored splitter distance is checked in Load rather than here, because the check
            // uses this control's own Width and Height.
            Load += JobPreview_JobInfo_Control_Load;

            this.SizeChanged += JobPreview_JobInfo_Control_SizeChanged;

            this.Initialize_Layout();
        }

        /// <summary>
        /// Docks the splitter to fill this control, so its size follows the host's.
        /// </summary>
        void Initialize_Layout()
        {
            Control control = CreateControl_JobPreview_JobInfo();
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
        }
  
        private void JobPreview_JobInfo_Control_Load(object sender, EventArgs e)
        {
            // The usable length runs along the splitter's direction of movement: Height when the
            // panels are stacked (Horizontal), Width when they are side by side. Example:
            // Horizontal with Height 600 gives 600 - 3 = 597; a stored distance of 700 is not less
            // than 597, so the distance becomes 597 / 2 = 298 by integer division.
            int height = Spliter_JobInfoControl.Orientation== Orientation.Horizontal ? this.Height : this.Width;
            height -= Spliter_JobInfoControl.SplitterWidth;

            // Only the stored value is compared; a stored distance below the limit leaves the
            // splitter where the getter placed it.
            if (JobInfoControlConfig_Serialize.Instance_Create().SplitterDistance >= height)
            {
                Spliter_JobInfoControl.SplitterDistance = height/2;
            }
        }

        private void JobPreview_JobInfo_Control_SizeChanged(object sender, EventArgs e)
        {
        }

        SplitContainer Spliter_JobInfoControl
        {
            get
            {
                // Built once; the first read comes from CreateControl_JobPreview_JobInfo during
                // construction.
                if (_spliter_JobInfoControl == null)
                {
                    var controlConfig = JobInfoControlConfig_Serialize.Instance_Create();
                    _spliter_JobInfoControl = new SplitContainer();
                    _spliter_JobInfoControl.BorderStyle = BorderStyle.Fixed3D;
                    _spliter_JobInfoControl.BackColor = Color.Transparent;
                    // Orientation comes from the saved configuration, so the last choice stored by
                    // stripItem_Click is restored here.
                    _spliter_JobInfoControl.Orientation = controlConfig.SplitContainer_Orientation;

                    _spliter_JobInfoControl.SplitterWidth = 3;
                    _spliter_JobInfoControl.Panel1.BackColor = _spliter_JobInfoControl.BackColor;
                    _spliter_JobInfoControl.Panel2.BackColor = _spliter_JobInfoControl.BackColor;

                    // With Panel1 fixed, resizing the host changes only Panel2's size, so the
                    // preview side keeps its distance; minimum sizes of 0 let either panel be
                    // dragged fully closed.
                    _spliter_JobInfoControl.FixedPanel = FixedPanel.Panel1;
                    _spliter_JobInfoControl.Panel1MinSize = 0;
                    _spliter_JobInfoControl.Panel2MinSize = 0;

                    // The splitter is first made 10 pixels larger than the saved distance in both
                    // directions, because SplitContainer rejects a SplitterDistance that does not
                    // fit its current size. These lines go through the property, which returns the
                    // field already assigned instead of building again.
                    Spliter_JobInfoControl.Height =  controlConfig.SplitterDistance +10 ;

                    Spliter_JobInfoControl.Width = controlConfig.SplitterDistance + 10;

                    Spliter_JobInfoControl.SplitterDistance = controlConfig.SplitterDistance;

                    // Handlers are attached only after the initial distance is set, so that
                    // assignment does not reach splitContainer_JobInfoControl_SplitterMoved.
                    _spliter_JobInfoControl.SplitterMoved += splitContainer_JobInfoControl_SplitterMoved;
                    _spliter_JobInfoControl.SizeChanged += _spliter_JobInfoControl_SizeChanged;
                }
                return _spliter_JobInfoControl;
            }
        }

        private void _spliter_JobInfoControl_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the panel sizes and the distance in the configuration after each move. Panel
        /// heights are stored whatever the orientation, so with Vertical orientation both equal the
        /// container's height.
        /// </summary>
        void splitContainer_JobInfoControl_SplitterMoved(object sender, SplitterEventArgs e)
        {
            JobInfoControlConfig_Serialize controlConfig = JobInfoControlConfig_Serialize.Instance_Create();
            SplitContainer splitCon = sender as SplitContainer;
            controlConfig.JobInfoControl_Height = splitCon.Panel2.Height;
            controlConfig.JobInfoControl_Height_SpliterPanel_1 = splitCon.Panel1.Height;
            controlConfig.SplitterDistance = splitCon.SplitterDistance;
        }

        /// <summary>
        /// Puts the preview in Panel1 and the job info in Panel2, then returns the splitter for
        /// Initialize_Layout to dock.
        /// </summary>
        Control CreateControl_JobPreview_JobInfo()
        {
            Spliter_JobInfoControl.Panel1.Controls.Add(LeftControl);
            Spliter_JobInfoControl.Panel2.Controls.Add(RightControl);
            return Spliter_JobInfoControl;
        }

        /// <summary>
        /// Wraps JobInfoControl in a filling UserControl placed in Panel2.
        /// </summary>
        UserControl RightControl
        {
            get
            {
                if (_rightControl == null)
                {
                    _rightControl = new UserControl();
                    _rightControl.Dock = DockStyle.Fill;

                    // A control has one parent, so reading JobInfoControl_Container later moves
                    // JobInfoControl out of this wrapper into that container.
                    JobInfoControl.Dock =  DockStyle.Fill;
                    _rightControl.Controls.Add(JobInfoControl);
                }
                return _rightControl;
            }
        }

        UserControl LeftControl
        {
            get
            {
                if (_leftControl == null)
                {
                    _leftControl = new UserControl();
                    _leftControl.Dock = DockStyle.Fill;

                    // JobPreviewControl_Container also adds this control, and reading it moves the
                    // preview out of this wrapper.
                    JobPreviewControl.Dock = DockStyle.Fill;

                    _leftControl.Controls.Add(JobPreviewControl);
                }
                return _leftControl;
            }
        }

        /// <summary>
        /// Places LogoImage at the top and JobInfoControl in the center through a BorderLayout
        /// bound to the new container.
        /// </summary>
        public Control JobInfoControl_Container
        {
            get 
            {
                if (_jobInfoControl_Container == null)
                {
                    _jobInfoControl_Container = new UserControl();
                    BorderLayout layout = new BorderLayout(_jobInfoControl_Container);
                    new BorderData(LogoImage, BorderLayoutPosition.Top).Layout = layout;
                    new BorderData(JobInfoControl, BorderLayoutPosition.Center).Layout = layout;
                };
                return _jobInfoControl_Container;
            }
        }

        public LogoImage LogoImage
        {
            get
            {
                if (_logoImage == null)
                {
                    _logoImage = new LogoImage();
                }
                return _logoImage;
            }
        }

        public JobInfoControl_MultipleControl JobInfoControl
        {
            get 
            {
                if (_jobInfoControl == null)
                {
                    _jobInfoControl = new JobInfoControl_MultipleControl();
                }
                return _jobInfoControl;
            }
        }

        public Control JobPreviewControl_Container
        {
            get 
            {
                if (_jobPreviewControl_Container == null)
                {
                    // Paints a vertical gradient between the two given colors behind the preview
                    // image.
                    _jobPreviewControl_Container = new LinearGradientControl(Color.FromArgb(237, 205, 203),
                     Color.FromArgb(64, 120, 205), System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                    JobPreviewControl.Dock =DockStyle.Fill;
                    _jobPreviewControl_Container.Controls.Add(JobPreviewControl);
                }
                return _jobPreviewControl_Container;
            }
        }

        public ImageControlWithProgress JobPreviewControl
        {
            get
            {
                if (_jobPreviewControl == null)
                {
                    _jobPreviewControl = new ImageControlWithProgress();
                }
                return _jobPreviewControl;
            }
        }

        /// <summary>
        /// Tag carries the Orientation this item applies, which stripItem_Click reads back; the
        /// text comes from the localized string resources.
        /// </summary>
        ToolStripMenuItem Vertical_ToolStripMenuItem
        {
            get
            {
                if (_vertical_ToolStripMenuItem == null)
                {
                    _vertical_ToolStripMenuItem = new ToolStripMenuItem();
                    _vertical_ToolStripMenuItem.Tag = Orientation.Vertical;
                    _vertical_ToolStripMenuItem.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Vertical);
                    _vertical_ToolStripMenuItem.Click += stripItem_Click;
                }
                return _vertical_ToolStripMenuItem;
            }
        }

        ToolStripMenuItem Horizontal_ToolStripMenuItem
        {
            get
            {
                if (_horizontal_ToolStripMenuItem == null)
                {
                    _horizontal_ToolStripMenuItem = new ToolStripMenuItem();
                    _horizontal_ToolStripMenuItem.Tag = Orientation.Horizontal;
                    _horizontal_ToolStripMenuItem.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Horizontal);
                    _horizontal_ToolStripMenuItem.Click += stripItem_Click;
                }
                return _horizontal_ToolStripMenuItem;
            }
        }
      
        /// <summary>
        /// Builds a menu whose two items switch the splitter orientation; the items are the shared
        /// property instances, not new ones.
        /// </summary>
        private ContextMenuStrip Create_ContextMenuStrip_JobPreview()
        {
            ContextMenuStrip backgroundMenu = new ContextMenuStrip();
            backgroundMenu.Opening += menuStrip_Opening;
            backgroundMenu.Items.Add(Vertical_ToolStripMenuItem);
            backgroundMenu.Items.Add(Horizontal_ToolStripMenuItem);

            return backgroundMenu;
        }

        /// <summary>
        /// Refreshes the check marks each time the menu opens, so exactly one item is checked for
        /// the current orientation.
        /// </summary>
        void menuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Horizontal_ToolStripMenuItem.Checked = Spliter_JobInfoControl.Orientation == Orientation.Horizontal;
            Vertical_ToolStripMenuItem.Checked = Spliter_JobInfoControl.Orientation == Orientation.Vertical;
        }

        void stripItem_Click(object sender, EventArgs e)
        {
            // Tag holds a boxed Orientation set by the item getters, so the cast unboxes it
            // directly.
            Orientation orientation = (Orientation)((sender as ToolStripMenuItem).Tag);
            Spliter_JobInfoControl.Orientation = orientation;

            // Stores the orientation read back from the splitter in the configuration, which the
            // splitter getter reads when a splitter is next built.
            JobInfoControlConfig_Serialize controlConfig = JobInfoControlConfig_Serialize.Instance_Create();
            controlConfig.SplitContainer_Orientation = Spliter_JobInfoControl.Orientation;
        }

        /// <summary>
        /// Disposes the components container; the base class disposes the child controls held in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and sets font-based autoscaling.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
