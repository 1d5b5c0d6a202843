/*
 * Draws a button from four caller-supplied bitmaps, one per state, and clips the control to a
 * shape taken from the normal bitmap. The constructor stores the bitmaps, then Initialize sizes
 * the control to the normal bitmap, turns on self-painting with double buffering and builds the
 * region through Initialize_Region. On each paint, GetDrawImage picks the bitmap that matches the
 * BmpButtonState value inherited from ControlButtonBase, and OnPaint draws it at the top-left
 * corner. Setting TransparentColor after construction runs Initialize_Region again, so the
 * clipping shape follows the new colour.
 */
namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// Summary description for BmpButton.
    /// </summary>
    public class BmpButton : ControlButtonBase
    {
        /// <summary>
        /// Designer container, created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds a reference to the caller's bitmap; this class neither copies nor disposes it.
        /// </summary>
        private System.Drawing.Bitmap _bmpNormal = null;
        private System.Drawing.Bitmap _bmpHover = null;
        private System.Drawing.Bitmap _bmpPressed = null;
        private System.Drawing.Bitmap _bmpDisabled = null;

        /// <summary>
        /// 透明色.
        /// </summary>
        private System.Drawing.Color _transparentColor = System.Drawing.Color.Empty;
         
        /// <summary>
        /// bmpNormal must not be null, because Initialize reads its Size and builds the region from
        /// it. The other three may be null only while the button never reaches that state, since
        /// OnPaint would then pass null to DrawImage, which throws.
        /// </summary>
        public BmpButton( System.Drawing.Bitmap bmpNormal, System.Drawing.Bitmap bmpHover, System.Drawing.Bitmap bmpPressed, System.Drawing.Bitmap bmpDisabled)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.BmpNormal = bmpNormal;
            this.BmpHover = bmpHover;
            this.BmpPressed = bmpPressed;
            this.BmpDisabled = bmpDisabled;

            // Runs after the bitmaps are stored, because both sizing and the region read
            // BmpNormal.
            Initialize();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is released here; the four bitmaps are left alone.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose ( disposing );
        }



        #region Code

        private void Initialize()
        {
            // The control takes the normal bitmap's pixel size once, so a later change of
            // BmpNormal leaves Size as it was.
            this.Size = this.BmpNormal.Size;

            //设置渲染一致.立即更新.
            this.SetStyle( System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            // The region is computed here, from BmpNormal and from TransparentColor as it is at
            // that moment. The colour is still Color.Empty then, because it can only be set after
            // construction. Setting TransparentColor later rebuilds the region; setting BmpNormal
            // later does not.
            this.Initialize_Region();
        }


        /// <summary>
        /// 设置控件的实体区域.
        /// </summary>
        private void Initialize_Region()
        {
            // The path comes from BitmapRegion for BmpNormal and the current colour; once it is
            // assigned as Region, painting and mouse input are confined to it.
            System.Drawing.Drawing2D.GraphicsPath gPath = BitmapRegion.CalculateControlGraphicsPath(this.BmpNormal, this.TransparentColor);

            // Each call replaces Region with a new object built from the path.
            this.Region = new System.Drawing.Region(gPath);
        }

        #endregion

        #region Properties

        public System.Drawing.Color TransparentColor
        {
            get
            {
                return _transparentColor;
            }
            set
            {
                // Stores the colour and recomputes the region.
                if( _transparentColor !=  value)
                {
                    _transparentColor = value;
                    this.Initialize_Region();
                }
            }
        }

        #endregion


        private System.Drawing.Image GetDrawImage()
        {
            // The state comes from the base class, and each of the four listed values maps to
            // exactly one bitmap.
            switch( this.BmpButtonState)
            {
                case BmpButtonState.Normal:
                {
                    return this.BmpNormal;
                }

                case BmpButtonState.Hover:
                {
                    return this.BmpHover;
                }

                case BmpButtonState.Pressed:
                {
                    return this.BmpPressed;
                }

                case BmpButtonState.Disabled:
                {
                    return this.BmpDisabled;
                }

                default:
                {
                    // Any state outside the four cases is treated as an error rather than falling
                    // back to the normal bitmap.
                    throw new System.ApplicationException();
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Base painting runs first, so the bitmap is drawn on top of whatever it paints.
            base.OnPaint (e);

            System.Drawing.Image drawImage = GetDrawImage();
            // The image is drawn from the origin at its own size, not stretched to the control.
            // Since Size was copied from BmpNormal, the other bitmaps fill the control exactly
            // only when they have the same dimensions.
            e.Graphics.DrawImage( drawImage, 0, 0);
        }

        #region BmpProperties

        /// <summary>
        /// Protected, unlike the other three, so subclasses can read or replace it; replacing it
        /// neither resizes the control nor rebuilds the region.
        /// </summary>
        protected System.Drawing.Bitmap BmpNormal
        {
            get
            {
                return _bmpNormal;
            }
            set
            {
                // The reference check only skips assigning the same object again; nothing else
                // depends on it.
                if( ! object.ReferenceEquals( _bmpNormal, value))
                {
                    _bmpNormal = value;
                }
            }
        }


        private System.Drawing.Bitmap BmpHover
        {
            get
            {
                return _bmpHover;
            }
            set
            {
                if( ! object.ReferenceEquals( _bmpHover, value))
                {
                    _bmpHover = value;
                }
            }
        }

        private System.Drawing.Bitmap BmpPressed
        {
            get
            {
                return _bmpPressed;
            }
            set
            {
                if( ! object.ReferenceEquals( _bmpPressed, value))
                {
                    _bmpPressed = value;
                }
            }
        }

        private System.Drawing.Bitmap BmpDisabled
        {
            get
            {
                return _bmpDisabled;
            }
            set
            {
                if( ! object.ReferenceEquals( _bmpDisabled, value))
                {
                    _bmpDisabled = value;
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


    }
}
