/*
 * Builds the tab strip. It keeps the ordered list of CustomTabPage objects, lays them out in one
 * horizontal row with a TabPageSeparator before and after each page, and tracks which page is
 * active. Adding or removing a page rebuilds the whole row and resizes the header to fit.
 * Activating a page clears Selected on all other pages, recomputes which separator lines are
 * drawn, and raises Event_ActivatedTabPageChanged. ControlList mirrors the row order exactly and
 * is what the separator logic walks, so it is rebuilt together with the row.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class CustomTabControlHeader : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private TabControlParameter _tabControlParameter;
        public CustomTabControlHeader(TabControlParameter tabControlParameter)
        {
            InitializeComponent();
            this.TabControlParameter = tabControlParameter;
            Initialize();
        }
        public TabControlParameter TabControlParameter
        {
            get { return _tabControlParameter; }
            set { _tabControlParameter = value; }
        }



        private void Initialize()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                          System.Windows.Forms.ControlStyles.ResizeRedraw |
                          System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                          System.Windows.Forms.ControlStyles.DoubleBuffer,
                true);
            this.UpdateStyles();
            Initialize_Layout();
        }

        private Pelvilia.Common.UI.Layout.BorderLayout _layout_Main;
        public Pelvilia.Common.UI.Layout.BorderLayout Layout_Main
        {
            get
            {
                if (_layout_Main == null)
                {
                    _layout_Main = new Pelvilia.Common.UI.Layout.BorderLayout(this);
                    _layout_Main.SetMargins(8, 8, 0, 0);
                }
                return _layout_Main;
            }
        }

        private void Initialize_Layout()
        {
            // The header holds a single child, the tab container, placed at the top. Its size is
            // then taken from the layout's preferred size so it fits the row of tabs.
            new Pelvilia.Common.UI.Layout.BorderData(this.TabPageContainer, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Top) { Layout = this.Layout_Main };
            this.Size = this.Layout_Main.PreferredContainerSize;
        }

        private UserControl _tabPageContainer;
        private UserControl TabPageContainer
        {
            get
            {
                if (_tabPageContainer == null)
                {
                    _tabPageContainer = new UserControl();
                    _tabPageContainer.BackColor = Color.Transparent;
                }
                return _tabPageContainer;
            }
        }

        public void AddTabPage(CustomTabPage tabPage)
        {
            // Subscribes before adding so clicks on the new page activate it. Every added page
            // becomes the active one, so after several adds the last one added is active and the
            // change event has fired once per add.
            tabPage.Click += new EventHandler(tabPage_Click);
            this.TabPages.Add(tabPage);
            ApplyLayout();
            ActivateTabPage(tabPage);
        }

        private void tabPage_Click(object sender, EventArgs e)
        {
            ActivateTabPage(sender as CustomTabPage);
        }

        /// <summary>
        /// Removing the active tab activates the last remaining tab, or none when no tab is left.
        /// </summary>
        public void RemoveTabPage(CustomTabPage tabPage)
        {
            // Removing a handler with a fresh delegate works because delegates compare equal when
            // they wrap the same method on the same object.
            tabPage.Click -= new EventHandler(tabPage_Click);
            this.TabPages.Remove(tabPage);
            ApplyLayout();
            // Checked after the row is rebuilt. If a page that is not active is removed, the
            // active page stays and no change event is raised.
            if (this.ActivatedTabPage == tabPage)
            {
                tabPage.Selected = false;
                // Example: with A, B, C and B active, removing B leaves A, C and activates C.
                ActivateTabPage(this.TabPages.Count > 0 ? this.TabPages[this.TabPages.Count - 1] : null);
            }
        }

        public bool IsContainTabPage(CustomTabPage tabPage)
        {
            return this.TabPages.Contains(tabPage);
        }

        private CustomTabPage _activatedTabPage;
        public CustomTabPage ActivatedTabPage
        {
            get { return _activatedTabPage; }
            private set { _activatedTabPage = value; }
        }

        public event EventHandler Event_ActivatedTabPageChanged;
        private void Invoke_Event_ActivatedTabPageChanged()
        {
            if (Event_ActivatedTabPageChanged != null)
            {
                Event_ActivatedTabPageChanged(this, EventArgs.Empty);
            }
        }

        private void ActivateTabPage(CustomTabPage tabPage)
        {
            // Clearing every page first leaves exactly one page selected, or none when tabPage is
            // null.
            foreach (CustomTabPage page in this.TabPages)
            {
                page.Selected = false;
            }
            if (tabPage != null)
            {
                tabPage.Selected = true;
            }
            this.ActivatedTabPage = tabPage;
            // Separators are set before the event, so their lines already match the new selection
            // when listeners react.
            Adjust_Separator();
            Invoke_Event_ActivatedTabPageChanged();
        }

        private Pelvilia.Common.UI.Layout.RowLayout _layout_TabPage;
        public Pelvilia.Common.UI.Layout.RowLayout Layout_TabPage
        {
            get
            {
                if (_layout_TabPage == null)
                {
                    _layout_TabPage = new Pelvilia.Common.UI.Layout.RowLayout(this.TabPageContainer, Orientation.Horizontal);
                    _layout_TabPage.SetSpacing(0, 4);
                    _layout_TabPage.RowLayoutAlignment = Pelvilia.Common.UI.Layout.RowLayoutAlignment.Beginning;
                }
                return _layout_TabPage;
            }
            set { _layout_TabPage = value; }
        }

        private void ApplyLayout_Main()
        {
            this.Layout_Main.ClearData();
            new Pelvilia.Common.UI.Layout.BorderData(this.TabPageContainer, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Top) { Layout = this.Layout_Main };
            this.Size = this.Layout_Main.PreferredContainerSize;
        }

        private void ApplyLayout()
        {
            // Layout is suspended so the row rebuild and the header resize happen in one layout
            // pass. The row goes first because the header size depends on the container size it
            // produces.
            this.SuspendLayout();
            ApplyLayout_TabPage();
            ApplyLayout_Main();
            this.ResumeLayout();
        }

        private List<object> _controlList = new List<object>();
        public List<object> ControlList
        {
            get
            {
                if (_controlList == null)
                {
                    _controlList = new List<object>();
                }
                return _controlList;
            }
        }

        /// <summary>
        /// Decides which separators show a line: no line touches the selected page or either end of
        /// the row, and at most one line is drawn between two neighbouring pages. The first pass
        /// enables all of them, then hides the two before the selected page, the two after it
        /// (counted by hideCount), and the first and last. The second pass hides any enabled
        /// separator that follows another enabled one with no page in between.
        /// </summary>
        private void Adjust_Separator()
        {
            int hideCount = 0;
            List<TabPageSeparator> separators = new List<TabPageSeparator>();
            foreach (object item in this.ControlList)
            {
                if (item is TabPageSeparator)
                {
                    TabPageSeparator separator = item as TabPageSeparator;
                    separator.EnableDrawLine = true;
                    separators.Add(separator);
                    if (hideCount > 0)
                    {
                        separator.EnableDrawLine = false;
                        hideCount--;
                    }
                }
                else if ((item as CustomTabPage).Selected)
                {
                    // Every page is preceded by its own separator in ControlList, so this list is
                    // never empty when a page is reached.
                    separators[separators.Count - 1].EnableDrawLine = false;
                    if (separators.Count >= 2)
                    {
                        separators[separators.Count - 2].EnableDrawLine = false;
                    }
                    hideCount = 2;
                }
            }
            if (separators.Count > 0)
            {
                separators[0].EnableDrawLine = false;
                separators[separators.Count - 1].EnableDrawLine = false;
            }

            // Example with three pages and the first selected: after the first pass only the pair
            // on either side of the gap between the second and third page is enabled, and this
            // pass keeps the first of that pair, so one line is drawn. With the middle page
            // selected, the first pass already hides all six.
            int lineDrawn = 0;
            foreach (object item in this.ControlList)
            {
                if (item is TabPageSeparator)
                {
                    TabPageSeparator separator = item as TabPageSeparator;
                    if (lineDrawn > 0)
                    {
                        separator.EnableDrawLine = false;
                    }
                    if (separator.EnableDrawLine)
                    {
                        lineDrawn = 1;
                    }
                }
                else
                {
                    lineDrawn = 0;
                }
            }
        }

        private void ApplyLayout_TabPage()
        {
            this.Layout_TabPage.ClearData();
            // Rebuilt in row order: leading separator, page, trailing separator for each page, so
            // n pages give 3n entries.
            this.ControlList.Clear();
            foreach (CustomTabPage tabPage in this.TabPages)
            {
                TabPageSeparator separator = null;
                separator = new TabPageSeparator(this.TabControlParameter);
                this.ControlList.Add(separator);
                new Pelvilia.Common.UI.Layout.RowData(separator) { Layout = this.Layout_TabPage };

                this.ControlList.Add(tabPage);
                new Pelvilia.Common.UI.Layout.RowData(tabPage) { Layout = this.Layout_TabPage };

                separator = new TabPageSeparator(this.TabControlParameter);
                this.ControlList.Add(separator);
                new Pelvilia.Common.UI.Layout.RowData(separator) { Layout = this.Layout_TabPage };
            }
            this.TabPageContainer.Size = this.Layout_TabPage.PreferredContainerSize;
            // New separators start with no line. This call is what sets them when a page that is
            // not active is removed; after an add, ActivateTabPage runs it again.
            Adjust_Separator();
        }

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
            set { _tabPages = value; }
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
        }
    }
}
