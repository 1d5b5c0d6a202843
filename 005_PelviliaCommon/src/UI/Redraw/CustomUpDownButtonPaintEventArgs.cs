/*
 * Passes the graphics object and the button rectangle straight to PaintEventArgs and adds no
 * members of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Redraw
{
    /// <summary>
    /// 上下按钮自绘事件参数：绘图对象与按钮区域
    /// </summary>
    public class CustomUpDownButtonPaintEventArgs : PaintEventArgs
    {
        public CustomUpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
        }
    }
}
