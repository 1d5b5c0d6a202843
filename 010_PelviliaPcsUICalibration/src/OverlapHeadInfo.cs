/*
 * Links two heads, one on top and one below, with a Label and a NumericUpDown, so a single value
 * on screen belongs to that pair.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// 重迭页面配置结构
    /// </summary>
    public class OverlapHeadInfo
    {
        private Mechanical_HeadInfo _topHead;
        private Mechanical_HeadInfo _bottomHead;
        /// <summary>
        /// Assigns both heads through the properties; no null check is made, so either head may be
        /// null.
        /// </summary>
        public OverlapHeadInfo(Mechanical_HeadInfo top, Mechanical_HeadInfo bottom)
        {
            TopHead = top;
            BottomHead = bottom;
        }
        public Mechanical_HeadInfo TopHead
        {
            get { return _topHead; }
            set { _topHead = value; }
        }
        public Mechanical_HeadInfo BottomHead
        {
            get { return _bottomHead; }
            set { _bottomHead = value; }
        }
        /// <summary>
        /// The controls are not set by the constructor and stay null until assigned.
        /// </summary>
        private Label _control_Label;
        public Label Control_Label
        {
            get { return _control_Label; }
            set { _control_Label = value; }
        }
        private NumericUpDown _control_Value;
        public NumericUpDown Control_Value
        {
            get { return _control_Value; }
            set { _control_Value = value; }
        }
    }
}
