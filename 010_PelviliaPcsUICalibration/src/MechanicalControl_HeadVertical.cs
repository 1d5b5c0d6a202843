/*
 * A calibration panel for the head-vertical mechanical pattern. Each child control is created
 * lazily the first time its property is read. On creation, the control loads its starting value
 * from the image config that GlobalConfigDLL returns, then attaches its change handler.
 * Initialize_Layout reads the label/control properties in grid order, so those controls are built
 * and filled while the constructor runs. Each value change reads the SHeadVertical_Image struct,
 * changes one field and writes it back. Line width and loop count changes then re-read the job
 * width from DataProcessPatternDLL and refresh the read-only width field. The print button queues
 * the head-vertical pattern, which uses whatever settings have already been saved.
 */
#region using

using log4net;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

#endregion

namespace Pelvilia.Pcs.UI.Calibration {
	public class MechanicalControl_HeadVertical : UserControl {
		private ILog _log;

		#region constructor/destructor

		/// <summary>
		/// InitializeComponent runs first and sets AutoScaleMode to Font. Initialize then overrides
		/// it with None, applies the global font and builds the layout. By the end of the
		/// constructor, every control placed in the grid exists and shows its stored value.
		/// </summary>
		public MechanicalControl_HeadVertical() {
			InitializeComponent();

			this.Initialize();
		}

		/// <summary>
		/// The logger is created on first use. GetCurrentMethod here is this getter, so
		/// DeclaringType is this class, and the logger name is its full type name.
		/// </summary>
		private ILog log {
			get {
				if (this._log == null) {
					string loggerName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					this._log = LogManager.GetLogger(loggerName);
				}

				return this._log;
			}
		}

		/// <summary>
		/// 初始化外观、事件、数据
		/// </summary>
		private void Initialize() {
			#region 事件

			this.Load += MechanicalControl_HeadVertical_Load;
			this.Disposed += MechanicalControl_HeadVertical_Disposed;

			
			#endregion

			#region 外观

			// With AutoScaleMode None, WinForms does not rescale children when the font set next
			// changes. The Size that Initialize_Layout fixes therefore stays as computed.
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = GlobalOption.Instance.Font;

			// Runs after the font is set. Reading each control property inside it is what creates
			// that control, loads its value and hooks its handler.
			this.Initialize_Layout();
			#endregion

			#region 数据

			#endregion
		}

		private void MechanicalControl_HeadVertical_Load(Object sender, EventArgs e) {

		}

		private void MechanicalControl_HeadVertical_Disposed(Object sender, EventArgs e) {

		}


		#endregion

		#region methods
		private void Initialize_Layout() {
			// A two-column grid with no outer margin and 4-pixel gaps. Each label is attached
			// right before its control, so every pair forms one row.
			GridLayout gl = new GridLayout(this, 2);
			gl.SetMargins(0, 0, 0, 0);
			gl.SetSpacing(4, 4);

			new GridData(OverlapPercent_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };
			new GridData(OverlapPercent_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };


			new GridData(LineWidth_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };
			new GridData(LineWidth_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };

			new GridData(LoopCount_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };
			new GridData(LoopCount_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };

			new GridData(ImageWidth_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };
			new GridData(ImageWidth_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = gl };

			// The button spans both columns (2 by 1) and is centred below the four label/control
			// rows.
			new GridData(CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = gl };

			

			// Must come after every GridData is attached, since the preferred size is measured
			// from the cells placed so far.
			this.Size = gl.PreferredContainerSize;
		}
		#endregion

		/// <summary>
		/// The Click hook is added only inside the null check, so repeated reads of this property
		/// never attach a second handler.
		/// </summary>
		public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl {
			get {
				if (this._calibrationApplyPrintButtonControl == null) {
					this._calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(false, true, false);
					this._calibrationApplyPrintButtonControl.Button_Print.Click += this._button_Print_Click; ;
				}
				return this._calibrationApplyPrintButtonControl;
			}
		}
		private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;

		/// <summary>
		/// Values are written to the config as soon as each field changes, so this print uses the
		/// settings currently shown.
		/// </summary>
		private void _button_Print_Click(Object sender, EventArgs e) {
			PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_HeadVertical);
		}

		#region XResolution Label & Control

		public Label XResolution_Label {
			get {
				if (this._xResolution_Label == null) {
					this._xResolution_Label = new Label();
					this._xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(X)";
					GlobalOption.Instance.SetFont_AdjustControlSize(this._xResolution_Label);
				}
				return this._xResolution_Label;
			}
		}
		private Label _xResolution_Label;

		/// <summary>
		/// Items come from the supported job resolution list, and the initial selection is the
		/// minimum printer resolution. The handler is attached only after that selection, so
		/// building the list does not push a value into the calibration pattern config.
		/// </summary>
		private ComboBoxEx XResolution_Control {
			get {
				if (this._xResolution_Control == null) {
					this._xResolution_Control = new ComboBoxEx();
					this._xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;
					foreach (int xResolution in GlobalConfigDLL.XJobResolution_SupportList_Get()) {
						this._xResolution_Control.Items.Add(xResolution);
					}

					this._xResolution_Control.SelectedItem = GlobalConfigDLL.XPrinterResolution_Min_Get();
					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._xResolution_Control);
					#endregion

					#region 事件

					this._xResolution_Control.SelectedValueChanged += this._xResolutionControl_SelectedValueChanged;

					#endregion

					#region 数据

					#endregion
				}
				return this._xResolution_Control;
			}
		}
		private ComboBoxEx _xResolution_Control;

		private void _xResolutionControl_SelectedValueChanged(Object sender, EventArgs e) {
			// Each change forwards the newly selected resolution to the calibration pattern
			// config.
			PrepareParamHelper.XResolution_2_CaliPatternConfig(this.XResolution);
		}

		/// <summary>
		/// Unboxes the selected item. This needs a selected item that is a boxed int, as every item
		/// added above is.
		/// </summary>
		public int XResolution {
			get {
				return (int)this.XResolution_Control.SelectedItem;
			}
		}
		#endregion

		#region 速度
		public Label Speed_Label {
			get {
				if (this._speed_Label == null) {
					this._speed_Label = new Label();
					this._speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_CaliPage_SpeedMode);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._speed_Label);
				}
				return this._speed_Label;
			}
		}
		private Label _speed_Label;

		/// <summary>
		/// Each item pairs an EPrintSpeedMode value with a display string, and the handler reads
		/// the mode back from Value. The starting selection comes from the speedMode in the
		/// horizontal calibration parameters, which are fetched into a fresh struct by ref.
		/// </summary>
		private ComboBoxEx Speed_Control {
			get {
				if (this._speed_Control == null) {
					this._speed_Control = new ComboBoxEx();
					this._speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;
					EPrintSpeedMode pe = EPrintSpeedMode.High;
					pe = EPrintSpeedMode.Middle;
					_speed_Control.Items.Add(new Value_vs_DisplayName(pe, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_CaliPage_HighSpeed)));
					pe = EPrintSpeedMode.Low;
					_speed_Control.Items.Add(new Value_vs_DisplayName(pe, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_CaliPage_HighQuality)));
					pe = EPrintSpeedMode.High;
					_speed_Control.Items.Add(new Value_vs_DisplayName(pe, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_CaliPage_DraftMode)));

					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._speed_Control);

					#endregion 
					#region 数据

					SCaliParam_Horizontal ige = new SCaliParam_Horizontal();
					GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref ige);
					_speed_Control.SelectedItem = new Value_vs_DisplayName(ige.speedMode,"");

					#endregion

					#region 事件

					// Attached after the starting selection is made, so loading the saved mode
					// does not write a speed value back.
					this._speed_Control.SelectedValueChanged += this._speedControl_SelectedValueChanged;

					#endregion
				}
				return this._speed_Control;
			}
		}
		private ComboBoxEx _speed_Control;

		/// <summary>
		/// Turns the chosen mode into a speed value through GlobalConfigDLL, then stores that value
		/// in the calibration pattern config.
		/// </summary>
		private void _speedControl_SelectedValueChanged(Object sender, EventArgs e) {
			PrepareParamHelper.XSpeed_2_CaliPatternConfig(GlobalConfigDLL.
				SpeedValue_Selected_Get((EPrintSpeedMode)(Speed_Control.SelectedItem as Value_vs_DisplayName).Value));
		}
		#endregion

		// H图重叠行数
		#region Overlap Lines Label & Control

		public Label OverlapPercent_Label {
			get {
				if (this._overlapPercent_Label == null) {
					this._overlapPercent_Label = new Label();
					this._overlapPercent_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Overlap) + "(%)";
					GlobalOption.Instance.SetFont_AdjustControlSize(this._overlapPercent_Label);
				}
				return this._overlapPercent_Label;
			}
		}
		private Label _overlapPercent_Label;

		/// <summary>
		/// A whole-number percentage from 0 to 100. The stored overlapPercent is loaded before
		/// ValueChanged is hooked, so loading it does not trigger a write.
		/// </summary>
		public NumericUpDown OverlapPercent_Control {
			get {
				if (this._overlapPercent_Control == null) {
					this._overlapPercent_Control = new NumericUpDown();
					this._overlapPercent_Control.TextAlign = HorizontalAlignment.Center;
					this._overlapPercent_Control.Minimum = 0;
					this._overlapPercent_Control.Maximum = 100;
					this._overlapPercent_Control.DecimalPlaces = 0;
					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._overlapPercent_Control);

					#endregion

					#region 数据

					 StaticHelper.NumericUpDown_SetValue(this._overlapPercent_Control,
						 GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get().overlapPercent);
					#endregion

					#region 事件

					this._overlapPercent_Control.ValueChanged += this._overlapPercent_Control_ValueChanged;
					#endregion
				}
				return this._overlapPercent_Control;
			}
		}
		private NumericUpDown _overlapPercent_Control;

		private void _overlapPercent_Control_ValueChanged(Object sender, EventArgs e) {
			// The struct is fetched fresh, one field is changed, and it is written back by ref.
			// Every other field keeps the value just read, including changes made by the other
			// handlers.
			SHeadVertical_Image mc = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
			mc.overlapPercent = (int)this.OverlapPercent_Control.Value;
			GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set(ref mc);
		}
		#endregion

		// 网线线宽
		#region LineWidth Label & Control

		public Label LineWidth_Label {
			get {
				if (this._lineWidth_Label == null) {
					this._lineWidth_Label = new Label();
					List<String> strList = new List<string>();
					strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Line_Width));
					// The label is the localized line-width text with the current length unit's
					// abbreviation added by LengthUnitHelper.
					this._lineWidth_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strList));
					GlobalOption.Instance.SetFont_AdjustControlSize(this._lineWidth_Label);
				}
				return this._lineWidth_Label;
			}
		}
		private Label _lineWidth_Label;

		/// <summary>
		/// The config stores the width in millimetres, but the field shows it in the current length
		/// unit with two decimals, from 0 to 9999.
		/// </summary>
		public NumericUpDown LineWidth_Control {
			get {
				if (this._lineWidth_Control == null) {
					this._lineWidth_Control = new NumericUpDown();
					this._lineWidth_Control.TextAlign = HorizontalAlignment.Center;
					this._lineWidth_Control.DecimalPlaces = 2;
					this._lineWidth_Control.Minimum = 0;
					this._lineWidth_Control.Maximum = 9999;

					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._lineWidth_Control);

					#endregion 

					#region 数据

					float lineWidth_unit = LengthUnitHelper.Millimeter_2_CurrentUnitValue
						(GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get().lineWidth_mm);
					StaticHelper.NumericUpDown_SetValue(
						this._lineWidth_Control, (decimal)lineWidth_unit);
		
					#endregion

					#region 事件
					this._lineWidth_Control.ValueChanged += this._lineWidth_Control_ValueChanged;
					#endregion
				}
				return this._lineWidth_Control;
			}
		}
		private NumericUpDown _lineWidth_Control;

		private void _lineWidth_Control_ValueChanged(Object sender, EventArgs e) {
			// The value is converted back to millimetres before saving, so the config always holds
			// millimetres whatever unit is shown.
			float lineWidth_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.LineWidth_Control.Value);
			SHeadVertical_Image mc = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
			mc.lineWidth_mm = lineWidth_mm;
			GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set( ref mc);

			
			//更新宽度
			float width_mm =  DataProcessPatternDLL.Mechanical_HeadVertical_JobWidth_mm_Get();
			StaticHelper.NumericUpDown_SetValue(this.ImageWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
		}
		#endregion

		// 列数
		#region Regist Point Label & Control

		public Label LoopCount_Label {
			get {
				if (this._loopCount_Label == null) {
					this._loopCount_Label = new Label();
					this._loopCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Vertical);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._loopCount_Label);
				}
				return this._loopCount_Label;
			}
		}
		private Label _loopCount_Label;

		/// <summary>
		/// At least 1 and at most 9999 whole loops. The stored loopCount is loaded before the
		/// handler is attached.
		/// </summary>
		public NumericUpDown LoopCount_Control {
			get {
				if (this._loopCount_Control == null) {
					this._loopCount_Control = new NumericUpDown();
					this._loopCount_Control.TextAlign = HorizontalAlignment.Center;
					this._loopCount_Control.Minimum = 1;
					this._loopCount_Control.Maximum = 9999;
					this._loopCount_Control.DecimalPlaces = 0;

					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._loopCount_Control);
					#endregion

					#region 数据
					StaticHelper.NumericUpDown_SetValue(
						this._loopCount_Control, GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get().loopCount);

					#endregion

					#region 事件
					// 列数
					this._loopCount_Control.ValueChanged += this._loopCount_Control_ValueChanged;
					#endregion
				}
				return this._loopCount_Control;
			}
		}
		private NumericUpDown _loopCount_Control;
		private void _loopCount_Control_ValueChanged(Object sender, EventArgs e) {
			SHeadVertical_Image mc = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
			mc.loopCount = (int)this.LoopCount_Control.Value;
			GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set( ref mc);

			// Loop count also feeds the computed job width, so the width field is refreshed after
			// the new count is saved.
			float width_mm = DataProcessPatternDLL.Mechanical_HeadVertical_JobWidth_mm_Get();
			StaticHelper.NumericUpDown_SetValue(this.ImageWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
		}
		#endregion

		#region Regist Length Label/Control

		public Label ImageWidth_Label {
			get {
				if (this._imageWidth_Label == null) {
					this._imageWidth_Label = new Label();
					// The text is the localized resource followed by the current unit abbreviation
					// in parentheses.
					this._imageWidth_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Line_Width) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
					GlobalOption.Instance.SetFont_AdjustControlSize(this._imageWidth_Label);
				}
				return this._imageWidth_Label;
			}
		}
		private Label _imageWidth_Label;

		/// <summary>
		/// Display only: the field is disabled and has no handler. It changes only when the line
		/// width or loop count handlers refresh it.
		/// </summary>
		public NumericUpDown ImageWidth_Control {
			get {
				if (this._imageWidth_Control == null) {
					this._imageWidth_Control = new NumericUpDown();
					this._imageWidth_Control.TextAlign= HorizontalAlignment.Center;
					this._imageWidth_Control.Enabled = false;
					// The full Int32 range lets any computed width be shown. Setting a
					// NumericUpDown Value outside Minimum..Maximum throws
					// ArgumentOutOfRangeException.
					this._imageWidth_Control.Minimum = Int32.MinValue;
					this._imageWidth_Control.Maximum = Int32.MaxValue;
					this._imageWidth_Control.DecimalPlaces = 2;

					#region 外观

					GlobalOption.Instance.SetFont_AdjustControlSize(this._imageWidth_Control);
					#endregion 

					#region 数据

					float width_mm = DataProcessPatternDLL.Mechanical_HeadVertical_JobWidth_mm_Get();
					StaticHelper.NumericUpDown_SetValue(this._imageWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
					#endregion 

					#region 事件
					#endregion
				}
				return this._imageWidth_Control;
			}
		}
		private NumericUpDown _imageWidth_Control;
		#endregion // Regist Length Label/Control

		#region designer

		private IContainer components = null;

		/// <summary>
		/// Disposes the components container only on an explicit dispose, then lets the base class
		/// release the control and its children.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container and sets AutoScaleMode to Font. Initialize replaces that setting
		/// with None right after this runs.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion
		
	}
}
