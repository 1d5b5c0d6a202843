/*
 * Demonstration form that places a CustomTabControl in its centre with 8-pixel margins on every
 * side and adds three tab pages, each carrying a button as its SubControl. Because adding a page
 * activates it, the third page is the one shown when the form opens.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class Form_Usage_TabControl_H3 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private TabControlParameter _tabControlParameter;
        public Form_Usage_TabControl_H3()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            Initialize();
        }



        private void Initialize()
        {
            Initialize_Layout();
        }

        public TabControlParameter TabControlParameter
        {
            get
            {
                if (_tabControlParameter == null)
                {
                    // Fetched lazily from CustomTabControl_Serialize_H3.Instance the first time it
                    // is read. The control and all three pages then share one object, unless the
                    // setter replaces it first.
                    _tabControlParameter = CustomTabControl_Serialize_H3.Instance.TabControlParameter;
                }
                return _tabControlParameter;
            }
            set { _tabControlParameter = value; }
        }

        private log4net.ILog _log;
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is this getter, so DeclaringType is this form's type
                    // and the logger is named after it. It is created on first use.
                    string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(fullName);
                }
                return _log;
            }
        }

        private void Initialize_Layout()
        {
            CustomTabControl tabControl = new CustomTabControl(this.TabControlParameter);
            Pelvilia.Common.UI.Layout.BorderLayout layout = new Layout.BorderLayout(this);
            layout.SetMargins(8, 8, 8, 8);
            new Pelvilia.Common.UI.Layout.BorderData(tabControl, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Center) { Layout = layout };


            Button btn = null;
            CustomTabPage tabPage = null;
            // The same parameter goes to each page, and AddTabPage assigns the control's parameter
            // to it again.
            tabPage = new CustomTabPage("TabPage_123456789", this.TabControlParameter);
            // Only the first button fills its page's content area; the other two keep the default
            // Button size and position.
            btn = new Button() { Text = "button_1", Dock = DockStyle.Fill };
            tabPage.SubControl = btn;
            tabControl.AddTabPage(tabPage);

            tabPage = new CustomTabPage("TabPage_2", this.TabControlParameter);
            btn = new Button() { Text = "button_2" };
            tabPage.SubControl = btn;
            tabControl.AddTabPage(tabPage);

            tabPage = new CustomTabPage("TabPage_3", this.TabControlParameter);
            btn = new Button() { Text = "button_3" };
            tabPage.SubControl = btn;
            tabControl.AddTabPage(tabPage);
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
            this.Text = "Form_Usage_1";
        }

    }
}
