/*
 * Draws a line chart of a list of float values inside a WinForms control: each value becomes one
 * point, spaced evenly from left to right in list order, with its height scaled between the
 * smallest and largest value. Setting ValueList or resizing the control calls Refresh, and the
 * Paint handler runs CustomPaint. CustomPaint shrinks the client area by the parameter margins and
 * computes pixel tick positions for both axes with _averageSegment. It then draws the axes with
 * rotated value labels, followed by the curve, the point markers and optional labels. Every
 * drawing step re-derives the sorted values from ValueList, so nothing computed during one paint
 * is kept for the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Drawing.Drawing2D;

namespace Pelvilia.Common.UI.CurveLine
{
    public class CurveLineControl : UserControl
    {
        /// <summary>
        /// Logger created on first use and cached here.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod is this getter, so DeclaringType is this class and the
                    // logger takes its full type name.
                    string loggerName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Drawing settings (colours, margins, offsets, label options), read on every paint without
        /// a null check, so they must be set before the control is first painted.
        /// </summary>
        private CurveLineParameter _parameter;
        /// <summary>
        /// One point per entry, drawn in list order; null or empty means nothing is painted.
        /// </summary>
        private List<float> _valueList;
        // 刻度线长度
        private const int c_ScaleLength = 5;
        // Set once a paint error has been shown, cleared after the next successful paint.
        private bool _paintErrorShown;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CurveLineControl(CurveLineParameter param)
        {
            Parameter = param;
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // User painting with double buffering draws each frame off-screen, so the full redraw
            // on every Refresh does not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            this.Paint += new PaintEventHandler(CurveLineControl_Paint);
            // The whole layout depends on the client size, so a resize has to trigger a full
            // redraw.
            this.SizeChanged += new EventHandler(CurveLineControl_SizeChanged);
        }

        public CurveLineParameter Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        public List<float> ValueList
        {
            private get
            {
                return _valueList;
            }
            set
            {
                // The caller's list is kept by reference, so later changes to it only show at the
                // next repaint; Refresh repaints at once.
                _valueList = value;
                Refresh();
            }
        }

        private void CurveLineControl_SizeChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void CurveLineControl_Paint(object sender, PaintEventArgs e)
        {
            // Any drawing error is logged instead of escaping the paint event, and shown in a
            // message box once until a paint succeeds again.
            try
            {    
                CustomPaint(e.Graphics);
                _paintErrorShown = false;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                if (!_paintErrorShown)
                {
                    _paintErrorShown = true;
                    MessageBox.Show(this, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Client rectangle shrunk by Parameter.Margins on each side; e.g. a 400x300 client with
        /// margins of 10 gives (10,10,380,280). Width or height can come out zero or negative,
        /// which CustomPaint checks.
        /// </summary>
        private Rectangle AvailableRect_Get()
        {
            return new Rectangle(ClientRectangle.Left + Parameter.Margins.Left, ClientRectangle.Top + Parameter.Margins.Top,
                ClientRectangle.Width - (Parameter.Margins.Left + Parameter.Margins.Right), ClientRectangle.Height - (Parameter.Margins.Top + Parameter.Margins.Bottom));
        }

        private void CustomPaint(Graphics g)
        {
            // Besides skipping the work, this keeps the later code from indexing into an empty
            // sorted list.
            if (ValueList == null || ValueList.Count <= 0)
            {
                return;
            }

            Rectangle region = AvailableRect_Get();
            // Margins larger than the client leave no area to draw in.
            if (region.Width <= 0 || region.Height <= 0)
            {
                return;
            }

            //绘制轴线及种子点
            List<float> sortedList = _getSortedValueList();

            // One x tick is requested per value, duplicates included.
            int xScaleNum = ValueList.Count;
            // One y tick per value as well, except that a list whose values are all equal
            // collapses to one tick.
            int yScaleNum = sortedList.Count ;
            // Pixel step between neighbouring ticks, set by _averageSegment; Draw_AllPoint places
            // points with these steps rather than with the tick lists.
            int xPhisicalUnit = 0;
            int yPhisicalUnit = 0;

            //横坐标
            List<int> xScaleList = _averageSegment(false, region.Left + Parameter.MinXValue_2_minXCoord,
                region.Right - Parameter.MaxXValue_2_maxXCoord, xScaleNum, 0, out xPhisicalUnit);

            //纵坐标
            List<int> yScaleList = _averageSegment(true, region.Bottom - Parameter.MinYValue_2_minYCoord,
                region.Top + Parameter.MaxYValue_2_maxYCoord, yScaleNum, Parameter.YCoordMinUnitPixel, out yPhisicalUnit);

            // X ticks run left to right between the region edges inset by the MinX/MaxX offsets; y
            // ticks run bottom to top inset by the MinY/MaxY offsets, at least YCoordMinUnitPixel
            // apart. Axes are drawn first so the curve and markers paint over them.
            Draw_Coordinate(g, region, xScaleList.ToArray(), yScaleList.ToArray());
            Draw_AllPoint(g, region, xScaleList.ToArray(), yScaleList.ToArray(), xPhisicalUnit, yPhisicalUnit);
            Draw_AllLine(g);
        }

        private void Draw_Coordinate(Graphics g, Rectangle region, int[] xScaleArray, int[] yScaleArray)
        {
            List<float> sortedList = _getSortedValueList();

            //绘制坐标
            List<int> xScaleList = new List<int>(xScaleArray);
            List<int> yScaleList = new List<int>(yScaleArray);

            // X axis along the bottom edge; its tick list is passed, but _drawAxisLineAndScale
            // adds ticks only for a vertical axis.
            _drawAxisLineAndScale(g, new Point(region.Left, region.Bottom), new Point(region.Right, region.Bottom),
                xScaleList, Parameter.XCoordLineColor, Parameter.XCoordLinePixel);

            // Y axis up the left edge, with a short tick at each y position.
            _drawAxisLineAndScale(g, new Point(region.Left, region.Bottom), new Point(region.Left, region.Top),
                yScaleList, Parameter.YCoordLineColor, Parameter.YCoordLinePixel);

            /*
             *      x.Bottom  -------->  x.Top
             *      y.Left    -------->  y.Right
             * */

            //旋转标尺上的坐标
            GraphicsState gState = g.Save();
            // Saving the state lets the transform be undone after the labels. With the origin at
            // the bottom-left corner and the axes turned, a rotated x is the height above
            // region.Bottom and a rotated y is the distance right of region.Left, so the text runs
            // upward.
            g.TranslateTransform(region.Left, region.Bottom);// 平移坐标原点
            g.RotateTransform(-90);// 以坐标原点为轴心进行逆时针坐标轴旋转

            // Value step per y tick interval.
            float yLogicUnit = _calcYLogicUnit(yScaleList.Count);

            for (int i = 0; i < yScaleList.Count; i++)
            {
                // Label i is min + i * step; e.g. values 5 to 5.8 on 9 ticks give a step of 0.1
                // and labels 5, 5.1, ..., 5.8.
                float value = sortedList[0] + yLogicUnit * i;
                // A single tick only arises when the values collapse to one, and its label is that
                // value.
                if (yScaleList.Count == 1)
                {
                    value = sortedList[sortedList.Count - 1];
                }
                string label = Float_2_String(value);       
                // Converts the tick's screen y into a rotated x and places the text 5 pixels right
                // of the axis; the next line moves it back by half its measured width so it is
                // centred on the tick.
                Point p = new Point(region.Bottom - yScaleList[i], 5);
                p.X -= Convert.ToInt32(g.MeasureString(label, Font).Width / 2);
                g.DrawString(label, Font, Brushes.Black, p);
            }

            //还原坐标变换
            g.Restore(gState);

            return;
        }

        private string Float_2_String(float value)
        {
            // At most two decimals with trailing zeros dropped: 5.10 gives "5.1" and 5 gives "5".
            return value.ToString("0.##");
        }

        private void _drawAxisLineAndScale(Graphics g, Point start, Point stop, List<int> scales, Color lineColor, int lineWidth)
        {
            // Axis, ticks and a two-stroke arrowhead at stop are collected in one path and stroked
            // once at the end, while the unit text is drawn straight away. An axis counts as
            // horizontal when both ends share a y.
            bool hAxis = (start.Y == stop.Y);

            GraphicsPath path = new GraphicsPath();
            _addLineToGraphicsPath(path, start.X, start.Y, stop.X, stop.Y);

            foreach (int v in scales)
            {
                // Each tick is c_ScaleLength pixels long, starting on the axis and pointing right.
                if (!hAxis)
                {
                    _addLineToGraphicsPath(path, start.X, v, start.X + c_ScaleLength, v);
                }
            }
            int arrowLength = 15;// 箭头长度
            // Arrow wings reach 4 pixels either side, or less when the left margin is smaller.
            int wingSpan = Math.Min(Parameter.Margins.Left, 4);// 箭头宽度
            if (hAxis)
            {
                // The horizontal arrow points right, with both wings going 15 pixels back from
                // stop; the unit text ends at the tip and sits 30 pixels above the axis.
                _addLineToGraphicsPath(path, stop.X, stop.Y, stop.X - arrowLength, stop.Y - wingSpan);
                _addLineToGraphicsPath(path, stop.X, stop.Y, stop.X - arrowLength, stop.Y + wingSpan);
                SizeF size = g.MeasureString(Parameter.XCoordUnit, Font);
                g.DrawString(Parameter.XCoordUnit, Font, Brushes.Black, stop.X - size.Width, stop.Y - 30);
            }
            else
            {
                // The vertical arrow points up, with the wings going 15 pixels down from stop; the
                // unit text starts just right of the tip.
                _addLineToGraphicsPath(path, stop.X, stop.Y, stop.X - wingSpan, stop.Y + arrowLength);
                _addLineToGraphicsPath(path, stop.X, stop.Y, stop.X + wingSpan, stop.Y + arrowLength);
                g.DrawString(Parameter.YCoordUnit, Font, Brushes.Black, stop.X + c_ScaleLength, stop.Y);
            }
            // do the drawing
            using (Pen pen = new Pen(lineColor, lineWidth))
            {
                g.DrawPath(pen, path);// 绘制坐标轴
            }

            return;
        }

        private void _addLineToGraphicsPath(GraphicsPath path, int x1, int y1, int x2, int y2)
        {
            GraphicsPath p = new GraphicsPath();
            // Each segment goes in through its own path added with connect false, so segments stay
            // separate figures and the pen never joins one line's end to the next one's start.
            p.AddLine(x1, y1, x2, y2);
            path.AddPath(p, false);
        }

        /*  横向
         *   r.Left               r.Right
         *   |          r.XXX      |
         *   start    opposite     |     stop
         * 
         *  [区间内，有N个等分值]
         * 
         *   纵向
         *   r.Bottom    start
         *    |
         *    |  opposite
         *    |
         *    |
         *     stop       r.YYY
         * 
         *   [区间内，有N个等分值]
         * 
         * */
        private List<int> _averageSegment(bool opposite, int start, int stop, int scaleCount, int unitLimit, out int unit)
        {
            // Returns pixel tick positions from start toward stop and, through unit, the step
            // between them; opposite=true walks toward smaller pixel values (upward, for y), false
            // toward larger ones (rightward, for x).
            List<int> list = new List<int>();

            // A range that points the wrong way or has zero length gives no ticks and unit 0,
            // which makes Draw_AllPoint skip the points.
            if ((opposite && stop >= start) || (!opposite && stop <= start))
            {
                unit = 0;
                return list;
            }

            int distance = Math.Abs(Convert.ToInt32(stop - start));

            // 区间个数
            int sectionCount = scaleCount - 1;

            //只有一个点的情况下
            if (sectionCount == 0)
            {
                // One value gives a single tick in the middle of the range, and unit becomes the
                // whole distance; e.g. start 400 and stop 100 give a tick at 250.
                if (opposite)
                {
                    list.Add(start - distance/2);
                }
                else
                {
                    list.Add(start + distance /2);
                }
                unit = distance;
                return list;
            }

            // 两点间隔value 个单位
            unit = distance / sectionCount;
            // Integer step: a distance of 100 with 4 ticks gives 100 / 3 = 33. A range shorter
            // than the number of sections gives step 0 and leaves the list empty.
            if (unit > 0)
            {
                // 限制最小单位
                if (unitLimit > 0)
                {
                    // A larger minimum means fewer ticks than requested: distance 100 with limit
                    // 40 gives step 40, 2 blocks and a remainder of 20 spread as +10, so the ticks
                    // fall at start, start+50 and stop.
                    unit = Math.Max(unit, unitLimit);
                }

                //所包含的总的单位数量
                int blockNum = Math.Max(distance / unit, 1);
                if (blockNum > 0)
                {
                    // Leftover pixels are spread evenly over the blocks, and any rest under one
                    // per block stays in the last gap: distance 100 and step 33 give 3 blocks, a
                    // remainder of 1 and a step that stays 33, so the ticks fall at 0, 33, 66 and
                    // 100.
                    int remainder = distance - (blockNum * unit);
                    unit += remainder / blockNum;

                    //重新分配单位
                    if (opposite)
                    {
                        // The loop adds blockNum ticks and stop closes the list, so the last tick
                        // lies exactly on stop.
                        for (int i = 0; i < blockNum; i++)
                        {
                            list.Add(start - i * unit);
                        }
                        list.Add(stop);
                    }
                    else
                    {
                        for (int i = 0; i < blockNum; i++)
                        {
                            list.Add(start + i * unit);
                        }
                        list.Add(stop);
                    }
                }
            }

            return list;
        }

        private List<float> _getSortedValueList()
        {
            // Ascending copy of ValueList with duplicates kept, so the minimum sits at index 0 and
            // the maximum at the end.
            List<float> sorted = new List<float>();
            sorted.AddRange(this.ValueList);
            sorted.Sort();

            if (sorted.Count > 1)
            {
                int num = sorted.Count;
                // Values differing by less than float.Epsilon collapse to one entry, which drives
                // the single-tick midpoint layout.
                if (Math.Abs(sorted[num - 1] - sorted[0]) < float.Epsilon)
                {
                    float v = sorted[0];
                    sorted.Clear();
                    sorted.Add(v);
                }
            }

            return sorted;
        }

        private float _calcYLogicUnit(int yScaleNum)
        {
            List<float> sortedList = _getSortedValueList();

            int num = sortedList.Count;
            if (num == 1)
            {
                // One entry gives a step of 1 rather than 0, so dividing by it in Draw_AllPoint
                // stays finite; value minus min is 0 there in any case.
                return 1;
            }

            // Value range over the number of intervals: 5 to 5.8 over 9 ticks gives 0.8 / 8 = 0.1.
            // Math.Max keeps the divisor at least 1.
            return (sortedList[num - 1] - sortedList[0]) / Math.Max(1, yScaleNum - 1);
        }

        private void DrawCircleLabel(Graphics g, Rectangle circle, float value)
        {
            // The text rectangle starts at the marker's top-left corner and is moved according to
            // CircleLabelAlign; e.g. BottomRight shifts it by the marker's width and height, so
            // the text begins at the marker's bottom-right corner. Any other value leaves it at
            // the top-left corner.
            string label = Float_2_String(value);
            SizeF sizef = g.MeasureString(label, Font);
            Size size = new Size(Convert.ToInt32(sizef.Width), Convert.ToInt32(sizef.Height));
            Rectangle r = new Rectangle(circle.Location, size);
            ContentAlignment align = Parameter.CircleLabelAlign;
            switch (align)
            {
                case System.Drawing.ContentAlignment.BottomCenter:
                    r.Offset(size.Width / -2, circle.Height);
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                    r.Offset(size.Width * -1, circle.Height);
                    break;
                case System.Drawing.ContentAlignment.BottomRight:
                    r.Offset(circle.Width, circle.Height);
                    break;
                case System.Drawing.ContentAlignment.MiddleCenter:
                    r.Offset((size.Width - circle.Width) / -2, (size.Height - circle.Height) / -2);
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                    r.Offset(size.Width * -1, (size.Height - circle.Height) / -2);
                    break;
                case System.Drawing.ContentAlignment.MiddleRight:
                    r.Offset(circle.Width, (size.Height - circle.Height) / -2);
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                    r.Offset(size.Width / -2, size.Height * -1);
                    break;
                case System.Drawing.ContentAlignment.TopLeft:
                    r.Offset(size.Width * -1, size.Height * -1);
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                    r.Offset(circle.Width, size.Height * -1);
                    break;
                default:
                    break;
            }
            using (Brush b = new SolidBrush(Parameter.CircleLabelForeColor))
            {
                g.DrawString(label, Font, b, r.X, r.Y);
            }
        }

        // 可根据Y形状不同而用曲线连接各Y点
        private void Draw_AllPoint(Graphics g, Rectangle region, int[] xScaleArray, int[] yScaleArray, int xPhisicalUnit, int yPhisicalUnit)
        {
            // An empty tick list comes from a range that points the wrong way or is too short, and
            // leaves nothing to place.
            if (yScaleArray == null || yScaleArray.Length == 0 || xScaleArray == null || xScaleArray.Length == 0)
            {
                return;
            }

            //绘制轴线及种子点
            List<float> sortedList = _getSortedValueList();

            List<int> xScaleList = new List<int>(xScaleArray);
            List<int> yScaleList = new List<int>(yScaleArray);
            // Value per y interval; together with yPhisicalUnit pixels per interval, it turns
            // value differences into pixels.
            float yLogicUnit = _calcYLogicUnit(yScaleList.Count);
            float minYValue = sortedList[0];
            // Height of the lowest y tick above region.Bottom.
            int verticalOrigin = region.Bottom - yScaleList[0];
            int horizontalOrigin = xScaleList[0];

            Pen circlePen = new Pen(Parameter.CircleColor);
            Brush circleBrush = new SolidBrush(Parameter.CircleColor);
         
            /*
             *         ---------->(Y)
             *         |                         list.Bottom ---------------------------- r.Bottom
             *         |                           |                                           vOrigin
             *         |                                                                         |
             *         | xScaleArray　　　　　　         list.Top   -------------------------- r.Top
             *         |                                         hOrigin
             *         v                                         |
             *        (X)
             *    
             *    r.Left <------------------ r.Right
	            x.Bottom ---------------------- x.Top
	            y.Left -----------> y.Right
             * 
             * */

            List<Point> pointList = new List<Point>();
            for (int i = 0; i < ValueList.Count; i++)
            {
                float value = this.ValueList[i];
                // Pixels above the lowest tick: value 5.4 with minimum 5, step 0.1 and 40 pixels
                // per step gives 160.
                int yBias = Convert.ToInt32((value - minYValue) / yLogicUnit * yPhisicalUnit);
                // This reduces to yScaleList[0] - yBias, the screen y of the point.
                int new_Y_hOrigin = region.Bottom - (yBias + verticalOrigin);
                // X uses the index times the step, not the tick list, so the evened-out last tick
                // gap can leave the points and ticks slightly apart.
                int new_X_vOrigin = horizontalOrigin + (i * xPhisicalUnit);
                pointList.Add(new Point(new_X_vOrigin, new_Y_hOrigin));
            }
            // The polyline is stroked first so that the filled markers drawn in the second pass
            // cover its joints.
            Pen curvePen = new Pen(this.Parameter.CurveLineColor, Parameter.CurveLineWidth_pixel);
            GraphicsPath graPath = new GraphicsPath();
            graPath.AddLines(pointList.ToArray());
            g.DrawPath(curvePen, graPath);
            for (int i = 0; i < ValueList.Count; i++)
            {
                float value = this.ValueList[i];
                int yBias = Convert.ToInt32((value - minYValue) / yLogicUnit * yPhisicalUnit);
                int new_Y_hOrigin = region.Bottom - (yBias + verticalOrigin);
                int new_X_vOrigin = horizontalOrigin + (i * xPhisicalUnit);
                // Each marker is a circle of radius CircleRadiusPixel centred on the same point
                // the polyline used, filled and then outlined.
                Rectangle circle = new Rectangle(new_X_vOrigin - Parameter.CircleRadiusPixel, new_Y_hOrigin - Parameter.CircleRadiusPixel,
                    Parameter.CircleRadiusPixel * 2, Parameter.CircleRadiusPixel * 2);

                g.FillEllipse(circleBrush, circle);
                g.DrawEllipse(circlePen, circle);
                if (Parameter.ShowCircleLabel)
                {
                    DrawCircleLabel(g, circle, value);
                }
            }

            graPath.Dispose();
            curvePen.Dispose();
            circlePen.Dispose();
            circleBrush.Dispose();

            return;
        }


        private void Draw_AllLine(Graphics g)
        {
            return;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
