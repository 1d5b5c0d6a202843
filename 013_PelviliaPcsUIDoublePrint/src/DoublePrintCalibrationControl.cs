/*
 * A user control for double-print calibration settings. Its constructor builds a two-column grid
 * holding a mode group box, a width label and number field, and a print button. Each control is
 * created lazily by its property the first time the layout reads it. The width field starts with
 * PatternWidth from the calibration object that DoublePrintCalibration_Serialize.Instance_Create()
 * returns, and writes every edit back to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Calibration;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.DoublePrint
{
	public class DoublePrintCalibrationControl : UserControl
	{
		private ILog _log;
		private Button _button_Print;
		private Label _width_Label;
		private NumericUpDown _width_Control;
		private Control _modeControl;
		private RadioButton _radioButton_Positive;
		private RadioButton _radioButton_Negative;

		/// <summary>
		///必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first. It sets AutoScaleMode to Font, which Initialize then
		/// overrides before the layout is built.
		/// </summary>
		public DoublePrintCalibrationControl() {
			//この呼び出しは Windows フォーム デザイナで必要です。
			InitializeComponent();

			Initialize();
			
		}

		/// <summary>
		/// The logger is made on first read and cached. Its name is this class's type name, taken
		/// by reflection from the getter.
		/// </summary>
		private ILog log {
			get {
				if(_log==null) {
					String loggerName=System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log=LogManager.GetLogger(loggerName);
				}
				return(_log);
			}
		}

		private void Initialize() {

			// This turns off the font scaling set in InitializeComponent, so the control's size
			// comes only from the grid layout computed below.
			this.AutoScaleMode=AutoScaleMode.None;
			this.Font=GlobalOption.Instance.Font;

			Initialize_Layout();
		}

		private void Initialize_Layout() {

			// GridData entries are attached in this order. The 2,1 arguments give the mode box and
			// the print button a span that matches the grid's two columns.
			GridLayout gridLayout=new GridLayout(this,2);
			gridLayout.SetSpacing(4,4);

			new GridData(ModeControl,GridLayoutHAlignment.Left,GridLayoutVAlignment.Center,false,false,2,1).Layout=gridLayout;

			new GridData(Width_Label,GridLayoutHAlignment.Left,GridLayoutVAlignment.Center).Layout=gridLayout;
			new GridData(Width_Control,GridLayoutHAlignment.Left,GridLayoutVAlignment.Center).Layout=gridLayout;
			new GridData(Button_Print,GridLayoutHAlignment.Right,GridLayoutVAlignment.Center,false,false,2,1).Layout=gridLayout;

			// This must come after every GridData line, because the preferred size covers only the
			// cells already added.
			this.Size=gridLayout.PreferredContainerSize;
		}

		public Button Button_Print {
			get {
				// The button is built once, so the Click handler is attached only once however
				// often the property is read.
				if(_button_Print==null) {
					_button_Print=new Button();
					_button_Print.Click+=new EventHandler(_button_Print_Click);

					_button_Print.Text=FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);

					GlobalOption.Instance.SetFont_AdjustControlSize(_button_Print);

				}
				return(_button_Print);
			}
		}

		void _button_Print_Click(object sender,EventArgs e) {
		}

		public Label Width_Label {
			get {
				if(_width_Label==null) {
					_width_Label=new Label();
					// The localized width caption gets the current length unit's abbreviation
					// added to it.
					_width_Label.Text=LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width));

					GlobalOption.Instance.SetFont_AdjustControlSize(_width_Label);
				}
				return(_width_Label);
			}
		}

		public NumericUpDown Width_Control {
			get {
				if(_width_Control==null) {
					_width_Control=new NumericUpDown();
					// The accepted range is 0 to 9999, shown with two decimals.
					_width_Control.Minimum=Decimal.Zero;
					_width_Control.Maximum=new Decimal(9999);
					_width_Control.DecimalPlaces=2;

					GlobalOption.Instance.SetFont_AdjustControlSize(_width_Control);

					//実際の値をセットする
					StaticHelper.NumericUpDown_SetValue(_width_Control,(Decimal)DoublePrintCalibration_Serialize.Instance_Create().PatternWidth);

					// The handler is attached after the stored value is loaded, so that load does
					// not write the same value back.
					_width_Control.ValueChanged+=new EventHandler(_width_Control_ValueChanged);
				}
				return(_width_Control);
			}
		}

		/// <summary>
		/// Each change is converted from decimal to double and stored straight away. For example,
		/// 12.50 is stored as 12.5.
		/// </summary>
		void _width_Control_ValueChanged(object sender,EventArgs e) {

			//現在の値を更新
			DoublePrintCalibration_Serialize.Instance_Create().PatternWidth=(Double)Width_Control.Value;
		}

		public Control ModeControl {
			get {

				// The group box gets its own one-column grid, so the two radio buttons stack
				// vertically and the box is sized to fit them.
				if(_modeControl==null) {

					_modeControl=new GroupBox();
					_modeControl.Font=GlobalOption.Instance.Font;
					_modeControl.Text=FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mode);

					GridLayout layout=new GridLayout(_modeControl,1);
					new GridData(RadioButton_Positive).Layout=layout;
					new GridData(RadioButton_Negative).Layout=layout;

					_modeControl.Size=layout.PreferredContainerSize;
				}

				return(_modeControl);
			}
		}

		public RadioButton RadioButton_Positive {
			get {
				// This returns the field as it stands; unlike the other properties, this getter
				// creates nothing.
				return(_radioButton_Positive);
			}
		}

		void _radioButton_Positive_CheckedChanged(object sender,EventArgs e) {

		}

		public RadioButton RadioButton_Negative {
			get {
				return(_radioButton_Negative);
			}
		}

		void _radioButton_Negative_CheckedChanged(object sender,EventArgs e) {

		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The designer container is disposed only on an explicit Dispose, not from the
			// finalizer path.
			if(disposing) {
				if(components!=null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			components=new System.ComponentModel.Container();
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
