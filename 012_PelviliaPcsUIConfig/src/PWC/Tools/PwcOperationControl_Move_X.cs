/*
 * A labelled numeric box for an X move distance, entered in the user's current length unit and
 * stored as a pixel count. The getter converts the value to millimeters, divides by 25.4 to get
 * inches and multiplies by the X printer resolution from GlobalConfigDLL before truncating to int.
 * The setter runs the same steps in reverse. The label and the box are created lazily and laid out
 * side by side in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	public class PwcOperationControl_Move_X : UserControl
	{
		#region 变量

		/// <summary>
		/// Static, so all instances share one logger, named after this class by the getter below.
		/// </summary>
		static ILog _log;

		Label _moveDistance_Label;
		NumericUpDown _moveDistance_Control;

		#endregion 变量

		#region 构造 & 析构

		public PwcOperationControl_Move_X()
		{
			InitializeComponent();
			this.Initialize();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 日志属性
		/// </summary>
		private static ILog log
		{ 
			get 
			{
				if (_log == null)
				{					
					string typeString = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(typeString);
				}
				return _log;
			} 
		}

		/// <summary>
		/// MoveDistance_Label
		/// </summary>
		public Label MoveDistance_Label
		{
			get
			{
				if (_moveDistance_Label == null)
				{
					_moveDistance_Label = new Label();
					// The label appends the current unit's abbreviation, matching the unit the
					// value is edited in.
					_moveDistance_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Distance));
					GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Label);
				}
				return _moveDistance_Label;
			}
		}

		/// <summary>
		/// MoveDistance_Control
		/// </summary>
		public NumericUpDown MoveDistance_Control
		{
			get
			{
				if (_moveDistance_Control == null)
				{
					_moveDistance_Control = new NumericUpDown();
					_moveDistance_Control.TextAlign = HorizontalAlignment.Center;
					_moveDistance_Control.Minimum = Int32.MinValue;
					_moveDistance_Control.Maximum = Int32.MaxValue;
					// Two decimals, because distances in a length unit are fractional.
					_moveDistance_Control.DecimalPlaces = 2;

					GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Control);
				}
				return _moveDistance_Control;
			}
		}

		/// <summary>
		/// X移动参数
		/// </summary>
		public SPWCMove_X_Param PWCMove_X_Param
		{
			get
			{
				SPWCMove_X_Param data = new SPWCMove_X_Param();

				// The value is converted from the current display unit to millimeters before the
				// pixel conversion.
				float valueMil = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)(this.MoveDistance_Control.Value));
				// Example with millimeters as the current unit and a resolution of 600: 10.00 →
				// 10/25.4×600 = 236.2 → truncated to 236 pixels.
				data.distance_pixel = (int)((valueMil / 25.4f) * GlobalConfigDLL.XPrinterResolution_Max_Get());
				return data;
			}
			set
			{
				// The inverse: pixels / resolution × 25.4 gives millimeters, which are then
				// converted to the current unit. For the example above, 236/600×25.4 ≈ 9.99, so a
				// round trip can lose up to a pixel to truncation.
				float value1 = LengthUnitHelper.Millimeter_2_CurrentUnitValue((float)value.distance_pixel / (float)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f);
				StaticHelper.NumericUpDown_SetValue(this.MoveDistance_Control, (decimal)value1);
			}
		}

		#endregion

		#region 初始化

		/// <summary>
		/// 所有的初始化
		/// </summary>
		private void Initialize()
		{
			//字体
			this.Font = GlobalOption.Instance.Font;

			this.Initialize_Layout();
		}

		#region Layout

		/// <summary>
		/// Layout初始化
		/// </summary>
		private void Initialize_Layout()
		{
			GridLayout mainLayout = new GridLayout(this, 2);
			mainLayout.SetSpacing(4, 4);

            GridData MoveDistance_Label_GridData = new GridData(this.MoveDistance_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MoveDistance_Label_GridData.Layout = mainLayout;

            GridData MoveDistance_Control_GridData = new GridData(this.MoveDistance_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MoveDistance_Control_GridData.Layout = mainLayout;

			this.Size = mainLayout.PreferredContainerSize;
		}







		#endregion



		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
