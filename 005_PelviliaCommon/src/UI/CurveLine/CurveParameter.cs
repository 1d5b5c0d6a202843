/*
 * Holds the two axis unit captions for the curve control. Both start as empty strings rather than
 * null, though the setters store null if given.
 */
namespace Pelvilia.Common.UI.CurveLine
{
    /// <summary>
    /// 曲线控件参数
    /// </summary>
    public class CurveParameter
    {
        string _axisUnit_x = string.Empty;
        /// <summary>
        /// X轴单位文字
        /// </summary>
        public string AxisUnit_x
        {
            get { return _axisUnit_x; }
            set { _axisUnit_x = value; }
        }

        string _axisUnit_y = string.Empty;
        /// <summary>
        /// Y轴单位文字
        /// </summary>
        public string AxisUnit_y
        {
            get { return _axisUnit_y; }
            set { _axisUnit_y = value; }
        }
    }
}
