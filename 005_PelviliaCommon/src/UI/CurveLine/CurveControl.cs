/*
 * A Windows Forms user control for drawing a curve. On each paint it measures, in millimetres, how
 * tall the X and Y axis labels must be and stores those heights, then runs the X-axis and Y-axis
 * drawing steps in that order. The heights come from the control's font, the axis unit strings of
 * its CurveParameter and a sample numeric label. Custom painting with double buffering is switched
 * on after the parameter is assigned. The point list and the parameter are created on first read
 * when they are null, so readers never get null back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using log4net;
using System.Drawing.Drawing2D;

namespace Pelvilia.Common.UI.CurveLine
{
    /// <summary>
    /// 曲线控件
    /// </summary>
    public class CurveControl : UserControl
    {
        private ILog _log;
        private IContainer components;

        float _axis_x_LabelHeight_mm;
        float _axis_y_LabelHeight_mm;
        PointF _originPoint;
        List<PointF> _pointList;

        /// <summary>
        /// The logger is created on first read. GetCurrentMethod here is the getter, so its
        /// DeclaringType is this class and the logger is named after the full type name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string logName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(logName);
                }
                return this._log;
            }
        }

        /// <summary>
        /// 曲线控件构造函数
        /// </summary>
        public CurveControl(CurveParameter param)
        {
            // InitializeComponent sets up the container before the parameter is stored. A null
            // param is accepted, because the Parameter getter later replaces it with a default
            // CurveParameter.
            InitializeComponent();
            this.Parameter = param;
            Initialize();
        }
        private void Initialize()
        {
            // With these three styles together, all drawing goes through OnPaint into an
            // off-screen buffer, without a separate background-erase pass. UpdateStyles applies
            // them to the existing window.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
            UpdateStyles();
        }

        /// <summary>
        /// 计算得到的坐标轴刻度标签的高度(单位毫米)
        /// </summary>
        public float Axis_x_LabelHeight_mm
        {
            get { return _axis_x_LabelHeight_mm; }
            set { _axis_x_LabelHeight_mm = value; }
        }
        /// <summary>
        /// 计算得到的坐标轴刻度标签的高度(单位毫米)
        /// </summary>
        public float Axis_y_LabelHeight_mm
        {
            get { return _axis_y_LabelHeight_mm; }
            set { _axis_y_LabelHeight_mm = value; }
        }

        /// <summary>
        /// X,Y轴的交点坐标
        /// </summary>
        public PointF OriginPoint
        {
            get { return _originPoint; }
            set { _originPoint = value; }
        }

        /// <summary>
        /// The current Graphics state is saved before PageUnit is switched to millimetres, so every
        /// MeasureString result below is in mm. Each label height is the larger of its unit text
        /// and the sample label: for example, unit 4.2 mm and sample 3.9 mm give 4.2 mm.
        /// </summary>
        private void Prepare(Graphics g)
        {
            GraphicsState state = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;

            SizeF size_xText = g.MeasureString("99.99", this.Font);   // 高度用99.99来计算
            SizeF size_x = g.MeasureString(this.Parameter.AxisUnit_x, this.Font);
            SizeF size_y = g.MeasureString(this.Parameter.AxisUnit_y, this.Font);

            this.Axis_x_LabelHeight_mm = Math.Max(size_x.Height, size_xText.Height);
            this.Axis_y_LabelHeight_mm = Math.Max(size_y.Height, size_xText.Height);

            // Restoring the state stops the millimetre unit from leaking into the drawing that
            // follows and into the base painting.
            g.Restore(state);
        }
        private void CustomPaint(Graphics g)
        {
            // Prepare runs on every paint, so a font or unit change is picked up at the next
            // repaint without any extra call.
            Prepare(g);

            this.Draw_Coordinate(g);
        }

        private void Draw_Coordinate(Graphics g)
        {
            this.Draw_Coordinate_X(g);
            this.Draw_Coordinate_Y(g);
        }

        private void Draw_Coordinate_X(Graphics g)
        {
            
        }
        private void Draw_Coordinate_Y(Graphics g)
        {
            
        }

        /// <summary>
        /// 点集合
        /// </summary>
        public List<PointF> PointList
        {
            // The list is created on first read. Setting null is allowed, and the next read then
            // replaces it with a new empty list.
            get
            {
                if (_pointList == null)
                {
                    _pointList = new List<PointF>();
                }
                return _pointList;
            }
            set
            {
                _pointList = value;
            }
        }

        /// <summary>
        /// 取得点集合的X轴的值
        /// </summary>
        public List<float> PointList_XValue
        {
            // A new list is built on each read, so changing it does not change PointList.
            get
            {
                List<float> list = new List<float>();
                foreach (PointF p in this.PointList)
                {
                    list.Add(p.X);
                }
                return list;
            }
        }

        /// <summary>
        /// 取得点集合的Y轴的值
        /// </summary>
        private List<float> PointList_YValue
        {
            get
            {
                List<float> list = new List<float>();
                foreach (PointF p in this.PointList)
                {
                    list.Add(p.Y);
                }
                return list;
            }
        }

        /// <summary>
        /// Custom drawing runs before base.OnPaint, so Paint event handlers draw on top of the
        /// curve.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }
        CurveParameter _parameter;
        /// <summary>
        /// 参数
        /// </summary>
        public CurveParameter Parameter
        {
            // Same rule as PointList: a null parameter becomes a default CurveParameter on first
            // read.
            get
            {
                if (_parameter == null)
                {
                    _parameter = new CurveParameter();
                }
                return _parameter;
            }
            set
            {
                _parameter = value;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }

}
