/*
 * Vertical tab control with a header column on the left holding the tab pages and a content panel
 * filling the rest, which shows the active page's SubControl. Both parts are created lazily from
 * the shared TabControlParameter when Initialize_Layout first reads them. The header's activation
 * event drives every content change. The file also defines the content panel, a double-buffered,
 * user-painted UserControl that does no drawing of its own. The content background uses the same
 * color as the selected tab's highlight, and the control background matches the header, so the
 * active tab appears joined to the content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    #region CustomTabControl
    public class CustomTabControl : UserControl
    {
        public CustomTabControl(TabControlParameter tabControlParameter)
        {
            InitializeComponent();

            // Must come before Initialize, which reads TabControlParameter both directly and
            // through the lazy getters.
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
            layout.SetSpacing(0, 0);
            layout.SetMargins(8, 0, 0, 0);

            new BorderData(CustomTabControlContent, BorderLayoutPosition.Center).Layout = layout;
            // Both getters run here for the first time, which creates the header and content and
            // subscribes the activation handler.
            new BorderData(CustomTabControlHeader, BorderLayoutPosition.Left).Layout = layout;
        }

        #region - CustomTabControlHeader -
        private CustomTabControlHeader _customTabControlHeader;

        public CustomTabControlHeader CustomTabControlHeader
        {
            get
            {
                if (_customTabControlHeader == null)
                {
                    _customTabControlHeader = new CustomTabControlHeader(TabControlParameter);
                    _customTabControlHeader.Event_ActivatedTabPageChanged += new EventHandler(_customTabControlHeader_Event_ActivatedTabPageChanged);
                }

                return _customTabControlHeader;
            }
        }

        private void _customTabControlHeader_Event_ActivatedTabPageChanged(object sender, EventArgs e)
        {
            // Cleared first, so at most one page control is in the panel; Clear does not dispose
            // the removed control, so a page's control survives tab switches.
            CustomTabControlContent.Controls.Clear();

            // A null ActivatedTabPage, as after ActivateTabPage(null), leaves the panel empty.
            if (CustomTabControlHeader.ActivatedTabPage != null)
            {
                CustomTabControlContent.Controls.Add(CustomTabControlHeader.ActivatedTabPage.SubControl);
            }
        }
        #endregion

        public void AddTabPage(CustomTabPage tabPage)
        {
            // Pages read this parameter on every paint, so once added they draw with this
            // control's colors even if they were built with another parameter; their size was
            // already fixed from the constructor's parameter.
            tabPage.TabControlParameter = TabControlParameter;

            CustomTabControlHeader.AddTabPage(tabPage);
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
                    _customTabControlContent.BackColor = TabControlParameter.TabPageHeader_selectedTextBkColor;
                }

                return _customTabControlContent;
            }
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
        }
        #endregion
    }
    #endregion

    #region CustomTabControlContent
    public class CustomTabControlContent : UserControl
    {
        public CustomTabControlContent()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // Background and content are drawn together in WM_PAINT into one buffer, so swapping
            // the hosted control does not flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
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
    #endregion
}
