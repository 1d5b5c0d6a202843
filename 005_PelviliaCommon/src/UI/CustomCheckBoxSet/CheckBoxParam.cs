/*
 * Bundles what one checkbox of a set shows and holds. Each property wraps a field with no checks.
 * The alignments and Enabled start from non-default values; the rest start null or false.
 */
using System.Drawing;

namespace Pelvilia.Common.UI.CustomCheckBoxSet
{
    /// <summary>
    /// 复选框参数
    /// </summary>
    public class CheckBoxParam
    {
        /// <summary>
        /// Null until set; no default text is supplied here.
        /// </summary>
        string _text;
        /// <summary>
        /// 显示文本
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Null until set; no default font is supplied here.
        /// </summary>
        Font _font;
        /// <summary>
        /// 文本字体
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }

        ContentAlignment _checkAlign = ContentAlignment.MiddleLeft;
        /// <summary>
        /// 选择框对齐方式
        /// </summary>
        public ContentAlignment CheckAlign
        {
            get { return _checkAlign; }
            set { _checkAlign = value; }
        }

        /// <summary>
        /// Starts unchecked.
        /// </summary>
        bool _checked;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// Starts enabled, unlike Checked, which starts false.
        /// </summary>
        bool _enabled = true;
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        object _value;
        /// <summary>
        /// 值: any object tied to this checkbox.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
