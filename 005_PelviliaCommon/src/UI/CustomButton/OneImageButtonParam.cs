/*
 * Holds settings for a button that shows one image with text: the image object, the text, the text
 * color, the font and the margins. Every property only stores its value and raises no
 * notification. Image and Font stay null until set, and Margins is created on first read with its
 * own non-zero default.
 */
using Pelvilia.Common.Attribute;

namespace Pelvilia.Common.UI.CustomButton
{
    [CustomXmlSerializeClass]
    public class OneImageButtonParam
    {
        /// <summary>
        /// Stores the image object itself rather than a file path; it is null until assigned.
        /// </summary>
        private System.Drawing.Image _image;
        private string _text = string.Empty;
        private System.Drawing.Color _textColor = System.Drawing.Color.Black;
        /// <summary>
        /// No default font; this stays null until a caller assigns one.
        /// </summary>
        private System.Drawing.Font _font;
        private System.Drawing.Printing.Margins _margins;

        public OneImageButtonParam()
        {
        }

        /// <summary>
        /// 图片对象。
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return this._image;
            }
            set
            {
                this._image = value;
            }
        }

        /// <summary>
        /// 按钮的文字。
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        /// <summary>
        /// 文字颜色。
        /// </summary>
        public System.Drawing.Color TextColor
        {
            get
            {
                return this._textColor;
            }
            set
            {
                this._textColor = value;
            }
        }

        /// <summary>
        /// 文字字体。
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                return this._font;
            }
            set
            {
                this._font = value;
            }
        }

        /// <summary>
        /// 边缘距离。
        /// </summary>
        public System.Drawing.Printing.Margins Margins
        {
            get
            {
                if (this._margins == null)
                {
                    // Margins takes its arguments as left, right, top, bottom, giving 14 on each
                    // side and 8 at top and bottom; the instance is kept, so later reads return
                    // the same object.
                    this._margins = new System.Drawing.Printing.Margins(14, 14, 8, 8);
                }
                return this._margins;
            }
            set
            {
                // Assigning null brings back the 14, 14, 8, 8 default on the next read.
                this._margins = value;
            }
        }
    }
}
