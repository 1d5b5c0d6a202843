/*
 * Edits spit parameters, namely a spit count and a frequency entered in kilohertz, inside a
 * localized group box. The SSpitParam property converts between these on-screen values and an
 * SSpitParam struct. It turns the frequency into a cycle time in microseconds and always reports a
 * fixed interval of one second. A frequency change refreshes the count-range label and, like a
 * count change, raises Event_DataChanged. Loading a frequency through SpitFrequency_Hz detaches
 * the frequency handler first, so that load does not raise the event. Every control is built
 * lazily on first access, which happens while the constructor lays out the group box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using System.Reflection;
using log4net;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// 「Spit」配置control
    /// </summary>
    public class SpitConfigControl : UserControl
    {
        /* 构造/析构 */

        #region 属性

        /// <summary>
        /// 日志系统
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    // The logger is named after this class and cached in an instance field, so
                    // each control instance creates its own.
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(className);
                }
                return this._log;
            }
        }
        /// <summary>
        /// 日志系统
        /// </summary>
        private ILog _log = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SpitConfigControl()
        {
            this.InitializeComponent();

            // Builds the whole control tree through Initialize_Layout, so every lazy control
            // exists once the constructor returns.
            this.Initialize();
        }

        #endregion

        /* 方法 */
        #region

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            this.Initialize_Layout();
        }

        /// <summary>
        /// 计算【Config】下需要的大小
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gridLayout_Config = new GridLayout(this, 2);
            gridLayout_Config.SetSpacing(4, 4);

            // The group box is the only entry in this grid. The control is sized from the layout
            // after it is registered.
            new GridData(this.CreateGroupBox(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false, 2, 1) { }.Layout = gridLayout_Config;

            this.Size = gridLayout_Config.PreferredContainerSize;
        }

        private GroupBox CreateGroupBox()
        {
            GroupBox groupBox = new GroupBox() { Font = GlobalOption.Instance.Font, TabStop = false };
            //Text
            List<String> stringList = new List<String>();
            // The caption is the localized Basic and Spit strings joined by StringConnect.
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Basic));
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit));
            groupBox.Text = DataType.Option.Language.LanguageResource.StringConnect(stringList);

            groupBox.Font = DataType.Option.GlobalOption.Instance.Font;
            // The input grid is the only entry and sits in the centre position. The group box is
            // then sized to this layout's preferred size.
            BorderLayout gridLayout_前一行数据_GroupBox = new BorderLayout(groupBox);
            gridLayout_前一行数据_GroupBox.SetSpacing(4, 4);
            gridLayout_前一行数据_GroupBox.SetMargins(8, 8, 8, 8);

            new BorderData(this.CreateCenterControl(), BorderLayoutPosition.Center) { }.Layout = gridLayout_前一行数据_GroupBox;

            groupBox.Size = gridLayout_前一行数据_GroupBox.PreferredContainerSize;

            return groupBox;
        }

        private Control CreateCenterControl()
        {
            UserControl userControl = new UserControl() { Font = GlobalOption.Instance.Font };

            // Entries are registered in this order: count label, count input, range label,
            // frequency label, frequency input.
            GridLayout gridLayout = new GridLayout(userControl, 3);
            gridLayout.SetSpacing(4, 4);

            new GridData(SpitCount_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false) { }.Layout = gridLayout;
            new GridData(SpitCount_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false) { }.Layout = gridLayout;
            new GridData(SpitCount_Range_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false) { }.Layout = gridLayout;

            new GridData(Frequency_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false) { }.Layout = gridLayout;
            new GridData(SpitFrequencyControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false) { }.Layout = gridLayout;

            userControl.Size = gridLayout.PreferredContainerSize;

            return userControl;
        }

        private NumericUpDown _spitFrequencyControl = null;
        public NumericUpDown SpitFrequencyControl
        {
            get
            {
                if (this._spitFrequencyControl == null)
                {
                    this._spitFrequencyControl = new NumericUpDown();
                    this._spitFrequencyControl.TextAlign = HorizontalAlignment.Center;
                    // Editable only when the saved interval setting is Frequency_Hz. The setting is
                    // read once, when the control is created, so later changes to it do not update
                    // Enabled.
                    this._spitFrequencyControl.Enabled = SpitParamSetting_Serialize.Instance.SpitIntervalValueType == SpitIntervalValueType.Frequency_Hz;
                    // Range is 0 to 9999 kHz with two decimals. The maximum becomes 9,999,000 Hz
                    // in SpitFrequency_Hz, which fits in an int.
                    this._spitFrequencyControl.Minimum = 0;
                    this._spitFrequencyControl.Maximum = 9999;
                    this._spitFrequencyControl.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._spitFrequencyControl);

                    // Attached once, when the control is created. SpitFrequency_Hz detaches and
                    // reattaches this same handler.
                    _spitFrequencyControl.ValueChanged += _spitFrequencyControl_ValueChanged;
                }
                return this._spitFrequencyControl;
            }
        }

        void _spitFrequencyControl_ValueChanged(object sender, EventArgs e)
        {
            // The range label is refreshed first, and listeners are then told that the data
            // changed.
            UpdateUIValue_SpitCount_Range();

            Invoke_Event_DataChanged();
        }

        private Label _frequency_Label = null;
        public Label Frequency_Label
        {
            get
            {
                if (this._frequency_Label == null)
                {
                    this._frequency_Label = new Label();
                    // The caption is the localized Frequency text with a fixed (KHz) suffix,
                    // matching the kilohertz value held by SpitFrequencyControl.
                    this._frequency_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Frequency) + "(KHz)";
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(this._frequency_Label);
                }
                return this._frequency_Label;
            }
        }

        public int SpitFrequency_Hz
        {
            get
            {
                // Converts kHz to Hz, and the int cast drops any fraction. For example, 2.5 gives
                // 2500.
                return (int)(SpitFrequencyControl.Value * 1000);
            }
            set
            {
                // The handler is detached so that loading a value does not raise
                // Event_DataChanged. The range label is refreshed explicitly afterwards instead.
                SpitFrequencyControl.ValueChanged -= _spitFrequencyControl_ValueChanged;
                // Converts Hz to kHz as a decimal. For example, 2500 becomes 2.5.
                StaticHelper.NumericUpDown_SetValue(SpitFrequencyControl, (decimal)value / (1 * 1000));
                SpitFrequencyControl.ValueChanged += _spitFrequencyControl_ValueChanged;
                UpdateUIValue_SpitCount_Range();
            }
        }

        /// <summary>
        /// 【喷射次数】Control
        /// </summary>
        private NumericUpDown _spitCount_Control = null;
        public NumericUpDown SpitCount_Control
        {
            get
            {
                if (this._spitCount_Control == null)
                {
                    this._spitCount_Control = new NumericUpDown();
                    this._spitCount_Control.TextAlign = HorizontalAlignment.Center;
                    this._spitCount_Control.Minimum = -999999;
                    // DecimalPlaces keeps its default of zero, so the box shows whole numbers.
                    this._spitCount_Control.Maximum = 999999;

                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(this._spitCount_Control);

                    // A count change only raises Event_DataChanged and does not touch the range
                    // label.
                    _spitCount_Control.ValueChanged += _spitTimesControl_ValueChanged;
                }
                return this._spitCount_Control;
            }
        }

        /// <summary>
        /// 更新UI界面上喷射次数的提示信息。
        /// </summary>
        void UpdateUIValue_SpitCount_Range()
        {
            // The upper bound shown is the current frequency in Hz. For example, 2.5 kHz shows (0
            // - 2500).
            this.SpitCount_Range_Label.Text = "(0 - " + SpitFrequency_Hz + ")";
        }

        private Label _spitCount_Range_Label = null;
        /// <summary>
        /// spitCount的范围
        /// </summary>
        public Label SpitCount_Range_Label
        {
            get
            {
                if (this._spitCount_Range_Label == null)
                {
                    this._spitCount_Range_Label = new Label();
                    this._spitCount_Range_Label.TextAlign = ContentAlignment.MiddleCenter;
                    // Initial text, kept until the frequency first changes or SpitFrequency_Hz is
                    // set. Either event replaces it through UpdateUIValue_SpitCount_Range.
                    this._spitCount_Range_Label.Text = "(0 - 999999)";
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(this._spitCount_Range_Label);
                }
                return this._spitCount_Range_Label;
            }
        }

        void _spitTimesControl_ValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        public int SpitTimes
        {
            get
            {
                return (int)SpitCount_Control.Value; ;
            }
            set
            {
                // Unlike SpitFrequency_Hz, this setter leaves the count handler attached, so a
                // value change caused by the set reaches Event_DataChanged.
                StaticHelper.NumericUpDown_SetValue(SpitCount_Control, value);
            }
        }

        private Label _spitCount_Label = null;
        private Label SpitCount_Label
        {
            get
            {
                if (this._spitCount_Label == null)
                {
                    this._spitCount_Label = new Label();

                    List<String> stringList = new List<String>();
                    stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_SpitSum));
                    stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Original));
                    // The caption is the localized Count text followed, in parentheses, by two
                    // more localized strings joined by StringConnect.
                    this._spitCount_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Count) + "(" + DataType.Option.Language.LanguageResource.StringConnect(stringList) + ")";

                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(this._spitCount_Label);
                }
                return this._spitCount_Label;
            }
        }

        void _spitIntervalControl_ValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        public event EventHandler Event_DataChanged;

        /// <summary>
        /// Raises the event with this control as sender and empty arguments. With no subscriber,
        /// nothing happens.
        /// </summary>
        private void Invoke_Event_DataChanged()
        {
            if (this.Event_DataChanged != null)
            {
                this.Event_DataChanged.Invoke(this, EventArgs.Empty);
            }
        }

        public int SpitInterval_us
        {
            get
            {
                // Fixed at one second, which is 1,000,000 microseconds. There is no input control
                // for the interval.
                return 1 * 1 * 1000 * 1000;
            }
        }

        public SSpitParam SSpitParam
        {
            get
            {
                // Starts from the struct default, so any field not assigned below stays zero.
                SSpitParam sSpitParam = default(SSpitParam);

                //间隔时间
                sSpitParam.m_interval_us = SpitInterval_us;
                //喷射次数
                sSpitParam.m_spitTimes = SpitTimes;

                // A zero frequency is skipped to avoid dividing by zero, which leaves m_cycle_us
                // at 0.
                if(SpitFrequency_Hz!=0)
                {
                    // Cycle time in microseconds by integer division. For example, 2500 Hz gives
                    // 1000000 / 2500 = 400.
                    sSpitParam.m_cycle_us = 1000000 / SpitFrequency_Hz;
                }

                return sSpitParam;
            }
            set
            {
                // Only the count and the cycle are read. m_interval_us is ignored because the
                // interval is fixed.
                SpitTimes = value.m_spitTimes;

                // A zero cycle leaves the frequency control unchanged.
                if (value.m_cycle_us != 0)
                {
                    // Converts back to Hz by integer division, so any remainder is lost. For
                    // example, 400 us gives 2500 Hz, and 300 us gives 3333 Hz.
                    SpitFrequency_Hz = 1000000 / value.m_cycle_us;
                }
            }
        }

        #endregion

        #region 构造/析构

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. base.Dispose handles the control
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
