using System.Drawing;
using System.Drawing.Drawing2D;

namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// 由位图计算控件的实体区域：透明色以外的像素组成的路径。
    /// </summary>
    public static class BitmapRegion
    {
        /// <summary>
        /// Each row's runs of non-transparent pixels become rectangles of one pixel height. With
        /// Color.Empty as transparent colour no pixel matches, so the path covers the whole bitmap.
        /// </summary>
        public static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap, Color transparentColor)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            int transparentArgb = transparentColor.ToArgb();
            bool hasTransparentColor = !transparentColor.IsEmpty;

            for (int y = 0; y < bitmap.Height; y++)
            {
                int runStart = -1;
                for (int x = 0; x <= bitmap.Width; x++)
                {
                    bool isOpaque = (x < bitmap.Width) && !(hasTransparentColor && bitmap.GetPixel(x, y).ToArgb() == transparentArgb);
                    if (isOpaque && runStart < 0)
                    {
                        runStart = x;
                    }
                    else if (!isOpaque && runStart >= 0)
                    {
                        graphicsPath.AddRectangle(new Rectangle(runStart, y, x - runStart, 1));
                        runStart = -1;
                    }
                }
            }
            return graphicsPath;
        }
    }
}
