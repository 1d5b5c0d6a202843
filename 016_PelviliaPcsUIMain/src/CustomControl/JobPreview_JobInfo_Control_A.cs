/*
 * A Windows Forms control that lays out a job preview image and a job information panel in a
 * resizable SplitContainer. The split's orientation and distance come from the shared
 * JobInfoControlConfig_Serialize settings object, and changes are written back to it. The
 * constructor builds the whole control tree at once by reading lazily created properties, and each
 * property creates its child on first access. Moving the splitter saves panel sizes and the
 * distance. The two menu items switch and save the orientation. On Load, a stored distance that no
 * longer fits is reset to half the available span.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.UI.Common.Other;
using Pelvilia.Pcs.Option;
using Pelvilia.Common;
using Pelvilia.Pcs.UI.MotionTester;
using Pelvilia.Pcs.UI.JobList;
using Pelvilia.Pcs.DataType;
using DLLWrap = Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Main.Toolbar;
using Pelvilia.Pcs.DataType.Config.Job;
using Pelvilia.Common.UI.CustomControl;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class JobPreview_JobInfo_Control_A : UserControl
    {



        #region Single Instance

        /// <summary>
        /// Backing field for Instance, created on the first read of Instance. The constructor is
        /// public, so other instances can still exist alongside this one.
        /// </summary>
        private static JobPreview_JobInfo_Control_A _instance = null;

        public static JobPreview_JobInfo_Control_A Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JobPreview_JobInfo_Control_A();
                }
                return _instance;
            }
        }


        #endregion



        #region 构造函数
        //构造函数
        public JobPreview_JobInfo_Control_A()
        {
            // InitializeComponent runs first so the components container exists before Initialize
            // builds and adds the child controls.
            InitializeComponent();
            Initialize();
        }


        private void Initialize()
        {
            this.BackColor = Color.Transparent;
            // The stored splitter distance is checked on Load rather than here, because the
            // control only has its final size once it is loaded.
            this.Load += new EventHandler(JobPreview_JobInfo_Control_Load);
            this.SizeChanged += new EventHandler(JobPreview_JobInfo_Control_SizeChanged);

            this.Initialize_Layout();
        }




        #endregion



        private void Initialize_Layout()
        {

            Control control = CreateControl_JobPreview_JobInfo();
            control.Dock = DockStyle.Fill;

            this.Controls.Add(control);
        }

        private void JobPreview_JobInfo_Control_Load(object sender, EventArgs e)
        {

            // A horizontal split stacks the panels vertically, so height is the usable span; a
            // vertical split uses width. Example: vertical, Width 600, SplitterWidth 3 gives 597;
            // a stored distance of 700 is not below 597, so the splitter is set to 298.
            int width = Spliter_JobInfoControl.Orientation == Orientation.Horizontal ? this.Height : this.Width;
            width = width - Spliter_JobInfoControl.SplitterWidth;
            // The test reads the saved settings value, not the splitter's current distance.
            if (JobInfoControlConfig_Serialize.Instance_Create().SplitterDistance >= width)
                Spliter_JobInfoControl.SplitterDistance = width / 2;
        }





        private void JobPreview_JobInfo_Control_SizeChanged(object sender, EventArgs e)
        {
        }



        #region 控件声明




        private SplitContainer _spliter_JobInfoControl;
        private UserControl _rightControl;
        private DirectionPanel_XY _directionPanel;
        private UserControl _leftControl;
        private Control _jobInfoControl_Container;
        private LogoImage _logoImage;
        private JobInfoControl_MultipleControl _jobInfoControl;

        private Control _jobPreviewControl_Container;
        private ImageControlWithProgress _jobPreviewControl;


        #endregion



        #region 自定义函数


        /// <summary>
        /// Builds the splitter from the saved settings on first access; every later call returns
        /// the same instance.
        /// </summary>
        private SplitContainer Spliter_JobInfoControl
        {
            get
            {
                if (_spliter_JobInfoControl == null)
                {
                    JobInfoControlConfig_Serialize buf = JobInfoControlConfig_Serialize.Instance_Create();

                    _spliter_JobInfoControl = new SplitContainer();
                    _spliter_JobInfoControl.BorderStyle = BorderStyle.Fixed3D;
                    _spliter_JobInfoControl.BackColor = Color.Transparent;
                    _spliter_JobInfoControl.Orientation = buf.SplitContainer_Orientation;
                    _spliter_JobInfoControl.SplitterWidth = 3;
                    _spliter_JobInfoControl.Panel1.BackColor = _spliter_JobInfoControl.BackColor;
                    _spliter_JobInfoControl.Panel2.BackColor = _spliter_JobInfoControl.BackColor;
                    // Panel1 keeps its size when the container resizes, so any gained or lost
                    // space goes to Panel2.
                    _spliter_JobInfoControl.FixedPanel = FixedPanel.Panel1;
                    // Zero minimum sizes let either panel collapse completely. This widens the
                    // range of distances the splitter will accept.
                    _spliter_JobInfoControl.Panel1MinSize = 0;
                    _spliter_JobInfoControl.Panel2MinSize = 0;
                    // The container is sized just past the stored distance before SplitterDistance
                    // is assigned, so the value fits inside it. Example: a stored 250 gives a 260
                    // by 260 container, leaving 10 pixels for the 3-pixel splitter and an empty
                    // Panel2.
                    _spliter_JobInfoControl.Height = buf.SplitterDistance + 10;
                    _spliter_JobInfoControl.Width = buf.SplitterDistance + 10;
                    _spliter_JobInfoControl.SplitterDistance = buf.SplitterDistance;




                    _spliter_JobInfoControl.SplitterMoved += new SplitterEventHandler(splitContainer_JobInfoControl_SplitterMoved);

                    _spliter_JobInfoControl.SizeChanged += new EventHandler(_spliter_JobInfoControl_SizeChanged);




                }

                return _spliter_JobInfoControl;
            }
        }

        private void _spliter_JobInfoControl_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after each user drag. It records both panel heights and the new distance in the
        /// shared settings, which the splitter property and the Load handler later read.
        /// </summary>
        private void splitContainer_JobInfoControl_SplitterMoved(object sender, SplitterEventArgs e)
        {
            JobInfoControlConfig_Serialize buf = JobInfoControlConfig_Serialize.Instance_Create();

            // Only the splitter subscribes to this handler, so the sender is always that
            // SplitContainer.
            SplitContainer splitter = sender as SplitContainer;

            buf.JobInfoControl_Height = splitter.Panel2.Height;


            buf.JobInfoControl_Height_SpliterPanel_1 = splitter.Panel1.Height;

            buf.SplitterDistance = splitter.SplitterDistance;
        }




        private Control CreateControl_JobPreview_JobInfo()
        {



            // The first read of Spliter_JobInfoControl creates the splitter. Panel2 holds the
            // preview side and Panel1 the information side, so the information side is the fixed
            // panel.
            Spliter_JobInfoControl.Panel2.Controls.Add(LeftControl);
            Spliter_JobInfoControl.Panel1.Controls.Add(RightControl);


            return Spliter_JobInfoControl;
        }



        private UserControl RightControl
        {
            get
            {
                if (_rightControl == null)
                {
                    _rightControl = new UserControl();
                    _rightControl.Dock = DockStyle.Fill;
                    _rightControl.BackColor = Color.FromArgb(228, 228, 228);



                    // A one-column grid places the direction panel at the top right without
                    // stretching it. The job information control below fills the remaining width
                    // and height.
                    GridLayout layout = new GridLayout(_rightControl, 1);
                    layout.SetMargins(4, 0, 0, 0);
                    layout.SetSpacing(4, 4);

                    new GridData(DirectionPanel, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false).Layout = layout;
                    new GridData(JobInfoControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;

                    _rightControl.Controls.Add(JobInfoControl);
                }

                return _rightControl;
            }
        }

        private DirectionPanel_XY DirectionPanel
        {
            get
            {
                if (_directionPanel == null)
                {
                    _directionPanel = new DirectionPanel_XY();
                }

                return _directionPanel;
            }
        }

        private UserControl LeftControl
        {
            get
            {
                if (_leftControl == null)
                {
                    _leftControl = new UserControl();
                    _leftControl.Dock = DockStyle.Fill;

                    // A Windows Forms control has only one parent. LeftControl and
                    // JobPreviewControl_Container both add the same preview control, so whichever
                    // of the two is built later takes it from the other. JobInfoControl is shared
                    // in the same way by RightControl and JobInfoControl_Container.
                    JobPreviewControl.Dock = DockStyle.Fill;
                    _leftControl.Controls.Add(JobPreviewControl);
                }

                return _leftControl;
            }
        }

        public Control JobInfoControl_Container
        {
            get
            {
                if (_jobInfoControl_Container == null)
                {
                    _jobInfoControl_Container = new UserControl();

                    // A border layout puts the logo in the top band and gives the job information
                    // control the center area.
                    BorderLayout layout = new BorderLayout(_jobInfoControl_Container);

                    new BorderData(LogoImage, BorderLayoutPosition.Top).Layout = layout;
                    new BorderData(JobInfoControl, BorderLayoutPosition.Center).Layout = layout;


                }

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
                    // Paints a vertical two-color gradient behind the preview control, which is
                    // docked to fill it.
                    _jobPreviewControl_Container = new LinearGradientControl(Color.FromArgb(237, 205, 203), Color.FromArgb(64, 120, 205), LinearGradientMode.Vertical);
                    JobPreviewControl.Dock = DockStyle.Fill;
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



        private ToolStripMenuItem _vertical_ToolStripMenuItem;
        private ToolStripMenuItem _horizontal_ToolStripMenuItem;

        private ToolStripMenuItem Vertical_ToolStripMenuItem
        {
            get
            {
                if (_vertical_ToolStripMenuItem == null)
                {
                    _vertical_ToolStripMenuItem = new ToolStripMenuItem();
                    // The Tag holds the Orientation this item selects; stripItem_Click reads it
                    // back, so the two menu items share one handler.
                    _vertical_ToolStripMenuItem.Tag = Orientation.Vertical;
                    _vertical_ToolStripMenuItem.Text = DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Para_DisplaySplitter_SelfPlace);
                    _vertical_ToolStripMenuItem.Click += new EventHandler(stripItem_Click);
                }

                return _vertical_ToolStripMenuItem;
            }
        }

        private ToolStripMenuItem Horizontal_ToolStripMenuItem
        {
            get
            {
                if (_horizontal_ToolStripMenuItem == null)
                {
                    _horizontal_ToolStripMenuItem = new ToolStripMenuItem();
                    _horizontal_ToolStripMenuItem.Tag = Orientation.Horizontal;
                    _horizontal_ToolStripMenuItem.Text = DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Mark_TowColumn);
                    _horizontal_ToolStripMenuItem.Click += new EventHandler(stripItem_Click);
                }

                return _horizontal_ToolStripMenuItem;
            }
        }


        /// <summary>
        /// Builds a menu with the two orientation items. Opening refreshes their check marks before
        /// the menu is shown.
        /// </summary>
        private ContextMenuStrip Create_ContextMenuStrip_JobPreview()
        {
            ContextMenuStrip ret = new ContextMenuStrip();
            ret.Opening += new System.ComponentModel.CancelEventHandler(menuStrip_Opening);
            ret.Items.AddRange(new ToolStripItem[] { Vertical_ToolStripMenuItem, Horizontal_ToolStripMenuItem });

            return ret;
        }






        /// <summary>
        /// Check marks are recomputed every time the menu opens. They therefore match the
        /// splitter's current orientation even if it changed by some other path.
        /// </summary>
        private void menuStrip_Opening(object sender, CancelEventArgs e)
        {
            Horizontal_ToolStripMenuItem.Checked = Spliter_JobInfoControl.Orientation == Orientation.Horizontal;
            Vertical_ToolStripMenuItem.Checked = Spliter_JobInfoControl.Orientation == Orientation.Vertical;


        }


        private void stripItem_Click(object sender, EventArgs e)
        {
            // The only controls that subscribe to this handler are the two menu items, and each
            // carries an Orientation in its Tag, so the cast holds.
            Orientation orientation = (Orientation)(sender as ToolStripMenuItem).Tag;

            Spliter_JobInfoControl.Orientation = orientation;
            // The orientation is saved from the splitter itself, so the settings store the value
            // the splitter actually took.
            JobInfoControlConfig_Serialize.Instance_Create().SplitContainer_Orientation = Spliter_JobInfoControl.Orientation;
        }


        #endregion



        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not during
        /// finalization. The base call then disposes the child controls added to this control.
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
