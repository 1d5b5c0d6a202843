/*
 * A demo form fills its client area, with a margin of 8 on each side, with a CustomTabControl. It
 * then adds three pages, each holding a button as its SubControl. The parameter object comes
 * lazily from the shared CustomTabControl_Serialize_H1 instance, and every page receives the same
 * one.
 */
using Pelvilia.Common.UI.Layout;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
    public partial class Form_Usage_1 : Form
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Form_Usage_1()
        {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            //初始化布局
            Initialize_Layout();
        }

        /// <summary>
        /// 控件参数
        /// </summary>
        public TabControlParameter TabControlParameter
        {
            // Falls back to the shared serialized instance on first read. The constructor already
            // builds the tab control through this getter, so setting the property afterwards does
            // not affect the pages created there.
            get
            {
                if (_tabControlParameter == null)
                {
                    _tabControlParameter = Pelvilia.Common.UI.CustomTabControl.Horizontal_1.CustomTabControl_Serialize_H1.Instance.TabControlParameter;
                }
                return _tabControlParameter;
            }
            set { _tabControlParameter = value; }
        }
        private TabControlParameter _tabControlParameter = null;

        /// <summary>
        /// log4net实例
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the full name of the declaring type, found through
                    // reflection.
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(className);
                }

                return _log;
            }
        }
        private log4net.ILog _log = null;
        #endregion

        #region 初始化布局
        private void Initialize_Layout()
        {
            // The control and all three pages are built from the same TabControlParameter object.
            CustomTabControl ctc = new CustomTabControl(TabControlParameter);

            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(8, 8, 8, 8);

            new BorderData(ctc,
                                        BorderLayoutPosition.Center).Layout = layout;

            //模拟加入页面
            Button button = null;
            CustomTabPage tabPage = null;

            tabPage = new CustomTabPage("TabPage_123456789",
                                                       this.TabControlParameter);

            button = new Button();
            button.Text = "button_1";
            // Only this first button is docked to fill; the other two keep the default Button
            // size.
            button.Dock = DockStyle.Fill;
            tabPage.SubControl = button;
            ctc.AddTabPage(tabPage);

            tabPage = new CustomTabPage("TabPage_2",
                                                this.TabControlParameter);

            button = new Button();
            button.Text = "button_2";
            tabPage.SubControl = button;
            ctc.AddTabPage(tabPage);

            tabPage = new CustomTabPage("TabPage_3",
                                                this.TabControlParameter);

            button = new Button();
            button.Text = "button_3";
            tabPage.SubControl = button;
            ctc.AddTabPage(tabPage);
        }
        #endregion
    }
}
