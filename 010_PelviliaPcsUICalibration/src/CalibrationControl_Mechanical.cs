/*
 * Builds a tabbed mechanical-calibration view in which each tab hosts one calibration sub-control
 * wrapped in a ControlContainerView. The constructor runs the designer setup first and then
 * Initialize, which applies the global font, turns auto-scaling off and builds the tabs. The
 * surface-view tab and the vertical hack-dot tab are always added. A horizontal check tab is added
 * when a global configuration switch is on, and a vertical check tab when the head layout has at
 * least two lines. The public properties create the sub-controls lazily, so a caller that reads a
 * property gets the same instance the tab shows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// 机械校准，hack点及面视图
    /// </summary>
	public class CalibrationControl_Mechanical : System.Windows.Forms.UserControl
    {
        #region 构造方法析构方法
        public CalibrationControl_Mechanical()
        {
            //
            // Windows窗口设计器支持所必需的
            //
            InitializeComponent();
            // Must come after InitializeComponent, which sets AutoScaleMode to Font; Initialize
            // then sets it to None, so reversing the calls would leave font-based scaling on.
            Initialize();
        }
        #endregion
        #region 其他方法
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;//避免字体过大，无法显示全
            Initialize_Layout();
        }
        #endregion
        #region 成员变量
        /// <summary>
        /// Backing fields for the lazy properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private MechanicalControl_HeadVertical _mechanicalControl_HeadVertical;
        private MechanicalControl_HeadAlignmentH _mechanicalControl_HeadAlignmentH;
        private MechanicalControl_HeadAlignmentV _mechanicalControl_HeadAlignmentV;
        private MechanicalControl_SurfaceParallel _mechanicalControl_SurfaceParallel;
        private System.ComponentModel.IContainer components;
        #endregion
        #region 属性
        /// <summary>
        /// Creates the control on first read and returns that same instance afterwards;
        /// Initialize_Layout reads it, so callers get the instance hosted in the tab.
        /// </summary>
        public MechanicalControl_HeadVertical MechanicalControl_HeadVertical
        {
            get
            {
                if (_mechanicalControl_HeadVertical == null)
                {
                    _mechanicalControl_HeadVertical = new MechanicalControl_HeadVertical();
                }

                return _mechanicalControl_HeadVertical;
            }
        }
        /// <summary>
        /// Read during layout only when the HACH switch is on; otherwise the first outside read
        /// creates an instance that no tab displays.
        /// </summary>
        public MechanicalControl_HeadAlignmentH MechanicalControl_HeadAlignmentH
        {
            get
            {
                if (_mechanicalControl_HeadAlignmentH == null)
                {
                    _mechanicalControl_HeadAlignmentH = new MechanicalControl_HeadAlignmentH();
                }

                return _mechanicalControl_HeadAlignmentH;
            }
        }
        /// <summary>
        /// Read during layout only when the head layout reports two or more lines.
        /// </summary>
        public MechanicalControl_HeadAlignmentV MechanicalControl_HeadAlignmentV
        {
            get
            {
                if (_mechanicalControl_HeadAlignmentV == null)
                {
                    _mechanicalControl_HeadAlignmentV = new MechanicalControl_HeadAlignmentV();
                }

                return _mechanicalControl_HeadAlignmentV;
            }
        }
        public MechanicalControl_SurfaceParallel MechanicalControl_SurfaceParallel
        {
            get
            {
                if (_mechanicalControl_SurfaceParallel == null)
                {
                    _mechanicalControl_SurfaceParallel = new MechanicalControl_SurfaceParallel();
                }
                return _mechanicalControl_SurfaceParallel;
            }
        }
        #endregion

        /// <summary>
        /// 初始化界面布局
        /// </summary>
        private void Initialize_Layout()
        {
            TabControl tabControl = new TabControl();
            tabControl.Font = GlobalOption.Instance.Font;

            TabPage tabPage = null;
            ControlContainerView controlContainerView = null;
            // The starting value is overwritten before use, because both dimensions are recomputed
            // from the tab control and the page before ClientSize is set.
            Size size = new Size(100, 100);

            #region 面视图
            controlContainerView = ControlContainerView.CreateControlContainerView(MechanicalControl_SurfaceParallel);
            controlContainerView.Dock = DockStyle.Fill;

            tabPage = new TabPage();
            tabPage.Text = LanguageResource.StringConnect(new List<string> {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_SurfaceView),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Alignment) }); 
            // Sizes the page to the wrapped view so the tab control can grow to fit it; the view
            // is docked to fill, so it follows the page once the page is resized.
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);

            // Grows the tab control to the larger of its current size and this page in each
            // dimension, so after the last page it is as wide as the widest page and as tall as
            // the tallest; e.g. a 300x200 control and a 600x400 page give 600x400, and a later
            // 500x450 page gives 600x450.
            size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
            size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
            tabControl.ClientSize = size;

            tabControl.TabPages.Add(tabPage);
            #endregion

            #region hack点
            controlContainerView = ControlContainerView.CreateControlContainerView(MechanicalControl_HeadVertical);
            controlContainerView.Dock = DockStyle.Fill;

            tabPage = new TabPage();
            tabPage.Text = LanguageResource.StringConnect(new List<string> {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_HackDots),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Vertical) });
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);

            size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
            size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
            tabControl.ClientSize = size;

            tabControl.TabPages.Add(tabPage);
            #endregion
            // The horizontal hack-dot check tab depends on the global mechanical HACH switch, so
            // the tab order is surface, vertical hack dots, then whichever optional tabs apply.
            if (GlobalConfigDLL.Mechanical_HACH_Enable_Get())
            {
                #region 垂直，横视图
                controlContainerView = ControlContainerView.CreateControlContainerView(MechanicalControl_HeadAlignmentH);
                controlContainerView.Dock = DockStyle.Fill;

                tabPage = new TabPage();
                tabPage.Text = LanguageResource.StringConnect(new List<string> {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Horizontal),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_HackDots),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Check) });
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);

                size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
                size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
                tabControl.ClientSize = size;

                tabControl.TabPages.Add(tabPage);
                #endregion
            }
            // A check between head lines needs at least two lines, so with one line or none this
            // tab is left out.
            if (GlobalConfigDLL.HeadLayoutInfo_LineCount_Get() >= 2)
            {
                #region 校准重叠
                controlContainerView = ControlContainerView.CreateControlContainerView(MechanicalControl_HeadAlignmentV);
                controlContainerView.Dock = DockStyle.Fill;

                tabPage = new TabPage();
                tabPage.Text = LanguageResource.StringConnect(new List<string> {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Vertical),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_HackDots),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Check) });
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);

                size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
                size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
                tabControl.ClientSize = size;

                tabControl.TabPages.Add(tabPage);
                #endregion
            }
            
            // The user control takes the size accumulated over all added pages; after docking, the
            // tab control follows the user control's size.
            this.Size = tabControl.Size;
            tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(tabControl);
        }

        /// <summary>
        /// Disposes the designer component container; the base call then disposes the control and
        /// the child controls it contains, including the tab control and its hosted views.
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
        /// Designer setup; the AutoScaleMode it sets is overridden by Initialize, which runs next.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
