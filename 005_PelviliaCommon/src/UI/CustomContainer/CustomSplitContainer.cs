/*
 * Paints a custom image on the splitter bar of a standard SplitContainer, scaled to fit and
 * centred within the bar. On each paint, OnPaint finds the bar's rectangle from Orientation,
 * SplitterDistance and SplitterWidth, and turns the image so its long side follows the bar.
 * GenerateCenterImageDrawRect then shrinks that rectangle to the image's aspect ratio, and the
 * image is drawn there before the base painting runs.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelvilia.Common.UI.CustomContainer
{
    /// <summary>
    /// <para>名称： 自定义分隔条的SplitContainer</para>
    /// </summary>
	public class CustomSplitContainer : SplitContainer
	{
		/// <summary>
		/// 分隔条图片
		/// </summary>
		private System.Drawing.Image _customSplitImage;

		/// <summary>
		/// 设计器组件容器
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 构造函数
		/// </summary>
        /// <param name="customSplitImage">自定义分割条样式的图片</param>
		public CustomSplitContainer(System.Drawing.Image customSplitImage)
            : base()
		{
            // Creates the components container that Dispose later releases, before the image is
            // stored.
            InitializeComponent();
            this.CustomSplitImage = customSplitImage;
        }

		/// <summary>
		/// 分隔条隔板图片
		/// </summary>
		public System.Drawing.Image CustomSplitImage
		{
			// The image is not copied; painting may rotate this same object in place.
			get { return _customSplitImage; }
			set { _customSplitImage = value; }
		}

		/// <summary>
		/// 重载绘制事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.CustomPaint(e.Graphics);
			base.OnPaint(e);
		}

		/// <summary>
		/// 绘制分隔条
		/// </summary>
		/// <param name="g"></param>
		private void CustomPaint(Graphics g)
		{
			Rectangle recSplitContainer = Rectangle.Empty;

			//生成分隔控件的区域
			if (this.Orientation == Orientation.Vertical)
			{
				// A vertical bar is a column that starts SplitterDistance pixels from the left, is
				// SplitterWidth wide and spans the full height; the horizontal case swaps the two
				// axes.
				recSplitContainer.X = this.SplitterDistance;
				recSplitContainer.Y = 0;
				recSplitContainer.Width = this.SplitterWidth;
				recSplitContainer.Height = this.Height;
			}
			else
			{
				recSplitContainer.X = 0;
				recSplitContainer.Y = this.SplitterDistance;
				recSplitContainer.Width = this.Width;
				recSplitContainer.Height = this.SplitterWidth;
			}

			//图片与控件的方向
			if (this.Orientation == Orientation.Vertical)
			{
                // RotateFlip changes the Image object itself, so once it is turned to match the
                // bar, later paints skip this step.
                if (this.CustomSplitImage.Width > this.CustomSplitImage.Height)
                {
                    this.CustomSplitImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
			}
			else
			{
                if (this.CustomSplitImage.Width < this.CustomSplitImage.Height)
                {
                    this.CustomSplitImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
			}

			//生成缩小了的填充自定义图片的区域
			recSplitContainer = GenerateCenterImageDrawRect(this.CustomSplitImage, recSplitContainer);

			//绘制自定义图片
            g.DrawImage(this.CustomSplitImage, recSplitContainer, new Rectangle(0, 0, this.CustomSplitImage.Width, this.CustomSplitImage.Height),
                GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 获取绘制到中心位置的放缩图片区域
		/// </summary>
		/// <param name="image"></param>
		/// <param name="containerRect"></param>
		/// <returns></returns>
		private static Rectangle GenerateCenterImageDrawRect(Image image, Rectangle containerRect)
		{
			Rectangle result = new Rectangle();
			result = Rectangle.Empty;

			// Each ratio is image size over bar size along one axis; multiplying by 1.0f forces
			// float division instead of integer division.
			float scaleX = image.Width / (containerRect.Width * 1.0f);
			float scaleY = image.Height / (containerRect.Height * 1.0f);

			// If the image has a zero width or height, a ratio is zero and the result stays Empty.
			if (System.Math.Abs(scaleX) > float.Epsilon && System.Math.Abs(scaleY) > float.Epsilon)
			{
				// The larger ratio marks the axis that must shrink most. For a 10x100 image in a
				// 5x200 bar, scaleX is 2 and scaleY is 0.5, giving a 5x50 rectangle at Y offset
				// 75.
				if (scaleX > scaleY)
				{
					result.Width = containerRect.Width;
					result.Height = System.Convert.ToInt32(image.Height / scaleX);
					result.X = containerRect.X;
					result.Y = containerRect.Y + (containerRect.Height - result.Height) / 2;
				}
				else
				{
					result.Height = containerRect.Height;
					result.Width = System.Convert.ToInt32(image.Width / scaleY);
					result.Y = containerRect.Y;
					result.X = containerRect.X + (containerRect.Width - result.Width) / 2;
				}
			}
			return result;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit Dispose, not when called
			// from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			//指定窗体的自动缩放
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
