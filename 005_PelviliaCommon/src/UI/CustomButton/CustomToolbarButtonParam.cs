/*
 * Holds the appearance settings for a toolbar button: display style, how image and text are laid
 * out, image file path and draw height, text, text color, font, background colors for the normal,
 * hover and pressed states, and margins. Most properties only store their value. Only the
 * ImageFileFullPath setter raises Event_NeedRefresh, so a listener learns of image changes but of
 * no other edit. Margins is created on first read, while Font and the image path stay null until
 * assigned, so readers must handle null for those two.
 */
using System;
using Pelvilia.Common.Attribute;

namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// 自定义工具条按钮的参数。一般情况下推荐使用此类型。
    /// </summary>
    [CustomXmlSerializeClass]
    public class CustomToolbarButtonParam
    {
        /// <summary>
        /// By default only the image is shown; if the style is later changed to show text too, the
        /// image comes before the text.
        /// </summary>
        private System.Windows.Forms.ToolStripItemDisplayStyle _displayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        private System.Windows.Forms.TextImageRelation _textImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        /// <summary>
        /// Defaults to false; this class only stores the flag and does not act on it.
        /// </summary>
        private bool _disableImageWhenDisableButton = false;
        private string _imageFileFullPath;
        private string _text = string.Empty;
        private System.Drawing.Color _textColor = System.Drawing.Color.Black;
        /// <summary>
        /// No default font is created, so this stays null until a caller assigns one.
        /// </summary>
        private System.Drawing.Font _font;
        /// <summary>
        /// The three background colors default to transparent when idle, light blue on hover and
        /// light cyan when pressed.
        /// </summary>
        private System.Drawing.Color _backColor_Normal = System.Drawing.Color.Transparent;
        private System.Drawing.Color _backColor_Hover = System.Drawing.Color.LightBlue;
        private System.Drawing.Color _backColor_Pressed = System.Drawing.Color.LightCyan;
        /// <summary>
        /// Default draw height is 20; the setter does no range check, so zero or negative values
        /// are kept as given.
        /// </summary>
        private int _imageHeight = 20;
        /// <summary>
        /// Left null until the Margins getter first runs and creates it.
        /// </summary>
        private System.Drawing.Printing.Margins _margins;

        public CustomToolbarButtonParam()
        {
        }

        /// <summary>
        /// Raised only from the ImageFileFullPath setter, so changes to text, colors, font or sizes
        /// notify no one.
        /// </summary>
        public event EventHandler Event_NeedRefresh;
        private void Invoke_Event_NeedRefresh()
        {
            // Skips the call when no handler is attached, which would otherwise throw on a null
            // delegate.
            if (Event_NeedRefresh != null)
            {
                Event_NeedRefresh.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 显示样式。
        /// </summary>
        public System.Windows.Forms.ToolStripItemDisplayStyle DisplayStyle
        {
            get
            {
                return this._displayStyle;
            }
            set
            {
                this._displayStyle = value;
            }
        }

        /// <summary>
        /// 图片和文字的混合样式。
        /// </summary>
        public System.Windows.Forms.TextImageRelation TextImageRelation
        {
            get
            {
                return this._textImageRelation;
            }
            set
            {
                this._textImageRelation = value;
            }
        }

        /// <summary>
        /// 当按钮禁止时，禁用图片。
        /// </summary>
        public bool DisableImageWhenDisableButton
        {
            get
            {
                return this._disableImageWhenDisableButton;
            }
            set
            {
                this._disableImageWhenDisableButton = value;
            }
        }

        /// <summary>
        /// 图片文件的完整路径。
        /// </summary>
        public string ImageFileFullPath
        {
            get
            {
                return this._imageFileFullPath;
            }
            set
            {
                // The field is written before the event fires, so handlers that read
                // ImageFileFullPath see the new path; the event fires even when the value is
                // unchanged or null.
                this._imageFileFullPath = value;
                Invoke_Event_NeedRefresh();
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
                // Null is accepted here; the string.Empty default only holds until something is
                // assigned.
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
        /// 背景颜色（一般情况）。
        /// </summary>
        public System.Drawing.Color BackColor_Normal
        {
            get
            {
                return this._backColor_Normal;
            }
            set
            {
                this._backColor_Normal = value;
            }
        }

        /// <summary>
        /// 背景颜色（悬停时）
        /// </summary>
        public System.Drawing.Color BackColor_Hover
        {
            get
            {
                return this._backColor_Hover;
            }
            set
            {
                this._backColor_Hover = value;
            }
        }

        /// <summary>
        /// 背景颜色（按下时）
        /// </summary>
        public System.Drawing.Color BackColor_Pressed
        {
            get
            {
                return this._backColor_Pressed;
            }
            set
            {
                this._backColor_Pressed = value;
            }
        }

        /// <summary>
        /// 图片绘制高度。
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return this._imageHeight;
            }
            set
            {
                this._imageHeight = value;
            }
        }

        /// <summary>
        /// 边缘距离。
        /// </summary>
        public System.Drawing.Printing.Margins Margins
        {
            get
            {
                // On first read a Margins(0, 0, 0, 0) is created and kept, so later reads return
                // that same object and edits made to it persist.
                if (this._margins == null)
                {
                    this._margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
                }
                return this._margins;
            }
            set
            {
                // Assigning null makes the next read create a fresh all-zero Margins.
                this._margins = value;
            }
        }

    }
}
