/*
 * A toolbar button drawn entirely by hand from a CustomToolbarButtonParam. At construction it
 * measures the image, scaled to the configured height, and the text. It places both according to
 * TextImageRelation and sizes itself to that content plus margins. The image and text rectangles
 * it stores are reused by every paint. Each paint clears the background in the colour for the base
 * class's hover, normal or pressed state, then draws the image (a greyed copy when disabled, if
 * configured) and the centred text. The parameter's refresh event only repaints and does not
 * recompute the layout. A small test form places five of these buttons in a horizontal row layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using System.Drawing.Drawing2D;

namespace Pelvilia.Common.UI.CustomButton
{
    public class CustomToolbarButton : ControlButtonBase
    {
        ToolTip _customToolTip;
        private IContainer components;
        /// <summary>
        /// These rectangles are in client pixels and already include the left and top margins. They
        /// are computed once in Initialize_Size and stay Empty for a part that is not displayed.
        /// </summary>
        private Rectangle _rect_Image = Rectangle.Empty;
        private Rectangle _rect_Text = Rectangle.Empty;
        private CustomToolbarButtonParam _customToolbarButtonParam;
        
        /// <summary>
        /// The parameter must be assigned before Initialize, because the sizing and tooltip code
        /// read it. A null parameter makes Initialize throw. Assigning through the property also
        /// subscribes to the parameter's refresh event.
        /// </summary>
        public CustomToolbarButton(CustomToolbarButtonParam customToolbarButtonParam)
        {
            InitializeComponent();
            this.CustomToolbarButtonParam = customToolbarButtonParam;
            Initialize();
        }
        
        private void Initialize()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Initialize_Size();
            Initialize_ToolTip();
        }
        private void Initialize_ToolTip()
        {
            // The tooltip depends only on the text being non-empty, so an image-only DisplayStyle
            // still shows the text as a tooltip.
            if (!string.IsNullOrEmpty(this.CustomToolbarButtonParam.Text))
            {
                this.CustomToolTip.SetToolTip(this, this.CustomToolbarButtonParam.Text);
            }
        }
        /// <summary>
        /// One ToolTip is created per button, on first use.
        /// </summary>
        private ToolTip CustomToolTip
        {
            get
            {
                if (_customToolTip == null)
                {
                    _customToolTip = new ToolTip();
                }
                return _customToolTip;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first, and the custom drawing goes on top of it.
            base.OnPaint(e);
            OnCustomDraw(e.Graphics);
        }
        /// <summary>
        /// The background goes first because Clear wipes the whole surface. The text goes last so
        /// that, in Overlay layout, it sits above the image.
        /// </summary>
        private void OnCustomDraw(Graphics g)
        {
            Draw_Background(g);
            Draw_Image(g);
            Draw_Text(g);
        }
        
        private void Draw_Text(Graphics g)
        {
            if (!IsDisplay_Text())
            {
                return;
            }
            // The text is centred inside _rect_Text. In the stacked layouts that rectangle spans
            // the full content width, so the text is centred horizontally under or over the image.
            StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            
            using (Brush b = new SolidBrush(this.CustomToolbarButtonParam.TextColor))
            {
                g.DrawString(this.CustomToolbarButtonParam.Text, this.CustomToolbarButtonParam.Font, b, _rect_Text, sf);
            }
        }
        private void Draw_Image(Graphics g)
        {
            if (!IsDisplay_Image())
            {
                return;
            }
            // The file is read again on every paint, so changes to the file show up on the next
            // repaint.
            // The image loader wants the platform's separators: under Mono it fails on backslashes.
            using (Image img = Image.FromFile(this.CustomToolbarButtonParam.ImageFileFullPath.Replace('\\', Path.DirectorySeparatorChar)))
            {
                // For the disabled look, a greyed copy is painted at the image's own size into a
                // temporary bitmap. That bitmap is then scaled into _rect_Image just like the
                // normal image.
                if (!this.Enabled && this.CustomToolbarButtonParam.DisableImageWhenDisableButton)
                {
                    using (Bitmap bmp = new Bitmap(img.Width, img.Height))
                    {
                        using (Graphics bg = Graphics.FromImage(bmp))
                        {
                            ControlPaint.DrawImageDisabled(bg, img, 0, 0, Color.Gray);
                        }
                        g.DrawImage(bmp, _rect_Image, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    Rectangle sourceRect = new Rectangle(0, 0, img.Width, img.Height);
                    g.DrawImage(img, _rect_Image, sourceRect, GraphicsUnit.Pixel);
                }
            }
        }
        private void Draw_Background(Graphics g)
        {
            // Disabled, and any other state, keeps Transparent, which skips Clear and leaves
            // whatever the base painted. A configured colour equal to Color.Transparent is also
            // never cleared.
            Color bkColor = Color.Transparent;
            switch (this.BmpButtonState)
            {
                case BmpButtonState.Hover:
                    bkColor = this.CustomToolbarButtonParam.BackColor_Hover;
                    break;
                case BmpButtonState.Normal:
                    bkColor = this.CustomToolbarButtonParam.BackColor_Normal;
                    break;
                case BmpButtonState.Pressed:
                    bkColor = this.CustomToolbarButtonParam.BackColor_Pressed;
                    break;
                case BmpButtonState.Disabled:
                    break;
            }
            if (bkColor != Color.Transparent)
            {
                // Clear fills the whole control, margins included, not only the content rectangle.
                g.Clear(bkColor);
            }
            
        }
        private bool IsDisplay_Image()
        {
            // The image is used only when its file exists and DisplayStyle is Image or
            // ImageAndText. Text and None hide it.
            if (!File.Exists(this.CustomToolbarButtonParam.ImageFileFullPath))
            {
                return false;
            }
            if (this.CustomToolbarButtonParam.DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                return true;
            }
            if (this.CustomToolbarButtonParam.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
            {
                return true;
            }
            return false;
        }
        private bool IsDisplay_Text()
        {
            // The text is used only when it is non-empty and DisplayStyle is Text or ImageAndText.
            if (string.IsNullOrEmpty(this.CustomToolbarButtonParam.Text))
            {
                return false;
            }
            if (this.CustomToolbarButtonParam.DisplayStyle == ToolStripItemDisplayStyle.Text)
            {
                return true;
            }
            if (this.CustomToolbarButtonParam.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
            {
                return true;
            }
            return false;
        }
        private void Initialize_Size()
        {
            Size size_Image = Size.Empty;
            if (IsDisplay_Image())
            {
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                using (Image img = Image.FromFile(this.CustomToolbarButtonParam.ImageFileFullPath.Replace('\\', Path.DirectorySeparatorChar)))
                {
                    // The helper is given a box Int32.MaxValue wide and ImageHeight tall, and the
                    // size of the rectangle it returns becomes the image's drawn size.
                    size_Image = StaticHelper.ImageDestRect_CenterDraw(img.Size, new Rectangle(0, 0, Int32.MaxValue, this.CustomToolbarButtonParam.ImageHeight)).Size;
                }
            }

            Size size_Text = Size.Empty;
            if (IsDisplay_Text())
            {
                using (Graphics g = this.CreateGraphics())
                {
                    SizeF sizef_Text = g.MeasureString(this.CustomToolbarButtonParam.Text, this.CustomToolbarButtonParam.Font);
                    // Rounding up keeps the text from being clipped by truncation: for example,
                    // 37.2 x 18.6 becomes 38 x 19.
                    size_Text = new Size((int)Math.Ceiling(sizef_Text.Width), (int)Math.Ceiling(sizef_Text.Height)); 
                }
            }

            Size size_Content = Size.Empty;

            // Example for ImageAboveText with a 32x32 image and 50x19 text. The content is 50 wide
            // and 51 tall. The image sits at (9,0), because (50-32)/2 = 9, and the text rectangle
            // is (0,32,50,19). Overlay centres both parts in the larger of each dimension. The
            // side-by-side cases stretch the text rectangle to the full content height and centre
            // the image vertically.
            switch (this.CustomToolbarButtonParam.TextImageRelation)
            {
                case TextImageRelation.Overlay:
                    size_Content = new Size(Math.Max(size_Image.Width, size_Text.Width), Math.Max(size_Image.Height, size_Text.Height));

                    this._rect_Image = new Rectangle(new Point((size_Content.Width - size_Image.Width) / 2, (size_Content.Height - size_Image.Height) / 2), size_Image);
                    this._rect_Text = new Rectangle(new Point((size_Content.Width - size_Text.Width) / 2, (size_Content.Height - size_Text.Height) / 2), size_Text);

                    break;
                case TextImageRelation.ImageAboveText:
                    size_Content = new Size(Math.Max(size_Image.Width, size_Text.Width), size_Image.Height + size_Text.Height);
                    this._rect_Image = new Rectangle(new Point(0, 0), size_Image);
                    // The centring offset is applied only when the text is wider. Integer division
                    // floors odd differences, so the extra pixel goes to the right.
                    if (size_Content.Width > size_Image.Width)
                    {
                        this._rect_Image.Offset((size_Content.Width - size_Image.Width) / 2, 0);
                    }
                    this._rect_Text = new Rectangle(0, size_Image.Height, size_Content.Width, size_Text.Height);
                    break;
                case TextImageRelation.TextAboveImage:
                    size_Content = new Size(Math.Max(size_Image.Width, size_Text.Width), size_Image.Height + size_Text.Height);
                    this._rect_Text = new Rectangle(0, 0, size_Content.Width, size_Text.Height);

                    this._rect_Image = new Rectangle(new Point(0, size_Text.Height), size_Image);
                    if (size_Content.Width > size_Image.Width)
                    {
                        this._rect_Image.Offset((size_Content.Width - size_Image.Width) / 2, 0);
                    }
                    break;
                case TextImageRelation.TextBeforeImage:
                    size_Content = new Size(size_Text.Width + size_Image.Width, Math.Max(size_Text.Height, size_Image.Height));
                    // The text rectangle takes the full content height, so vertically centred text
                    // lines up with the image's midline.
                    this._rect_Text = new Rectangle(0, 0, size_Text.Width, size_Content.Height);

                    this._rect_Image = new Rectangle(size_Text.Width, 0, size_Image.Width, size_Image.Height);
                    if (size_Content.Height > size_Image.Height)
                    {
                        this._rect_Image.Offset(0, (size_Content.Height - size_Image.Height) / 2);
                    }
                    break;
                case TextImageRelation.ImageBeforeText:
                    size_Content = new Size(size_Text.Width + size_Image.Width, Math.Max(size_Text.Height, size_Image.Height));

                    this._rect_Text = new Rectangle(size_Image.Width, 0, size_Text.Width, size_Content.Height);

                    this._rect_Image = new Rectangle(0, 0, size_Image.Width, size_Image.Height);
                    if (size_Content.Height > size_Image.Height)
                    {
                        this._rect_Image.Offset(0, (size_Content.Height - size_Image.Height) / 2);
                    }
                    break;
            }

            // The control size is the content plus the margins: for example, 50x51 content with
            // margins of 4 on every side gives 58x59. Both rectangles are then shifted by the left
            // and top margins into client coordinates.
            this.Size = new Size(size_Content.Width + this.CustomToolbarButtonParam.Margins.Left + this.CustomToolbarButtonParam.Margins.Right,
                size_Content.Height + this.CustomToolbarButtonParam.Margins.Top + this.CustomToolbarButtonParam.Margins.Bottom);
            this._rect_Image.Offset(this.CustomToolbarButtonParam.Margins.Left, this.CustomToolbarButtonParam.Margins.Top);
            this._rect_Text.Offset(this.CustomToolbarButtonParam.Margins.Left, this.CustomToolbarButtonParam.Margins.Top);
        }
        /// <summary>
        /// The event is removed from the old parameter before the new one is stored. This stops an
        /// old parameter from repainting this button and prevents double subscription. Setting a
        /// new parameter after construction does not recompute the size, the rectangles or the
        /// tooltip.
        /// </summary>
        public CustomToolbarButtonParam CustomToolbarButtonParam
        {
            get { return _customToolbarButtonParam; }
            set
            {
                if (_customToolbarButtonParam != null)
                {
                    _customToolbarButtonParam.Event_NeedRefresh -= _customToolbarButtonParam_Event_NeedRefresh;
                }
                _customToolbarButtonParam = value;
                if (_customToolbarButtonParam != null)
                {
                    _customToolbarButtonParam.Event_NeedRefresh += _customToolbarButtonParam_Event_NeedRefresh;
                }
            }
        }

        /// <summary>
        /// Refresh invalidates and repaints at once, using the rectangles computed at construction.
        /// </summary>
        private void _customToolbarButtonParam_Event_NeedRefresh(object sender, EventArgs e)
        {
            this.Refresh();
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



    /// <summary>
    /// Test
    /// </summary>
    public class CustomToolbarButton_TestForm : Form
    {
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomToolbarButton_TestForm()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            // Every button below is attached to this horizontal row layout through the RowData it
            // is wrapped in.
            RowLayout rowLayout = new Layout.RowLayout(this, Orientation.Horizontal);

            CustomToolbarButton button;
            button = new CustomToolbarButton(new CustomToolbarButtonParam() 
            { 
                ImageFileFullPath = Path.Combine(Application.StartupPath, "1.png"),
                Text = "Text",
                Font = new Font("宋体", 16), 
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, 
                TextImageRelation = TextImageRelation.Overlay
            });
            // The button is disabled, so it paints with the Disabled state and, when
            // DisableImageWhenDisableButton is set, with the greyed image.
            button.Enabled = false;
            button.Click += button_Click;
            new RowData(button)
            {
                Layout = rowLayout
            };
            // These buttons have no Text, so they never draw text or get a tooltip, whatever their
            // DisplayStyle.
            new RowData(new CustomToolbarButton(new CustomToolbarButtonParam() 
            { 
                ImageFileFullPath = Path.Combine(Application.StartupPath, "2.png"),
                Font = this.Font,
            })) { Layout = rowLayout };
            new RowData(new CustomToolbarButton(new CustomToolbarButtonParam()
            {
                ImageFileFullPath = Path.Combine(Application.StartupPath, "3.png"), 
                Font = this.Font,
            })) { Layout = rowLayout };
            new RowData(new CustomToolbarButton(new CustomToolbarButtonParam()
            {
                ImageFileFullPath = Path.Combine(Application.StartupPath, "4.png"),
                Font = this.Font,
            })) { Layout = rowLayout };
            new RowData(new CustomToolbarButton(new CustomToolbarButtonParam()
            {
                ImageFileFullPath = Path.Combine(Application.StartupPath, "5.png"), 
                Font = this.Font,
            })) { Layout = rowLayout };
        }

        void button_Click(object sender, EventArgs e)
        {
            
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
            this.Text = "CustomToolbarButton_TestForm";
        }
    }

}
