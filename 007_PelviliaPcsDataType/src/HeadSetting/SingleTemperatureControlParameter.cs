/*
 * Holds the settings for one temperature row: the label texts and sizes for target and actual
 * values, the value control size, a curve button's caption and size, which parts are visible and
 * the label text alignment. It is plain state with defaults set in the field initialisers and no
 * logic between members.
 */
#region Using derictives

using System.Drawing;
using Pelvilia.Common.Tools;
using Pelvilia.Common.CustomXmlSerialize;
#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
    public class SingleTemperatureControlParameter
    {
        private string _targetName = "Target";
        private string _actualName = "Actual";
        private Size _labelSize = new Size(80, 20);
        private Size _valueControlSize = new Size(80, 20);
        private string _curveButtonName = "Curve...";
        private Size _curveButtonSize = new Size(80, 20);
        /// <summary>
        /// By default only the target value control is visible; both actual-value elements start
        /// hidden.
        /// </summary>
        private bool _showTargetValueControl = true;

        /// <summary>
        /// The attribute lists the nine ContentAlignment names as text next to the field. The
        /// default is MiddleRight.
        /// </summary>
        [CustomComment("TopLeft,TopCenter,TopRight, MiddleLeft,MiddleCenter,MiddleRight, BottomLeft,BottomCenter,BottomRight")]
        private ContentAlignment _labelContentAlignment = ContentAlignment.MiddleRight;
        private bool _showActualLabel = false;
        /// <summary>
        /// This flag and ShowActualLabel are set independently, so an actual value control can be
        /// enabled without its label.
        /// </summary>
        private bool _showActualValueControl = false;

        public string TargetName
        {
            get { return _targetName; }
            set { _targetName = value; }
        }
        public string ActualName
        {
            get { return _actualName; }
            set { _actualName = value; }
        }
        public Size LabelSize
        {
            get { return _labelSize; }
            set { _labelSize = value; }
        }
        public Size ValueControlSize
        {
            get { return _valueControlSize; }
            set { _valueControlSize = value; }
        }
        public string CurveButtonName
        {
            get { return _curveButtonName; }
            set { _curveButtonName = value; }
        }
        public Size CurveButtonSize
        {
            get { return _curveButtonSize; }
            set { _curveButtonSize = value; }
        }
        public bool ShowActualLabel
        {
            get { return _showActualLabel; }
            set { _showActualLabel = value; }
        }
        public bool ShowActualValueControl
        {
            get { return _showActualValueControl; }
            set { _showActualValueControl = value; }
        }
        public bool ShowTargetValueControl
        {
            get { return _showTargetValueControl; }
            set { _showTargetValueControl = value; }
        }
        public ContentAlignment LabelContentAlignment
        {
            get { return _labelContentAlignment; }
            set { _labelContentAlignment = value; }
        }


    }
}
