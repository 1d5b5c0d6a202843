/*
 * A button that stretches one image over its whole client area and centres its text on top. When
 * disabled, it draws a greyed copy of the image instead. Its size is the measured text plus
 * margins, so the image is scaled to fit a size set by the text. The parameter, including its
 * Image, must be set before construction, because sizing reads its text, font and margins and each
 * paint reads its Image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace Pelvilia.Common.UI.CustomButton
{
    using Pelvilia.Common.Tools;
    public class OneImageButton : ControlButtonBase
    {
        OneImageButtonParam _oneImageButtonParam;
        private IContainer components;
        /// <summary>
        /// The text size is measured once at construction and reused to centre the text on every
        /// paint.
        /// </summary>
        Size _size_Text = Size.Empty;
        public OneImageButton(OneImageButtonParam param)
        {
            InitializeComponent();
            this.OneImageButtonParam = param;
            Initialize();
        }
        private void Initialize()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Initialize_Size();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnCustomDraw(e.Graphics);
        }

        private void OnCustomDraw(Graphics g)
        {
            this.Draw_Background(g);
            this.Draw_Image(g);
            this.Draw_Text(g);
        }
        private void Draw_Text(Graphics g)
        {
            Rectangle textRect = new Rectangle(0, 0, this._size_Text.Width, this._size_Text.Height);
            // This centres the text in the control: for example, a width of 80 and a text width of
            // 50 give an x offset of 15.
            textRect.Offset((this.Width - this._size_Text.Width) / 2, (this.Height - this._size_Text.Height) / 2);
            using (Brush brush = new SolidBrush(this.OneImageButtonParam.TextColor))
            {
                g.String_Draw(this.OneImageButtonParam.Text, this.OneImageButtonParam.Font, brush, textRect);
            }
        }
        private void Draw_Image(Graphics g)
        {
            if (this.Enabled)
            {
                Rectangle sourceRect = new Rectangle(0, 0, this.OneImageButtonParam.Image.Width, this.OneImageButtonParam.Image.Height);
                // The image is stretched to the whole client rectangle, so its aspect ratio
                // follows the control's size.
                g.DrawImage(this.OneImageButtonParam.Image, this.ClientRectangle, sourceRect, GraphicsUnit.Pixel);
            }
            else
            {
                using (Bitmap bmp = new Bitmap(this.OneImageButtonParam.Image.Width, this.OneImageButtonParam.Image.Height))
                {
                    using (Graphics bg = Graphics.FromImage(bmp))
                    {
                        ControlPaint.DrawImageDisabled(bg, this.OneImageButtonParam.Image, 0, 0, Color.Gray);
                    }
                    g.DrawImage(bmp, this.ClientRectangle, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                }
            }
        }
        private void Draw_Background(Graphics g)
        {
        }

        private void Initialize_Size()
        {
            // Margins are added around the measured text size; the image size plays no part in the
            // control size.
            this._size_Text = this.String_CalculateSize(this.OneImageButtonParam.Text, this.OneImageButtonParam.Font);

            this.Size = new Size(this._size_Text.Width + this.OneImageButtonParam.Margins.Left + this.OneImageButtonParam.Margins.Right,
                    this._size_Text.Height + this.OneImageButtonParam.Margins.Top + this.OneImageButtonParam.Margins.Bottom);
        }

        private Size GenerateImageDrawSize(Image image, Size containerSize)
        {
            Size sizeImage = Size.Empty;
            // Both sides are divided by the larger of the two ratios, which keeps the aspect
            // ratio. For a 200x100 image in 100x100, the ratios are 2 and 1, giving 100x50. A
            // 50x25 image in the same box has ratios 0.5 and 0.25 and is scaled up to 100x50. A
            // zero-sized image gives a ratio of 0 and returns Size.Empty.
            float widthRatio = image.Width / (containerSize.Width * 1.0f);
            float heightRatio = image.Height / (containerSize.Height * 1.0f);

            // 如果ratio比1大则需要压缩,否则原样输出。还不是完全一定比例压缩,因为新的ratio还要与1比较,因此一个边相等，另一个边小于目标边  
            if (widthRatio > 0 && heightRatio > 0)
            {
                if (widthRatio > heightRatio)
                {
                    sizeImage.Width = Convert.ToInt32(image.Width / widthRatio);
                    sizeImage.Height = Convert.ToInt32(image.Height / widthRatio);
                }
                else
                {
                    sizeImage.Height = Convert.ToInt32(image.Height / heightRatio);
                    sizeImage.Width = Convert.ToInt32(image.Width / heightRatio);
                }
            }
            return sizeImage;
        }

        public OneImageButtonParam OneImageButtonParam
        {
            get { return _oneImageButtonParam; }
            // The setter only stores the parameter; the size is not recomputed.
            set { _oneImageButtonParam = value; }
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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
