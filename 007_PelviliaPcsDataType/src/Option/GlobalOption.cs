using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.Option
{
    /// <summary>
    /// 全局选项：程序唯一的字体，以及按该字体调整控件大小。
    /// The font is read once from the preference settings (font name and size), so a change made
    /// in the preference panel shows from the next start.
    /// </summary>
    public class GlobalOption
    {
        #region 单例模式
        private static GlobalOption _instance = null;
        /// <summary>
        /// 单例模式
        /// </summary>
        public static GlobalOption Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalOption();
                }
                return _instance;
            }
        }
        #endregion

        private Font _font = null;
        /// <summary>
        /// 程序使用的字体
        /// </summary>
        public Font Font
        {
            get
            {
                if (_font == null)
                {
                    _font = new Font(FirstConfigDLL.FontName_Get(), FirstConfigDLL.FontSize_Get());
                }
                return _font;
            }
        }

        /// <summary>
        /// 设置字体并调整控件大小。The text must be set before, since the size is measured from it.
        /// </summary>
        public void SetFont_AdjustControlSize(Control control)
        {
            SetFont_AdjustControlSize(control, Font);
        }

        /// <summary>
        /// 设置指定字体并调整控件大小
        /// </summary>
        public void SetFont_AdjustControlSize(Control control, Font font)
        {
            control.Font = font;
            StaticHelper.AdjustControlSize(control);
        }
    }
}
