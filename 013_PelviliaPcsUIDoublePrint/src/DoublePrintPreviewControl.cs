/*
 * Draws a preview of the first selected print job's preview image inside this control, with a
 * frame around it and the double-print offsets applied. On Load the control subscribes to the job
 * list manager's selection-changed event and takes the current selection. Each new selection keeps
 * only its first job and repaints only when that job changes. OnPaint sizes a centred target
 * rectangle from the job or region size, loads the image file and crops it to the enabled region.
 * It then rotates and shifts the image using the Left, Right, Horizontal and Vertical values of
 * DoublePrintConfig_Serialize and outlines the target rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Drawing.Drawing2D;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Config.Global;
using Pelvilia.Pcs.DataType.Option.Preference;
//--------------------------------------------=
namespace Pelvilia.Pcs.UI.DoublePrint
{
    public partial class DoublePrintPreviewControl : UserControl
    {
        /// <summary>
        /// Cache for the logger: it is created on first use, named after the declaring class, and
        /// reused afterwards.
        /// </summary>
        log4net.ILog _log = null;
        log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(className);
                }
                return _log;
            }
        }
        //----------------------------------
        public DoublePrintPreviewControl()
        {
            InitializeComponent();

            Initialize();
        }
        void Initialize()
        {
            // User painting with optimized double buffering avoids flicker, and ResizeRedraw
            // repaints on every resize so the centred target rectangle is recomputed.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.Load += new EventHandler(DoublePrintPreviewControl_Load);
            // The Disposed handler removes the subscription made in Load, so the singleton manager
            // stops calling this control after it is disposed.
            this.Disposed += new EventHandler(DoublePrintPreviewControl_Disposed);
        }

        void DoublePrintPreviewControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= this.Instance_Event_SelectedJobElementChanged;
        }
        // 当Load时，才开始
        void DoublePrintPreviewControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += this.Instance_Event_SelectedJobElementChanged;
            // Takes the selection that already exists at load time, because the event reports only
            // later changes.
            this.AllSelectedJobElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }
        void Instance_Event_SelectedJobElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            this.AllSelectedJobElement = e.SelectedJobElement;
        }
        ///------------------------------------
        // 从所有选择的工单中,选1个作为预览工单
        public List<PrintJobElement> AllSelectedJobElement
        {
            set
            {
                // Only the first job is previewed; a null or empty list clears the preview, and
                // the control then paints nothing.
                this.SelectedJobElement_Single
                   = (null != value && value.Count > 0) ? value[0] : null;
            }
        }
        //----------------------------------
        private PrintJobElement _selectedJobElement_Single = null;
        public PrintJobElement SelectedJobElement_Single
        {
            get
            {
                return _selectedJobElement_Single;
            }
            set
            {
                // The same reference causes no repaint, which skips redundant redraws when the
                // event repeats the same first job.
                if (_selectedJobElement_Single == value)
                    return;

                _selectedJobElement_Single = value;

                // 当control可见时,控件可能需要:切换了工单，则重绘
                // 当control不可见时,不需要重绘:切行了工单 或 rendpageindex变化，因为都不是当前预览页面
                if (this.IsHandleCreated)
                {
                    // Before the handle exists there is no window to repaint; the first paint
                    // after creation uses the stored job anyway.
                    this.Refresh();
                }
            }
        }
        //---------------------------------
        // 自定义图片的实际路径
        // 不同的工单|Job内容,工单预览页面指向的自定义图片不同
        string CustomImage_FullPath
        {
            get
            {
                if (null == this.SelectedJobElement_Single)
                    return null;

                return this.SelectedJobElement_Single.PreviewFullPath;
            }
        }
        //---------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                this.OnCustomDraw(e.Graphics);
            }
            catch (Exception ex)
            {
                // Any exception while drawing, such as an unreadable image file, is logged here
                // and does not escape the paint handler.
                log.Error(ex);
            }
        }
        /// <summary>
        /// 绘制走纸microm容器的内容
        /// </summary>
        /// <param name="g"></param>
        void OnCustomDraw(Graphics g)
        {
            // Without a job or preview path, neither the image nor its frame is drawn.
            if (this.CustomImage_FullPath == null)
                return;

            // 绘制背景
            this.Draw_Background(g);

            // 计算显示区域
            Rectangle destRect = this.Calculate_DestRect();

            // 绘制自定义图片
            this.Draw_Image(g, destRect);

            //绘制Identify
            this.Draw_IdentifyLine(g, destRect);
        }
        /// <summary>
        /// 计算实际绘制图片的目标区域
        /// 内容占总区域的比例
        /// </summary>
        /// <returns></returns>
        Rectangle Calculate_DestRect()
        {
            SRegionConfig regionConfig = this.SelectedJobElement_Single.RegionConfig;

            // 默认是工单印刷大小
            SizeF imageSize = SizeF.Empty;
            // With a region enabled, the target keeps the region's proportions instead of the full
            // job size.
            if (regionConfig.enable)
            {
                imageSize = new SizeF(regionConfig.width_mm, regionConfig.height_mm);
            }
            else
            {
                imageSize = new SizeF(this.SelectedJobElement_Single.JobInfo_Width_mm,
                                      this.SelectedJobElement_Single.JobInfo_Height_mm);
            }

            // 计算绘制的区域:
            RectangleF virtualPrintImageDest
                = StaticHelper.ImageDestRect_CenterDraw(imageSize, this.ClientRectangle);


            // 转换为整数坐标的dest rect
            Rectangle destRect = new Rectangle(
                (int)virtualPrintImageDest.X, (int)virtualPrintImageDest.Y,
                (int)virtualPrintImageDest.Width, (int)virtualPrintImageDest.Height);

            // 向内deflate，显示范围缩小为宽0.8倍,高0.8倍
            destRect.Inflate(-(int)(destRect.Width * 0.1f), -(int)(destRect.Height * 0.1f));

            // Example: a centred rectangle of 500 x 300 at (50, 20) shrinks by 50 and 30 on each
            // side, giving 400 x 240 at (100, 50).
            return destRect;
        }
        /// <summary>
        /// 绘制的custom image部分
        /// </summary>
        /// <param name="customImage"></param>
        /// <returns></returns>
        public Rectangle GetImage_SrcRect(Image customImage)
        {
            int srcX = 0;
            int srcY = 0;
            int srcWidth = customImage.Width;
            int srcHeight = customImage.Height;

            SRegionConfig regionConfig = this.SelectedJobElement_Single.RegionConfig;
            // Region millimetres map to image pixels by the ratio of region size to job size, so
            // the image is treated as spanning the whole job; with a zero job size the whole image
            // is used.
            if (regionConfig.enable && this.SelectedJobElement_Single.JobInfo_Width_mm != 0f
                && this.SelectedJobElement_Single.JobInfo_Height_mm != 0f)
            {
                // Example: a 1000-pixel-wide image, a 200 mm job and a region at x = 50 mm with a
                // width of 100 mm give srcX 250 and srcWidth 500.
                srcX = (int)(customImage.Width * regionConfig.x_mm / this.SelectedJobElement_Single.JobInfo_Width_mm);
                srcY = (int)(customImage.Height * regionConfig.y_mm / this.SelectedJobElement_Single.JobInfo_Height_mm);
                srcWidth = (int)(customImage.Width * regionConfig.width_mm / this.SelectedJobElement_Single.JobInfo_Width_mm);
                srcHeight = (int)(customImage.Height * regionConfig.height_mm / this.SelectedJobElement_Single.JobInfo_Height_mm);
            }

            return new Rectangle(srcX, srcY, srcWidth, srcHeight);
        }
        //-------------------------------------
        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="g"></param>
        void Draw_Background(Graphics g)
        {

        }
        // 绘制CustomImage
        void Draw_Image(Graphics g, Rectangle destRect)
        {
            // A missing file leaves the area blank instead of throwing.
            if (this.CustomImage_FullPath == null || File.Exists(this.CustomImage_FullPath) == false)
                return;

            // The image loader wants the platform's separators: under Mono it fails on backslashes.
            using (Image customImage = Image.FromFile(this.CustomImage_FullPath.Replace('\\', Path.DirectorySeparatorChar)))
            {
                // 指定:source rect in image
                Rectangle srcRect = this.GetImage_SrcRect(customImage);

                // 保存原始transform
                GraphicsState originalTransform = g.Save();

                // 像素单位
                g.PageUnit = GraphicsUnit.Pixel;

                // 图片中心坐标:在window坐标系统中
                Size centerPoint = new Size(destRect.X + destRect.Width / 2, destRect.Y + destRect.Height / 2);

                // 现转换坐标系原点到中心位置
                g.TranslateTransform(centerPoint.Width, centerPoint.Height);
                // Left and Right are converted to millimetres; their difference divided by the job
                // width is the sine of the tilt, e.g. 1 mm on a 200 mm job gives about 0.29
                // degrees.
                float pageWidth = LengthUnitHelper.CurrentUnitValue_2_Millimeter(DoublePrintConfig_Serialize.Instance.Left);
                float pageRight = LengthUnitHelper.CurrentUnitValue_2_Millimeter(DoublePrintConfig_Serialize.Instance.Right);
                double angle = 0;
                if (SelectedJobElement_Single.JobInfo_Width_mm != 0)
                    angle = Math.Asin((pageWidth - pageRight) / this.SelectedJobElement_Single.JobInfo_Width_mm);
                // RotateTransform takes degrees, hence the conversion from radians; a zero job
                // width leaves the angle at 0.
                g.RotateTransform((float)(angle / Math.PI * 180));
                //-------------
                float horizontal = LengthUnitHelper.CurrentUnitValue_2_Millimeter(DoublePrintConfig_Serialize.Instance.Horizontal);
                // The offsets are rescaled from millimetres to preview pixels, e.g. 2 mm on a 200
                // mm job drawn 400 pixels wide becomes 4 pixels; with a zero job size the
                // millimetre value is used as it is.
                if (SelectedJobElement_Single.JobInfo_Width_mm != 0)
                    horizontal = horizontal / SelectedJobElement_Single.JobInfo_Width_mm * destRect.Width;
                float Vertical = LengthUnitHelper.CurrentUnitValue_2_Millimeter(DoublePrintConfig_Serialize.Instance.Vertical);
                if (SelectedJobElement_Single.JobInfo_Height_mm != 0)
                    Vertical = Vertical / SelectedJobElement_Single.JobInfo_Height_mm * destRect.Height;
                // These transforms are prepended, so drawn points are first shifted by the
                // offsets, then moved to the origin, rotated and moved back, which rotates the
                // image about the centre of destRect.
                g.TranslateTransform(-centerPoint.Width, -centerPoint.Height);
                g.TranslateTransform(horizontal, Vertical);


                // 显示自定义图片的source rect，缩放image坐标以等于destRect,当做整体绘制到destRect
                g.DrawImage(customImage,
                            destRect,
                            srcRect,
                            GraphicsUnit.Pixel);

                // 恢复原始的transform
                g.Restore(originalTransform);
            }
        }
        // 绘制辨别区        
        // 四周偏移画黑框，中间画一个白色框
        void Draw_IdentifyLine(Graphics g, Rectangle destRect)
        {
            // Runs after the graphics state is restored, so the frame stays axis-aligned on
            // destRect even when the image is rotated or shifted.
            Rectangle lineRect = Rectangle.Empty;

            lineRect = destRect;
            lineRect.Offset(-1, 0);
            this.Draw_IdentifyLine(g, lineRect, Color.Black);


            lineRect = destRect;
            lineRect.Offset(1, 0);
            this.Draw_IdentifyLine(g, lineRect, Color.Black);


            lineRect = destRect;
            lineRect.Offset(0, -1);
            this.Draw_IdentifyLine(g, lineRect, Color.Black);


            lineRect = destRect;
            lineRect.Offset(0, 1);
            this.Draw_IdentifyLine(g, lineRect, Color.Black);

            // White is drawn last, over the middle of the four one-pixel black copies, which
            // leaves a white line edged in black.
            this.Draw_IdentifyLine(g, destRect, Color.White);
        }
        void Draw_IdentifyLine(Graphics g, Rectangle destRect, Color lineColor)
        {
            // Each call creates and disposes its own pen.
            using (Pen pen = new Pen(lineColor))
            { 
                g.DrawRectangle(pen, destRect);
            }
        }
    }
}
