/*
 * Vertical tab header that keeps an ordered list of tab pages, stacks them in a transparent inner
 * container through a vertical RowLayout, and tracks which page is active. AddTabPage hooks the
 * page's Click, appends the page, rebuilds the whole layout and activates the new page, so the
 * most recently added page ends up active. ActivateTabPage clears Selected on every page, sets it
 * on the chosen one, stores that page in ActivatedTabPage and raises
 * Event_ActivatedTabPageChanged, which the owning tab control uses to swap its content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    public class CustomTabControlHeader : UserControl
    {
        public CustomTabControlHeader(TabControlParameter tabControlParameter)
        {
            InitializeComponent();

            // Stored before Initialize, because Initialize_Layout creates TabPageContainer, and
            // that reads OneTabPageHeaderSize from the parameter.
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

        #region - Initialize -
        private void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // Refresh repaints the whole client area with the background on every resize, not just
            // the newly exposed strip.
            this.SizeChanged += new EventHandler(CustomTabControlHeader_SizeChanged);

            Initialize_Layout();
        }

        private void CustomTabControlHeader_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(0, 0, 0, 0);

            new BorderData(TabPageContainer, BorderLayoutPosition.Center).Layout = layout;

            // The initial size comes from the layout, which at this point holds only the empty
            // container sized to OneTabPageHeaderSize.
            this.Size = layout.PreferredContainerSize;
        }

        private UserControl _tabPageContainer;
        private UserControl TabPageContainer
        {
            get
            {
                if (_tabPageContainer == null)
                {
                    _tabPageContainer = new UserControl();
                    _tabPageContainer.Height = TabControlParameter.OneTabPageHeaderSize.Height;
                    _tabPageContainer.Width = TabControlParameter.OneTabPageHeaderSize.Width;
                    // Transparent, so the header's own painted background shows through behind the
                    // stacked pages.
                    _tabPageContainer.BackColor = Color.Transparent;
                }

                return _tabPageContainer;
            }
        }
        #endregion

        #region - Override OnPaint -
        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);

            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
            using (Brush brush = new SolidBrush(TabControlParameter.TabPageHeader_Background))
            {
                g.FillRectangle(brush, this.ClientRectangle);
            }
        }
        #endregion

        #region - TabPages -
        private List<CustomTabPage> _tabPages;
        private List<CustomTabPage> TabPages
        {
            get
            {
                if (_tabPages == null)
                {
                    _tabPages = new List<CustomTabPage>();
                }

                return _tabPages;
            }
            set
            {
                _tabPages = value;
            }
        }
        #endregion

        #region - ActivateTabPage -
        public void ActivateTabPage(CustomTabPage tabPage)
        {
            // Every page is deselected first, so at most one page is Selected at a time; the
            // Selected setter repaints only the pages whose value actually changes.
            foreach (CustomTabPage item in TabPages)
            {
                item.Selected = false;
            }

            // A null argument leaves no page selected and sets ActivatedTabPage to null.
            if (tabPage != null)
            {
                tabPage.Selected = true;
            }

            ActivatedTabPage = tabPage;

            // Raised on every call, even when the same page is clicked again, so subscribers
            // rebuild their content each time.
            Invoke_Event_ActivatedTabPageChanged();
        }
        #endregion

        #region - Layout_TabPage -
        private void ApplyLayout_TabPage()
        {
            // The layout is rebuilt from scratch in list order on each add. For pages A, B and C
            // it holds three rows A, B and C, and the container is then resized to the layout's
            // preferred size.
            Layout_TabPage.ClearData();

            foreach (CustomTabPage item in TabPages)
            {
                new RowData(item).Layout = Layout_TabPage;
            }

            TabPageContainer.Size = Layout_TabPage.PreferredContainerSize;
        }

        private RowLayout _layout_TabPage;
        public RowLayout Layout_TabPage
        {
            get
            {
                if (_layout_TabPage == null)
                {
                    _layout_TabPage = new RowLayout(TabPageContainer, Orientation.Vertical);
                    _layout_TabPage.SetSpacing(4, 4);
                }

                return _layout_TabPage;
            }
            set
            {
                _layout_TabPage = value;
            }
        }
        #endregion

        public void AddTabPage(CustomTabPage tabPage)
        {
            // A page added twice gets two Click handlers and two list entries, so one click raises
            // the activation event twice, and the page is registered twice with the layout.
            tabPage.Click += new EventHandler(tabPage_Click);
            TabPages.Add(tabPage);
            ApplyLayout_TabPage();
            ActivateTabPage(tabPage);
        }

        private void tabPage_Click(object sender, EventArgs e)
        {
            // Only tab pages are subscribed to this handler, so sender is always the clicked
            // CustomTabPage.
            ActivateTabPage(sender as CustomTabPage);
        }

        public event EventHandler Event_ActivatedTabPageChanged;
        private void Invoke_Event_ActivatedTabPageChanged()
        {
            // The null check covers the case with no subscribers, where the event field is null.
            if (Event_ActivatedTabPageChanged != null)
            {
                Event_ActivatedTabPageChanged(this, EventArgs.Empty);
            }
        }

        #region - ActivatedTabPage -
        private CustomTabPage _activatedTabPage;
        public CustomTabPage ActivatedTabPage
        {
            get
            {
                return _activatedTabPage;
            }
            // The setter is private so that only ActivateTabPage changes the active page, which
            // keeps it in step with each page's Selected flag.
            private set
            {
                _activatedTabPage = value;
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
}
