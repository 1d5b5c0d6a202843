/*
 * Draws one list entry for a print job: a centred title line and, when image display is on, the
 * job's preview image fitted below it, over a gradient when the element is selected. The element
 * is given in the constructor, which also fixes the control's height from the title's text height
 * plus the element's image height. Mouse presses and key presses are re-raised as Event_Click,
 * with the Control and Shift state, and as Event_KeyDown, leaving selection to the owning list.
 * The element's refresh event repaints through BeginInvoke_Custom, and Disposed removes the
 * handlers and the element subscription.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Common.Tools;

using Pelvilia.Pcs.DataType.Option;


namespace Pelvilia.Pcs.UI.JobList
{
    /// <summary>
    /// 预览控件，该控件自带文件名称和预览图片显示
    /// </summary>
    public partial class PreviewControl : UserControl, IPreviewControl
    {
        #region Fields
        private ToolTip _customToolTip;
        private PrintJobElement _previewElement;
        /// <summary>
        /// Set in the constructor; true draws the preview image below the title.
        /// </summary>
        private bool _displayImage = true;
        #endregion

        #region Constructor
        public PreviewControl(PrintJobElement ele, bool displayImage)
        {
            InitializeComponent();
            // Element and display flag are assigned before Initialize because Initialize_Height
            // reads this element's title and ImageHeight.
            this.PreviewElement = ele;
            this.DisplayImage = displayImage;
            Initialize();
        }
        #endregion

        #region Initialization
        private void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            // The global font is used both here for drawing and in Initialize_Height for
            // measuring, so the height matches the drawn title.
            this.Font = GlobalOption.Instance.Font;

            this.Paint += PreviewControl_Paint;
            this.SizeChanged += PreviewControl_SizeChanged;
            this.MouseClick += PreviewControl_MouseClick;
            this.MouseDown += PreviewControl_MouseDown;
            this.KeyDown += PreviewControl_KeyDown;
            this.Disposed += PreviewControl_Disposed;

            Initialize_Height();
        }
        private void Initialize_Height()
        {
            SizeF textSizef = System.Drawing.SizeF.Empty;
            using (Graphics g = this.CreateGraphics())
            {
                textSizef = g.MeasureString(PreviewElement.Title, GlobalOption.Instance.Font);
            }
            if (DisplayImage)
            {
                // Height is the title height rounded up plus the image area; e.g. a title 15.2 px
                // high and ImageHeight 80 give 96. It is computed only once, so later changes to
                // DisplayImage or the title do not resize the control.
                this.Height = (int)Math.Ceiling(textSizef.Height) + PreviewElement.ImageHeight;
            }
            else
            {
                this.Height = (int)Math.Ceiling(textSizef.Height);
            }

        }
        private void PreviewControl_Disposed(object sender, EventArgs e)
        {
            this.Paint -= PreviewControl_Paint;
            this.SizeChanged -= PreviewControl_SizeChanged;
            this.MouseClick -= PreviewControl_MouseClick;
            this.MouseDown -= PreviewControl_MouseDown;
            this.KeyDown -= PreviewControl_KeyDown;
            this.Disposed -= PreviewControl_Disposed;
            if ( _previewElement != null )
            {
                _previewElement.Event_NeedRefresh -= _previewElement_Event_NeedRefresh;
            }
        }
        public bool DisplayImage
        {
            get { return _displayImage; }
            set
            {
                if (_displayImage != value)
                {
                    _displayImage = value;
                }
            }
        }
        #endregion

        #region Event Handlers
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false without calling the base means this control does not treat keys such
            // as Tab or the arrows as dialog navigation, so they reach the KeyDown path.
            return false;
        }
        #region KeyDown
        private void PreviewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if ( this.Event_KeyDown != null )
            {
                this.Event_KeyDown(this, e);
            }
        }
        #endregion

        #region MouseClick
        private void PreviewControl_MouseDown(object sender, MouseEventArgs e)
        {            
            if (this.Event_Click != null)
            {
                // Event_Click fires on mouse press rather than on click, and the modifier keys are
                // read at that moment from the static ModifierKeys.
                bool controlKey = (ModifierKeys & Keys.Control) == Keys.Control;
                bool shiftKey = (ModifierKeys & Keys.Shift) == Keys.Shift;
                PreviewControlClickArgs args = new PreviewControlClickArgs() { ControlKey = controlKey, ShiftKey = shiftKey };
                this.Event_Click(this, args);
            }
        }
        private void PreviewControl_MouseClick(object sender, MouseEventArgs e)
        {
            
        }
        #endregion

        #region SizeChanged
        private void PreviewControl_SizeChanged(object sender, EventArgs e)
        {
            // A full synchronous repaint, because both the title truncation and the image fit
            // depend on the width.
            this.Refresh();
        }
        #endregion

        #region Paint
        private void PreviewControl_Paint(object sender, PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
        }
        private void Draw_Background(Graphics g)
        {
            //背景
            if (PreviewElement != null && PreviewElement.Selected && this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
            {
                Rectangle preRect = this.ClientRectangle;
                LinearGradientBrush lb = new LinearGradientBrush(preRect, Color.Orange, Color.FromArgb(249, 240, 126), LinearGradientMode.Vertical);
                g.FillRectangle(lb, preRect);
            }
            else
            {
                g.Clear(this.BackColor);
            }
        }
        private void Draw_Image(Graphics g)
        {
            if (PreviewElement == null)
            {
                return;
            }
            SizeF textSizef = g.MeasureString(PreviewElement.Title, this.Font);
            //剩余区域
            RectangleF restRect = this.ClientRectangle;
            // The image area starts below the title line and is shrunk by 5 pixels on every side.
            restRect.Y = textSizef.Height;
            restRect.Height -= textSizef.Height;
            restRect.Inflate(-5, -5);

            //绘制图片
            if ( PreviewElement.PreviewFullPath != null            
                && File.Exists(PreviewElement.PreviewFullPath))
            {
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                using ( Image img = Image.FromFile(PreviewElement.PreviewFullPath.Replace('\\', Path.DirectorySeparatorChar)))
                {
                    Rectangle srcRect = new Rectangle(new Point(0, 0), img.Size);
                    float srcWidthFactor = 0;
                    if ( Math.Abs(restRect.Width) > float.Epsilon)
                    {
                        srcWidthFactor = (float)srcRect.Width / (float)restRect.Width;
                    }
                    float srcHeightFactor = 0;
                    if (Math.Abs(restRect.Height) > float.Epsilon)
                    {
                        srcHeightFactor = (float)srcRect.Height / (float)restRect.Height;
                    }
                    // Aspect fit: each factor is source pixels per target pixel, and the larger
                    // one is applied to both axes so the image fits undistorted. Example: a
                    // 400x200 image in a 100x100 area gives factors 4 and 2, so it is drawn 100x50
                    // and moved down by 25. Equal factors use the area as it is; a zero factor,
                    // from an empty area, draws nothing.
                    if ( srcWidthFactor > 0 && srcHeightFactor > 0)
                    {
                        if ( srcWidthFactor > srcHeightFactor )
                        {
                            restRect.Width = srcRect.Width / srcWidthFactor;
                            float restHeight = restRect.Height;
                            restRect.Height = srcRect.Height / srcWidthFactor;
                            restRect.Y += (restHeight - restRect.Height) / 2;
                        }
                        else if (srcWidthFactor < srcHeightFactor)
                        {
                            restRect.Height = srcRect.Height / srcHeightFactor;
                            float restWidth = restRect.Width;
                            restRect.Width = srcRect.Width / srcHeightFactor;
                            restRect.X = (restWidth - restRect.Width) / 2;
                        }
                        g.DrawImage(img, restRect, srcRect, System.Drawing.GraphicsUnit.Pixel);
                    }
                    
                }
            }
            else
            {
                // Without a preview file the image area is filled white.
                g.FillRectangle(Brushes.White, restRect);
            }
        }
        private void Draw_Title(Graphics g)
        {
            if ( this.PreviewElement == null
                || this.PreviewElement.Title == null )
            {
                return;
            }
            //获取Title的位置
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            SizeF textSizef = g.MeasureString(PreviewElement.Title, this.Font);

            RectangleF textRect = new RectangleF(
                    0, 0, this.ClientRectangle.Width, textSizef.Height);
            // For an overflowing title, the title is drawn into the width left after reserving
            // room for "...", which clips it, "..." is drawn right after, and the full title goes
            // into the tooltip. E.g. client width 100 and a "..." width of 12 leave 88 pixels for
            // the title.
            if ( textSizef.Width > this.ClientRectangle.Width  )
            {
                //计算...所占宽度
                string moreText = "...";
                SizeF moreSizeF = g.MeasureString(moreText, this.Font);
                textRect.Width -= moreSizeF.Width;
                if ( textRect.Width > 0 )
                {
                    g.DrawString(PreviewElement.Title, this.Font, Brushes.Black, textRect, format);
                }
                RectangleF textRect1 = new RectangleF(textRect.Width, 0, moreSizeF.Width, moreSizeF.Height);
                g.DrawString("...", this.Font, Brushes.Black, textRect1, format);
                CustomToolTip.SetToolTip(this, PreviewElement.Title);
            }
            else
            {
                g.DrawString(PreviewElement.Title, this.Font, Brushes.Black, textRect, format);
                // A title that fits removes any tooltip set by an earlier, narrower paint.
                CustomToolTip.RemoveAll();
            }
        }
        private void CustomPaint(Graphics g)
        {
            // Order matters: background first, then image, then the title on top.
            Draw_Background(g);
            if ( DisplayImage)
            {
                Draw_Image(g);
            }
            
            Draw_Title(g);
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// 工具提示
        /// </summary>
        private ToolTip CustomToolTip
        {
            get
            {
                if ( _customToolTip == null)
                {
                    // Created on first need and kept for the control's lifetime.
                    _customToolTip = new ToolTip();
                }
                return _customToolTip;
            }
        }
        #endregion


        #region IPreviewControl
        #region Property
        /// <summary>
        /// 预览文件
        /// </summary>
        public PrintJobElement PreviewElement
        {
            get { return _previewElement; }
            set
            {
                if ( _previewElement != value )
                {
                    // The old element's refresh subscription is removed so only the current
                    // element can repaint this control.
                    if ( _previewElement != null )
                    {
                        _previewElement.Event_NeedRefresh -= _previewElement_Event_NeedRefresh;
                    }
                    _previewElement = value;
                    _previewElement.Event_NeedRefresh += _previewElement_Event_NeedRefresh;
                    this.Invalidate();
                }
            }
        }
        private void _previewElement_Event_NeedRefresh(object sender, EventArgs e)
        {
            MethodInvoker mi = new MethodInvoker(() => 
            {
                this.CustomRefresh();
            });
            // The repaint is handed to BeginInvoke_Custom instead of running in the handler, since
            // the event comes from the element rather than from the UI.
            this.BeginInvoke_Custom(mi);
        }
        #endregion

        #region Event
        /// <summary>
        /// 当预览控件被点击的时候
        /// </summary>
        public event EventHandler<PreviewControlClickArgs> Event_Click;
        /// <summary>
        /// 当预览控件触发键盘事件的时候
        /// </summary>
        public event EventHandler<KeyEventArgs> Event_KeyDown;
        #endregion

        #region Method
        /// <summary>
        /// Synchronous repaint, public so callers can have the entry redrawn immediately.
        /// </summary>
        public void CustomRefresh()
        {
            this.Refresh();
        }

        #endregion
        #endregion
    }
}
