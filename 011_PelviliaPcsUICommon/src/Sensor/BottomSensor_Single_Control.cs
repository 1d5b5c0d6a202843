/*
 * Shows one disabled checkbox whose tick mirrors the sensor-present signal that Command_CommonDLL
 * reports for Param.SensorIndex. Polling runs from Load until Disposed. A timer created on first
 * use ticks every 1000 ms, and each tick queues an action to the control's thread through
 * StaticHelper.BeginInvoke_Custom. That action queries the DLL and writes Checked. Param has to be
 * set before the layout is built, because building the checkbox reads Param.Text.
 */
using System;
using Pelvilia.Pcs.DataType.Param;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.Layout;
using System.Drawing;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.Sensor
{
    // 纸包传感器.
    public class BottomSensor_Single_Control : UserControl
    {
        /// <summary>
        /// Created on first read of Timer. Load starts it and Disposed stops it.
        /// </summary>
        private TimerIgnoreRunTime _timer = null;                    // UI 显示状态

        private CheckBox _sensor_CheckBox = null;
        private BottomSensor_Single_Param _param = null;

        public BottomSensor_Single_Control(BottomSensor_Single_Param param)
        {
            this.InitializeComponent();

            // Assigned before Initialize because Initialize_Layout builds Sensor_CheckBox, which
            // reads Param.Text. In the reverse order that read would go through a null param.
            this.Param = param;
            this.Initialize();
        }

        private void Initialize()
        {
            this.Load += BottomSensor_Single_Control_Load;
            this.Disposed += BottomSensor_Single_Control_Disposed;

            this.Initialize_Layout();
        }

        /// <summary>
        /// Stops the polling timer and detaches the Load and Disposed handlers that Initialize
        /// attached.
        /// </summary>
        void BottomSensor_Single_Control_Disposed(object sender, EventArgs e)
        {
            this.Timer.Stop();

            this.Load -= BottomSensor_Single_Control_Load;
            this.Disposed -= BottomSensor_Single_Control_Disposed;
        }

        void BottomSensor_Single_Control_Load(object sender, EventArgs e)
        {
            this.Timer.Start();
        }

        /// <summary>
        /// Built once, so the Elapsed handler is attached only once. AutoReset true makes it fire
        /// every 1000 ms until Stop, not just once.
        /// </summary>
        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (this._timer == null)
                {
                    this._timer = new TimerIgnoreRunTime();
                    this._timer.Interval_Milliseconds = 1000;
                    this._timer.Elapsed += _timer_Elapsed;
                    this._timer.AutoReset = true;
                }

                return this._timer;
            }
        }

        /// <summary>
        /// Runs on a timer thread. Both the DLL query and the Checked write happen inside the
        /// action that is queued to the control's thread, so the checkbox is only touched there.
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MethodInvoker action = () =>
                {
                    bool isConnected = Command_CommonDLL.BottomSensorExistSignal(this.Param.SensorIndex);
                    this.Sensor_CheckBox.Checked = isConnected;
                };

            StaticHelper.BeginInvoke_Custom(this, action);
        }

        private void Initialize_Layout()
        {
            // 1 : _sensor_CheckBox
            GridLayout gridLayout = new GridLayout(this, 1);
            // The checkbox is the only cell of the grid, and the control takes the layout's
            // preferred size as its own.
            new GridData(this.Sensor_CheckBox).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        #region Sensor_CheckBox

        public CheckBox Sensor_CheckBox
        {
            get
            {
                if (this._sensor_CheckBox == null)
                {
                    this._sensor_CheckBox = new CheckBox();
                    this._sensor_CheckBox.Text = this.Param.Text;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensor_CheckBox);

                    this._sensor_CheckBox.Checked = false;
                    // Disabled so the user cannot toggle it. Only the timer tick changes Checked,
                    // and it starts unchecked until the first tick.
                    this._sensor_CheckBox.Enabled = false;
                }

                return this._sensor_CheckBox;
            }
        }
        #endregion

        public BottomSensor_Single_Param Param
        {
            get { return this._param; }
            set { this._param = value; }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
