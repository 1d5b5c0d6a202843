/*
 * Draws a logo image loaded from a PNG under the application's startup folder, using
 * double-buffered custom painting. The image is loaded once, on first read of LogoImage, and the
 * constructor already reads it to size the control. The height comes from the global UI
 * configuration, and the width from the rectangle the helper returns for the image within a box
 * ten times as wide as it is tall.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Config.Other;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class LogoControl : UserControl
    {
        #region Image

        Image _logoImage;

        public string LogoImageFileName
        {
            get
            {
                return "Logo.png";
            }
        }

        /// <summary>
        /// Joins the startup folder to a relative path written with backslashes; LogoImage converts
        /// the separators before loading.
        /// </summary>
        public string LogoImageFileFullPath
        {
            get
            {
                string basePath = "AssemblyData\\Image\\" + LogoImageFileName;
                basePath = System.IO.Path.Combine(Application.StartupPath, basePath);
                return basePath;
            }
        }

        /// <summary>
        /// Image.FromFile throws if the file is missing or unreadable, and since Initialize_Size
        /// reads this property, that happens during construction.
        /// </summary>
        public Image LogoImage
        {
            get
            {
                if (_logoImage == null)
                {
                    // The image loader wants the platform's separators: under Mono it fails on backslashes.
                    _logoImage = Image.FromFile(LogoImageFileFullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                return _logoImage;
            }
        }

        #endregion

        System.ComponentModel.IContainer components;

        public LogoControl()
        {
            InitializeComponent();
            this.Initialize();
        }

        void Initialize()
        {
            // Runs after InitializeComponent, so it replaces the Font autoscaling set there and
            // keeps the size computed from the configuration.
            this.AutoScaleMode = AutoScaleMode.None;
            this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Initialize_Size();
        }

        void Initialize_Size()
        {
            this.Height = GlobalUIOtherConfig_Serialize.Instance_Create().LogoControlHeight;

            // Example: a configured height of 40 gives a 400 by 40 box, and the control takes the
            // width of the rectangle returned for the image inside it.
            Rectangle destRect = new Rectangle(0,0, this.Height*10, this.Height);
            Rectangle rect = StaticHelper.ImageDestRect_CenterDraw(LogoImage.Size, destRect);
            this.Width = rect.Width;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, then the logo is drawn on top.
            base.OnPaint(e);
            OnCustomDraw(e.Graphics);
        }

        void OnCustomDraw(Graphics g)
        {
            Draw_Image(g);
        }

        void Draw_Image(Graphics g)
        {
            if (LogoImage == null)
            {
                return;
            }

            // The destination is recomputed from the current client area on each paint, so
            // resizing changes where the image lands; the source is the whole image in pixels.
            Rectangle destRect = StaticHelper.ImageDestRect_CenterDraw(LogoImage.Size, ClientRectangle);
            Rectangle srcRect = new Rectangle(0, 0, LogoImage.Width, LogoImage.Height);
            g.DrawImage(LogoImage, destRect, srcRect, GraphicsUnit.Pixel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
