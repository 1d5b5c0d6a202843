/*
 * Hosts tab pages as a header strip above a content panel, and shows the active page's control in
 * that panel. The shared TabControlParameter supplies the colors and is handed to the header and
 * to every added page. Header and content are created lazily on first property access. The
 * header's activation event is the only path by which the content changes: it clears the panel and
 * inserts the newly active page's SubControl. Adding, removing and membership checks go straight
 * through to the header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class CustomTabControl : UserControl
    {
        public CustomTabControl(TabControlParameter tabControlParameter)
        {
            InitializeComponent();

            // The parameter must be assigned before Initialize runs, because Initialize and the
            // lazy header and content getters it triggers read TabControlParameter; while it is
            // still null they throw NullReferenceException.
            TabControlParameter = tabControlParameter;

            Initialize();
        }

        #region - TabControlParameter -
        private TabControlParameter _tabControlParameter;
        public TabControlParameter TabControlParameter
        {
            get
            {
                return _tabControlParameter;
            }
            set
            {
                _tabControlParameter = value;
            }
        }
        #endregion

        private void Initialize()
        {
            BackColor = TabControlParameter.TabPageHeader_Background;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(8, 8, 4, 4);
            layout.SetSpacing(0, 0);

            // Reading CustomTabControlContent and CustomTabControlHeader here is what first
            // creates them, so both exist, and the header is subscribed, once the constructor
            // returns.
            new BorderData(CustomTabControlContent, BorderLayoutPosition.Center).Layout = layout;
            new BorderData(CustomTabControlHeader, BorderLayoutPosition.Top).Layout = layout;
        }

        #region - CustomTabControlContent -
        private CustomTabControlContent _customTabControlContent;

        public CustomTabControlContent CustomTabControlContent
        {
            get
            {
                if (_customTabControlContent == null)
                {
                    _customTabControlContent = new CustomTabControlContent();
                    _customTabControlContent.BackColor = TabControlParameter.SelectedTextBkColor;
                }

                return _customTabControlContent;
            }
        }
        #endregion

        #region - CustomTabControlHeader -
        private CustomTabControlHeader _customTabControlHeader;

        public CustomTabControlHeader CustomTabControlHeader
        {
            get
            {
                if (_customTabControlHeader == null)
                {
                    _customTabControlHeader = new CustomTabControlHeader(TabControlParameter);
                    // Subscribed only once, when the header is first created, so each activation
                    // change reaches the handler a single time.
                    _customTabControlHeader.Event_ActivatedTabPageChanged += new EventHandler(_customTabControlHeader_Event_ActivatedTabPageChanged);
                }

                return _customTabControlHeader;
            }
        }

        private void _customTabControlHeader_Event_ActivatedTabPageChanged(object sender, EventArgs e)
        {
            // Controls.Clear removes the previous page's control without disposing it, so that
            // control stays usable and can be shown again later.
            CustomTabControlContent.Controls.Clear();

            if (CustomTabControlHeader.ActivatedTabPage != null
                && CustomTabControlHeader.ActivatedTabPage.SubControl != null)
            {
                CustomTabControlContent.Controls.Add(CustomTabControlHeader.ActivatedTabPage.SubControl);

                CustomTabControlHeader.ActivatedTabPage.SubControl.Focus();
            }
        }
        #endregion

        public void AddTabPage(CustomTabPage tabPage)
        {
            // Every page receives this control's parameter, which replaces whatever parameter the
            // caller had set on it.
            tabPage.TabControlParameter = TabControlParameter;

            CustomTabControlHeader.AddTabPage(tabPage);
        }

        public void RemoveTabPage(CustomTabPage tabPage)
        {
            CustomTabControlHeader.RemoveTabPage(tabPage);
        }

        public bool IsContainTabPage(CustomTabPage tabPage)
        {
            return CustomTabControlHeader.IsContainTabPage(tabPage);
        }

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
        }
        #endregion
    }
}
