/*
 * Holds the appearance settings for the vertical tab control's page headers: text alignment, text
 * area size, corner arc radius, and colours. Each setting gets its default from its field
 * initializer. An object of this class is held and persisted by CustomTabControl_Serialize_V1.
 * OneTabPageHeaderSize is not stored but derived from the text area size and Radius.
 */
using System.Drawing;
using Pelvilia.Common.CustomXmlSerialize;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    /// <summary>
    /// Tab控件的参数
    /// </summary>
    public class TabControlParameter
    {
        /// <summary>
        /// 文字在区域内的横对齐方式
        /// </summary>
        private StringAlignment _textAlignment_Horizontal = StringAlignment.Far;

        /// <summary>
        /// 文字在区域内的横对齐方式
        /// </summary>
        public StringAlignment TextAlignment_Horizontal 
        {
            get { return _textAlignment_Horizontal; }
            set { _textAlignment_Horizontal = value; }
        }

        /// <summary>
        /// 文字在区域内的垂直对齐方式
        /// </summary>
        private StringAlignment _textAlignment_Vertical = StringAlignment.Center;

        /// <summary>
        /// 文字在区域内的垂直对齐方式
        /// </summary>
        public StringAlignment TextAlignment_Vertical
        {
            get { return _textAlignment_Vertical; }
            set { _textAlignment_Vertical = value; }
        }

        /// <summary>
        /// 文字区域尺寸
        /// </summary>
        [CustomComment("文字区域尺寸")]
        private Size _tabPageHeader_TextAreaSize = new Size(120, 48);

        /// <summary>
        /// 文字区域尺寸
        /// </summary>
        public Size TabPageHeader_TextAreaSize
        {
            get { return _tabPageHeader_TextAreaSize; }
            set { _tabPageHeader_TextAreaSize = value; }
        }

        /// <summary>
        /// 单个TabPageHeader的尺寸
        /// </summary>
        public Size OneTabPageHeaderSize
        {
            // This value is computed on every read and has no setter, so changes to the text area
            // size or Radius show up at once.
            get 
            {
                Size size = Size.Empty;
                // Radius is added on both sides of each dimension to leave room for the corner
                // arcs. With the defaults, this gives 120 + 6 * 2 = 132 wide and 48 + 6 * 2 = 60
                // high.
                size.Width = TabPageHeader_TextAreaSize.Width + Radius * 2;
                size.Height = TabPageHeader_TextAreaSize.Height + Radius * 2;
                
                return size;
            }
        }

        /// <summary>
        /// 1/4圆弧所在圆的半径
        /// </summary>
        [CustomComment("1/4圆弧所在圆的半径")]
        private int _radius = 6;

        /// <summary>
        /// 1/4圆弧所在圆的半径
        /// </summary>
        public int Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// 未选中的TabPageHeader的背景颜色
        /// </summary>
        private Color _tabPageHeader_Background = Color.FromArgb(202, 214, 254);

        /// <summary>
        /// 未选中的TabPageHeader的背景颜色
        /// </summary>
        public Color TabPageHeader_Background
        {
            get { return _tabPageHeader_Background; }
            set { _tabPageHeader_Background = value; }
        }

        /// <summary>
        /// 选中的TabPageHeader的背景颜色
        /// </summary>
        private Color _tabPageHeader_selectedTextBkColor = Color.FromArgb(232, 231, 245);

        /// <summary>
        /// 选中的TabPageHeader的背景颜色
        /// </summary>
        public Color TabPageHeader_selectedTextBkColor
        {
            get { return _tabPageHeader_selectedTextBkColor; }
            set { _tabPageHeader_selectedTextBkColor = value; }
        }

        /// <summary>
        /// 字体颜色
        /// </summary>
        private Color _fontColor = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }
    }
}
