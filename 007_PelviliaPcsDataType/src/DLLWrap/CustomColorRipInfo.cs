/*
 * Holds the settings for one custom color: a source color code, the operation applied to it, a dot
 * size mode, an array of color codes and two ink amount factors. The properties are plain get/set
 * accessors with no validation.
 */
namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class CustomColorRipInfo
    {
        #region Properties

        public EColorCode OrigionColorRipInfo
        {
            get { return _origionColorRipInfo; }
            set { _origionColorRipInfo = value; }
        }

        public ECustomColorOperation CustomColorOperation
        {
            get { return _customColorOperation; }
            set { _customColorOperation = value; }
        }

        /// <summary>
        /// Defaults are middle dot size, ink multiple 1 and ink percent 100. ColorInfoArray stays
        /// null until it is assigned, so readers must check it first.
        /// </summary>
        private EDotSizeMode _customColor_DotSizeMode = EDotSizeMode._2_Middle;
        public EDotSizeMode CustomColor_DotSizeMode
        {
            get { return _customColor_DotSizeMode; }
            set { _customColor_DotSizeMode = value; }
        }

        public EColorCode[] ColorInfoArray
        {
            get { return _colorInfoArray; }
            set { _colorInfoArray = value; }
        }

        private int _inkMultiples = 1;
        public int InkMultiples
        {
            get { return _inkMultiples; }
            set { _inkMultiples = value; }
        }

        private int _inkPercent = 100;
        public int InkPercent
        {
            get { return _inkPercent; }
            set { _inkPercent = value; }
        }

        #endregion

        #region Data members

        private EColorCode _origionColorRipInfo;
        private ECustomColorOperation _customColorOperation;
        private EColorCode[] _colorInfoArray;

        #endregion
    }
}
