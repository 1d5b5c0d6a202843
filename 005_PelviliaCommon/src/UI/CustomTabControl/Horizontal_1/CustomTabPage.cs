/*
 * Draws one tab header itself, sized to OneTabPageHeaderSize. Each paint works on a text area
 * placed TopReserveHeight down with size TabPageHeader_TextAreaSize. The text is always drawn,
 * centred horizontally and aligned to the bottom. Only when Selected does the page also draw a
 * background fill, a border with no bottom edge, and a triangular shadow to the right. Changing
 * Selected repaints at once, and SubControl is only stored here, not displayed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
    public partial class CustomTabPage : UserControl
    {
        #region 构造函数
        /// <summary>
        /// Text and parameter are set before Initialize, because Initialize_Layout reads the header
        /// size from the parameter.
        /// </summary>
        public CustomTabPage(string text, TabControlParameter tabControlParameter)
        {
            InitializeComponent();

            this.Text = text;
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

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            this.Size = TabControlParameter.OneTabPageHeaderSize;
        }
        #endregion

        #region 重载事件

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// The order matters: the background goes first so it doesn't cover the text, and the
        /// border and shadow are drawn on top. Example: TopReserveHeight 4 and a text area of 80x20
        /// give the rectangle (0,4,80,20), with Right 80 and Bottom 24.
        /// </summary>
        private void CustomPaint(Graphics g)
        {
            //标签文字绘制区
            Rectangle rect = new Rectangle(0,
                                                           TabControlParameter.TabPageHeader_TopReserveHeight,
                                                           TabControlParameter.TabPageHeader_TextAreaSize.Width,
                                                           TabControlParameter.TabPageHeader_TextAreaSize.Height);

            //选中时绘制的背景
            Draw_TextBackground(g, rect);

            //绘制文字
            Draw_Text(g, rect);

            //绘制标签文字绘制区边线(没有下边的边线)
            Draw_TextBorder(g, rect);

            //绘制阴影
            Draw_Shadow(g, rect);
        }

        /// <summary>
        /// The triangle sits just outside the text area's right edge. With the 80x20 rectangle
        /// above and a 3x3 shadow, its points are (80,24), (80,21) and (83,21). It is clipped
        /// unless the header is wider than the text area plus the shadow width.
        /// </summary>
        private void Draw_Shadow(Graphics g, Rectangle textRect)
        {
            if (!Selected)
            {
                return;
            }

            Point p1 = new Point(textRect.Right, textRect.Bottom);

            Point p2 = new Point(textRect.Right,
                                              textRect.Bottom - TabControlParameter.TabPageHeader_ShadowSize.Height);

            Point p3 = new Point(textRect.Right + TabControlParameter.TabPageHeader_ShadowSize.Width,
                                              textRect.Bottom - TabControlParameter.TabPageHeader_ShadowSize.Height);

            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddLine(p1, p2);
                gp.AddLine(p2, p3);
                gp.AddLine(p3, p1);

                using (Brush brush = new SolidBrush(TabControlParameter.TabPageHeader_BorderColor))
                {
                    g.FillPath(brush, gp);
                }
            }
        }

        /// <summary>
        /// 绘制文字区域的背景
        /// </summary>
        /// <param name="g"></param>
        /// <param name="textRect"></param>
        private void Draw_TextBackground(Graphics g, Rectangle textRect)
        {
            // Unselected pages get no fill of their own here.
            if (Selected)
            {
                using (Brush brush = new SolidBrush(TabControlParameter.TabPageHeader_selectedTextBkColor))
                {
                    g.FillRectangle(brush, textRect);
                }
            }
        }

        /// <summary>
        /// 绘制文字
        /// </summary>
        /// <param name="g"></param>
        /// <param name="textRect"></param>
        private void Draw_Text(Graphics g, Rectangle textRect)
        {
            //绘制文字
            using (Font textFont = new Font(TabControlParameter.FontName,
                                                                TabControlParameter.FontSize))
            {
                using (Brush textFontBrush = new SolidBrush(TabControlParameter.FontColor))
                {
                    //文字格式
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    // Far line alignment puts the text on the bottom edge of the text area.
                    sf.LineAlignment = StringAlignment.Far;

                    g.DrawString(Text,
                                          textFont, textFontBrush,
                                          textRect, sf);
                }
            }
        }

        /// <summary>
        /// Draws left, top and right edges only, leaving the bottom side of the text area open.
        /// Unselected pages get no border at all.
        /// </summary>
        private void Draw_TextBorder(Graphics g, Rectangle textRect)
        {
            using (Pen thePen = new Pen(TabControlParameter.TabPageHeader_BorderColor, -1))
            {
                if (Selected)
                {
                    Point leftDown = new Point(textRect.Left, textRect.Bottom);
                    Point leftUp = new Point(textRect.Left, textRect.Top);
                    Point UpRight = new Point(textRect.Right, textRect.Top);
                    Point RightDown = new Point(textRect.Right, textRect.Bottom);

                    g.DrawLine(thePen, leftDown, leftUp);
                    g.DrawLine(thePen, leftUp, UpRight);
                    g.DrawLine(thePen, UpRight, RightDown);
                }
            }
        }
        #endregion

        #region 其他属性
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// 内部包括的控件
        /// </summary>
        public Control SubControl
        {
            // Only stored; this class neither adds it to its Controls nor shows it.
            get { return _subControl; }
            set { _subControl = value; }
        }
        private Control _subControl = null;

        /// <summary>
        /// 选中的时候，文字区域会绘制选中背景色
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            // Acts only on a real change. Refresh is skipped before the handle exists, and the
            // first paint then picks up the stored flag.
            set
            {
                if (_selected != value)
                {
                    _selected = value;

                    //设置是否绘制
                    if (this.IsHandleCreated)
                    {
                        this.Refresh();
                    }
                }
            }
        }
        private bool _selected = false;
        #endregion
    }
}
