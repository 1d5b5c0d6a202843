/*
 * Sample form showing how the vertical tab control is used: it fills itself, inside margins, with
 * one CustomTabControl holding three tab pages, each with a button as its content. The colors come
 * from the TabControlParameter of CustomTabControl_Serialize_V1.Instance, fetched on first use.
 * Everything is built lazily when Initialize_Layout first reads TabControl.
 */
using Pelvilia.Common.UI.Layout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    public class Form_Usage_1 : Form
    {
        public Form_Usage_1()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        #region - TabControlParameter -
        private TabControlParameter _tabControlParameter;
        public TabControlParameter TabControlParameter
        {
            get
            {
                if (_tabControlParameter == null)
                {
                    // Read once and cached, so if Instance later returns a different parameter
                    // object, this form does not see it.
                    _tabControlParameter = (CustomTabControl_Serialize_V1.Instance.TabControlParameter);
                }

                return _tabControlParameter;
            }
            set
            {
                _tabControlParameter = value;
            }
        }
        #endregion

        #region - log -
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is the log getter, whose declaring type is this form,
                    // so the logger is named with this form's full type name.
                    String typeName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }
        #endregion
        
        #region - tabControl -
        private CustomTabControl _tabControl;
        public CustomTabControl TabControl
        {
            get
            {
                if (_tabControl == null)
                {
                    // Each AddTabPage call activates the page just added, so TabPage_3 with
                    // button_3 is the active page once this block finishes.
                    _tabControl = new CustomTabControl(TabControlParameter);

                    Button button = null;
                    CustomTabPage tabPage = null;

                    tabPage = new CustomTabPage("TabPage_123456789", TabControlParameter);
                    button = new Button();
                    button.Text = "button_1";
                    // Only this first button fills the content panel; the other two keep the
                    // default Button size and location.
                    button.Dock = DockStyle.Fill;
                    tabPage.SubControl = button;
                    _tabControl.AddTabPage(tabPage);

                    tabPage = new CustomTabPage("TabPage_2", TabControlParameter);
                    button = new Button();
                    button.Text = "button_2";
                    tabPage.SubControl = button;
                    _tabControl.AddTabPage(tabPage);

                    tabPage = new CustomTabPage("TabPage_3", TabControlParameter);
                    button = new Button();
                    button.Text = "button_3";
                    tabPage.SubControl = button;
                    _tabControl.AddTabPage(tabPage);
                }

                return _tabControl;
            }
        }
        #endregion

        #region - Initialize_Layout -
        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(8, 8, 8, 8);
            // Reading TabControl here is what builds the control and its pages.
            new BorderData(TabControl, BorderLayoutPosition.Center).Layout = layout;
        }
        #endregion

        #region - Designer -
        private System.ComponentModel.IContainer components = null;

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
            this.Text = "Form_Usage_1";
        }
        #endregion
    }
}
