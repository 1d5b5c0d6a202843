/*
 * Shows one 40×40 sensor tile labelled "N" with tooltip "Network" that reports whether auto-report
 * packets are arriving. The constructor first lays the tile out, which creates the lazy
 * SensorControlParam_Network and SensorControl_Network pair. It then starts a timer that every
 * 2000 ms calls Command_CommonDLL.ExistAutoReportPacket and writes Warning or Normal into the
 * shared parameter object. The tile is built from that same parameter object, so the status
 * reaches it through the object and not through a direct call on the tile.
 */
using System;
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
    /// XPP和电脑的通信的缺失
    /// </summary>
    public partial class SensorControl_Communicate : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public SensorControl_Communicate()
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
            timer.Interval_Milliseconds = 2000;
            timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
            timer.AutoReset = true;
            timer.Start();
            // Nothing else holds the timer, and this Disposed handler is the only place it is
            // stopped.
            this.Disposed += (s, args) => timer.Stop();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // 没有通讯
            if (Command_CommonDLL.ExistAutoReportPacket(1000u, IntPtr.Zero) == false)
            {
                this.SensorControlParam_Network.SensorStatus = SensorStatus.Warning;
                return;
            }
            this.SensorControlParam_Network.SensorStatus = SensorStatus.Normal;
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);

            // Reading SensorControl_Network here is what first builds the tile and its parameter
            // object.
            new RowData(this.SensorControl_Network).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }
        #endregion

        #region public variable
        /// <summary>
        /// 传感器的参数
        /// </summary>
        public SensorControlParam SensorControlParam_Network
        {
            get
            {
                // Created on first read, so the timer and the tile's constructor both get this
                // same instance.
                if (_sensorControlParam_Network == null)
                {
                    _sensorControlParam_Network = new SensorControlParam();
                    _sensorControlParam_Network.Size = new Size(40, 40);
                    _sensorControlParam_Network.Text = @"N";
                    _sensorControlParam_Network.Text_ToolTip = "Network";
                    _sensorControlParam_Network.Font = GlobalOption.Instance.Font;

                }
                return _sensorControlParam_Network;
            }
        }
        private SensorControlParam _sensorControlParam_Network;

        /// <summary>
        /// 传感器
        /// </summary>
        public SensorControl SensorControl_Network
        {
            get
            {
                if (_sensorControl_Network == null)
                {
                    _sensorControl_Network = new SensorControl(this.SensorControlParam_Network);
                }

                return _sensorControl_Network;
            }
        }
        private SensorControl _sensorControl_Network;

        #endregion
    }
}
