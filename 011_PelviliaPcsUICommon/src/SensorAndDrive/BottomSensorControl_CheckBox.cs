/*
 * Shows every configured bottom sensor as a read-only check box inside a group box and refreshes
 * the boxes from the device once a second. CheckBoxParamList reads the sensor indexes from
 * GlobalConfigDLL and builds one parameter per index, labelled "S" plus the one-based number plus
 * a suffix from SensorName_Get. CheckBoxCollectionControlParam and CheckBoxCollectionControl are
 * built from that list on first use. On each tick of the lazy Timer, _timer_Elapsed passes a
 * delegate to StaticHelper.BeginInvoke_Custom that sets each box's Checked from
 * Command_CommonDLL.BottomSensorExistSignal for its index. Disposal stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomCheckBoxSet;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 底部传感器显示
    /// </summary>
    public partial class BottomSensorControl_CheckBox : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public BottomSensorControl_CheckBox()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            // The Disposed handler is attached before the timer starts, so the timer has a stop
            // path from the moment it runs.
            this.Disposed += BottomSensorControl_CheckBox_Disposed;
            this.Initialize_Timer();
            // Starting the timer before the layout still works, because the tick delegate reaches
            // CheckBoxCollectionControl through its lazy property, which builds the control if it
            // does not exist yet.
            this.Initialize_Layout();
        }

        /// <summary>
        /// 关闭时，关停定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottomSensorControl_CheckBox_Disposed(object sender, EventArgs e)
        {
            // Initialize has already created the timer through this property, so this call stops
            // that instance rather than creating a new one.
            this.Timer.Stop();
        }

        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new TimerIgnoreRunTime();
                    _timer.Interval_Milliseconds = 1000;
                    _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                    _timer.AutoReset = true;

                }
                return _timer;

            }
        }
        private TimerIgnoreRunTime _timer;

        private void Initialize_Timer()
        {
            this.Timer.Start();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The loop is wrapped in a MethodInvoker and handed to StaticHelper.BeginInvoke_Custom
            // with this control, instead of setting the boxes directly in the timer callback.
            MethodInvoker invoker = () =>
                {
                    foreach (CheckBoxParam item in this.CheckBoxParamList)
                    {
                        // Each box is found from its parameter through GetCheckBox, so the loop
                        // follows the order of CheckBoxParamList.
                        CheckBox checkBox = this.CheckBoxCollectionControl.GetCheckBox(item);

                        // Value holds the configured zero-based sensor index, so the box labelled
                        // "S3" polls index 2.
                        bool check = Command_CommonDLL.BottomSensorExistSignal((int)item.Value);
                        checkBox.Checked = check;
                    }
                };

            StaticHelper.BeginInvoke_Custom(this, invoker);
        }

        /// <summary>
        /// Builds the label suffix "(...)" from the motorId plus the 次 and 传感器 strings for a Limit
        /// sensor, or the 主 string otherwise. Returns an empty string when the config lookup fails,
        /// so the label is only "S&lt;n&gt;".
        /// </summary>
        private string SensorName_Get(int sensorIndex)
        {
            string str = string.Empty;
            SSensorConfigParam SensorConfigParam = default(SSensorConfigParam);
            // When the lookup fails, the suffix stays empty.
            if (GlobalConfigDLL.SensorConfig_SensorConfigParam_Get_Single(sensorIndex, ref SensorConfigParam))
            {
                List<string> tempList = new List<string>();
                tempList.Add(SensorConfigParam.motorId.ToString());
                if (SensorConfigParam.positionType == ESensorPositionType.ESensorPositionType_Limit)
                {
                    tempList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.次));
                    tempList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                }
                else
                {
                    tempList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.主));
                }
                str = "(" +LanguageResource.StringConnect(tempList) + ")";

            }
            return str;
        }

        public List<CheckBoxParam> CheckBoxParamList
        {
            get
            {
                if (_checkBoxParamList == null)
                {
                    _checkBoxParamList = new List<CheckBoxParam>();

                    // A null result leaves the list empty, which gives a collection control with
                    // no boxes.
                    int[] tempParamIndexList = GlobalConfigDLL.SensorConfig_SensorIndex_Get();
                    if (tempParamIndexList != null)
                    {
                        foreach (int item in tempParamIndexList)
                        {
                            // Indexes are zero-based in the config and one-based on screen. For
                            // example, index 0 becomes "S1" followed by its suffix.
                            string text = "S" + (item + 1).ToString() + this.SensorName_Get(item);

                            CheckBoxParam checkBoxParam = new CheckBoxParam();
                            this._checkBoxParamList.Add(checkBoxParam);

                            checkBoxParam.Text = text;
                            checkBoxParam.Font = DataType.Option.GlobalOption.Instance.Font;
                            checkBoxParam.TextAlign = ContentAlignment.MiddleCenter;
                            checkBoxParam.CheckAlign = ContentAlignment.BottomCenter;
                            // The box is disabled so the user cannot change it. Only the timer
                            // sets Checked.
                            checkBoxParam.Enabled = false;
                            checkBoxParam.Value = item;

                        }
                    }

                }
                return _checkBoxParamList;
            }     
        }
        private List<CheckBoxParam> _checkBoxParamList;

        public CheckBoxCollectionControlParam CheckBoxCollectionControlParam
        {
            get
            {
                if (_checkBoxCollectionControlParam == null)
                {
                    _checkBoxCollectionControlParam = new CheckBoxCollectionControlParam();
                    _checkBoxCollectionControlParam.Font = DataType.Option.GlobalOption.Instance.Font;

                    List<string> tempList = new List<string>();
                    tempList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.底));
                    tempList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                    _checkBoxCollectionControlParam.GroupBox_Text = LanguageResource.StringConnect(tempList);
                    _checkBoxCollectionControlParam.UseContainer_GroupBox = true;

                    // Up to six sensors sit in one row, one column each. From seven on, the column
                    // count is the count halved and rounded up, which gives two rows. For example,
                    // 9 sensors give 9/2 + 9%2 = 4 + 1 = 5 columns. With no sensors the column
                    // count is 0.
                    if (this.CheckBoxParamList.Count < 7)
                    {
                        _checkBoxCollectionControlParam.ColumnCount = this.CheckBoxParamList.Count;
                    }
                    else
                    {
                        _checkBoxCollectionControlParam.ColumnCount = this.CheckBoxParamList.Count / 2 + this.CheckBoxParamList.Count % 2;
                    }
  
                }
                return _checkBoxCollectionControlParam;
            }
        }
        private CheckBoxCollectionControlParam _checkBoxCollectionControlParam;

        public CheckBoxCollectionControl CheckBoxCollectionControl
        {
            get
            {
                if (_checkBoxCollectionControl == null)
                {
                    // Reading this property builds CheckBoxParamList and
                    // CheckBoxCollectionControlParam first if they do not exist yet.
                    _checkBoxCollectionControl = new CheckBoxCollectionControl(this.CheckBoxParamList, this.CheckBoxCollectionControlParam);
                }
                return _checkBoxCollectionControl;
            }
        }
        private CheckBoxCollectionControl _checkBoxCollectionControl;

        private void Initialize_Layout()
        {
            // The size is copied before docking, so this control starts at the collection's own
            // size and the collection then fills it.
            this.Size = this.CheckBoxCollectionControl.Size;
            this.CheckBoxCollectionControl.Dock = DockStyle.Fill;

            this.Controls.Add(this.CheckBoxCollectionControl);

        }

        #endregion
    }
}
