/*
 * Pairs a display name with a Color value and derives the inverse of that colour.
 */
#region Using derictives

using System.Drawing;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
    /// <summary>
    /// 颜色名称和颜色值的对应
    /// </summary>
    public class ColorNameVsValue
    {
        #region Contructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorNameVsValue()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorNameVsValue(string colorName, Color colorValue)
        {
            this.ColorName = colorName;
            this.ColorValue = colorValue;
        }

        #endregion

        #region Public Field

        private string _colorName;
        /// <summary>
        /// A parameterless instance is black with a null name.
        /// </summary>
        private Color _colorValue = Color.Black;

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string ColorName
        {
            get { return this._colorName; }
            set { this._colorName = value; }
        }

        /// <summary>
        /// 颜色值
        /// </summary>
        public Color ColorValue
        {
            get { return this._colorValue; }
            set { this._colorValue = value; }
        }


        public Color ColorValue_Inverse
        {
            get
            {
                // Each RGB channel is flipped around 255 and alpha is kept. For example, ARGB
                // (255, 200, 100, 0) becomes (255, 55, 155, 255), and black becomes white.
                return Color.FromArgb(this.ColorValue.A, 255 - this.ColorValue.R, 255 - this.ColorValue.G, 255 - this.ColorValue.B);
            }
        }

        #endregion

    }
}
