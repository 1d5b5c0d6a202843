using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement.CursorRelative;

namespace Pelvilia.Pcs.UI.SelectImageRegion
{
    /// <summary>
    /// 显示图片，用户用鼠标拖动矩形的锚点改变区域的大小，拖动矩形内部移动区域。
    /// The region is given as fractions of the image (PercentRegionRect), so 0.5 is half the
    /// image whatever size it is drawn at. A drag is held to the image.
    /// </summary>
    public class SelectImageRegionControl : UserControl
    {
        #region Constructor

        public SelectImageRegionControl(Image image)
        {
            _customImage = image;

            Initialize();
        }

        #endregion

        #region Log

        private ILog _log = null;

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion

        #region Initialize

        void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw,
                true);
            this.BackColor = Color.Gray;

            // The host's layout takes this as the preferred size: the image fitted into 640 x 480,
            // plus the margin on each side.
            Size size = new Size(640, 480);
            if (CustomImage != null)
            {
                size = StaticHelper.ImageDestRect_CenterDraw(CustomImage.Size, new Rectangle(Point.Empty, size)).Size;
            }
            this.Size = new Size(size.Width + 2 * IMAGE_MARGIN, size.Height + 2 * IMAGE_MARGIN);

            this.SizeChanged += new EventHandler(SelectImageRegionControl_SizeChanged);
        }

        void SelectImageRegionControl_SizeChanged(object sender, EventArgs e)
        {
            // The image is drawn at another scale: the region keeps its fractions.
            UpdateRectangleElement();
        }

        #endregion

        #region Property

        public Image CustomImage
        {
            get { return _customImage; }
        }
        private Image _customImage;

        /// <summary>
        /// The region as fractions of the image: X 0.25 starts a quarter of the way across. Setting it
        /// redraws the rectangle and raises no event; Event_PercentRegionRect_Changed is raised only
        /// when the user drags.
        /// </summary>
        public RectangleF PercentRegionRect
        {
            get { return _percentRegionRect; }
            set
            {
                _percentRegionRect = value;
                UpdateRectangleElement();
            }
        }
        private RectangleF _percentRegionRect = RectangleF.Empty;

        public event EventHandler Event_PercentRegionRect_Changed;

        void Invoke_Event_PercentRegionRect_Changed()
        {
            if (Event_PercentRegionRect_Changed != null)
            {
                Event_PercentRegionRect_Changed(this, EventArgs.Empty);
            }
        }

        /// <summary> 区域矩形，坐标为控件的像素 </summary>
        public RectangleElement RectangleElement
        {
            get { return _rectangleElement; }
        }
        private RectangleElement _rectangleElement = new RectangleElement();

        /// <summary>
        /// Where the image is drawn: fitted into the client area less the margin, centred, with
        /// its own aspect ratio.
        /// </summary>
        public Rectangle ImageRect
        {
            get
            {
                Rectangle container = this.ClientRectangle;
                container.Inflate(-IMAGE_MARGIN, -IMAGE_MARGIN);
                if (CustomImage == null)
                {
                    return container;
                }
                return StaticHelper.ImageDestRect_CenterDraw(CustomImage.Size, container);
            }
        }

        #endregion

        #region Region <-> Pixel

        void UpdateRectangleElement()
        {
            Rectangle imageRect = ImageRect;
            RectangleF rect = new RectangleF(
                imageRect.X + PercentRegionRect.X * imageRect.Width,
                imageRect.Y + PercentRegionRect.Y * imageRect.Height,
                PercentRegionRect.Width * imageRect.Width,
                PercentRegionRect.Height * imageRect.Height);
            RectangleElement.Rectangle = Rectangle.Round(rect);
            Invalidate();
        }

        /// <summary>
        /// A flipped rectangle (dragged past its opposite edge) is turned the right way round first,
        /// so Width and Height are never negative.
        /// </summary>
        RectangleF PixelRect_2_PercentRect(Rectangle rect)
        {
            rect = NormalizeRect(rect);
            Rectangle imageRect = ImageRect;
            if (imageRect.Width <= 0 || imageRect.Height <= 0)
            {
                return RectangleF.Empty;
            }
            return new RectangleF(
                (rect.X - imageRect.X) / (float)imageRect.Width,
                (rect.Y - imageRect.Y) / (float)imageRect.Height,
                rect.Width / (float)imageRect.Width,
                rect.Height / (float)imageRect.Height);
        }

        static Rectangle NormalizeRect(Rectangle rect)
        {
            return Rectangle.FromLTRB(Math.Min(rect.Left, rect.Right), Math.Min(rect.Top, rect.Bottom),
                Math.Max(rect.Left, rect.Right), Math.Max(rect.Top, rect.Bottom));
        }

        /// <summary> 把点限制在图片内 </summary>
        Point ClampToImage(Point pt)
        {
            Rectangle imageRect = ImageRect;
            return new Point(Math.Max(imageRect.Left, Math.Min(imageRect.Right, pt.X)),
                Math.Max(imageRect.Top, Math.Min(imageRect.Bottom, pt.Y)));
        }

        #endregion

        #region Draw

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (CustomImage != null)
            {
                e.Graphics.DrawImage(CustomImage, ImageRect);
            }
            RectangleElement.Draw(e.Graphics);
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            _mouseDownPoint = e.Location;
            _mouseDownRect = RectangleElement.Rectangle;

            // The position is kept, not the AnchorElement: every change of the rectangle builds new
            // anchors.
            AnchorElement anchor = RectangleElement.GetAnchorElement(e.Location);
            if (anchor != null)
            {
                _dragState = DragState.Size;
                _dragAnchorPosition = anchor.AnchorPosition;
            }
            else if (RectangleElement.IsMovePosition(e.Location))
            {
                _dragState = DragState.Move;
                SetCursor(CustomCursors.GetCursor(CursorState.Moving, 0));
            }
            else
            {
                _dragState = DragState.None;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            switch (_dragState)
            {
                case DragState.Size:
                    DragAnchor(ClampToImage(e.Location));
                    SetCursor(CustomCursors.GetCursor(CursorState.Size, RectangleElement, _dragAnchorPosition));
                    break;
                case DragState.Move:
                    DragRectangle(e.Location);
                    break;
                default:
                    UpdateCursor_NoLButton(e.Location);
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragState == DragState.None)
            {
                return;
            }
            _dragState = DragState.None;

            // A rectangle dragged past its opposite edge is stored the right way round again.
            RectangleElement.Rectangle = NormalizeRect(RectangleElement.Rectangle);
            Invalidate();
            UpdateCursor_NoLButton(e.Location);
        }

        /// <summary>
        /// The edges the anchor stands on follow the point; the others stay where they were at mouse
        /// down. Dragging TopLeft past the right edge gives a negative width, which RectangleElement
        /// draws and turns the cursors for.
        /// </summary>
        void DragAnchor(Point pt)
        {
            int left = _mouseDownRect.Left;
            int top = _mouseDownRect.Top;
            int right = _mouseDownRect.Right;
            int bottom = _mouseDownRect.Bottom;
            switch (_dragAnchorPosition)
            {
                case AnchorPosition.Rectangle_TopLeft:
                    left = pt.X;
                    top = pt.Y;
                    break;
                case AnchorPosition.Rectangle_Top:
                    top = pt.Y;
                    break;
                case AnchorPosition.Rectangle_TopRight:
                    right = pt.X;
                    top = pt.Y;
                    break;
                case AnchorPosition.Rectangle_Right:
                    right = pt.X;
                    break;
                case AnchorPosition.Rectangle_BottomRight:
                    right = pt.X;
                    bottom = pt.Y;
                    break;
                case AnchorPosition.Rectangle_Bottom:
                    bottom = pt.Y;
                    break;
                case AnchorPosition.Rectangle_BottomLeft:
                    left = pt.X;
                    bottom = pt.Y;
                    break;
                case AnchorPosition.Rectangle_Left:
                    left = pt.X;
                    break;
                default:
                    return;
            }
            ChangeRectangle(new Rectangle(left, top, right - left, bottom - top));
        }

        /// <summary> 移动矩形：整个矩形保持在图片内 </summary>
        void DragRectangle(Point pt)
        {
            Rectangle imageRect = ImageRect;
            Rectangle rect = NormalizeRect(_mouseDownRect);
            rect.Offset(pt.X - _mouseDownPoint.X, pt.Y - _mouseDownPoint.Y);
            rect.X = Math.Max(imageRect.Left, Math.Min(imageRect.Right - rect.Width, rect.X));
            rect.Y = Math.Max(imageRect.Top, Math.Min(imageRect.Bottom - rect.Height, rect.Y));
            ChangeRectangle(rect);
        }

        void ChangeRectangle(Rectangle rect)
        {
            if (rect == RectangleElement.Rectangle)
            {
                return;
            }
            RectangleElement.Rectangle = rect;
            _percentRegionRect = PixelRect_2_PercentRect(rect);
            Invalidate();

            Invoke_Event_PercentRegionRect_Changed();
        }

        void UpdateCursor_NoLButton(Point pt)
        {
            AnchorElement anchor = RectangleElement.GetAnchorElement(pt);
            if (anchor != null)
            {
                CursorState cursorState = RectangleElement.GetCursorState_MouseMove_NoLButton(anchor.AnchorPosition);
                SetCursor(CustomCursors.GetCursor(cursorState, RectangleElement, anchor.AnchorPosition));
            }
            else if (RectangleElement.IsMovePosition(pt))
            {
                SetCursor(CustomCursors.GetCursor(CursorState.Move, 0));
            }
            else
            {
                SetCursor(CustomCursors.GetCursor(CursorState.Default, 0));
            }
        }

        /// <summary> CustomCursors gives null where its cursor file is not among the resources. </summary>
        void SetCursor(Cursor cursor)
        {
            this.Cursor = cursor ?? Cursors.Default;
        }

        enum DragState
        {
            None,
            Size,
            Move,
        }

        private DragState _dragState = DragState.None;
        private AnchorPosition _dragAnchorPosition;
        private Point _mouseDownPoint;
        private Rectangle _mouseDownRect;

        #endregion

        /// <summary> 图片与控件边缘的距离，给边上的锚点留出位置 </summary>
        private const int IMAGE_MARGIN = 8;
    }
}
