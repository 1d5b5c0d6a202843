/*
 * Draws one wave as a chain of straight segments, each with a duration in microseconds and a start
 * and end voltage, laid end to end from time zero. Time and voltage limits are read from the
 * global configuration at construction and map segment ends to pixels, so the configured range
 * fills the control. The segment at SelectedIndex is drawn thick. The control repaints on every
 * resize and whenever a new parameter object is assigned.
 */
using log4net;

using Pelvilia.Pcs.DataType;

using System.Windows.Forms;

using System;
using System.Drawing;

using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class WaveDataCurveControl : UserControl
    {
        ILog _log;
        private WaveDataCurveParam _waveDataCurveParam = null;
        private System.ComponentModel.IContainer components = null;
        private float _max_Time_us = 1.0f;
        private float _min_Voltage_v = 1.0f;
        private float _max_Voltage_v = 1.0f;

        public WaveDataCurveControl()
        {
            InitializeComponent();
            Initialize();
        }

        ILog log
        {
            get
            {
                if (_log == null)
                {
                    System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
                    System.Type type = methodBase.DeclaringType;
                    string funcName = type.ToString();

                    _log = LogManager.GetLogger(funcName);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            Min_Voltage_v = GlobalConfigDLL.VelreVia_MinVoltage_v();
            Max_Voltage_v = GlobalConfigDLL.VelreVia_MaxVoltage_v();
            Max_Time_us   = GlobalConfigDLL.VelreVia_MaxTime_us();

            // Double-buffered user painting keeps the repaints triggered by resizing and by new
            // parameters from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            this.SizeChanged += WaveDataCurveControl_SizeChanged;
        }

        private void WaveDataCurveControl_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //设置画布
            CustomPaint(e.Graphics);
            // Drawing before base.OnPaint lets handlers of the Paint event draw over the curve.
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
            DrawLine(g);
        }

        private void DrawLine(Graphics g)
        {
            // One pen is reused for every segment, so its width is set on each pass: 5 for the
            // selected index and 1 otherwise. An out-of-range SelectedIndex highlights nothing.
            using (Pen blackPen = new Pen(Color.Blue, 1))
            {
                float startTime = 0;

                for (int nIndex=0; nIndex<this.WaveDataCurveParam.WaveData_List.Count; nIndex++)
                {
                    bool selected = (nIndex == this.WaveDataCurveParam.SelectedIndex);

                    blackPen.Width = selected ? 5 : 1;

                    SWaveData waveData = this.WaveDataCurveParam.WaveData_List[nIndex];
                    
                    DrawLine(g, blackPen, startTime, waveData.startVoltage, startTime+waveData.time_us, waveData.endVoltage);

                    // Segments are contiguous: durations of 10 and 20 us draw from 0 to 10 and
                    // then from 10 to 30.
                    startTime += waveData.time_us;
                }
            }
        }

        private void DrawLine(Graphics g, Pen pen, float startTime, float startVoltage, float endTime, float endVoltage)
        {
            // Time scales linearly from 0 to Max_Time_us across the width. Voltage is flipped, so
            // Max_Voltage_v lands at y 0 and Min_Voltage_v at Height. Example: with Width 400,
            // Max_Time_us 100, Height 45 and a range of -5 to 5, the point 25 us, 0 V gives x 100
            // and y 45 - (int)22.5 = 23.
            int startTime_pixel = (int)(this.Width * startTime / Max_Time_us);
            int startVoltage_pixel = this.Height - (int)(this.Height * (startVoltage - Min_Voltage_v) / (Max_Voltage_v - Min_Voltage_v));
            int endTime_pixel = (int)(this.Width * endTime / Max_Time_us);
            int endVoltage_pixel = this.Height - (int)(this.Height * (endVoltage - Min_Voltage_v) / (Max_Voltage_v - Min_Voltage_v));

            g.DrawLine(pen, startTime_pixel, startVoltage_pixel, endTime_pixel, endVoltage_pixel);
        }

        /// <summary>
        /// Only Initialize sets the three range properties, so an existing control does not pick up
        /// later configuration changes.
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

        private float Min_Voltage_v
        {
            get
            {
                return _min_Voltage_v;
            }
            set
            {
                _min_Voltage_v = value;
            }
        }

        private float Max_Voltage_v
        {
            get
            {
                return _max_Voltage_v;
            }
            set
            {
                _max_Voltage_v = value;
            }
        }

        public WaveDataCurveParam WaveDataCurveParam
        {
            get
            {
                // Lazily creates a default parameter so painting has something to read before one
                // is assigned.
                if (_waveDataCurveParam == null)
                {
                    _waveDataCurveParam = new WaveDataCurveParam();
                }
                return _waveDataCurveParam;
            }
            set
            {
                _waveDataCurveParam = value;
                // Only assigning a new object repaints. Changing the list or SelectedIndex of the
                // current object does not repaint by itself.
                this.Refresh();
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
