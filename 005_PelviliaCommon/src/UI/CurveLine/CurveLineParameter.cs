/*
 * A plain settings object for the polyline control. Each property wraps a field with a default,
 * and every setter stores its value as given, with no range or null check, so readers must cope
 * with zero, negative or null values. Margins alone is created lazily, which keeps its getter from
 * ever returning null.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Pelvilia.Common.UI.CurveLine
{
    /// <summary>
    /// 折线控件参数。The defaults leave room for the axis arrows and captions: 20 pixel margins,
    /// the last x scale 20 pixels short of the arrow tip, black lines one pixel wide and circles
    /// of radius 3 with their value above them.
    /// </summary>
    public class CurveLineParameter
    {
        /// <summary>
        /// Left null until the first read; the getter fills it in.
        /// </summary>
        Margins _margins;
        /// <summary>
        /// 绘图区到控件边缘的距离（像素）；never null.
        /// </summary>
        public Margins Margins
        {
            get
            {
                // A null stored through the setter is replaced here on the next read, so assigning
                // null resets the margins to 20 on each side.
                if (_margins == null)
                {
                    // Margins takes left, right, top and bottom in that order; all four are 20
                    // here.
                    _margins = new Margins(20, 20, 20, 20);
                }
                return _margins;
            }
            set { _margins = value; }
        }

        /// <summary>
        /// With the default 0, the first x scale sits on the Y axis itself.
        /// </summary>
        int _minXValue_2_minXCoord = 0;
        /// <summary>
        /// 第一个X刻度到Y轴的距离（像素）
        /// </summary>
        public int MinXValue_2_minXCoord
        {
            get { return _minXValue_2_minXCoord; }
            set { _minXValue_2_minXCoord = value; }
        }

        /// <summary>
        /// With the default 20, an X axis 300 pixels long places its last scale 280 pixels along
        /// it.
        /// </summary>
        int _maxXValue_2_maxXCoord = 20;
        /// <summary>
        /// 最后一个X刻度到X轴末端的距离（像素）
        /// </summary>
        public int MaxXValue_2_maxXCoord
        {
            get { return _maxXValue_2_maxXCoord; }
            set { _maxXValue_2_maxXCoord = value; }
        }

        /// <summary>
        /// With the default 0, the smallest value's scale lies on the X axis.
        /// </summary>
        int _minYValue_2_minYCoord = 0;
        /// <summary>
        /// 最小值刻度到X轴的距离（像素）
        /// </summary>
        public int MinYValue_2_minYCoord
        {
            get { return _minYValue_2_minYCoord; }
            set { _minYValue_2_minYCoord = value; }
        }

        /// <summary>
        /// With the default 20 and a Y axis 200 pixels long, the largest value's scale lies 180
        /// pixels above the X axis.
        /// </summary>
        int _maxYValue_2_maxYCoord = 20;
        /// <summary>
        /// 最大值刻度到Y轴末端的距离（像素）
        /// </summary>
        public int MaxYValue_2_maxYCoord
        {
            get { return _maxYValue_2_maxYCoord; }
            set { _maxYValue_2_maxYCoord = value; }
        }

        /// <summary>
        /// A negative value is stored unchanged; the setter does not clamp it to 0.
        /// </summary>
        int _yCoordMinUnitPixel = 0;
        /// <summary>
        /// Y刻度之间的最小距离（像素），0 不限制
        /// </summary>
        public int YCoordMinUnitPixel
        {
            get { return _yCoordMinUnitPixel; }
            set { _yCoordMinUnitPixel = value; }
        }

        Color _xCoordLineColor = Color.Black;
        /// <summary>
        /// X轴颜色
        /// </summary>
        public Color XCoordLineColor
        {
            get { return _xCoordLineColor; }
            set { _xCoordLineColor = value; }
        }

        /// <summary>
        /// The width is not checked here, so a 0 or negative width reaches the drawing code as
        /// given.
        /// </summary>
        int _xCoordLinePixel = 1;
        /// <summary>
        /// X轴线宽（像素）
        /// </summary>
        public int XCoordLinePixel
        {
            get { return _xCoordLinePixel; }
            set { _xCoordLinePixel = value; }
        }

        Color _yCoordLineColor = Color.Black;
        /// <summary>
        /// Y轴颜色
        /// </summary>
        public Color YCoordLineColor
        {
            get { return _yCoordLineColor; }
            set { _yCoordLineColor = value; }
        }

        int _yCoordLinePixel = 1;
        /// <summary>
        /// Y轴线宽（像素）
        /// </summary>
        public int YCoordLinePixel
        {
            get { return _yCoordLinePixel; }
            set { _yCoordLinePixel = value; }
        }

        /// <summary>
        /// Empty by default, not null, but the setter does accept null.
        /// </summary>
        string _xCoordUnit = string.Empty;
        /// <summary>
        /// X轴单位文字
        /// </summary>
        public string XCoordUnit
        {
            get { return _xCoordUnit; }
            set { _xCoordUnit = value; }
        }

        /// <summary>
        /// Empty by default, not null, but the setter does accept null.
        /// </summary>
        string _yCoordUnit = string.Empty;
        /// <summary>
        /// Y轴单位文字
        /// </summary>
        public string YCoordUnit
        {
            get { return _yCoordUnit; }
            set { _yCoordUnit = value; }
        }

        Color _curveLineColor = Color.Black;
        /// <summary>
        /// 折线颜色
        /// </summary>
        public Color CurveLineColor
        {
            get { return _curveLineColor; }
            set { _curveLineColor = value; }
        }

        /// <summary>
        /// The width is not checked here, so a 0 or negative width reaches the drawing code as
        /// given.
        /// </summary>
        int _curveLineWidth_pixel = 1;
        /// <summary>
        /// 折线线宽（像素）
        /// </summary>
        public int CurveLineWidth_pixel
        {
            get { return _curveLineWidth_pixel; }
            set { _curveLineWidth_pixel = value; }
        }

        Color _circleColor = Color.Black;
        /// <summary>
        /// 数据点圆圈颜色
        /// </summary>
        public Color CircleColor
        {
            get { return _circleColor; }
            set { _circleColor = value; }
        }

        /// <summary>
        /// A radius of 3 gives circles 6 pixels across, centred on each data point.
        /// </summary>
        int _circleRadiusPixel = 3;
        /// <summary>
        /// 数据点圆圈半径（像素）
        /// </summary>
        public int CircleRadiusPixel
        {
            get { return _circleRadiusPixel; }
            set { _circleRadiusPixel = value; }
        }

        bool _showCircleLabel = true;
        /// <summary>
        /// 是否在数据点旁显示数值
        /// </summary>
        public bool ShowCircleLabel
        {
            get { return _showCircleLabel; }
            set { _showCircleLabel = value; }
        }

        /// <summary>
        /// TopCenter places the value above the circle, centred on it horizontally.
        /// </summary>
        ContentAlignment _circleLabelAlign = ContentAlignment.TopCenter;
        /// <summary>
        /// 数值相对数据点的位置
        /// </summary>
        public ContentAlignment CircleLabelAlign
        {
            get { return _circleLabelAlign; }
            set { _circleLabelAlign = value; }
        }

        Color _circleLabelForeColor = Color.Black;
        /// <summary>
        /// 数值文字颜色
        /// </summary>
        public Color CircleLabelForeColor
        {
            get { return _circleLabelForeColor; }
            set { _circleLabelForeColor = value; }
        }
    }
}
