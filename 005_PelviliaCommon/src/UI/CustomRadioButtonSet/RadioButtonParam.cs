/*
 * Holds the text, font, checked state and an arbitrary value for one radio button. All are plain
 * settable properties with no validation or change notification.
 */
using System.Drawing;

namespace Pelvilia.Common.UI.CustomRadioButtonSet
{
    /// <summary>
    /// 单选按钮参数
    /// </summary>
    public class RadioButtonParam
    {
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
        /// This has no default, so it stays null until assigned.
        /// </summary>
        Font _font;
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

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
        /// Stored as object, so it can hold any type or null, and readers must cast it back.
        /// </summary>
        object _value;
        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
