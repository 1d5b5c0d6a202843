/*
 * Draws a line of text in its own paint pass, as a logo control with a fixed size. The constructor
 * turns on double-buffered user painting and sets the text. It then measures that text with the
 * current font name and size through StaticHelper and takes the result as the control's size. Each
 * paint builds a new brush and font from the current property values, runs the background step and
 * then draws the text into a rectangle built from _size_Text.
 */
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.Timer;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Common.Other
{
    public partial class LogoControl : System.Windows.Forms.UserControl
    {
        string _custom_Text = string.Empty;
        Color _custom_TextColor = Color.Red;
        string _custom_FontName = "宋体";
        float _custom_FontSize = 28;
        Size _size_Text = Size.Empty;

        public LogoControl()
        {
            InitializeComponent();

            this.Initialize();
        }

        private void Initialize()
        {
            // User painting, painting only in WM_PAINT and optimized double buffering let OnPaint
            // draw the whole surface off-screen, which avoids flicker on repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.Custom_Text = "PCS";

            // Sizing runs after the text is set, so the control is measured for that text. The
            // size is taken only here, so later changes to the text or font properties do not
            // resize the control.
            this.Initialize_Size();
        }

        public string Custom_Text
        {
            get
            {
                return _custom_Text;
            }
            set
            {
                _custom_Text = value;
            }
        }

        public Color Custom_TextColor
        {
            get
            {
                return _custom_TextColor;
            }
            set
            {
                _custom_TextColor = value;
            }
        }

        public string Custom_FontName
        {
            get
            {
                return _custom_FontName;
            }
            set
            {
                _custom_FontName = value;
            }
        }

        public float Custom_FontSize
        {
            get
            {
                return _custom_FontSize;

            }
            set
            {
                _custom_FontSize = value;
            }
        }

        private void Initialize_Size()
        {
            // The font is disposed as soon as measuring ends; only the resulting Size is kept.
            using (Font font = new Font(this.Custom_FontName, this.Custom_FontSize))
            {
                Size size = StaticHelper.String_CalculateSize(this, Custom_Text, font);
                this.Size = size;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.OnCustomDraw(e.Graphics);
        }

        private void OnCustomDraw(Graphics g)
        {
            this.Draw_Background(g);

            this.Draw_Text(g);
        }

        private void Draw_Text(Graphics g)
        {
            Rectangle rect = new Rectangle(0, 0, _size_Text.Width, _size_Text.Height);

            // The brush and font are built on each paint from the current property values and
            // disposed right after drawing, so property changes show on the next repaint.
            using (Brush brush = new SolidBrush(this.Custom_TextColor))
            {
                using (Font font = new Font(this.Custom_FontName, this.Custom_FontSize))
                {
                    StaticHelper.String_Draw(g, this.Custom_Text, font, brush, rect);
                }
            }
        }

        /// <summary>
        /// 绘制背景图
        /// </summary>
        private void Draw_Background(Graphics g)
        {

        }
    }
}
