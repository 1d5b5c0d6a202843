/*
 * A two-row editor for a continuous motor move: one combo box picks the motor (X, Y, Z or M5) and
 * the other picks the direction (positive or negative, shown with the localized forward and
 * backward strings). MotorContinueMoveParam copies the two selections into an
 * SMotorContinueMoveParam and writes them back. The labels and combo boxes are created lazily by
 * their properties, and Initialize_Layout touches all of them from the constructor. The motor
 * combo box holds EMotorIdType values directly. The direction combo box holds Value_vs_DisplayName
 * pairs, so reading or writing a direction has to go through the Value wrapper.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	public class PwcOperationControl_MotorContinueMove : UserControl
	{
		#region 变量

		/// <summary>
		/// Static, so every instance of this control shares one logger.
		/// </summary>
		static ILog _log;

		Label _motorId_Label;
		ComboBoxEx _motorId_Control;

		Label _direction_Label;
		ComboBoxEx _direction_Control;

		#endregion 变量

		#region 构造 & 析构

		public PwcOperationControl_MotorContinueMove()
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
					// Inside this static getter, GetCurrentMethod is the getter itself, so the
					// logger is named after this class.
					string typeString = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(typeString);
				}
				return _log;
			} 
		}

		/// <summary>
		/// 电机连续运动参数
		/// </summary>
		public SMotorContinueMoveParam MotorContinueMoveParam
		{
			get 
			{
				SMotorContinueMoveParam data = new SMotorContinueMoveParam();
				// The items are boxed EMotorIdType values, so SelectedItem casts straight back;
				// index 0 is selected at creation, so there is a selection unless the code clears
				// it.
				data.motorId = (EMotorIdType)(this.MotorId_Control.SelectedItem);
				// The direction items are Value_vs_DisplayName pairs, so the enum comes from the
				// pair's Value rather than the item itself.
				data.direction = (EDirectionGeneralType)((this.Direction_Control.SelectedItem as Value_vs_DisplayName).Value);

				return data;
			}
			set 
			{
				// The boxed enum is matched against the four listed motor values.
				this.MotorId_Control.SelectedItem = value.motorId;
				// The wrapper carries only the direction value. ComboBox finds the listed item by
				// Equals, so which entry gets selected depends on how Value_vs_DisplayName
				// compares instances.
				this.Direction_Control.SelectedItem = new Value_vs_DisplayName(value.direction, null);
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
			// Two columns, label then control, so the four cells added below form a motor row and
			// a direction row.
			GridLayout mainLayout = new GridLayout(this, 2);
			mainLayout.SetSpacing(4, 4);

            GridData MotorId_Label_GridData = new GridData(this.MotorId_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MotorId_Label_GridData.Layout = mainLayout;

            GridData MotorId_Control_GridData = new GridData(this.MotorId_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MotorId_Control_GridData.Layout = mainLayout;

            GridData Direction_Label_GridData = new GridData(this.Direction_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            Direction_Label_GridData.Layout = mainLayout;

            GridData Direction_Control_GridData = new GridData(this.Direction_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            Direction_Control_GridData.Layout = mainLayout;

			this.Size = mainLayout.PreferredContainerSize;
		}



		#region MotorId_Label 电机Id

		/// <summary>
		/// MotorId_Label 电机Id
		/// </summary>
		private Label MotorId_Label
		{
			get
			{
				if (_motorId_Label == null)
				{
					_motorId_Label = new Label();

					// The label text joins two localized strings with
					// LanguageResource.StringConnect.
					List<string> stringList = new List<string>();
					stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Setting_电机Id));
					stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.持续单向运动_电机Id));
					_motorId_Label.Text = LanguageResource.StringConnect(stringList);

					GlobalOption.Instance.SetFont_AdjustControlSize(_motorId_Label);
				}
				return _motorId_Label;
			}
		}

		/// <summary>
		/// MotorId_Control 电机Id
		/// </summary>
		public ComboBoxEx MotorId_Control
		{
			get
			{
				if (_motorId_Control == null)
				{
					_motorId_Control = new ComboBoxEx();
					// DropDownList blocks typed text, so SelectedItem is always one of the listed
					// values.
					_motorId_Control.DropDownStyle = ComboBoxStyle.DropDownList;
					// The insertion order fixes the indexes: 0=X, 1=Y, 2=Z, 3=M5.
					_motorId_Control.Items.Add(EMotorIdType.X);
					_motorId_Control.Items.Add(EMotorIdType.Y);
					_motorId_Control.Items.Add(EMotorIdType.Z);
					_motorId_Control.Items.Add(EMotorIdType.M5);
					GlobalOption.Instance.SetFont_AdjustControlSize(_motorId_Control);

					// Set after the items are added so the getter has a selection from the start
					// (X).
					_motorId_Control.SelectedIndex = 0;
				}
				return _motorId_Control;
			}
		}

		#endregion

		#region Direction_Label 方向

		/// <summary>
		/// Direction_Label 方向
		/// </summary>
		private Label Direction_Label
		{
			get
			{
				if (_direction_Label == null)
				{
					_direction_Label = new Label();
					_direction_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Direction);
					GlobalOption.Instance.SetFont_AdjustControlSize(_direction_Label);
				}
				return _direction_Label;
			}
		}

		/// <summary>
		/// Direction_Control 方向
		/// </summary>
		public ComboBoxEx Direction_Control
		{
			get
			{
				if (_direction_Control == null)
				{
					_direction_Control = new ComboBoxEx();
					_direction_Control.DropDownStyle = ComboBoxStyle.DropDownList;

					EDirectionGeneralType type = default(EDirectionGeneralType);
					type = EDirectionGeneralType.Positive;
					// Positive is shown as the localized "Forward" string and Negative as
					// "Backward".
					_direction_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Forward)));
					type = EDirectionGeneralType.Negative;
					_direction_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Backward)));

					GlobalOption.Instance.SetFont_AdjustControlSize(_direction_Control);
					// The default direction is Positive.
					_direction_Control.SelectedIndex = 0;
				}
				return _direction_Control;
			}
		}

		#endregion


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
