/*
 * A single labelled numeric box for an M5 move distance in pulses. PWCMove_M5_Param reads the box
 * value as an int into distance_pulse and writes distance_pulse back through
 * StaticHelper.NumericUpDown_SetValue. The label and the box are created lazily and laid out side
 * by side in the constructor.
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

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	public class PwcOperationControl_Move_M5 : UserControl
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

		public PwcOperationControl_Move_M5()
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
		/// MoveDistance
		/// </summary>
		public NumericUpDown MoveDistance_Control
		{
			get
			{
				if (_moveDistance_Control == null)
				{
					_moveDistance_Control = new NumericUpDown();
					_moveDistance_Control.TextAlign = HorizontalAlignment.Center;
					// The range is the full Int32 range, so the (int) cast in the getter stays
					// within int bounds.
					_moveDistance_Control.Minimum = Int32.MinValue;
					_moveDistance_Control.Maximum = Int32.MaxValue;

					GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Control);
				}
				return _moveDistance_Control;
			}
		}

		/// <summary>
		/// M5移动距离
		/// </summary>
		public SPWCMove_M5_Param PWCMove_M5_Param
		{
			get
			{
				SPWCMove_M5_Param data = new SPWCMove_M5_Param();
				// The decimal is cast to int, which drops any fraction toward zero.
				data.distance_pulse = (int)(this.MoveDistance_Control.Value);
				return data;
			}
			set
			{
				StaticHelper.NumericUpDown_SetValue(this.MoveDistance_Control, (decimal)(value.distance_pulse));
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
			// Two columns: the label on the left and the numeric box on the right, in one row.
			GridLayout mainLayout = new GridLayout(this, 2);
			mainLayout.SetSpacing(4, 4);

            GridData MoveDistance_Label_GridData = new GridData(this.MoveDistance_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MoveDistance_Label_GridData.Layout = mainLayout;

            GridData MoveDistance_Control_GridData = new GridData(this.MoveDistance_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            MoveDistance_Control_GridData.Layout = mainLayout;


			this.Size = mainLayout.PreferredContainerSize;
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
					// The unit suffix "(Pulse)" is appended as a fixed, unlocalized string.
					_moveDistance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Distance) + "(Pulse)";
					GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Label);
				}
				return _moveDistance_Label;
			}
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
