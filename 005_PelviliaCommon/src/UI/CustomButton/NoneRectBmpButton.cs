/*
 * Builds a bitmap button whose clickable and painted shape follows the normal-state bitmap. After
 * the base constructor runs, a graphics path is computed from BmpNormal and TransparentColor and
 * set as the control's Region.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// 非规则（无边框标准矩形）Bitmap的按钮类，能够以不规则矩形进行定义按钮区域。
    /// </summary>
    public class NoneRectBmpButton : BmpButton
    {
        public NoneRectBmpButton(Bitmap bmpNormal, Bitmap bmpHover, Bitmap bmpPressed, Bitmap bmpDisabled): base(bmpNormal, bmpHover, bmpPressed, bmpDisabled)
        {
            Initialize();
        }

        private void Initialize()
        {
            Initialize_Region();
        }

        private void Initialize_Region()
        {
            System.Drawing.Drawing2D.GraphicsPath gp1 = BitmapRegion.CalculateControlGraphicsPath(BmpNormal, TransparentColor);
            // Region clips both painting and mouse input to the path, and the shape is computed
            // only once, here at construction.
            this.Region = new Region(gp1);
        }
    }
}
