/*
 * Shows eight disabled check boxes inside a titled group box and refreshes them once a second from
 * the ink sensor signals that Command_CommonDLL reports. The constructor starts a repeating timer
 * and then docks the lazily built check box collection into the control, sizing the control to it.
 * On each tick the update is handed to StaticHelper.BeginInvoke_Custom with this control. For each
 * parameter it queries the signal for that parameter's Value and copies the result into the
 * matching check box. Disposing the control stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using Pelvilia.Common;
using Pelvilia.Common.UI;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomCheckBoxSet;
using Pelvilia.Common.Timer;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 墨水传感器控件
    /// 基于复选框
    /// </summary>
    public partial class InkSensorControl_CheckBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 更新数据计时器，最好以50ms为单位
        /// </summary>
        TimerIgnoreRunTime _timer;
        /// <summary>
        /// Built lazily on first access. The collection control and the timer callback share these
        /// parameter objects, and the callback uses them to look up the matching check boxes.
        /// </summary>
        List<CheckBoxParam> _checkBoxParamList;
        CheckBoxCollectionControlParam _checkBoxCollectionControlParam;
        CheckBoxCollectionControl _checkBoxCollectionControl;

        public InkSensorControl_CheckBox()
        {
            InitializeComponent();

            this.Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.Disposed += new EventHandler(InkSensorControl_CheckBox_Disposed);

            this.Initialize_Timer();
            this.Initialize_Layout();
        }

        void InkSensorControl_CheckBox_Disposed(object sender, EventArgs e)
        {
            // Stops the polling, so no more sensor queries or check box updates are scheduled for
            // a disposed control.
            this.Timer.Stop();
        }

        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new TimerIgnoreRunTime();
                    // Ticks every 1000 ms and repeats because AutoReset is true. Initialize starts
                    // it, so later reads of Timer return this same instance.
                    _timer.Interval_Milliseconds = 1000;
                    _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
                    _timer.AutoReset = true;
                }

                return _timer;
            }
        }

        private void Initialize_Timer()
        {
            this.Timer.Start();
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MethodInvoker del;

            del = delegate()
            {
                foreach (CheckBoxParam checkBoxParam in this.CheckBoxParamList)
                {
                    CheckBox checkBox = this.CheckBoxCollectionControl.GetCheckBox(checkBoxParam);
                    bool existSignal = Command_CommonDLL.InkSensorExistSignal((int)checkBoxParam.Value);
                    // The box only mirrors the signal: true checks it and false clears it. Users
                    // cannot toggle it because each parameter is created disabled.
                    checkBox.Checked = existSignal;
                }
            };
            StaticHelper.BeginInvoke_Custom(this, del);
        }

        public List<CheckBoxParam> CheckBoxParamList
        {
            get
            {
                if (_checkBoxParamList == null)
                {
                    _checkBoxParamList = new List<CheckBoxParam>();

                    int value = 0;

                    // Creates exactly eight parameters. Value is the zero-based index passed to
                    // the sensor query, and Text is one higher, so the third box shows "3" and
                    // queries sensor 2.
                    for (int index = 0; index < 8; index++)
                    {
                        CheckBoxParam param = new CheckBoxParam();
                        _checkBoxParamList.Add(param);

                        param.Text = (index + 1).ToString();
                        param.Font = GlobalOption.Instance.Font;
                        param.TextAlign = ContentAlignment.MiddleCenter;
                        param.CheckAlign = ContentAlignment.BottomCenter;
                        param.Enabled = false;

                        param.Value = value;

                        value++;
                    }
                }

                return _checkBoxParamList;
            }
        }

        public CheckBoxCollectionControlParam CheckBoxCollectionControlParam
        {
            get
            {
                if (_checkBoxCollectionControlParam == null)
                {
                    _checkBoxCollectionControlParam = new CheckBoxCollectionControlParam();
                    _checkBoxCollectionControlParam.Font = GlobalOption.Instance.Font;

                    List<string> textList = new List<string>();

                    textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LOCALSTR_InkSensor));
                    textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LOCALSTR_RightBarPlusLeftBarMiddleBar));
                    _checkBoxCollectionControlParam.GroupBox_Text = LanguageResource.StringConnect(textList);

                    _checkBoxCollectionControlParam.UseContainer_GroupBox = true;

                    // One column per parameter, so all eight boxes sit in a single row.
                    _checkBoxCollectionControlParam.ColumnCount = this.CheckBoxParamList.Count;
                }

                return _checkBoxCollectionControlParam;
            }
        }

        public CheckBoxCollectionControl CheckBoxCollectionControl
        {
            get
            {
                if (_checkBoxCollectionControl == null)
                {
                    _checkBoxCollectionControl = new CheckBoxCollectionControl(this.CheckBoxParamList, this.CheckBoxCollectionControlParam);
                }

                return _checkBoxCollectionControl;
            }
        }

        private void Initialize_Layout()
        {
            // The size is read from the collection control before it is docked, so this control
            // takes on the collection's own preferred size.
            this.Size = this.CheckBoxCollectionControl.Size;
            this.CheckBoxCollectionControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.CheckBoxCollectionControl);
        }
    }

}
