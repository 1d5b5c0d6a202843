/*
 * Provides a Z-axis calibration panel with three rows. The first row shows a read-only current
 * height computed from the motor's pulse count. The second row takes a measured actual height and,
 * on OK, derives and stores a new pulses-per-inch value. The third row edits the stored maximum Z
 * position. All lengths are stored in millimetres and shown in the user's current length unit
 * through LengthUnitHelper. A one-second timer started on Load and stopped on Disposed keeps the
 * current-height display refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Calibration
{
	public class CalibrationControl_ZAxis : UserControl
	{
		/// <summary>
		/// Drives the periodic refresh of the current-height display. It is created lazily by the
		/// Timer property.
		/// </summary>
		private TimerIgnoreRunTime _timer;

		private Label _maxPos_Label;
		private NumericUpDown _maxPos_Control;
		private Button _button_MaxPos_Set;

		private Label _calibrationPos_Label;
		private NumericUpDown _actualPos_Control;
		private Button _calibration_Button;

		private Label _currentPos_Label;
		private NumericUpDown _currentPos_Control;

		private System.ComponentModel.IContainer components;

		#region constructed method

		public CalibrationControl_ZAxis()
		{
			InitializeComponent();
			Initialize();
		}

		#endregion

		#region Property/Variable - Public/Internal

		private void Initialize()
		{
			Load += CalibrationControl_ZAxis_Load;
			this.Disposed += CalibrationControl_ZAxis_Disposed;

			Initialize_Layout();
		}

		/// <summary>
		/// Stops the refresh when the control is disposed, so the timer no longer queues updates
		/// against a disposed control.
		/// </summary>
		void CalibrationControl_ZAxis_Disposed(object sender, EventArgs e)
		{
			Timer.Stop();
		}

		/// <summary>
		/// Starts the refresh only once the control has loaded, so the first update targets a
		/// control that already exists on screen.
		/// </summary>
		void CalibrationControl_ZAxis_Load(object sender, EventArgs e)
		{
			Timer.Start();
		}

		/// <summary>
		/// Fires every 1000 ms and repeats, because AutoReset is true. The Elapsed handler is
		/// attached once, when the timer is first created.
		/// </summary>
		public TimerIgnoreRunTime Timer
		{
			get
			{
				if (_timer == null)
				{
					_timer = new TimerIgnoreRunTime();
					_timer.Interval_Milliseconds = 1000;
					_timer.Elapsed += _timer_Elapsed;
					_timer.AutoReset = true;
				}

				return _timer;
			}
		}

		/// <summary>
		/// Elapsed carries System.Timers event args, so the refresh is not run directly in the
		/// handler. It is wrapped in a MethodInvoker and queued through
		/// StaticHelper.BeginInvoke_Custom on this control.
		/// </summary>
		void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// 對畫面作 refresh 
			MethodInvoker methodInvoker = new MethodInvoker(() =>
			{
				Update_ZMotorPos_2_UI();
			});

			StaticHelper.BeginInvoke_Custom(this, methodInvoker);
		}

		#endregion

		#region method

		/// <summary>
		/// Uses a three-column grid with 4-pixel spacing and 8-pixel margins, and controls fill it
		/// in the order they are added. In row one, the current-height label is followed by its
		/// display, which spans the remaining two columns. Row two holds the calibration label, the
		/// actual-height input and OK. Row three holds the maximum label, the maximum input and
		/// Set.
		/// </summary>
		private void Initialize_Layout()
		{
			const int columnCount = 3;
			var layout = new GridLayout(this, columnCount);
			layout.SetSpacing(2 * 2, 2 * 2);
			layout.SetMargins(4 * 2, 4 * 2, 4 * 2, 4 * 2);

			var gridData = new GridData(CurrentPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;
			gridData = new GridData(CurrentPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,
				false, false, columnCount - 1, 1);
			gridData.Layout = layout;

			gridData = new GridData(CalibrationPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;
			gridData = new GridData(ActualPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;
			gridData = new GridData(Calibration_Button, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
			gridData.Layout = layout;

			gridData = new GridData(MaxPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;
			gridData = new GridData(MaxPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;
			gridData = new GridData(Button_MaxPos_Set, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
			gridData.Layout = layout;

			Size = layout.PreferredContainerSize;
		}

		private Label MaxPos_Label
		{
			get
			{
				if (_maxPos_Label == null)
				{
					_maxPos_Label = new Label();
					var strings = new List<string>();
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_MaxLength));
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_Symbol_Colon));
					_maxPos_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strings));
					GlobalOption.Instance.SetFont_AdjustControlSize(_maxPos_Label);
				}

				return _maxPos_Label;
			}
		}

		/// <summary>
		/// Accepts 0 up to int.MaxValue with two decimals. It is pre-filled once, when created,
		/// with the stored maximum in millimetres converted to the current unit; later changes to
		/// the stored value are not re-read.
		/// </summary>
		private NumericUpDown MaxPos_Control
		{
			get
			{
				if (_maxPos_Control == null)
				{
					_maxPos_Control = new NumericUpDown();
					_maxPos_Control.TextAlign = HorizontalAlignment.Center;
					_maxPos_Control.Minimum = 0;
					_maxPos_Control.Maximum = int.MaxValue;
					_maxPos_Control.DecimalPlaces = 2;
					GlobalOption.Instance.SetFont_AdjustControlSize(_maxPos_Control);

					// value
					float valueMillimeter = GlobalConfigDLL.ZAxisParam_MaximumPos_mm_Get();
					float valueCurrentUnit = LengthUnitHelper.Millimeter_2_CurrentUnitValue(valueMillimeter);
					StaticHelper.NumericUpDown_SetValue(_maxPos_Control, (decimal)valueCurrentUnit);
				}

				return _maxPos_Control;
			}
		}

		public Button Button_MaxPos_Set
		{
			get
			{
				if (_button_MaxPos_Set == null)
				{
					_button_MaxPos_Set = new Button();
					_button_MaxPos_Set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set);
					GlobalOption.Instance.SetFont_AdjustControlSize(_button_MaxPos_Set);
					_button_MaxPos_Set.Click += _button_MaxPos_Set_Click;
				}

				return _button_MaxPos_Set;
			}
		}

		/// <summary>
		/// Converts the entered value back from the current unit to millimetres before storing it,
		/// because the configuration keeps the maximum position in millimetres.
		/// </summary>
		void _button_MaxPos_Set_Click(object sender, EventArgs e)
		{
			float valueMillimeter = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)MaxPos_Control.Value);
			GlobalConfigDLL.ZAxisParam_MaximumPos_mm_Set(valueMillimeter);
		}

		private Label CalibrationPos_Label
		{
			get
			{
				if (_calibrationPos_Label == null)
				{
					_calibrationPos_Label = new Label();
					var strings = new List<string>();
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_CalibrationLength_Height));
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_Symbol_Colon));
					_calibrationPos_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strings));
					GlobalOption.Instance.SetFont_AdjustControlSize(_calibrationPos_Label);
				}

				return _calibrationPos_Label;
			}
		}

		private NumericUpDown ActualPos_Control
		{
			get
			{
				if (_actualPos_Control == null)
				{
					_actualPos_Control = new NumericUpDown();
					_actualPos_Control.TextAlign = HorizontalAlignment.Center;
					_actualPos_Control.Minimum = 0;
					_actualPos_Control.Maximum = int.MaxValue;
					_actualPos_Control.DecimalPlaces = 2;
					GlobalOption.Instance.SetFont_AdjustControlSize(_actualPos_Control);
				}

				return _actualPos_Control;
			}
		}

		private Button Calibration_Button
		{
			get
			{
				if (_calibration_Button == null)
				{
					_calibration_Button = new Button();
					_calibration_Button.Click += _calibration_Button_Click;
					_calibration_Button.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
					GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_Button);
				}

				return _calibration_Button;
			}
		}

		/// <summary>
		/// The user enters the actual measured height in the current unit. It is converted to
		/// millimetres before the resolution is recalculated.
		/// </summary>
		void _calibration_Button_Click(object sender, EventArgs e)
		{
			float valueMillimeter = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)ActualPos_Control.Value);
			UpdateZResolution_ByCurrentValue(valueMillimeter);
		}

		/// <summary>
		/// 设置校正值
		/// </summary>
		/// <param name="currentPos_mm"></param>
		private void UpdateZResolution_ByCurrentValue(float currentPos_mm)
		{
			// Reads the motor's pulse count at its current position; this count is paired with the
			// height the user measured.
			int zAxis_Pulse = Command_CommonDLL.MotorPosition_Z_Pulse_Get();

			float zAxis_Inch = currentPos_mm;
			// Any measurement under 1 mm is rejected with a failure message and nothing is stored.
			// This also keeps the division below away from zero.
			if (zAxis_Inch < 1)
			{
				StaticHelper_Pcs.MessageBox_Failure_UIThread(this);
				return;
			}

			// Dividing the millimetre value by 25.4 gives inches, and the pulse count divided by
			// those inches gives pulses per inch, truncated to an integer. For example, 10000
			// pulses at 50.8 mm is 2 inches, so 5000 is stored.
			GlobalConfigDLL.ZAxisParam_PulsePerInch_Z_Set((int)(zAxis_Pulse / (zAxis_Inch / 25.4f)));
		}

		private Label CurrentPos_Label
		{
			get
			{
				if (_currentPos_Label == null)
				{
					_currentPos_Label = new Label();
					var strings = new List<string>();
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_CurrentLength_Height));
					strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_Symbol_Colon));
					_currentPos_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strings));
					GlobalOption.Instance.SetFont_AdjustControlSize(_currentPos_Label);
				}

				return _currentPos_Label;
			}
		}

		/// <summary>
		/// Disabled so it serves only as a display; its value is set by the timer-driven refresh.
		/// </summary>
		private NumericUpDown CurrentPos_Control
		{
			get
			{
				if (_currentPos_Control == null)
				{
					_currentPos_Control = new NumericUpDown();
					_currentPos_Control.Enabled = false;
					_currentPos_Control.TextAlign = HorizontalAlignment.Center;
					_currentPos_Control.Minimum = 0;
					_currentPos_Control.Maximum = int.MaxValue;
					_currentPos_Control.DecimalPlaces = 2;
					GlobalOption.Instance.SetFont_AdjustControlSize(_currentPos_Control);
				}

				return _currentPos_Control;
			}
		}

		/// <summary>
		/// 依电机位置刷新 UI Control
		/// </summary>
		private void Update_ZMotorPos_2_UI()
		{
			int zAxis_Pulse = Command_CommonDLL.MotorPosition_Z_Pulse_Get();
			int PulsePerInch_Z = GlobalConfigDLL.ZAxisParam_PulsePerInch_Z_Get();
			// Skips the refresh while the stored resolution is zero, which would otherwise make
			// the conversion below divide by zero.
			if (PulsePerInch_Z == 0)
			{
				return;
			}
			// Pulses divided by pulses per inch gives inches, and multiplying by 25.4 gives
			// millimetres. For example, 5000 pulses at 5000 per inch is 1 inch, which is 25.4 mm.
			// The result is then converted to the current display unit.
			float currentUnitValue = LengthUnitHelper.Millimeter_2_CurrentUnitValue((float)zAxis_Pulse / (float)PulsePerInch_Z * 25.4f);

			StaticHelper.NumericUpDown_SetValue(CurrentPos_Control, (decimal)currentUnitValue);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
