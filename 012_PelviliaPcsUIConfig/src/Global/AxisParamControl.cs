/*
 * Builds a settings panel that shows speed and acceleration parameters for several motors and
 * writes each edit straight back through the DLL wrappers. Every label and numeric box is a lazily
 * created property. The first read, done by Initialize_Layout during construction, creates the
 * control, sets its range from GlobalConfigDLL, loads the current value from MoveCommonDLL or
 * Command_CommonDLL, and only then hooks its ValueChanged handler. Each handler reads the current
 * parameter block for its motor, replaces one field and sends the block back, so the other fields
 * keep their stored values. Label texts are assembled from localized string resources joined by
 * LanguageResource.StringConnect.
 */
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.UI.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 说明：轴参数Control。
    /// </summary>
    public class AxisParamControl : UserControl
    {
        /// <summary>
        /// 描述：日志
        /// </summary>
        private ILog _log;
        /// <summary>
        /// Creates the logger on first read and caches it in _log. Inside this getter,
        /// GetCurrentMethod returns the getter itself, so DeclaringType resolves to
        /// AxisParamControl and the logger is named after this class.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public AxisParamControl()
        {
            // InitializeComponent runs first so that components exists and AutoScaleMode is set
            // before Initialize builds the layout. Building the layout reads every control
            // property, so constructing this control already calls into the DLL wrappers for every
            // current value.
            this.InitializeComponent();
            this.Initialize();
        }
        /// <summary>
        /// 初始化Control
        /// </summary>
        private void Initialize()
        {
            //主界面
            Font = Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.Font;

            //事件
            this.Load += new EventHandler(AxisParamControl_Load);

            //初始化布局
            this.Initialize_Layout();
        }

        /// <summary>
        /// This handler is hooked to Load in Initialize but does nothing. All values are loaded
        /// earlier, when Initialize_Layout first reads the control properties.
        /// </summary>
        private void AxisParamControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 描述：初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            // Every row sits inside this one group box, which is later docked to fill the control.
            // Its caption joins two localized strings.
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            {
                List<string> stringList = new List<string>();
                stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)194));
                groupBox.Text = LanguageResource.StringConnect(stringList);
            }
            // The items below are attached in label, control pairs, one setting per pair. Keep
            // each pair together and in that order when adding or moving a row, so that labels and
            // boxes stay matched.
            GridLayout layout = new GridLayout(groupBox, 2);
            {
                // Spacing between cells and the inner margins are set before any item is attached.
                layout.SetSpacing(4, 4); ;
            }
            {
                layout.SetMargins(8, 8, 8, 8);
            }
            {
                // Each GridData wraps one control and is joined to the grid by assigning Layout.
                // Reading X_Clean_MaxFreq_Label here is what first creates that label.
                GridData gridData = new GridData(X_Clean_MaxFreq_Label
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(this.X_Clean_MaxFreq_Control
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }

            //M5电机
            {
                // Reading M5_MaxFreq_Control in the next block creates that box and loads the
                // current M5 maxFreq.
                GridData gridData = new GridData(M5_MaxFreq_Label
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(M5_MaxFreq_Control
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }

            {
                GridData gridData = new GridData(Z_MaxFreq_GotoOrigin_Label
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(Z_MaxFreq_GotoOrigin_Control
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            
            {
                GridData gridData = new GridData(Z_MaxFreq_Label
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(Z_MaxFreq_Control
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
            {
                // Unlike the labels above, the Y label passes false as the first of the two flags.
                // The X print-return, acceleration time and acceleration distance labels below do
                // the same.
                GridData gridData = new GridData(Y_MaxFreq_Label
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(Y_MaxFreq_Control
                    , GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }
          
            {
                GridData gridData = new GridData(X_PrintReturn_MaxFreq_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(X_PrintReturn_MaxFreq_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }

            {
                GridData gridData = new GridData(X_PrintReturn_AccelerateTime_s_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(X_PrintReturn_AccelerateTime_s_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }

            {
                // The acceleration distance row is attached last. Its control is the only public
                // one in this class.
                GridData gridData = new GridData(XAccelerateDistance_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false);
                gridData.Layout = layout;
            }
            {
                GridData gridData = new GridData(XAccelerateDistance_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                gridData.Layout = layout;
            }

            // The group box client area is set to the size the grid asks for, and this control
            // takes the group box's outer size, so the panel opens just large enough. Dock Fill is
            // applied only afterwards, so the measured size becomes this control's size before
            // docking makes the group box follow it.
            groupBox.ClientSize = layout.PreferredContainerSize;
            this.Size = groupBox.Size;
            groupBox.Dock = DockStyle.Fill;
            this.Controls.Add(groupBox);
        }

        /// <summary>
        /// 加速距离
        /// </summary>
        private Label _xAccelerateDistance_Label;
        /// <summary>
        /// The text is "X" followed by two localized strings, joined, then passed through
        /// LengthUnitHelper. That appends the current length unit abbreviation, which matches the
        /// unit shown in the numeric box.
        /// </summary>
        private Label XAccelerateDistance_Label
        {
            get
            {
                if (_xAccelerateDistance_Label == null)
                {
                    _xAccelerateDistance_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add("X");
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)5));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)73));
                        _xAccelerateDistance_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(  LanguageResource.StringConnect(stringList));
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xAccelerateDistance_Label);
                }
                return _xAccelerateDistance_Label;
            }
        }
        /// <summary>
        /// 加速距离，根据数值，调整速度
        /// </summary>
        private NumericUpDown _xAccelerateDistance_Control;
        /// <summary>
        /// Lazily creates the box for the X acceleration distance, shown in the current length
        /// unit, from 0 to 1000 with two decimals. These limits are fixed here and are not read
        /// from GlobalConfigDLL.
        /// </summary>
        public NumericUpDown XAccelerateDistance_Control
        {
            get
            {
                if (_xAccelerateDistance_Control == null)
                {
                    _xAccelerateDistance_Control = new NumericUpDown();
                    _xAccelerateDistance_Control.TextAlign = HorizontalAlignment.Center;
                    _xAccelerateDistance_Control.Minimum = 0; 
                    _xAccelerateDistance_Control.Maximum = 1000;
                    _xAccelerateDistance_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xAccelerateDistance_Control);
                    {//	获取加速距离
                        // The device value is in millimeters and is converted to the current unit
                        // before display. The property is read again inside its own getter, but
                        // the field was already assigned above, so that read returns the same
                        // instance instead of recursing.
                        float accelerate_mm = Command_CommonDLL.AccelerateDistance_mm_Get();

                        StaticHelper.NumericUpDown_SetValue(XAccelerateDistance_Control
                            , (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(accelerate_mm));
                    }
                    // The handler is hooked only after the initial value is loaded, so loading
                    // does not write the value back. The same order is kept for every box in this
                    // class.
                    _xAccelerateDistance_Control.ValueChanged += new EventHandler(_xAccelerateDistance_Control_ValueChanged);

                }
                return _xAccelerateDistance_Control;
            }
        }
        /// <summary>
        /// Runs on every value change, including each arrow click, so each step sends a new
        /// distance at once.
        /// </summary>
        private void _xAccelerateDistance_Control_ValueChanged(object sender, EventArgs e)
        {
            //	@brief	设置加速度，距离，或者在加速度不变的情况下，加速度变化的数量
            //	@param[in] 	* _accelerate : 加速度，unsigned long long类型的指针，如果为null，读取的时候代表不需要返回该值，设置的时候代表不需要设置默认为500
            //	@param[in] 	* _accelerate_distance : 加速距离，int类型的指针
            double value_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)XAccelerateDistance_Control.Value);
            // Converts the shown value to millimeters, then to the integer the device takes.
            // Millimeters divided by 25.4 gives inches, which is multiplied by the value from
            // XPrinterResolution_Max_Get. With 10 mm and a value of 720: 10 / 25.4 × 720 ≈ 283.46,
            // and the int cast truncates this to 283. The second argument is a fixed 1000 on every
            // change.
            int distance = (int)((value_mm / 25.4)
                 * (GlobalConfigDLL.XPrinterResolution_Max_Get()));
            Command_CommonDLL.AccelerateDistance_Set
                (distance//加速距离
                , 1000//加速度
                , IntPtr.Zero
                );
        }

        /// <summary>
        /// X电机加速时间Label
        /// </summary>
        private Label _x_PrintReturn_AccelerateTime_s_Label;
        private Label X_PrintReturn_AccelerateTime_s_Label
        {
            get
            {
                if (_x_PrintReturn_AccelerateTime_s_Label == null)
                {
                    _x_PrintReturn_AccelerateTime_s_Label = new Label();
                    {
                        // The text is one localized string followed by two more in parentheses,
                        // separated by a comma.
                        _x_PrintReturn_AccelerateTime_s_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)263)
                            + "(" + FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)245)
                            + "," + FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)218)/*打印 印品返回*/ + ")";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_PrintReturn_AccelerateTime_s_Label);
                }
                return _x_PrintReturn_AccelerateTime_s_Label;
            }
        }
        /// <summary>
        /// X电机加速时间NumericUpDown
        /// </summary>
        private NumericUpDown _x_PrintReturn_accelerateTime_s_Control;
        /// <summary>
        /// Lazily creates the box for the X print-return acceleration time, in seconds with three
        /// decimals.
        /// </summary>
        private NumericUpDown X_PrintReturn_AccelerateTime_s_Control
        {
            get
            {
                if (_x_PrintReturn_accelerateTime_s_Control == null)
                {
                    _x_PrintReturn_accelerateTime_s_Control = new NumericUpDown();
                    _x_PrintReturn_accelerateTime_s_Control.TextAlign = HorizontalAlignment.Center;
                    // The range comes from GlobalConfigDLL.XAccTimeRange in seconds. Minimum and
                    // Maximum are set before the stored value is loaded.
                    _x_PrintReturn_accelerateTime_s_Control.Minimum = (decimal)GlobalConfigDLL.XAccTimeRange.min_s;
                    _x_PrintReturn_accelerateTime_s_Control.Maximum = (decimal)GlobalConfigDLL.XAccTimeRange.max_s;
                    // One arrow click moves a tenth of the full range. With a minimum of 0.1 s and
                    // a maximum of 1.1 s, the step is 0.1 s.
                    _x_PrintReturn_accelerateTime_s_Control.Increment = (decimal)((GlobalConfigDLL.XAccTimeRange.max_s - GlobalConfigDLL.XAccTimeRange.min_s) / 10);
                    _x_PrintReturn_accelerateTime_s_Control.DecimalPlaces = 3;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_PrintReturn_accelerateTime_s_Control);
                    {
                        SMotorMoveParam motorMoveParam = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn);
                        // Value is set through StaticHelper, as for the other controls, because
                        // assigning Value directly throws ArgumentOutOfRangeException when it falls
                        // outside Minimum..Maximum. The device keeps milliseconds: 250 ms shows as
                        // 0.250 s.
                        StaticHelper.NumericUpDown_SetValue(_x_PrintReturn_accelerateTime_s_Control, (decimal)(motorMoveParam.accelerateTime_ms / (float)1000));
                    }
                    // The handler is hooked after the initial load, so reading the stored value
                    // does not trigger a write.
                    _x_PrintReturn_accelerateTime_s_Control.ValueChanged += new EventHandler(_accelerateTime_Control_ValueChanged);

                }
                return _x_PrintReturn_accelerateTime_s_Control;
            }
        }
        /// <summary>
        /// Reads the whole X_PrintReturn parameter block, replaces only accelerateTime_ms and
        /// writes the block back. maxFreq in the same block is edited by
        /// X_PrintReturn_MaxFreq_Control. Because each handler reads the block fresh, one edit does
        /// not overwrite the other.
        /// </summary>
        private void _accelerateTime_Control_ValueChanged(object sender, EventArgs e)
        {
            SMotorMoveParam motorMoveParam = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn);
            // AccelerateTime_ms_X converts the box's seconds back to milliseconds.
            motorMoveParam.accelerateTime_ms = AccelerateTime_ms_X;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.X_PrintReturn, ref motorMoveParam);
        }
        /// <summary>
        /// X电机加速(毫秒)
        /// </summary>
        private uint AccelerateTime_ms_X
        {
            // Seconds times 1000, truncated by the uint cast: 0.250 s gives 250 ms.
            get
            {
                double result = (double)X_PrintReturn_AccelerateTime_s_Control.Value * 1000;
                return (uint)result;
            }
            // Divides milliseconds by 1000 to get seconds and assigns Value directly. When the
            // value differs, this raises ValueChanged, so the handler above writes it to the
            // device.
            set
            {
                X_PrintReturn_AccelerateTime_s_Control.Value = (decimal)(value / (float)1000);
            }
        }

        /// <summary>
        /// Backing fields for the lazily created speed boxes. Each stays null until its property is
        /// first read.
        /// </summary>
        private NumericUpDown _y_maxFreq_Control;
        private NumericUpDown _m5_maxFreq_Control;
        private NumericUpDown _z_maxFreq_GotoOrigin_Control;
        private NumericUpDown _z_maxFreq_Control;
        private NumericUpDown _x_Clean_MaxFreq_Control;
        private NumericUpDown _x_PrintReturn_maxFreq_Control;

        /// <summary>
        /// Y电机最大频率
        /// </summary>
        private NumericUpDown Y_MaxFreq_Control
        { 
            // The range comes from the Y entry of AxisSpeedFreqRange_Get, which is called once for
            // min and once for max.
            get
            {
                if (_y_maxFreq_Control == null)
                {
                    _y_maxFreq_Control = new NumericUpDown();
                    _y_maxFreq_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Y).min;
                    _y_maxFreq_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Y).max;
                    _y_maxFreq_Control.TextAlign = HorizontalAlignment.Center;
                    {
                        //Y 轴设置点动和输纸最大频率座位X轴定位速度使用
                        SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.Y);
                        // The current Y maxFreq is loaded through the helper before the handler is
                        // hooked.
                        StaticHelper.NumericUpDown_SetValue(_y_maxFreq_Control, (decimal)param.maxFreq);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_y_maxFreq_Control);
                    _y_maxFreq_Control.ValueChanged += new EventHandler(_y_maxFreq_Control_ValueChanged);
                }
                return _y_maxFreq_Control;

            }
        }
        private NumericUpDown M5_MaxFreq_Control
        {
            get
            {
                if (_m5_maxFreq_Control == null)
                {
                    _m5_maxFreq_Control = new NumericUpDown();
                    _m5_maxFreq_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.M5).min;
                    _m5_maxFreq_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.M5).max;
                    _m5_maxFreq_Control.TextAlign = HorizontalAlignment.Center;
                    // The default background color is stored in Tag before the value is loaded,
                    // because the load passes Color.Red to the helper. The change handler restores
                    // the color from Tag.
                    _m5_maxFreq_Control.Tag = _m5_maxFreq_Control.BackColor;
                    {
                        SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.M5);
                        StaticHelper.NumericUpDown_SetValue(_m5_maxFreq_Control, (decimal)param.maxFreq, Color.Red);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_m5_maxFreq_Control);
                    _m5_maxFreq_Control.ValueChanged += new EventHandler(_m5_maxFreq_Control_ValueChanged);
                }
                return _m5_maxFreq_Control;

            }
        }
		
		/// <summary>
		/// M5电机控制
		/// </summary>
		private void _m5_maxFreq_Control_ValueChanged(object sender, EventArgs e)
		{
            // Restores the background saved in Tag, so any color applied at load goes away once
            // the value is edited. The cast requires Tag to still hold that Color.
            M5_MaxFreq_Control.BackColor = (Color)M5_MaxFreq_Control.Tag;
            uint maxFreq = (uint)M5_MaxFreq_Control.Value;
            // This is a read-modify-write, so only maxFreq of M5 changes.
            SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.M5);
            param.maxFreq = maxFreq;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.M5, ref param);
        }

        /// <summary>
        /// Z电机最大频率-原点零距离移动(专用)
        /// </summary>
        private NumericUpDown Z_MaxFreq_GotoOrigin_Control
        {
            get
            {
                if (_z_maxFreq_GotoOrigin_Control == null)
                {
                    // Unlike the other speeds, this value is read and written through the
                    // MotorSpeed_Z_GotoOrigin calls instead of a parameter block, although its
                    // range is the Z motor range.
                    _z_maxFreq_GotoOrigin_Control = new NumericUpDown();
                    _z_maxFreq_GotoOrigin_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Z).min;
                    _z_maxFreq_GotoOrigin_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Z).max;
                    _z_maxFreq_GotoOrigin_Control.TextAlign = HorizontalAlignment.Center;
                    _z_maxFreq_GotoOrigin_Control.Tag = _z_maxFreq_GotoOrigin_Control.BackColor;
                    {//Z电机移动到原点专用，可以获取修改该速度
                        // Starts at 0 and is filled through the ref argument. If the call leaves
                        // it untouched, 0 is what the helper receives.
                        int gotoOriginFreq = 0;
                        Command_CommonDLL.MotorSpeed_Z_GotoOrigin_Get(ref gotoOriginFreq, 1000, IntPtr.Zero);
                        StaticHelper.NumericUpDown_SetValue(_z_maxFreq_GotoOrigin_Control, (decimal)gotoOriginFreq, Color.Red);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_z_maxFreq_GotoOrigin_Control);
                    _z_maxFreq_GotoOrigin_Control.ValueChanged += new EventHandler(_z_maxFreq_GotoOrigin_Control_ValueChanged);
                    // Widened by 30 after the font-based sizing.
                    _z_maxFreq_GotoOrigin_Control.Width += 30;
                }
                return _z_maxFreq_GotoOrigin_Control;

            }
        }
        /// <summary>
        /// Z电机最大频率-上下移动
        /// </summary>
        private NumericUpDown Z_MaxFreq_Control
        {
            get
            {
                if (_z_maxFreq_Control == null)
                {
                    // Shares the Z range with the go-to-origin box but loads and saves maxFreq of
                    // the Z parameter block, so the two Z settings are stored separately.
                    _z_maxFreq_Control = new NumericUpDown();
                    _z_maxFreq_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Z).min;
                    _z_maxFreq_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.Z).max;
                    _z_maxFreq_Control.TextAlign = HorizontalAlignment.Center;
                    {//Z电机定位速度
                        StaticHelper.NumericUpDown_SetValue(_z_maxFreq_Control, (decimal)MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.Z).maxFreq, Color.Red);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_z_maxFreq_Control);
                    _z_maxFreq_Control.ValueChanged += new EventHandler(_z_maxFreq_Control_ValueChanged);
                }
                return _z_maxFreq_Control;

            }
        }
        /// <summary>
        /// Fires on each change of the Z box and writes at once; there is no separate apply step.
        /// </summary>
        private void _z_maxFreq_Control_ValueChanged(object sender, EventArgs e)
        {
            //Z 电机定位速度设置
            SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.Z);
            // Only maxFreq is replaced. The rest of the Z parameters are kept as
            // read.
            param.maxFreq = (uint)this.Z_MaxFreq_Control.Value;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.Z, ref param);
            
        }
        /// <summary>
        /// X电机最大频率_清洗
        /// </summary>
        private NumericUpDown X_Clean_MaxFreq_Control
        {
            get
            {
                if (_x_Clean_MaxFreq_Control == null)
                {
                    // Uses the X motor range but the X_Clean parameter block.
                    // X_PrintReturn_MaxFreq_Control uses the same range with a different block.
                    _x_Clean_MaxFreq_Control = new NumericUpDown();
                    _x_Clean_MaxFreq_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.X).min;
                    _x_Clean_MaxFreq_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.X).max;
                    _x_Clean_MaxFreq_Control.TextAlign = HorizontalAlignment.Center;
                    {//X_Clean 电机的脉冲频率
                        StaticHelper.NumericUpDown_SetValue(_x_Clean_MaxFreq_Control, (decimal)MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_Clean).maxFreq);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_Clean_MaxFreq_Control);
                    _x_Clean_MaxFreq_Control.ValueChanged += new EventHandler(_x_Clean_MaxFreq_Control_ValueChanged);
                    // Widened by 30 after the font-based sizing, like the Z go-to-origin box.
                    _x_Clean_MaxFreq_Control.Width += 30;
                }
                return _x_Clean_MaxFreq_Control;

            }
        }
        /// <summary>
        /// Follows the same read, replace maxFreq, write pattern as the other speed handlers,
        /// touching only the X_Clean block.
        /// </summary>
        private void _x_Clean_MaxFreq_Control_ValueChanged(object sender, EventArgs e)
        {
            SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_Clean);
            param.maxFreq = (uint)X_Clean_MaxFreq_Control.Value;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.X_Clean, ref param);
        }
        /// <summary>
        /// X电机最大频率_印品返回
        /// </summary>
        private NumericUpDown X_PrintReturn_MaxFreq_Control
        {
            get
            {
                if (_x_PrintReturn_maxFreq_Control == null)
                {
                    _x_PrintReturn_maxFreq_Control = new NumericUpDown();
                    _x_PrintReturn_maxFreq_Control.Minimum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.X).min;
                    _x_PrintReturn_maxFreq_Control.Maximum = GlobalConfigDLL.AxisSpeedFreqRange_Get(EMotorIdType.X).max;
                    _x_PrintReturn_maxFreq_Control.TextAlign = HorizontalAlignment.Center;
                    {
                        StaticHelper.NumericUpDown_SetValue(_x_PrintReturn_maxFreq_Control, (decimal)MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn).maxFreq);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_PrintReturn_maxFreq_Control);
                    _x_PrintReturn_maxFreq_Control.ValueChanged += new EventHandler(_x_PrintReturn_maxFreq_Control_ValueChanged);
                }
                return _x_PrintReturn_maxFreq_Control;

            }
        }
        /// <summary>
        /// Writes maxFreq into the X_PrintReturn block, the same block the acceleration time
        /// handler writes. The fresh read here keeps that handler's accelerateTime_ms as stored.
        /// </summary>
        private void _x_PrintReturn_maxFreq_Control_ValueChanged(object sender, EventArgs e)
        {
            SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn);
            param.maxFreq = (uint)X_PrintReturn_MaxFreq_Control.Value;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.X_PrintReturn, ref param);
        }

        /// <summary>
        /// Restores the background saved in Tag, then sends the new speed as an int. The wait time
        /// stays the same whatever speed is chosen.
        /// </summary>
        private void _z_maxFreq_GotoOrigin_Control_ValueChanged(object sender, EventArgs e)
        {
            //Z电机速度-移动原点专用
            this.Z_MaxFreq_GotoOrigin_Control.BackColor = (Color)Z_MaxFreq_GotoOrigin_Control.Tag;
            int value = (int)Z_MaxFreq_GotoOrigin_Control.Value;
            uint wait_time_ms = 1000u;//Z等待1秒
            Command_CommonDLL.MotorSpeed_Z_GotoOrigin_Set(value, wait_time_ms, IntPtr.Zero);
        }

        /// <summary>
        /// Fires on each change of the Y box. The Y block is read fresh so that only maxFreq
        /// differs from what is stored.
        /// </summary>
        private void _y_maxFreq_Control_ValueChanged(object sender, EventArgs e)
        {
            //Y 轴设置点动和输纸最大频率座位X轴定位速度使用
            SMotorMoveParam param = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.Y);
            param.maxFreq = (uint)this.Y_MaxFreq_Control.Value;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.Y, ref param);
        }

        /// <summary>
        /// Y轴速度
        /// </summary>
        private Label _y_MaxFreq_Label;
        /// <summary>
        /// The text joins two localized strings and appends the axis letter in parentheses. The
        /// other speed labels share the same two strings and differ only in this suffix.
        /// </summary>
        private Label Y_MaxFreq_Label
        {
            get
            {
                if (_y_MaxFreq_Label == null)
                {
                    _y_MaxFreq_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _y_MaxFreq_Label.Text = LanguageResource.StringConnect(stringList) + "(Y)";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_y_MaxFreq_Label);
                }
                return _y_MaxFreq_Label;
            }
        }
        
        private Label _m5_MaxFreq_Label;
        /// <summary>
        /// The suffix is a localized motor name in parentheses.
        /// </summary>
        private Label M5_MaxFreq_Label
        {
            get
            {
                if (_m5_MaxFreq_Label == null)
                {
                    _m5_MaxFreq_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _m5_MaxFreq_Label.Text = LanguageResource.StringConnect(stringList) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)304)/*M5电机*/ + ")";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_m5_MaxFreq_Label);
                }
                return _m5_MaxFreq_Label;
            }
        }

        private Label _z_MaxFreq_GotoOrigin_Label;
        /// <summary>
        /// The suffix is "Z," plus a localized word in parentheses. It tells this row apart from
        /// the plain Z row below.
        /// </summary>
        private Label Z_MaxFreq_GotoOrigin_Label
        {
            get
            {
                if (_z_MaxFreq_GotoOrigin_Label == null)
                {
                    _z_MaxFreq_GotoOrigin_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _z_MaxFreq_GotoOrigin_Label.Text = LanguageResource.StringConnect(stringList) + "(Z,"+FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)106)/*原点*/+")";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_z_MaxFreq_GotoOrigin_Label);
                }
                return _z_MaxFreq_GotoOrigin_Label;
            }
        }

        private Label _z_MaxFreq_Label;
        /// <summary>
        /// The plain Z suffix marks the row for the Z parameter block's maxFreq.
        /// </summary>
        private Label Z_MaxFreq_Label
        {
            get
            {
                if (_z_MaxFreq_Label == null)
                {
                    _z_MaxFreq_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _z_MaxFreq_Label.Text = LanguageResource.StringConnect(stringList) + "(Z)";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_z_MaxFreq_Label);
                }
                return _z_MaxFreq_Label;
            }
        }

        private Label _x_Clean_MaxFreq_Label;
        /// <summary>
        /// The suffix is "X," plus a localized word. The print-return label below follows the same
        /// pattern with another string, so the two X rows differ only in that word.
        /// </summary>
        private Label X_Clean_MaxFreq_Label
        {
            get
            {
                if (_x_Clean_MaxFreq_Label == null)
                {
                    _x_Clean_MaxFreq_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _x_Clean_MaxFreq_Label.Text = LanguageResource.StringConnect(stringList) + "(X," + FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)44)/*清洗*/ + ")";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_Clean_MaxFreq_Label);
                }
                return _x_Clean_MaxFreq_Label;
            }
        }

        private Label _x_PrintReturn_MaxFreq_Label;
        private Label X_PrintReturn_MaxFreq_Label
        {
            get
            {
                if (_x_PrintReturn_MaxFreq_Label == null)
                {
                    _x_PrintReturn_MaxFreq_Label = new Label();
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
                        stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)262));
                        _x_PrintReturn_MaxFreq_Label.Text = LanguageResource.StringConnect(stringList) + "(X," + FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)218)/*印品返回*/ + ")";
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_x_PrintReturn_MaxFreq_Label);
                }
                return _x_PrintReturn_MaxFreq_Label;
            }
        }

        /// <summary>
        /// 清理使用过的资源
        /// </summary>
        /// <param name="disposing">是否需要清理托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The group box, added to Controls, is
            // disposed by base.Dispose along with this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 组件。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
