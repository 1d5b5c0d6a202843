/*
 * Draws a print job's preview image cropped to its region; while the job is printing it overlays a
 * dotted grid on the unprinted lower part and an outlined percentage label. The selected element
 * comes from the hosting control through SelectedPreviewElement_Single. That setter, the element's
 * refresh event, removal of the element from the job list manager and a preview-completed message
 * from MsgProcessor all lead to a repaint. Painting reloads the preview file each time, and any
 * exception raised while drawing is logged rather than thrown. Load subscribes to the manager and
 * the message processor, and Disposed unsubscribes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Common.Tools;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType;

namespace Pelvilia.Pcs.UI.JobList
{
    public partial class ImageProcessControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Created on first use by the log property.
        /// </summary>
        private ILog _log;
        private PrintJobElement _selectedPreviewElement_Single;
        /// <summary>
        /// Font size in points for the percentage label; it defaults to 24.
        /// </summary>
        private float _percentFontSize = 24f;
        #endregion

        #region Constructor
        public ImageProcessControl()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region 记录日志
        /// <summary>
        /// 记录日志
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the class declaring this property, looked up by
                    // reflection on first use.
                    string clsName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(clsName);
                }
                return _log;
            }
        }
        #endregion 

        #region Initialization
        private void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint 
                | ControlStyles.AllPaintingInWmPaint 
                | ControlStyles.DoubleBuffer, 
                true);
            // UpdateStyles applies the new style bits at once.
            this.UpdateStyles();

            this.Load += ImageProcessControl_Load;
            this.Disposed += ImageProcessControl_Disposed;

            Initialize_Layout();

           
        }
        private void ImageProcessControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_RemoveElement -= Instance_Event_RemoveElement;

            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }
        private void ImageProcessControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_RemoveElement += Instance_Event_RemoveElement;

            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }
        private bool Instance_Event_Message(System.IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Every other message id is ignored, and the handler returns true for all messages.
            if (messageId == EMessageIdType.GenerateRipPreviewCompleted)
            {
                Process_GenerateRipPreviewCompleted(messageBuffer, messageBufferLen);
            }
            return true;
        }
        private void Process_GenerateRipPreviewCompleted(
            IntPtr messageBuffer, uint messageBufferLen)
        {
            // An empty buffer means there is nothing to act on; the length is unsigned, so the <=
            // 0 test only catches zero. The buffer content is never read: any non-empty completion
            // repaints the whole control.
            if (messageBuffer == IntPtr.Zero
                || messageBufferLen <= 0)
            {
                return;
            }

            MethodInvoker mi = new MethodInvoker(() =>
            {
                // Refresh is wrapped and handed to BeginInvoke_Custom because this path starts in
                // the message processor, not in a paint or input event.
                this.Refresh();
            });

            this.BeginInvoke_Custom(mi);
        }
        private void Instance_Event_RemoveElement(object sender, PrintJobElementArgs e)
        {
            PrintJobElement element = e.PrintJobElement;
            // Only the displayed element matters; clearing it through the setter drops its refresh
            // subscription and repaints the control blank.
            if (SelectedPreviewElement_Single == element)
            {
                this.SelectedPreviewElement_Single = null;
            }
        }
        private void Initialize_Layout()
        {
        }
        #endregion

        #region DrawImage
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                CustomPaint(e.Graphics);
            }
            catch ( Exception ex )
            {
                // Exceptions raised while drawing, e.g. from an unreadable preview file, are
                // logged, and the base paint still runs.
                log.Error(ex);
            }            
            base.OnPaint(e);
        }
        private void CustomPaint(Graphics g)
        {
            // No selection or no file leaves the control blank; this also guarantees
            // SelectedPreviewElement_Single is non-null for GetImage_SrcRect below.
            if (CustomImage_FullPath == null
                || File.Exists(CustomImage_FullPath) == false)
            {
                return;
            }
            Rectangle upRect, downRect;
            if (SelectedPreviewElement_Single == null
                || this.SelectedPreviewElement_Single.JobPrintingType != JobPrintingType.Printing)
            {
                // Outside printing the split uses 100 percent, so the lower rectangle has zero
                // height and no grid is drawn.
                GetUpDownRect(this.ClientRectangle, 100, out upRect, out downRect);
            }
            else
            {
                GetUpDownRect(this.ClientRectangle, this.Percent, out upRect, out downRect);
            }
            //先绘制原文件图片
            // The image loader wants the platform's separators: under Mono it fails on backslashes.
            using ( Image customImage = Image.FromFile(CustomImage_FullPath.Replace('\\', Path.DirectorySeparatorChar)))
            {
                Rectangle srcRect = this.GetImage_SrcRect(customImage);
                // The cropped source rectangle is stretched over the whole client area, so the
                // region fills the control.
                g.DrawImage(customImage, this.ClientRectangle, srcRect, GraphicsUnit.Pixel);
            }
            if ( downRect.Height > 0 )
            {
                Pen pen = new Pen(Brushes.Black, 2);
                pen.DashStyle = DashStyle.Dot;
                int interval = 20;
                // Lines start at the right and bottom edges and step 20 pixels inward, stopping
                // before the left and top edges, which get no line. E.g. a lower part spanning x 0
                // to 50 gets vertical lines at 50, 30 and 10.
                for ( int x=downRect.Right; x > downRect.Left; x -= interval )
                {
                    g.DrawLine(pen, x, downRect.Top, x, downRect.Bottom);
                }
                for ( int y = downRect.Bottom; y > downRect.Top; y -= interval )
                {
                    g.DrawLine(pen, downRect.Left, y, downRect.Right, y);
                }
            }
            Draw_PercentString(g);
        }
        public float Percent_FontSize
        {
            get { return _percentFontSize; }
            set
            {
                if (_percentFontSize != value)
                {
                    _percentFontSize = value;
                    this.Refresh();
                }
            }
        }
        private void Draw_PercentString(Graphics g)
        {
            if ( this.SelectedPreviewElement_Single != null
                && this.SelectedPreviewElement_Single.JobPrintingType == JobPrintingType.Printing)
            {
                // Percent is already clamped to 0–100, so the label reads e.g. "37%".
                string percentStr = string.Format("{0}%", this.Percent);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // Font family and style come from the control's Font; only the size follows
                // Percent_FontSize.
                using ( Font font = new Font(Font.Name, Percent_FontSize, Font.Style))
                {
                    Rectangle textRect = this.ClientRectangle;
                    //中间偏左一个像素

                    textRect = this.ClientRectangle;
                    textRect.Offset(-1, 0);
                    // Four black copies shifted one pixel left, up, right and down, then a white
                    // copy centred on top, give the label a black outline that stands out from the
                    // image.
                    g.DrawString(percentStr, font, Brushes.Black, textRect, format);

                    textRect = this.ClientRectangle;
                    textRect.Offset(0, -1);
                    g.DrawString(percentStr, font, Brushes.Black, textRect, format);

                    textRect = this.ClientRectangle;
                    textRect.Offset(1, 0);
                    g.DrawString(percentStr, font, Brushes.Black, textRect, format);

                    textRect = this.ClientRectangle;
                    textRect.Offset(0, 1);
                    g.DrawString(percentStr, font, Brushes.Black, textRect, format);

                    g.DrawString(percentStr, font, Brushes.White, this.ClientRectangle, format);
                }
            }
        }

        /// <summary>
        /// Maps the element's region from millimetres to image pixels by scaling with the ratio of
        /// image size to job size; with the region disabled the whole image is returned. Example:
        /// an image 1000 px wide, a job 500 mm wide, region x 100 mm and width 250 mm give srcX 200
        /// and srcWidth 500. A zero job dimension leaves that axis at its full-image default, and
        /// each size is at least 1 pixel so a tiny region still yields a drawable rectangle.
        /// </summary>
        public Rectangle GetImage_SrcRect(Image customImage)
        {
            int srcX = 0;
            int srcY = 0;
            int srcWidth = customImage.Width;
            int srcHeight = customImage.Height;
            SRegionConfig region = SelectedPreviewElement_Single.RegionConfig;
            if (region.enable)
            {                
                if (SelectedPreviewElement_Single.JobInfo_Width_mm != 0)
                {
                    srcX = (int)(customImage.Width * region.x_mm / SelectedPreviewElement_Single.JobInfo_Width_mm);
                }

                if (SelectedPreviewElement_Single.JobInfo_Height_mm != 0)
                {
                    srcY = (int)(customImage.Height * region.y_mm / SelectedPreviewElement_Single.JobInfo_Height_mm);
                }

                if (SelectedPreviewElement_Single.JobInfo_Width_mm != 0)
                {
                    srcWidth = (int)(customImage.Width * region.width_mm / SelectedPreviewElement_Single.JobInfo_Width_mm);
                    srcWidth = Math.Max(srcWidth, 1);
                }

                if (SelectedPreviewElement_Single.JobInfo_Height_mm != 0)
                {
                    srcHeight = (int)(customImage.Height * region.height_mm / SelectedPreviewElement_Single.JobInfo_Height_mm);
                    srcHeight = Math.Max(srcHeight, 1);
                }

            }

            return new Rectangle(srcX, srcY, srcWidth, srcHeight);
        }
        /// <summary>
        /// Splits globalRect horizontally: upRect keeps the top percent of the height and downRect
        /// the rest below it. Example: height 200 and percent 37 give an upper height of 74 and a
        /// lower part 126 high starting at Y + 74. The lower height is the remainder, so the two
        /// always add up to the whole.
        /// </summary>
        private void GetUpDownRect(Rectangle globalRect, int percent, out Rectangle upRect, out Rectangle downRect)
        {
            upRect = new Rectangle();
            downRect = new Rectangle();

            upRect = downRect = globalRect;
            upRect.Height = Convert.ToInt32(globalRect.Height * percent / 100f);
            downRect.Height = globalRect.Height - upRect.Height;
            downRect.Y = globalRect.Y + upRect.Height;
        }
        /// <summary>
        /// Progress is truncated to an int and clamped to 0–100; e.g. 120.7 becomes 100, -3 becomes
        /// 0, and no selection gives 0.
        /// </summary>
        private int Percent
        {
            get
            {
                int percent = 0;
                if (SelectedPreviewElement_Single == null)
                {
                    percent = 0;
                }
                else
                {
                    percent = (int)SelectedPreviewElement_Single.PrintingProgress;
                }
                percent = Math.Max(0, percent);
                percent = Math.Min(100, percent);
                return percent;
            }
        }
        private string CustomImage_FullPath
        {
            get
            {
                if (SelectedPreviewElement_Single == null)
                {
                    return null;
                }
                // Can be null or name a file that does not exist; CustomPaint tests both before
                // loading.
                return SelectedPreviewElement_Single.PreviewFullPath;
            }
        }
        #endregion

        #region 当前选择预览需要的变量
        /// <summary>
        /// 当前单选择的预览文件
        /// </summary>
        public PrintJobElement SelectedPreviewElement_Single
        {
            get { return _selectedPreviewElement_Single; }
            set
            {
                // Setting the same element again does nothing, so no second subscription is added.
                if ( _selectedPreviewElement_Single == value)
                {
                    return;
                }
                if (_selectedPreviewElement_Single != null)
                {
                    // The refresh subscription follows the current element only; the old one is
                    // released before the new one is hooked.
                    _selectedPreviewElement_Single.Event_NeedRefresh -= _selectedPreviewElement_Single_Event_NeedRefresh;
                }
                _selectedPreviewElement_Single = value;
                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh += _selectedPreviewElement_Single_Event_NeedRefresh;
                }

                UpdatePropertyByElement();                
            }
        }
        private void _selectedPreviewElement_Single_Event_NeedRefresh(object sender, EventArgs e)
        {
            UpdatePropertyByElement();
        }
        private void UpdatePropertyByElement()
        {
            // The repaint is handed to BeginInvoke_Custom because this is also reached from the
            // element's refresh event, not only from UI code.
            MethodInvoker mi = new MethodInvoker(() =>
            {
                this.Refresh();
            });
            this.BeginInvoke_Custom(mi);
        }

        #endregion
    }
}
