/*
 * Provides the basic step calibration panel, where the user fixes the step percent and applies a
 * step correction that rescales the engine's base-step pulse count. On load, the panel reads the
 * base-step parameters and shows them as a read-only pulse-per-inch value. The Apply,
 * Apply-and-print and Print buttons all go through Apply. Apply checks the head nozzle count,
 * writes the corrected pulse back through GlobalConfigDLL and then rereads it, which also resets
 * the correction to zero. The step percent is separate: each change is written straight to the
 * common step configuration.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Common.UI.Layout;

using System.Reflection;

namespace Pelvilia.Pcs.UI.Calibration
{
	public class CalibrationControl_Step_Basic : UserControl
	{
		/// <summary>
		/// Created lazily by the log property, not in the constructor.
		/// </summary>
		ILog _log;
		Label _stepPercent_Label;
		NumericUpDown _stepPercent_Control;
		Label _pulsePerInch_Label;
		NumericUpDown _pulsePerInch_Control;
		Label _correctStep_Label;
		NumericUpDown _correctStep_Control;
		CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;
		IContainer components;

		ILog log
		{
		    get
		    {
		        if (_log == null)
		        {
		            // The logger is named after the declaring type found by reflection, so every
		            // instance shares the same logger name.
		            string strLog = MethodBase.GetCurrentMethod().DeclaringType.ToString();
		            _log = LogManager.GetLogger(strLog);
		        }
                return _log; 
		    }
		}

		/// <summary>
		/// 基础步进
		/// 通过确定基础步进的百分比、每inch脉冲、微调步数来确定每inch脉冲的数值，最后设置到媒质里。
		/// </summary>
		public CalibrationControl_Step_Basic()
		{
			InitializeComponent();

			// Initialize runs after InitializeComponent, so the Load handler and the grid are set
			// up on a control whose container already exists.
			Initialize();
		}

		void Initialize()
		{
			Load += CalibrationControl_Step_Base_Load;
			Initialize_Layout();
		}

		void CalibrationControl_Step_Base_Load(object sender, System.EventArgs e)
		{
			// Engine values are read at Load rather than in the constructor, so the display
			// matches the engine each time the control is first shown.
			Update_DpEng_2_UIControlValue();
		}

		void Initialize_Layout()
		{
			// Two columns, so each label and its value control share one row; the order of the
			// GridData calls below sets the row order.
			GridLayout gridLayout1 = new GridLayout(this, 2);
			gridLayout1.SetSpacing(4, 4);

			new GridData(this.StepPercent_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;
			new GridData(this.StepPercent_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;

			new GridData(this.PulsePerInch_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;
			new GridData(this.PulsePerInch_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;

			new GridData(this.CorrectStep_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;
			new GridData(this.CorrectStep_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout1;

			// Spans both columns (2, 1) so the button panel sits centered under the three rows.
			new GridData(this.CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false, 2, 1).Layout = gridLayout1;

			// Sizes the control to fit the grid, which needs every child created and registered
			// first.
			this.Size = gridLayout1.PreferredContainerSize;
		}
		
        public Label StepPercent_Label
        {
            get
            {
                if (_stepPercent_Label == null)
                {
                    _stepPercent_Label = new Label();
                    _stepPercent_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Global_Sort)
                        + "("
                        + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Percent)
                        + ")";
                    // Label text is built from localized resources, so the font adjustment must
                    // come after the text is set.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepPercent_Label);
                }
                return _stepPercent_Label;
            }
        }

        public NumericUpDown StepPercent_Control
        {
            get
            {
                if (_stepPercent_Control == null)
                {
                    _stepPercent_Control = new NumericUpDown();
                    _stepPercent_Control.TextAlign = HorizontalAlignment.Center;
                     // The allowed step percent is a whole number from 10 to 100.
                     _stepPercent_Control.Minimum = 10;
                     _stepPercent_Control.Maximum = 100;
                     _stepPercent_Control.DecimalPlaces = 0;
                     GlobalOption.Instance.SetFont_AdjustControlSize(_stepPercent_Control);
                     // The stored value is loaded before ValueChanged is hooked up, so filling in
                     // the initial value does not write it straight back to the config.
                     StaticHelper.NumericUpDown_SetValue(_stepPercent_Control, GlobalConfigDLL.CaliConfig_Step_Common_Get().basicStep_percent);
                     _stepPercent_Control.ValueChanged += _stepPercent_Control_ValueChanged;
                }
                return _stepPercent_Control;
            }
        }

        /// <summary>
        /// Writes the new percent at once by reading the whole common step struct, changing one
        /// field and setting it back by ref, without waiting for Apply.
        /// </summary>
        void _stepPercent_Control_ValueChanged(object sender, System.EventArgs e)
        {
        	int sampleValue = (int)StepPercent_Control.Value;
        	SStepConfig_CommonParam sp = GlobalConfigDLL.CaliConfig_Step_Common_Get();
        	sp.basicStep_percent = sampleValue;
        	GlobalConfigDLL.CaliConfig_Step_Common_Set(ref sp);
        }

		/// <summary>
		/// 从引擎获取数据设置到控件上
		/// </summary>
		bool Update_DpEng_2_UIControlValue()
		{
			SSingleStepParam temp = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();

			// Pulses per inch equals pulse divided by (headNozzle / Y resolution). For example,
			// pulse 1000, headNozzle 100 and resolution 200 give 1000 / 0.5 = 2000. The result is
			// cut to an int.
			int pulsePerInch = (int)(temp.pulse /((float)temp.headNozzle / (float)GlobalConfigDLL.CartInfo_HeadResolution_Y_Get()));

			this.PulsePerInch_Control.Value = pulsePerInch;
			// Each read clears the correction, so a correction applies once and is not added again
			// on the next Apply.
			this.CorrectStep_Control.Value = 0;
			// Always returns true; the false branch in Apply is never taken by this method.
			return true;
		}

		/// <summary>
		/// 根据控件上的数据更新引擎信息。按确定按钮时触发。
		/// </summary>
		bool Update_UIControlValue_2_DpEng()
		{
			GlobalConfigDLL.CaliConfig_Step_Common_Get();

			SSingleStepParam temp = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();

			// The effective nozzle span counts the fine correction in tenths. For example,
			// headNozzle 100 with correctDetailNozzle 5 gives 100.5.
			double original = temp.headNozzle + temp.correctDetailNozzle / 10.0f;
			double perInch = temp.pulse / original * GlobalConfigDLL.CaliConfig_Step_BaseStepHeadNozzleCount_Current();
			// Adds the user's correction, which may be fractional or negative, to the current
			// nozzle count.
			double after = GlobalConfigDLL.CaliConfig_Step_BaseStepHeadNozzleCount_Current() + (float)(float)CorrectStep_Control.Value;
			double perMinkQ100DPI = perInch / after;

			// Traced example: pulse 1000, headNozzle 100, correctDetailNozzle 0, current count
			// 100, correction 2. Original is 100, perInch is 1000, after is 102, the per-nozzle
			// value is about 9.804, and the new pulse is 980.
			temp.pulse = (int)(perMinkQ100DPI * temp.headNozzle);
			// A correction that drives the result to zero or below is rejected by throwing, and
			// nothing is written to the engine.
			if (temp.pulse <= 0)
			{
				throw new CustomApplicationException("Input value is incorrect.");
			}
			// The fine correction is folded into the new pulse, so it is cleared to avoid counting
			// it twice.
			temp.correctDetailNozzle = 0;

			if (GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Set(ref temp) == false)
			{
				log.Error("GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Set");
				return false;
			}

			return true;
		}

        public Label PulsePerInch_Label
        {
            get
            {
                if (_pulsePerInch_Label == null)
                {
                	List<string> temp = new List<string>();
                	temp.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Configuration_UnitMeasurement));
                	temp.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Inch));
                	
                    _pulsePerInch_Label = new Label();
                    _pulsePerInch_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Configuration_SetDPI)
                    	+ "(" + LanguageResource.StringConnect(temp) + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_pulsePerInch_Label);
                }
                return _pulsePerInch_Label;
            }
        }


        public NumericUpDown PulsePerInch_Control
        {
            get
            {
                if (_pulsePerInch_Control == null)
                {
                    _pulsePerInch_Control = new NumericUpDown();
                    _pulsePerInch_Control.TextAlign = HorizontalAlignment.Center;
                     _pulsePerInch_Control.DecimalPlaces = 0;
                     _pulsePerInch_Control.Minimum = 0;
                     _pulsePerInch_Control.Maximum = int.MaxValue;
                     // Disabled because it only shows the derived value. It is set in code, and
                     // the upper bound is int.MaxValue so any computed value fits.
                     _pulsePerInch_Control.Enabled = false;
                }
                return _pulsePerInch_Control;
            }
        }

        public Label CorrectStep_Label
        {
            get
            {
                if (_correctStep_Label == null)
                {
                	List<string> temp = new List<string>();
                	temp.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add));
                	temp.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Global_ConfigValue));
                	
                    _correctStep_Label = new Label();
                    _correctStep_Label.Text = LanguageResource.StringConnect(temp)
                        + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step) + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_correctStep_Label);
                }
                return _correctStep_Label;
            }
        }

        public NumericUpDown CorrectStep_Control
        {
            get
            {
                if (_correctStep_Control == null)
                {
                    _correctStep_Control = new NumericUpDown();
                    _correctStep_Control.TextAlign = HorizontalAlignment.Center;
                     _correctStep_Control.Minimum = int.MinValue;
                     _correctStep_Control.Maximum = int.MaxValue;
                     // Two decimal places let the correction be a fraction of a step. It has no
                     // practical range limit, and the pulse check in Update_UIControlValue_2_DpEng
                     // is what rejects bad results.
                     _correctStep_Control.DecimalPlaces = 2;
                }
                return _correctStep_Control;
            }
        }

		public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
		{
		   get
		   {
		   		if (_calibrationApplyPrintButtonControl == null)
		   		{
		   			_calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);
		   			// The handlers are attached once, when the lazily created button panel is
		   			// first built.
		   			_calibrationApplyPrintButtonControl.Button_Apply.Click += Button_Apply_Click;
		   			_calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += Button_ApplyPrint_Click;
		   			_calibrationApplyPrintButtonControl.Button_Print.Click += Button_Print_Click;
		   		}
		   		return _calibrationApplyPrintButtonControl;
		   }
		}

		/// <summary>
		/// Does the same as Apply-and-print: it applies the current values first and prints only if
		/// Apply does not throw.
		/// </summary>
		void Button_Print_Click(object sender, System.EventArgs e)
		{
			try
			{
				Apply();
				Print();
			}
			catch (CustomApplicationException exp)
			{
				log.Error(exp);
				MessageBox.Show(this, exp.Message, "Tip");
			}
		}

		void Button_ApplyPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				Apply();
				Print();
			}
			catch (CustomApplicationException exp)
			{
				log.Error(exp);
				MessageBox.Show(this, exp.Message, "Tip");
			}
		}

		void Print()
		{
			// Queues the basic step calibration pattern, so the user can judge the values just
			// written.
			PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Step_Basic);
		}

		void Button_Apply_Click(object sender, System.EventArgs e)
		{
			try
			{
				Apply();
			}
			catch (CustomApplicationException exp)
			{
				log.Error(exp);
				MessageBox.Show(this, exp.Message, "Tip");
			}
		}

		void Apply()
		{
			// Apply requires the base-step head nozzle count to be at its maximum. Otherwise it
			// throws a localized message built from three resource strings, and nothing is
			// changed.
			if (GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get().headNozzle != GlobalConfigDLL.CaliConfig_Step_BaseStepHeadNozzleCount_Max())
			{
				throw new CustomApplicationException(LanguageResource.StringConnect(new List<string>(){
					FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Global_PrintWidthBasicSetting),
					FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add),
					FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Global_MaximumDot)
				}));
			}

			// A false result here is only logged and Apply returns normally, so a Print that
			// follows still runs.
			if (Update_UIControlValue_2_DpEng() == false)
			{
				log.Error("error");
				return;
			}

			// Rereads the engine so the pulse-per-inch display shows the value just written and
			// the correction field goes back to zero.
			if (Update_DpEng_2_UIControlValue() == false)
			{
				log.Error("error");
				return;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// Disposes the designer container; the lazily created child controls are not
				// disposed here.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
