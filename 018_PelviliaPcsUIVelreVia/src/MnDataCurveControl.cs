/*
 * Draws one bit of a sequence of Mn data steps as a square wave. Each entry in
 * MnDataCurveParam.MnDataList lasts time_us and carries a byte mnValue, and DrawLine walks the
 * entries while summing their durations. Time maps to x against Max_Time_us, which is read from
 * the global config DLL. The bit chosen by BitIndex maps to a high or low row. Painting is
 * double-buffered, and it is redone when the control is resized or a new MnDataCurveParam is
 * assigned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using log4net;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnDataCurveControl : UserControl
    {
        #region Constructor
        public MnDataCurveControl()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region log
        private ILog _log;
        /// <summary>
        /// Lazily creates the logger on first use, named after the declaring type of the running
        /// getter, which is this class.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string nameSpaceClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(nameSpaceClassName);
                }
                return _log;
            }
        }
        #endregion

        #region Initialize
        private void Initialize()
        {
            // 从DLL中读取，VelreVia，波形图形最大的时间，时间单位为us
            Max_Time_us = DataType.DLLWrap.GlobalConfigDLL.VelreVia_MaxTime_us();
            // Paint事件是画不了的（花屏），所以使用双缓冲技术
            this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
            // Applies the style flags set above at once, so that the first paint already uses
            // double buffering.
            this.UpdateStyles();
            // 大小改变的时候，重新绘制Chart Control
            this.SizeChanged += new EventHandler(MnDataCurveControl_SizeChanged);
        }

        void MnDataCurveControl_SizeChanged(object sender, EventArgs e)
        {
            // Refresh repaints immediately, because x and y are computed from the current Width
            // and Height and would otherwise stay scaled to the old size.
            this.Refresh();
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            // Drawing the curve before base.OnPaint means any Paint handlers run after the curve
            // and draw on top of it.
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
            // 画线
            DrawLine(g);
        }

        /// <summary>
        /// Each step draws a vertical edge from the previous level to the new level at the step's
        /// start time, then a horizontal segment across its duration. For example, with steps (10
        /// us, 0x01) and (20 us, 0x00), BitIndex 0, Max_Time_us 100 and Width 200, the code draws a
        /// high line from x=0 to x=20. It then draws an edge at x=20 from high to low, and a low
        /// line from x=20 to x=60.
        /// </summary>
        private void DrawLine(Graphics g)
        {
            using(Pen pen=new Pen(Color.Blue, 1))
            {
                // lastEndTime is the sum of the durations already drawn, so it is the start time
                // of the current step.
                float lastEndTime = 0;
                byte lastMnValue = 0;
                for(int i=0;i<MnDataCurveParam.MnDataList.Count;i++)
                {
                    var mnData = MnDataCurveParam.MnDataList[i];
                    // The first step has no previous level, so no joining edge is drawn before it.
                    if (i != 0)
                    {
                        // The width is reset because the previous step may have left the pen at 5
                        // as the selected step.
                        pen.Width = 1;
                        DrawLine(g, pen, lastEndTime, lastMnValue, lastEndTime, mnData.mnValue);
                    }
                    bool selected = i == MnDataCurveParam.SelectedIndex;
                    // Only the horizontal segment of the selected step is thickened; its edges
                    // stay 1 px wide.
                    pen.Width = selected ? 5 : 1;
                    DrawLine(g, pen, lastEndTime, mnData.mnValue, lastEndTime + mnData.time_us, mnData.mnValue);
                    
                    lastMnValue = mnData.mnValue;
                    lastEndTime += mnData.time_us;
                }
            }
        }

        /// <summary>
        /// x is Width * time / Max_Time_us, truncated to int, so a time of Max_Time_us lands on the
        /// right edge. y is one third of the height when the bit is set and two thirds when it is
        /// clear. Because GDI y grows downward, high is drawn above low; with a Height of 45, high
        /// is y=15 and low is y=30.
        /// </summary>
        private void DrawLine(Graphics g, Pen pen, float startTime, byte mnValueStart, float endTime, byte mnValueEnd )
        {
            // x
            int x1 = (int)(this.Width * startTime / Max_Time_us);
            int x2 = (int)(this.Width * endTime / Max_Time_us);
            // y
            int bitValueMask = 1 << BitIndex;
            // The mask test is true only when the BitIndex bit is set in the value; the other bits
            // are ignored.
            float y1Scale = (bitValueMask == (bitValueMask&mnValueStart)) ? HighScale : LowScale;
            int y1 = (int)(this.Height * y1Scale);
            float y2Scale = (bitValueMask == (bitValueMask&mnValueEnd)) ? HighScale : LowScale;
            int y2 = (int)(this.Height * y2Scale);
            // draw
            g.DrawLine(pen, x1, y1, x2, y2);
        }
        #endregion

        #region Max_Time_us
        /// <summary>
        /// VelreVia，波形图形最大的时间，时间单位为us
        /// </summary>
        private float Max_Time_us
        {
            get
            {
                return _max_Time_us;
            }
            set
            {
                _max_Time_us = value;
            }
        }
        /// <summary>
        /// Starts at 1 but is replaced by the configured value in Initialize during construction.
        /// </summary>
        private float _max_Time_us = 1;
        #endregion

        #region LowScale
        private static float LowScale
        {
            get
            {
                return 1.0F*2/3;
            }
        }
        #endregion

        #region HighScale
        private static float HighScale
        {
            get
            {
                return 1.0F*1/3;
            }
        }
        #endregion

        #region MnDataCurveParam
        /// <summary>
        /// The getter lazily creates an empty parameter object, so painting never receives null
        /// from it. The setter repaints right away, and assigning null makes the next read create a
        /// fresh, empty one.
        /// </summary>
        public MnDataCurveParam MnDataCurveParam
        {
            get
            {
                if (_mnDataCurveParam == null)
                {
                    _mnDataCurveParam = new MnDataCurveParam();
                    
                }
                return _mnDataCurveParam;
            }
            set
            {
                _mnDataCurveParam = value;
                this.Refresh();
            }
        }
        private MnDataCurveParam _mnDataCurveParam;
        #endregion

        #region BitIndex
        /// <summary>
        /// Chooses which bit of each mnValue is drawn. The setter does not repaint, so it must be
        /// set before the control is shown or followed by a Refresh.
        /// </summary>
        public int BitIndex
        {
            get
            {
                return _bitIndex;
            }
            set
            {
                _bitIndex = value;
            }
        }
        private int _bitIndex = -1;
        #endregion

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
