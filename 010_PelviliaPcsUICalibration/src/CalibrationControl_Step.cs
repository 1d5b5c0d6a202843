/*
 * Builds a tabbed step-calibration view: a bottom tab, a basic-calibration tab and, when the
 * common step configuration enables it, a detail tab. Each tab hosts a sub-control wrapped in a
 * ControlContainerView. The public properties create these sub-controls lazily and return the same
 * instances the tabs display. Construction runs the designer setup first and then Initialize.
 * Initialize sets the global font, turns auto-scaling off and builds the tabs, growing the tab
 * control to fit the largest page and sizing this control to match.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.DLLWrap;
namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// Summary description for CalibrationControl_Step.
    /// </summary>
    public class CalibrationControl_Step : System.Windows.Forms.UserControl
    {
        #region 构造方法析构方法
        public CalibrationControl_Step()
        {
            //
            // Windows窗口设计器支持所必需的
            //
            InitializeComponent();
            // Runs after InitializeComponent, so the AutoScaleMode of None set in Initialize
            // replaces the Font mode set by the designer code.
            Initialize();
        }
        #endregion

        #region Private Field
        private ILog _log = null;
        /// <summary>
        /// Creates the logger on first use, named after this class through reflection on the
        /// getter's declaring type.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// Backing fields for the lazy properties; each stays null until its property is first
        /// read.
        /// </summary>
        private CalibrationControl_Step_Prepare _calibrationControl_Step_Prepare;
        private CalibrationControl_Step_Basic _calibrationControl_Step_Base;
        private CalibrationControl_Step_Normal _calibrationControl_Step_Normal;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Public 方法
        /// <summary>
        /// Creates the control on first read; Initialize_Layout reads it, so callers get the
        /// instance shown on the bottom tab.
        /// </summary>
        public CalibrationControl_Step_Prepare CalibrationControl_Step_Prepare
        {
            get
            {
                if (_calibrationControl_Step_Prepare == null)
                {
                    _calibrationControl_Step_Prepare = new CalibrationControl_Step_Prepare();
                }
                return _calibrationControl_Step_Prepare;
            }
        }
        /// <summary>
        /// Named Step_Base but holds a CalibrationControl_Step_Basic, created on first read and
        /// then reused.
        /// </summary>
        public CalibrationControl_Step_Basic CalibrationControl_Step_Base
        {
            get
            {
                if (_calibrationControl_Step_Base == null)
                {
                    _calibrationControl_Step_Base = new CalibrationControl_Step_Basic();
                }
                return _calibrationControl_Step_Base;
            }
        }
        /// <summary>
        /// Read during layout only when showDetailCalibration is true; otherwise the first outside
        /// read creates an instance that no tab displays.
        /// </summary>
        public CalibrationControl_Step_Normal CalibrationControl_Step_Normal
        {
            get
            {
                if (_calibrationControl_Step_Normal == null)
                {
                    _calibrationControl_Step_Normal = new CalibrationControl_Step_Normal();
                }
                return _calibrationControl_Step_Normal;
            }
        }
        #endregion
        #region 初始化方法
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;//避免字体过大，无法显示全
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            TabControl tabControl = new TabControl();
            tabControl.Font = GlobalOption.Instance.Font;

            TabPage tabPage = null;
            ControlContainerView controlContainerView = null;
            // The starting value is overwritten before use, because each page recomputes both
            // dimensions before ClientSize is set.
            Size size = new Size(100, 100);

            #region 底层
            controlContainerView = ControlContainerView.CreateControlContainerView(CalibrationControl_Step_Prepare);
            controlContainerView.Dock = DockStyle.Fill;

            tabPage = new TabPage();
            tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_Bottom);
            // Sizes the page to the wrapped view, which is docked to fill, so the view follows the
            // page when the page is resized.
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);

            // Keeps the larger of the tab control and this page in each dimension; e.g. a 400x300
            // control and a 350x500 page give 400x500, so every page fits.
            size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
            size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
            tabControl.ClientSize = size;

            tabControl.TabPages.Add(tabPage);
            #endregion

            #region 基础
            controlContainerView = ControlContainerView.CreateControlContainerView(CalibrationControl_Step_Base);
            controlContainerView.Dock = DockStyle.Fill;

            tabPage = new TabPage();
            tabPage.Text = LanguageResource.StringConnect(new List<string> {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Basic),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration)
                });
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);

            size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
            size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
            tabControl.ClientSize = size;

            tabControl.TabPages.Add(tabPage);
            #endregion

            // The flag is read once during construction, so the detail tab appears only if it is
            // true at that moment; a later configuration change takes effect only in a newly built
            // control.
            if (GlobalConfigDLL.CaliConfig_Step_Common_Get().showDetailCalibration == true ) 
            {
                #region Normal
                controlContainerView = ControlContainerView.CreateControlContainerView(CalibrationControl_Step_Normal);
                controlContainerView.Dock = DockStyle.Fill;

                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PelviliaStringResourceId_Detail);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);

                size.Width = System.Math.Max(tabControl.Width, tabPage.Width);
                size.Height = System.Math.Max(tabControl.Height, tabPage.Height);
                tabControl.ClientSize = size;

                tabControl.TabPages.Add(tabPage);
                #endregion
            }
            
            // The user control adopts the size accumulated over the added pages; after docking,
            // the tab control follows the user control's size.
            this.Size = tabControl.Size;
            tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(tabControl);
        }
        #endregion

        /// <summary>
        /// Disposes the designer container; the base call disposes the control along with its tab
        /// control and hosted views.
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
        /// Designer setup; its AutoScaleMode is overridden by Initialize, which runs next.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
