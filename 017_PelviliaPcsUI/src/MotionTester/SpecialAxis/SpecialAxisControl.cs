/*
 * Moves motor M4 by a typed distance in a chosen direction and recalibrates the stored Z-axis
 * pulses-per-inch value from a measured result. The user picks positive or reverse, enters an
 * expected distance and starts the move; the distance is converted to inches and multiplied by the
 * stored pulses per inch to get the pulse count. After measuring the real travel, the user enters
 * it and presses calibration, which scales the stored pulses per inch by expected over actual.
 * Child controls are created lazily by their properties, first read while the constructor builds
 * the grid layout.
 */
namespace Pelvilia.Pcs.UI.MotionTester.SpecialAxis
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // For Logger
    using log4net;

    // For Log
    using Pelvilia.Pcs.DataType.Tools;
    using Pelvilia.Pcs.DataType.DLLWrap;

    // For Layout
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.Option;

    public partial class SpecialAxisControl : UserControl
    {
        #region Constructor

        public SpecialAxisControl()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Log

        private ILog _log = null;

        /// <summary>
        /// Logger created on first use and named after the full name of this getter's declaring
        /// type, SpecialAxisControl.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string classFullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(classFullName);
                }
                return _log;
            }
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Three-column grid; the two radio buttons get extra GridData arguments, including a 3
            // that matches the column count, and the other six controls follow as label, number
            // box and button, first for the expected distance with the start button, then for the
            // actual distance with the calibration button.
            GridLayout layout = new GridLayout(this, 3);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);
            new GridData(RadioButton_OrderDir, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 3).Layout = layout;
            new GridData(RadioButton_ReverseDir, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 3).Layout = layout;
            new GridData(ExpectDistance_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(ExpectDistance_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Button_MotorStart, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(ActualDistance_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(ActualDistance_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Button_Calibration, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            // The control takes the layout's preferred size, so a parent can size itself around
            // it.
            this.Size = layout.PreferredContainerSize;
        }

        #endregion

        #region ExpectDistance_Control

        private NumericUpDown _expectDistance_Control = null;

        public NumericUpDown ExpectDistance_Control
        {
            get
            {
                if (_expectDistance_Control == null)
                {
                    // Values are shown to two decimal places in the current length unit named in
                    // the matching label; the minimum of 0 blocks negatives and the maximum is
                    // left at decimal.MaxValue.
                    _expectDistance_Control = new NumericUpDown();
                    _expectDistance_Control.TextAlign = HorizontalAlignment.Center;
                    _expectDistance_Control.DecimalPlaces = 2;
                    _expectDistance_Control.Minimum = 0.0M;
                    _expectDistance_Control.Maximum = decimal.MaxValue;
                }
                return _expectDistance_Control;
            }
        }

        #endregion

        #region ActualDistance_Control

        private NumericUpDown _actualDistance_Control = null;

        public NumericUpDown ActualDistance_Control
        {
            get
            {
                if (_actualDistance_Control == null)
                {
                    _actualDistance_Control = new NumericUpDown();
                    _actualDistance_Control.TextAlign = HorizontalAlignment.Center;
                    _actualDistance_Control.DecimalPlaces = 2;
                    _actualDistance_Control.Minimum = 0.0M;
                    _actualDistance_Control.Maximum = decimal.MaxValue;
                }
                return _actualDistance_Control;
            }
        }

        #endregion

        #region Button_Calibration

        private Button _button_Calibration = null;

        private Button Button_Calibration
        {
            get
            {
                if (_button_Calibration == null)
                {
                    _button_Calibration = new Button();
                    // Built on first read; the click handler is attached once here, so repeated
                    // reads never add a second handler.
                    _button_Calibration.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Calibration);  //校准
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Calibration);
                    _button_Calibration.Click += new EventHandler(_button_Calibration_Click);
                }
                return _button_Calibration;
            }
        }

        void _button_Calibration_Click(object sender, EventArgs e)
        {
            // Both entries go through the same conversion to millimetres and then divide by 25.4
            // into inches, so they are in one unit before their ratio is taken.
            float expectDistance = Pelvilia.Pcs.DataType.Option.Preference.LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.ExpectDistance_Control.Value) / 25.4F;
            float actualDistance = Pelvilia.Pcs.DataType.Option.Preference.LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.ActualDistance_Control.Value) / 25.4F;
            // A zero actual distance would divide by zero and a zero expected one would zero the
            // setting, so calibration is skipped with no message.
            if (expectDistance <= 0 || actualDistance <= 0)
            {
                return;
            }
            // New pulses per inch = old * expected / actual, truncated to int. Example: stored
            // 1000, expected 10 mm, measured 8 mm gives a ratio of 1.25 and a new value of 1250;
            // if the motor overshot (actual larger), the value drops instead.
            GlobalConfigDLL.ZAxisParam_PulsePerInch_Z_Set((int)(GlobalConfigDLL.ZAxisParam_PulsePerInch_Z_Get() * expectDistance / actualDistance));
        }

        #endregion

        #region Button_MotorStart

        private Button _button_MotorStart = null;

        private Button Button_MotorStart
        {
            get
            {
                if (_button_MotorStart == null)
                {
                    _button_MotorStart = new Button();
                    _button_MotorStart.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.enumSR_172_StartMove);   //开始移动
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MotorStart);
                    _button_MotorStart.Click += new EventHandler(buttonMotorStart_Click);
                }
                return _button_MotorStart;
            }
        }

        private void buttonMotorStart_Click(object sender, EventArgs e)
        {
            // The motor may only be moved when there is no emergency stop.
            if (GlobalConfigDLL.IsEmergency)
            {
                // The warning is shown modally over this control and the move is abandoned.
                MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.enumSR_081_EmergencyNotCotinueNext));   //急停不能进行下一步操作
                return;
            }
            // 1. Set direction.
            EDirectionGeneralType dirGeneralType = EDirectionGeneralType.Positive;

            // Positive only when the order radio button is checked; since neither button is set
            // checked here, an untouched pair sends the motor in the negative direction.
            if (this.RadioButton_OrderDir.Checked)
            {
                dirGeneralType = EDirectionGeneralType.Positive;
            }
            else
            {
                dirGeneralType = EDirectionGeneralType.Negative;
            }

            EMotorIdType motorType = EMotorIdType.M4;
            UDirectionType dir = new UDirectionType();
            // The general positive or negative choice is turned into M4's own UDirectionType
            // through dir; if that fails the error is logged and nothing moves.
            if (!MoveCommonDLL.MotorDir_General2Certain(motorType, dirGeneralType, ref dir))
            {
                log.Error("MotorDir_General2Certain(...) failure.");
                return;
            }

            // The speed and acceleration profile always comes from M4,
            // whichever direction is chosen.
            SMotorMoveParam gloMotorParam = GlobalConfigDLL.MoveCommonParam_MotorMoveParam_Get(EMotorParamType.M4);

            // Frequencies and acceleration time are copied from the stored M4 profile; only the
            // motor id and pulse count come from this control.
            SMotorParam motorParam = new SMotorParam();
            motorParam.motorId = motorType;
            motorParam.maxFreq = gloMotorParam.maxFreq;
            motorParam.minFreq = gloMotorParam.minFreq;
            motorParam.accelerateTime = gloMotorParam.accelerateTime_ms;
            float expectDistance = Pelvilia.Pcs.DataType.Option.Preference.LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.ExpectDistance_Control.Value) / 25.4F;
            // Pulse count = inches * stored pulses per inch, truncated to uint. Example: 25.4 mm
            // is 1 inch, which at 1000 pulses per inch gives 1000 pulses. The count carries no
            // sign; direction travels separately in dir.
            motorParam.pwmCount = (uint)(expectDistance * GlobalConfigDLL.ZAxisParam_PulsePerInch_Z_Get());


            // On a false result the failure is logged and the method returns; the user sees no
            // message.
            if (!MoveCommonDLL.MotorMoveByAbsDistance(ref motorParam, ref dir, true, IntPtr.Zero, 30000, true))
            {
                log.Error("MotorMoveToDistance(...) failure");
                return;
            }
        }

        public SMotorParam MotorParam
        {
            get
            {
                return new SMotorParam();
            }
        }
        #endregion

        #region 标签

        #region 期望走的距离

        private Label _expectDistance_Label = null;

        public Label ExpectDistance_Label
        {
            get
            {
                if (_expectDistance_Label == null)
                {
                    _expectDistance_Label = new Label();
                    // The label shows the current length-unit abbreviation in parentheses,
                    // matching the unit the number box is read in.
                    _expectDistance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.enumSR_073_ExpectDistance) + "(" + Pelvilia.Pcs.DataType.Option.Preference.LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_expectDistance_Label);
                }
                return _expectDistance_Label;
            }
        }

        #endregion

        #region 实际走的距离

        private Label _actualDistance_Label = null;

        public Label ActualDistance_Label
        {
            get
            {
                if (_actualDistance_Label == null)
                {
                    _actualDistance_Label = new Label();
                    _actualDistance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.ActualDistance) + "(" + Pelvilia.Pcs.DataType.Option.Preference.LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_actualDistance_Label);
                }
                return _actualDistance_Label;
            }
        }
        #endregion
        #endregion

        #region 正向
        private RadioButton _radioButton_OrderDir = null;

        /// <summary>
        /// Both radio buttons share this control as parent, so WinForms keeps them mutually
        /// exclusive; only this one is read when starting a move.
        /// </summary>
        private RadioButton RadioButton_OrderDir
        {
            get
            {
                if (_radioButton_OrderDir == null)
                {
                    _radioButton_OrderDir = new RadioButton();
                    _radioButton_OrderDir.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Positive);  //正向
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_OrderDir);
                }
                return _radioButton_OrderDir;
            }
        }
        #endregion

        #region 反向

        private RadioButton _radioButton_ReverseDir = null;

        private RadioButton RadioButton_ReverseDir
        {
            get
            {
                if (_radioButton_ReverseDir == null)
                {
                    _radioButton_ReverseDir = new RadioButton();
                    _radioButton_ReverseDir.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Reverse);   //反向
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_ReverseDir);
                }
                return _radioButton_ReverseDir;
            }
        }
        #endregion

    }
}
