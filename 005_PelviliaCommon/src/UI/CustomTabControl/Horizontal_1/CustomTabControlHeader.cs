/*
 * A tab-strip header keeps an ordered list of CustomTabPage headers in a horizontal row, with a
 * strip of move-left, move-right and close buttons docked to the right. Adding, clicking or
 * navigating to a page goes through ActivateTabPage. ActivateTabPage clears Selected on every
 * page, marks the chosen one, stores it as ActivatedTabPage and raises
 * Event_ActivatedTabPageChanged. Layout sizes, colours and button dimensions all come from the
 * TabControlParameter, so it must be in place before Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
    public partial class CustomTabControlHeader : UserControl
    {
        #region 构造函数

        /// <summary>
        /// The parameter is assigned before Initialize because Initialize_Layout, the container and
        /// the buttons all read sizes from it. A null parameter fails at the first of those reads.
        /// </summary>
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
        private TabControlParameter _tabControlParameter = null;

        private void Initialize()
        {
            //从// 设定自己绘制
            SetStyle(ControlStyles.UserPaint, true);
            //双缓冲
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            UpdateStyles(); // 设定自己绘制结束

            // Refresh repaints at once on every resize, so the border drawn from Width and Height
            // always matches the new size.
            this.SizeChanged += new EventHandler(CustomTabControlHeader_SizeChanged);

            Initialize_Layout();
        }

        private void CustomTabControlHeader_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }
        #endregion

        #region 初始化布局

        private void Initialize_Layout()
        {
            // Both children must be registered with the layout before PreferredContainerSize is
            // read below; otherwise the header would be sized without them.
            BorderLayout layout = new BorderLayout(this); 
            layout.SetMargins(8, 8, 0, 0);

            new BorderData(TabPageContainer, 
                                        BorderLayoutPosition.Center).Layout = layout;

            new BorderData(CreateButtonControl(), 
                                        BorderLayoutPosition.Right).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Builds a transparent holder control and adds the three buttons to its grid in a fixed
        /// order: left, right, close. All three get the same size from the parameter, and the
        /// holder takes the grid's preferred size once they are added.
        /// </summary>
        private Control CreateButtonControl()
        {
            UserControl ret = new UserControl()
            {
                BackColor = Color.Transparent
            };

            GridLayout gridLayout = new GridLayout(ret, 3);

            gridLayout.SetSpacing(TabControlParameter.TabPageHeader_ButtonHorizontalSpace,// 水平间隔
                                                      4);// 垂直间隔

            //实例化每个包括的button
            var size = new Size(TabControlParameter.TabPageHeader_ButtonWidth,
                                         TabControlParameter.TabPageHeader_ButtonHeight);

            // Reading the button properties here creates each button on first access and
            // subscribes its Click handler at the same time.
            ButtonTabPageMoveLeft.Size = size;
            new GridData(this.ButtonTabPageMoveLeft, 
                                        GridLayoutHAlignment.Center,
                                        GridLayoutVAlignment.Center,
                                        true, true).Layout = gridLayout;

            ButtonTabPageMoveRight.Size = size;
            new GridData(this.ButtonTabPageMoveRight, 
                           GridLayoutHAlignment.Center,
                           GridLayoutVAlignment.Center,
                            true, true).Layout = gridLayout;

            ButtonTagPageClose.Size = size;
            new GridData(this.ButtonTagPageClose, 
                            GridLayoutHAlignment.Center,
                            GridLayoutVAlignment.Center,
                            true, true).Layout = gridLayout;

            ret.Size = gridLayout.PreferredContainerSize;

            return ret;
        }
        #endregion

        #region 关闭按钮

        /// <summary>
        /// The button is created lazily on first read, and its Click handler is attached only then.
        /// Later reads return the same instance without subscribing again.
        /// </summary>
        public ButtonTagPageClose ButtonTagPageClose
        {
            get 
            {
                if (_buttonTagPageClose == null)
                {
                    _buttonTagPageClose = new ButtonTagPageClose(this.TabControlParameter);
                    _buttonTagPageClose.Click += new EventHandler(_buttonTagPageClose_Click);
                }

                return _buttonTagPageClose;
            }
        }

        private ButtonTagPageClose _buttonTagPageClose  = null;

        /// <summary>
        /// Removes the active page and then activates the page at the same index, clamped to the
        /// new list. Example with [A,B,C]: if B is active, index 1 and [A,C] remain, so
        /// min(max(1,0),1)=1 activates C. If C is active, index 2 and min(2,1)=1 activates B. With
        /// no active page, IndexOf gives -1 and nothing is removed, so the first page gets
        /// activated.
        /// </summary>
        private void _buttonTagPageClose_Click(object sender, EventArgs e)
        {
            //1
            var index = TabPages.IndexOf(ActivatedTabPage);

            //2
            if (index >= 0 && index < TabPages.Count)
            {
                // RemoveTabPage does not touch ActivatedTabPage or the Selected flag, so the
                // activation below is what replaces the removed page.
                RemoveTabPage(ActivatedTabPage);
            }

            if (TabPages.Count > 0)
            {
                index = Math.Min(Math.Max(index, 0), TabPages.Count - 1);

                ActivateTabPage(TabPages[index]);
            }
            else
            {
                ActivateTabPage(null);
            }
        }
        #endregion

        #region 向右按钮

        public ButtonTabPageMoveRight ButtonTabPageMoveRight
        {
            get
            {
                if (_buttonTabPageMoveRight == null)
                {
                    _buttonTabPageMoveRight = new ButtonTabPageMoveRight(this.TabControlParameter);
                    _buttonTabPageMoveRight.Click += new EventHandler(_buttonTabPageMoveRight_Click);
                }

                return _buttonTabPageMoveRight;
            }
        }

        private ButtonTabPageMoveRight _buttonTabPageMoveRight = null;

        /// <summary>
        /// Moves only when a next page exists. Index 0..Count-2 activates index+1, while the last
        /// page or no active page (-1) does nothing, with no wrap-around.
        /// </summary>
        private void _buttonTabPageMoveRight_Click(object sender, EventArgs e)
        {
            //1
            var index = TabPages.IndexOf(ActivatedTabPage);

            //2
            if (index >= 0 && index < TabPages.Count - 1)
            {
                ActivateTabPage(TabPages[index + 1]);
            }
        }
        #endregion

        #region 向左按钮

        public ButtonTabPageMoveLeft ButtonTabPageMoveLeft
        {
            get
            {
                if (_buttonTabPageMoveLeft == null)
                {
                    _buttonTabPageMoveLeft = new ButtonTabPageMoveLeft(this.TabControlParameter);
                    _buttonTabPageMoveLeft.Click += new EventHandler(_buttonTabPageMoveLeft_Click);
                }

                return _buttonTabPageMoveLeft;
            }
        }

        private ButtonTabPageMoveLeft _buttonTabPageMoveLeft = null;

        /// <summary>
        /// Index 0 and -1 (no active page) are excluded, so there is no wrap-around to the last
        /// page.
        /// </summary>
        private void _buttonTabPageMoveLeft_Click(object sender, EventArgs e)
        {
            //1
            var index = TabPages.IndexOf(ActivatedTabPage);
            //2
            if (index > 0 && index < TabPages.Count)
            {
                ActivateTabPage(TabPages[index - 1]);
            }
        }
        #endregion

        #region 标签页容器控制
        /// <summary>
        /// Created on first use with the height of one tab header. The transparent background lets
        /// the header's own painted fill show behind the tabs.
        /// </summary>
        private UserControl TabPageContainer
        {
            get
            {
                if (_tabPageContainer == null)
                {
                    _tabPageContainer = new UserControl();
                    _tabPageContainer.Height = TabControlParameter.OneTabPageHeaderSize.Height;
                    _tabPageContainer.BackColor = Color.Transparent;
                }

                return _tabPageContainer;
            }
        }

        private UserControl _tabPageContainer = null;
        #endregion

        #region 重载事件

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Fills the whole client area, then draws the border one pixel short in width and height.
        /// GDI+ DrawRectangle covers width+1 pixels, so this keeps the right and bottom edges
        /// inside the control.
        /// </summary>
        private void CustomPaint(Graphics g)
        {
            //绘制背景
            using (Brush brush = new SolidBrush(TabControlParameter.TabPageHeader_Background))
            {
                g.FillRectangle(brush, ClientRectangle);
            }

            using (Pen pen = new Pen(TabControlParameter.TabPageHeader_BorderColor, -1))
            {
                Rectangle r1 = new Rectangle(0 , 0, Width - 1 , Height - 1);

                g.DrawRectangle(pen, r1);
            }
        }
        #endregion

        #region 标签页控制
        /// <summary>
        /// A page already in the list is not added twice; it is only activated. A new page is
        /// appended, its Click handler is wired, the row is rebuilt, and then it becomes the active
        /// page, so the most recently added page is always the active one.
        /// </summary>
        public void AddTabPage(CustomTabPage tabPage)
        {
            //已经包含
            if (TabPages.Contains(tabPage))
            {
                ActivateTabPage(tabPage);
                return;
            }

            TabPages.Add(tabPage);
            tabPage.Click += new EventHandler(tabPage_Click);

            ApplyLayout_TabPage();

            ActivateTabPage(tabPage);
        }

        /// <summary>
        /// If the sender is not a CustomTabPage, the cast yields null and every page ends up
        /// unselected.
        /// </summary>
        void tabPage_Click(object sender, EventArgs e)
        {
            ActivateTabPage(sender as CustomTabPage);
        }

        /// <summary>
        /// Unsubscribes, removes and re-lays out the row. A page that is not in the list leaves the
        /// list unchanged, but the layout is still rebuilt.
        /// </summary>
        public void RemoveTabPage(CustomTabPage tabPage)
        {
            tabPage.Click -= tabPage_Click;
            TabPages.Remove(tabPage);

            ApplyLayout_TabPage();
        }

        public bool IsContainTabPage(CustomTabPage tabPage)
        {
            return TabPages.Contains(tabPage);
        }

        public CustomTabPage ActivatedTabPage
        {
            get { return _activatedTabPage; }
            private set { _activatedTabPage = value; }
        }
        private CustomTabPage _activatedTabPage = null;

        public event EventHandler Event_ActivatedTabPageChanged;
        /// <summary>
        /// Raised after every ActivateTabPage call, including repeats of the same page and null.
        /// </summary>
        private void Invoke_Event_ActivatedTabPageChanged()
        {
            if (Event_ActivatedTabPageChanged != null)
            {
                Event_ActivatedTabPageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every page is cleared first, so at most one page in the list stays Selected. Null leaves
        /// none selected. The argument is not checked against TabPages.
        /// </summary>
        private void ActivateTabPage(CustomTabPage tabPage)
        {
            foreach (CustomTabPage otherTabPage in TabPages)
            {
                otherTabPage.Selected = false;
            }

            if (tabPage != null)
            {
                tabPage.Selected = true;
            }

            ActivatedTabPage = tabPage;

            Invoke_Event_ActivatedTabPageChanged();
        }

        #endregion

        #region 标签页头部布局
        /// <summary>
        /// 布局
        /// </summary>
        public RowLayout Layout_TabPage
        {
            // Created lazily as a horizontal row on TabPageContainer with spacing 4 and 4. A value
            // assigned through the setter is used instead on the next rebuild.
            get
            {
                if (_layout_TabPage == null)
                {
                    _layout_TabPage = new RowLayout(TabPageContainer, Orientation.Horizontal);
                    _layout_TabPage.SetSpacing(4,
                                                              4);
                }

                return _layout_TabPage;
            }

            set { _layout_TabPage = value; }
        }
        private RowLayout _layout_TabPage = null;

        /// <summary>
        /// Rebuilds the row from scratch: ClearData drops the old entries, then each page is
        /// registered in list order. The on-screen order therefore always follows TabPages.
        /// </summary>
        private void ApplyLayout_TabPage()
        {
            Layout_TabPage.ClearData();

            foreach (CustomTabPage tabPage in TabPages)
            {
                new RowData(tabPage).Layout = Layout_TabPage;
            }
        }
        #endregion

        #region TabPages 属性
        /// <summary>
        /// The list is created lazily on first access, so it is never null when read through this
        /// property.
        /// </summary>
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
        private List<CustomTabPage> _tabPages = null;
        #endregion
    }
}
