/*
 * Shows a 40×40 sensor tile labelled "L" with tooltip "Left Limit" for bottom sensor 0. The layout
 * builds the tile through the lazy SensorControl property, which in turn creates the shared
 * SensorControlParam. The timer started next polls Command_CommonDLL.BottomSensorExistSignal(0)
 * every 1000 ms and writes the result into that parameter's SensorStatus. A true signal gives
 * Warning and a false one gives Normal, so the tile shows Warning while the sensor reports a
 * signal.
 */
using System.Drawing;
using System.Timers;
using log4net;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.Sensor
{
    /// <summary>
    /// 左传感器的显示
    /// </summary>
    public partial class SensorControl_LeftLimitPoint : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public SensorControl_LeftLimitPoint()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            this.Initialize_Layout();

            // The layout runs first, so the parameter object already exists when the first tick
            // writes to it.
            this.Initialize_Timer();
        }

        /// <summary>
        /// 初始化定时器
        /// </summary>
        private void Initialize_Timer()
        {
            TimerIgnoreRunTime timer = new TimerIgnoreRunTime();
            timer.Interval_Milliseconds = 1000;
            timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
            timer.AutoReset = true;
            timer.Start();
            // Nothing else holds the timer, and this Disposed handler is the only place it is
            // stopped.
            this.Disposed += (s, args) => timer.Stop();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Index 0 is the sensor this tile stands for. SensorControl_RightLimitPoint polls
            // index 1 in the same way.
            if (Command_CommonDLL.BottomSensorExistSignal(0))
            {
                this.SensorControlParam.SensorStatus = SensorStatus.Warning;
                return;
            }
            this.SensorControlParam.SensorStatus = SensorStatus.Normal;
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);

            new RowData(this.SensorControl).Layout = layout;
            this.Size = layout.PreferredContainerSize;
        }
        #endregion

        #region public variable
        /// <summary>
        /// 传感器的参数
        /// </summary>
        public SensorControlParam SensorControlParam
        {
            get
            {
                if (_sensorControlParam == null)
                {
                    _sensorControlParam = new SensorControlParam();
                    _sensorControlParam.Size = new Size(40, 40);
                    _sensorControlParam.Text = @"L";
                    _sensorControlParam.Text_ToolTip = "Left Limit";
                    _sensorControlParam.Font = GlobalOption.Instance.Font;

                }
                return _sensorControlParam;
            }
        }
        private SensorControlParam _sensorControlParam;

        /// <summary>
        /// 传感器
        /// </summary>
        public SensorControl SensorControl
        {
            get
            {
                if (_sensorControl == null)
                {
                    // The tile receives the same SensorControlParam instance that timer_Elapsed
                    // updates.
                    _sensorControl = new SensorControl(this.SensorControlParam);
                }

                return _sensorControl;
            }
        }
        private SensorControl _sensorControl;
        #endregion
    }
}
