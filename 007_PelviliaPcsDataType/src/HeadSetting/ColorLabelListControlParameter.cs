/*
 * Holds the layout settings for a strip of colour labels: the name and colour pairs to show, the
 * size of each label, the outer margins, the gap between labels and their orientation. The
 * constructor seeds one entry, so a new instance always has a label to lay out. Every other
 * setting gets a fixed default from its field initialiser. The Margins getter recreates its
 * default when the field has been set to null.
 */
#region Using derictives

using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using Pelvilia.Common.Tools;
#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
    public class ColorLabelListControlParameter
    {
        public ColorLabelListControlParameter()
        {
            // The list is built and then copied into an array, so the property hands out that
            // array and not a growable list.
            List<ColorNameVsValue> m_ColorNameVsValueList = new List<ColorNameVsValue>();
            m_ColorNameVsValueList.Add(new ColorNameVsValue("TestBlack", Color.Black));
            this._colorNameVsValueList = m_ColorNameVsValueList.ToArray();
        }

        private ColorNameVsValue[] _colorNameVsValueList;

        public ColorNameVsValue[] ColorNameVsValueList
        {
            get { return this._colorNameVsValueList; }
            set { this._colorNameVsValueList = value; }
        }

        private Size _labelSize = new Size(80, 20);
        public Size LabelSize
        {
            get { return this._labelSize; }
            set { this._labelSize = value; }
        }

        private Margins _margins = new Margins(4, 4, 4, 4);
        public Margins Margins
        {
            get
            {
                // If the value was set to null, the next read stores and returns a new 4-pixel
                // margin on every side, so readers never get null.
                if (this._margins == null)
                {
                    this._margins = new Margins(4, 4, 4, 4);
                }
                return this._margins;
            }
            set { this._margins = value; }
        }

        private Size _spacing = new Size(4, 4);
        public Size Spacing
        {
            get { return this._spacing; }
            set { this._spacing = value; }
        }

        /// <summary>
        /// There is no initialiser, so the default is Orientation.Horizontal, the enum's zero
        /// value.
        /// </summary>
        private Orientation _colorLabelLayoutType;

        public Orientation ColorLabelLayoutType
        {
            get { return _colorLabelLayoutType; }
            set { _colorLabelLayoutType = value; }
        }

    }
}
