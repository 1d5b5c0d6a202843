/*
 * Builds a row of InkTankControl instances from SInkTankParam records and keeps their statuses
 * current by polling ink sensors. The constructor converts the records into params and lays out
 * one child per param, with each child sharing its param object. It then starts a once-per-second
 * timer. On each tick the timer sets every param's status from its sensor, and each child reacts
 * through the status-change event it subscribed to. Dispose detaches and stops the timer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Pcs.DataType.Option;
using Timer = System.Timers.Timer;

namespace Pelvilia.Pcs.UI.Common.InkTank
{
    public class InkTankControl_Collection : UserControl
    {
        private IContainer components;

        public InkTankControl_Collection(SInkTankParam[] inkTankParam_Array)
        {
            InitializeComponent();
            // This must run before Initialize, because Initialize_Layout creates a child control
            // for each item in this array.
            this.InkTankControlParam_Array = Convert2Array_InkTankControlParam(inkTankParam_Array);
            this.Initialize();
        }

        /// <summary>
        /// Returns an empty array for null input and one param per record otherwise. The original
        /// record is kept in Tag so the timer can later read its sensorIndex.
        /// </summary>
        public static InkTankControlParam[] Convert2Array_InkTankControlParam(SInkTankParam[] paramArray)
        {
            List<InkTankControlParam> paramList = new List<InkTankControlParam>();

            if (paramArray != null)
            {
                foreach (SInkTankParam item in paramArray)
                {
                    InkTankControlParam iParam = new InkTankControlParam()
                    {
                        BackgroundColor_InkFull = StaticHelper_Pcs.ColorCode_2_Color(item.colorCode),
                        Name = item.colorCode.ToString(),
                        Size = new Size(item.width_pixel, item.height_pixel),
                        Tag = item
                    };
                    paramList.Add(iParam);
                }
            }

            return paramList.ToArray();
        }

        private void Initialize()
        {
            this.Initialize_Layout();
            Initialize_Timer();
        }


        /// <summary>
        /// Polls every 1000 ms. AutoReset keeps it repeating until Dispose stops it.
        /// </summary>
        private
            
            void Initialize_Timer()
        {
            _timer = new TimerIgnoreRunTime() { Interval_Milliseconds = 1000 };
            _timer.Elapsed += timer_Elapsed;
            _timer.AutoReset = true;
            _timer.Start();
        }

        private TimerIgnoreRunTime _timer;

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InkTankControlParam_Array != null)
            {
                foreach (InkTankControlParam item in this.InkTankControlParam_Array)
                {
                    // The cast assumes Tag holds an SInkTankParam. Arrays built by
                    // Convert2Array_InkTankControlParam meet this; an array assigned through the
                    // setter needs the same Tag. A detected signal marks the tank Full. Anything
                    // else marks it Pumping, so this loop never sets Empty.
                    if (Command_CommonDLL.InkSensorExistSignal(((SInkTankParam)item.Tag).sensorIndex))
                    {
                        item.InkTankStatus = InkTankStatus.Full;
                    }
                    else
                    {
                        item.InkTankStatus = InkTankStatus.Pumping;
                    }
                }
            }
        }

        /// <summary>
        /// 强制墨路绘制的先后次序)
        /// </summary>
        private void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this,
                Orientation.Horizontal);
            //像素与像素之间的间隔
            layout.SetSpacing(4, 4);

            if (InkTankControlParam_Array != null)
            {
                foreach (var item in this.InkTankControlParam_Array)
                {
                    (new RowData(new InkTankControl(item))).Layout = layout;
                }
            }
            // With no items, the size is whatever the RowLayout reports for an empty row.
            this.Size = layout.PreferredContainerSize;
        }

        private InkTankControlParam[] _inkTankControlParam_Array;
        public InkTankControlParam[] InkTankControlParam_Array
        {
            get
            {
                return _inkTankControlParam_Array;
            }
            set
            {
                // Assigning a new array does not rebuild the child controls. Only the timer loop
                // picks it up.
                _inkTankControlParam_Array = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _timer != null)
            {
                // Detaching the handler before stopping means no further ticks reach this
                // control's items.
                _timer.Elapsed -= timer_Elapsed;
                _timer.Stop();
                _timer = null;
            }
            if (disposing && components != null)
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
