using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.Timer;
using System.IO;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Common.Other
{
    public partial class LogoImage : System.Windows.Forms.UserControl
    {
        public LogoImage()
        {
            InitializeComponent();

            this.Initialize();
        }

        private void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.Paint += new PaintEventHandler(LogoImage_Paint);
        }

        private void LogoImage_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.OnCustomDraw(e.Graphics);
        }

        private void OnCustomDraw(Graphics g)
        {
            this.Draw_Background(g);
        }

        /// <summary>
        /// 绘制背景图
        /// </summary>
        private void Draw_Background(Graphics g)
        {
            // With no file, no picture is drawn.
            if (!File.Exists(LogoImage_Path))
            {
                return;
            }
            
            // The image is loaded on each paint and disposed right after, so the file is not kept
            // open between paints.
            // The image loader wants the platform's separators: under Mono it fails on backslashes.
            using (Image image = Image.FromFile(LogoImage_Path.Replace('\\', Path.DirectorySeparatorChar)))
            {
                // Centres the image within the client area; the whole source image is drawn in
                // pixel units.
                Rectangle destRect = StaticHelper.ImageDestRect_CenterDraw(image.Size, this.ClientRectangle);
                g.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Fixed location under the application's startup folder.
        /// </summary>
        public static string LogoImage_Path
        {
            get
            {
                return Path.Combine(Application.StartupPath, @"AssemblyData\Image\Logo.png");
            }
        }
    }
}
