/*
 * Hosts an ImageProcessControl child over a background picture and keeps the child sized to the
 * selected job's printable area. On Load it subscribes to the job list manager's selection-changed
 * event, and the first element of each new selection becomes the single selected element, which is
 * passed to the child and watched for refresh requests. Selection changes, element refresh
 * requests and resizes of this control all go through UpdateProperty_UIThread, which recomputes
 * the child's bounds from the element's size in millimetres. The Disposed handler removes the
 * handlers added in Initialize and Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.JobList
{
    public partial class ImageControlWithProgress : UserControl
    {
        #region Fields
        /// <summary>
        /// Child that draws the preview and progress; created lazily by the ImageProcessControl
        /// property and added to Controls in Initialize_Layout.
        /// </summary>
        private ImageProcessControl _imageProcessControl;
        /// <summary>
        /// Element whose size sets the child's bounds; while it is null, UpdateProperty leaves the
        /// child where it is.
        /// </summary>
        private PrintJobElement _selectedPreviewElement_Single;
        #endregion

        #region Constructor
        public ImageControlWithProgress()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Initialization
        private void Initialize()
        {
            // User painting with double buffering; OnPaint redraws the whole background every
            // time.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer,
                true);

            // The size and selection handlers are hooked in Load rather than here; everything
            // hooked here and in Load is removed again in the Disposed handler.
            this.Load += ImageControlWithProgress_Load;
            this.Disposed += ImageControlWithProgress_Disposed;

            Initialize_Layout();


        }
        private void ImageControlWithProgress_Load(object sender, EventArgs e)
        {
            this.SizeChanged += ImageControlWithProgress_SizeChanged;
            // Subscribing to the manager singleton keeps a reference to this control until the
            // Disposed handler removes it.
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
        }
        private void ImageControlWithProgress_Disposed(object sender, EventArgs e)
        {
            this.SizeChanged -= ImageControlWithProgress_SizeChanged;

            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            this.AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();

            this.Load -= ImageControlWithProgress_Load;
            this.Disposed -= ImageControlWithProgress_Disposed;
        }
        #endregion

        #region DrawImage
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnCustomDraw(e.Graphics);
        }
        private void OnCustomDraw(Graphics g)
        {
            Draw_Background(g);
        }
        private void Draw_Background(Graphics g)
        {
            // The path is rebuilt and the file reopened on every paint; when the file is missing
            // nothing is drawn beyond the base paint.
            string target = Path.Combine(Application.StartupPath, @"AssemblyData\Image\Preview_Background.png");
            if (File.Exists(target) )
            {
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                using ( Image image = Image.FromFile(target.Replace('\\', Path.DirectorySeparatorChar)))
                {
                    // The whole picture is stretched into the client rectangle, so its aspect
                    // ratio follows the control's, not the image's.
                    g.DrawImage(image, this.ClientRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                }
            }
        }
        private void Initialize_Layout()
        {
            // Reading the property here creates the child, which starts at 0x0 and stays invisible
            // until a selection gives it bounds.
            this.Controls.Add(this.ImageProcessControl);
        }
        #endregion

        #region Property
        public ImageProcessControl ImageProcessControl
        {
            get
            {
                if (_imageProcessControl == null)
                {
                    _imageProcessControl = new ImageProcessControl();
                    _imageProcessControl.Size = new System.Drawing.Size(0, 0);
                }
                return _imageProcessControl;
            }
        }

        #endregion

        #region Event handlers
        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // The manager passes the whole selection; the AllSelectedPreviewElement setter reduces
            // it to its first element.
            AllSelectedPreviewElement = e.SelectedJobElement;
        }
        private void ImageControlWithProgress_SizeChanged(object sender, EventArgs e)
        {
            // A resize moves and rescales the child, because its rectangle is computed from this
            // control's client area.
            UpdateProperty_UIThread();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each output channel becomes 0.3·R + 0.59·G + 0.11·B of the source pixel and alpha passes
        /// through unchanged; e.g. pure red (255,0,0) maps to about (76,76,76). The caller owns the
        /// returned bitmap.
        /// </summary>
        private Image GenerateGrayImage(Image image)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            Graphics g = Graphics.FromImage(bitmap);
            ColorMatrix gryMatrix = new ColorMatrix(
            new float[][]{
                new float[]{ 0.3f,0.3f,0.3f,0,0},
                new float[]{ 0.59f,0.59f,0.59f,0,0},
                new float[]{ 0.11f, 0.11f, 0.11f,0,0},
                new float[]{ 0,      0,      0,1,0},
                new float[]{ 0,     0,     0 ,0, 1}});
            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(gryMatrix);
            g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height)
            , 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
            g.Dispose();
            ia.Dispose();
            return bitmap;
        }
        #endregion

        #region 当前选择预览需要的变量
        /// <summary>
        /// 当前单独选中的预览控件
        /// </summary>
        public PrintJobElement SelectedJobElement_Single
        {
            get { return _selectedPreviewElement_Single; }
            set
            {
                // The child is updated before the equality check, so it receives the value even
                // when this control's own selection has not changed.
                this.ImageProcessControl.SelectedPreviewElement_Single = value;
                if (_selectedPreviewElement_Single == value)
                {
                    return;
                }
                // The refresh subscription moves from the old element to the new one, so only the
                // current element can trigger UpdateProperty.
                if ( _selectedPreviewElement_Single != null )
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh -= _selectedPreviewElement_Single_Event_NeedRefresh;
                }
                _selectedPreviewElement_Single = value;
                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh += _selectedPreviewElement_Single_Event_NeedRefresh;
                }
                
                UpdateProperty_UIThread();
            }
        }
        private void _selectedPreviewElement_Single_Event_NeedRefresh(object sender, EventArgs e)
        {
            UpdateProperty_UIThread();
        }

        private void UpdateProperty_UIThread()
        {
            MethodInvoker mi = new MethodInvoker(() =>
            {
                UpdateProperty();
            });
            // The update is wrapped and handed to BeginInvoke_Custom instead of running inline,
            // since it is reached from element events as well as from UI events.
            this.BeginInvoke_Custom(mi);
        }
        private void UpdateProperty()
        {
            if (SelectedJobElement_Single == null)
            {
                return;
            }
            Rectangle destRect = Calculate_DestRect();

            this.ImageProcessControl.SetBounds(destRect.X, destRect.Y, destRect.Width, destRect.Height);
        }
        private Rectangle Calculate_DestRect()
        {
            SizeF imageSize = System.Drawing.SizeF.Empty;
            // An enabled region replaces the full job size, so the child takes the region's
            // proportions.
            SRegionConfig region = SelectedJobElement_Single.RegionConfig;
            if (region.enable)
            {
                imageSize = new SizeF(region.width_mm, region.height_mm);
            }
            else
            {
                imageSize = new SizeF(SelectedJobElement_Single.JobInfo_Width_mm, SelectedJobElement_Single.JobInfo_Height_mm);
            }
            // ImageDestRect_CenterDraw places the millimetre size inside the client rectangle; the
            // float result is truncated to whole pixels, e.g. X 10.8 becomes 10.
            RectangleF rect = imageSize.ImageDestRect_CenterDraw(this.ClientRectangle);
            return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
        }
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                PrintJobElement singleElement = null;
                // A null or empty list clears the selection; otherwise only index 0 is kept, so
                // with several elements selected the first one is shown.
                if (value != null && value.Count > 0)
                {
                    singleElement = value[0];
                }
                this.SelectedJobElement_Single = singleElement;
            }
        }
        #endregion
    }
}
