/*
 * Builds the auto-clean settings page as a tab control with three tabs: the before-print settings,
 * the when-print settings and the spit-slot settings. The constructor runs the designer setup and
 * then Initialize, which applies the global font and calls Initialize_Layout. That method wraps
 * each child control in a ControlContainerView and adds the tabs in that order. The tab control is
 * created lazily with the global font on first access. It is adjusted once all tabs exist, and it
 * then decides this control's starting size before it is docked to fill.
 */
using System.Windows.Forms;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.PWC.AutoClean
{
    //_______________________________________________________________________________________//
    //
    //  --------------------------------------------------------
    //  视图名称       ： PWCAutoCleanControl
    //  视图位置       ： 喷头自动擦拭设定控件
    //  --------------------------------------------------------
    //
    //_______________________________________________________________________________________//
    /// <summary>PCS喷头自动擦拭设定。</summary>
    public partial class PWCAutoCleanControl : UserControl
    {
        /// <summary>
        /// Cached logger, created on the first read of the log property.
        /// </summary>
        log4net.ILog _log;

        /// <summary>PCS喷头自动擦拭设定。</summary>
        public PWCAutoCleanControl()
        {
            InitializeComponent();

            Initialize();
        }
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Inside the getter, GetCurrentMethod is the getter itself, so the logger is
                    // named after the full name of this class.
                    string name = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(name);
                }
                return _log;
            }
        }
        private void Initialize()
        {
            // The font is set before the layout is built, so the sizes worked out there use the
            // global font.
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            ControlContainerView controlContainerView;
            TabPage tabPage;

            // Every tab follows the same steps: wrap the child, dock it to fill, give the tab the
            // wrapper's size as its client size, then add the tab.
            controlContainerView = ControlContainerView.CreateControlContainerView(new PWCAutoCleanControl_BeforePrint());
            controlContainerView.Dock = DockStyle.Fill;
            tabPage = new TabPage();
            tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_BeforePrint);//打印前
            // The client size is taken from the wrapper's own size before docking resizes it, so
            // each tab starts large enough for its content.
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);
            CustomTabControl.TabPages.Add(tabPage);

            controlContainerView = ControlContainerView.CreateControlContainerView(new PWCAutoCleanControl_WhenPrint());
            controlContainerView.Dock = DockStyle.Fill;
            tabPage = new TabPage();
            tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_WhenPrint);//打印时
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);
            CustomTabControl.TabPages.Add(tabPage);

            controlContainerView = ControlContainerView.CreateControlContainerView(new SpitSlotConfigControl());//吐出槽
            controlContainerView.Dock = DockStyle.Fill;
            tabPage = new TabPage();
            tabPage.Text = SpitSlotConfigControl.String_SpitSlot();
            tabPage.ClientSize = controlContainerView.Size;
            tabPage.Controls.Add(controlContainerView);
            CustomTabControl.TabPages.Add(tabPage);

            // This runs only after all three tabs are added, so the adjustment covers the full tab
            // set.
            GlobalOption.Instance.SetFont_AdjustControlSize(CustomTabControl);

            // The size is copied before docking, so this control starts at the adjusted tab
            // control size. After that, the dock makes the tab control follow this control.
            this.Size = CustomTabControl.Size;
            CustomTabControl.Dock = DockStyle.Fill;
            this.Controls.Add(CustomTabControl);
        }

        /// <summary>
        /// Initialize_Layout already adds the lazily created instance to Controls. A later
        /// assignment replaces only the field and is not added to this control.
        /// </summary>
        public TabControl CustomTabControl
        {
            get
            {
                if (_customTabControl == null)
                {
                    _customTabControl = new TabControl();
                    _customTabControl.Font = GlobalOption.Instance.Font;
                }
                return _customTabControl;
            }
            set
            {
                _customTabControl = value;
            }
        }
        TabControl _customTabControl;

        //_______________________________________________________________________________________//
        //
        //    Dispose
        //_______________________________________________________________________________________//
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
