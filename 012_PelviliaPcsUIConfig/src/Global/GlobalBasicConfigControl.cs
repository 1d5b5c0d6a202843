/*
 * A WinForms user control that shows global printer settings and writes each edit straight back
 * through the configuration and command layers. Controls are built lazily by their property
 * getters: each one reads its starting value from the device layer before its change handler is
 * attached. Initialize_Layout puts the X/Y offset fields and the printing-signal output choice
 * into a two-column grid inside a group box and sizes the control to fit it. The end-point X field
 * is refreshed from the device cache on Load and whenever a printer-status message reports first
 * ready, always by way of the UI thread. The message subscription taken in Initialize is removed
 * when the control is disposed.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Global
{
	public partial class GlobalBasicConfigControl : UserControl
	{
		/// <summary>
		/// InitializeComponent must run first: it sets AutoScaleMode to Font, and Initialize then
		/// replaces that with the global font and AutoScaleMode.None.
		/// </summary>
		public GlobalBasicConfigControl ()
		{
			InitializeComponent ();

			Initialize ();
		}

		#region logger

		/// <summary>
		/// Created on first use by the log getter, not in the constructor.
		/// </summary>
		private ILog _log;
		private ILog log
		{
			get
			{
				if (_log == null)
				{
					// GetCurrentMethod here is this getter, so its declaring type is this class
					// and the logger is named after its full type name.
					string className = MethodInfo.GetCurrentMethod ().DeclaringType.ToString ();
					_log = LogManager.GetLogger (className);
				}
				return _log;
			}
		}
		#endregion

		/// <summary>
		/// The Load, Disposed and message handlers are hooked before Initialize_Layout, so they are
		/// in place before any child control is created.
		/// </summary>
		private void Initialize ()
		{
			// 设置字体 防止 窗体的AotuScaleMode为 Font时 运行环境 和 devenv 设计器的差异
			Font = GlobalOption.Instance.Font;
			AutoScaleMode = AutoScaleMode.None;
			Load += GlobalBasicConfigControl_Load;
			Disposed += GlobalBasicConfigControl_Disposed;

			// The singleton now holds a reference to this control, which is why the Disposed
			// handler has to remove it.
			MsgProcessor.Instance.Event_Message += Instance_Event_Message;

			Initialize_Layout ();
		}

		private void GlobalBasicConfigControl_Disposed (object sender, EventArgs e)
		{
			MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
		}

		private void GlobalBasicConfigControl_Load (object sender, EventArgs e)
		{
			// 界面加载时 自动获取一次
			GetEndPosition_UIThread ();
		}

		/// <summary>
		/// The result of MessageProc is discarded. This handler always returns true to the message
		/// processor, whatever the message id.
		/// </summary>
		private bool Instance_Event_Message (IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
		{
			MessageProc (messageId, messageBuffer, messageBufferLen);
			return true;
		}

		/// <summary>
		/// Only PrinterStatus messages are handled. Their buffer is read as an SPrinterStatusData
		/// structure, and every other id is ignored with 0.
		/// </summary>
		private int MessageProc (EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
		{
			// 状态改变
			if (messageId == EMessageIdType.PrinterStatus)
			{
				SPrinterStatusData detailInfo = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure (messageBuffer, typeof (SPrinterStatusData));
				PrinterStatusChanged (detailInfo);
				return 0;
			}

			return 0;
		}

		/// <summary>
		/// 打印机状态变化
		/// </summary>
		/// <param name="detailInfo"></param>
		/// <returns></returns>
		private int PrinterStatusChanged (SPrinterStatusData detailInfo)
		{
			// Only a status that marks the printer as first ready triggers a re-read.
			// GetEndPosition_UIThread posts the work through BeginInvoke_Custom, so it can be
			// called from the thread that raised the message.
			if (detailInfo.isFirstReady)
			{
				GetEndPosition_UIThread ();
			}

			return 0;
		}

		// 设置参数的偏移量
		private Label _yOffset_Label;
		/// <summary>
		/// The label text is "Y" and the localized word for offset, joined by StringConnect, with
		/// the current length-unit abbreviation added in parentheses.
		/// </summary>
		private Label YOffset_Label
		{
			get
			{
				if (_yOffset_Label == null)
				{
					_yOffset_Label = new Label ();

					var list = new List<string> ();
					list.Add ("Y");
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Offset));
					_yOffset_Label.Text = LanguageResource.StringConnect (list) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
					GlobalOption.Instance.SetFont_AdjustControlSize (_yOffset_Label);
					_yOffset_Label.TextAlign = ContentAlignment.MiddleLeft;
				}
				return _yOffset_Label;
			}
		}

		private Label _xOffset_Label;
		/// <summary>
		/// Same shape as the Y label, but AddCurrentUniAbbreviation appends the unit instead of the
		/// code adding the parentheses directly.
		/// </summary>
		private Label XOffset_Label
		{
			get
			{
				if (_xOffset_Label == null)
				{
					_xOffset_Label = new Label ();

					var list = new List<string> ();
					list.Add ("X");
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Offset));
					_xOffset_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation (LanguageResource.StringConnect (list));
					GlobalOption.Instance.SetFont_AdjustControlSize (_xOffset_Label);
					_xOffset_Label.TextAlign = ContentAlignment.MiddleLeft;
				}
				return _xOffset_Label;
			}
		}

		/// <summary>
		/// Reading each control property here is what creates the control and loads its current
		/// value. In the two-column grid, each label/control pair fills one row.
		/// </summary>
		private void Initialize_Layout ()
		{
			var config_GroupBox = new GroupBox ();
			config_GroupBox.Font = GlobalOption.Instance.Font;
			config_GroupBox.Text = FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Config);

			// 版面设置
			var gridLayout = new GridLayout (config_GroupBox, 2);
			gridLayout.SetMargins (8, 8, 8, 8);
			gridLayout.SetSpacing (4, 4);

			// 设置参数的偏移量
			new GridData (XOffset_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
			new GridData (XOffset_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;
			new GridData (YOffset_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
			new GridData (YOffset_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;

			// 打印输出信号
			new GridData (PrintingSignal_Output_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
			new GridData (PrintingSignal_Output_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

			// 以上 GridLayout 部件大小设置为 参数config_GroupBox的ClientSize
			config_GroupBox.ClientSize = gridLayout.PreferredContainerSize;

			// 本身控件 大小设置为 参数config_GroupBox的 整体大小
			this.Size = config_GroupBox.Size;

			// 参数 配置组 GroupBox 添加到本身大小上
			config_GroupBox.Dock = DockStyle.Fill;
			// The group box is docked to Fill only after this control has taken its size, so the
			// dock keeps that size rather than computing a new one.
			this.Controls.Add (config_GroupBox);
		}

		#region 控件

		private Label _printingSignal_Output_Label;
		public Label PrintingSignal_Output_Label
		{
			get
			{
				if (_printingSignal_Output_Label == null)
				{
					_printingSignal_Output_Label = new Label ();

					var list = new List<string> ();
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Output));
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Signal));
					_printingSignal_Output_Label.Text = LanguageResource.StringConnect (list) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.const_StringResourceId_path) + ")";
					GlobalOption.Instance.SetFont_AdjustControlSize (_printingSignal_Output_Label);
				}
				return _printingSignal_Output_Label;
			}
		}

		private ComboBoxEx _printingSignal_Output_Control;
		public ComboBoxEx PrintingSignal_Output_Control
		{
			get
			{
				if (_printingSignal_Output_Control == null)
				{
					_printingSignal_Output_Control = new ComboBoxEx ();
					_printingSignal_Output_Control.DropDownStyle = ComboBoxStyle.DropDownList;
					// The first item has value -1 and the localized "None" text. Choosing it sends
					// -1 to DeviceDriveParam_PrintingSignal_output_Set.
					_printingSignal_Output_Control.Items.Add (new Value_vs_DisplayName (-1, FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.None)));
					int[] boardIndexList = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get ();
					// If the list is null or empty, the combo box holds only the "None" item.
					if (boardIndexList != null && boardIndexList. Length > 0)
					{
						foreach (var item in boardIndexList)
						{
							_printingSignal_Output_Control.Items.Add (new Value_vs_DisplayName (item, GlobalConfigDLL.DeviceDriveParam_DriveIndex_2_DisplayName (item)));
						}
					}

					GlobalOption.Instance.SetFont_AdjustControlSize (_printingSignal_Output_Control);
					// The current setting is selected through a new object whose display name is
					// null, so an existing item is matched only if Value_vs_DisplayName equality
					// compares by value. The handler is attached after this line, so the initial
					// selection is not written back.
					_printingSignal_Output_Control.SelectedItem = new Value_vs_DisplayName (GlobalConfigDLL.DeviceDriveParam_PrintingSignal_output_Get (), null);
					_printingSignal_Output_Control.SelectedValueChanged += _printingSignal_Output_Control_SelectedValueChanged;
				}
				return _printingSignal_Output_Control;
			}
		}

		private void _printingSignal_Output_Control_SelectedValueChanged (object sender, EventArgs e)
		{
			// The value of the selected item is cast to int and stored as the printing-signal
			// output. For the "None" item that value is -1.
			GlobalConfigDLL.DeviceDriveParam_PrintingSignal_output_Set ((int)(PrintingSignal_Output_Control.SelectedItem as Value_vs_DisplayName).Value);
		}
		#region Button_EndPosition_X_UseCurrentPosition

		private Button _button_EndPosition_X_UseCurrentPosition;
		public Button Button_EndPosition_X_UseCurrentPosition
		{
			get
			{
				if (_button_EndPosition_X_UseCurrentPosition == null)
				{
					_button_EndPosition_X_UseCurrentPosition = new Button ();
					var list = new List<string> ();
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Use));
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Current));
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Position));
					_button_EndPosition_X_UseCurrentPosition.Text = LanguageResource.StringConnect (list);
					GlobalOption.Instance.SetFont_AdjustControlSize (_button_EndPosition_X_UseCurrentPosition);
					_button_EndPosition_X_UseCurrentPosition.Click += _button_EndPosition_X_UseCurrentPosition_Click;
				}
				return _button_EndPosition_X_UseCurrentPosition;
			}
		}

		/// <summary>
		/// Copies the motor's current X position (in mm, converted to the display unit) into the
		/// end-point field. Unlike EndPointPosition_Board2UI, this leaves ValueChanged attached, so
		/// a changed value is also sent on to the limit position.
		/// </summary>
		private void _button_EndPosition_X_UseCurrentPosition_Click (object sender, EventArgs e)
		{
			StaticHelper.NumericUpDown_SetValue (EndPointPosition_X_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue (Command_CommonDLL.MotorPosition_X_mm_Get ()));
		}

		private Label _endPosition_X_Label;
		public Label EndPosition_X_Label
		{
			get
			{
				if (_endPosition_X_Label == null)
				{
					_endPosition_X_Label = new Label ();

					var list = new List<string> ();
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.const_StringResourceId_Terminal));
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Position));
					_endPosition_X_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation (LanguageResource.StringConnect (list));
					GlobalOption.Instance.SetFont_AdjustControlSize (_endPosition_X_Label);
				}
				return _endPosition_X_Label;
			}
		}

		private NumericUpDown _endPointPosition_X_Control;
		public NumericUpDown EndPointPosition_X_Control
		{
			get
			{
				if (_endPointPosition_X_Control == null)
				{
					_endPointPosition_X_Control = new NumericUpDown ();
					// The allowed range is 1000 mm to 99000 mm, expressed in the current display
					// unit and shown with two decimals.
					_endPointPosition_X_Control.Minimum = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue (1000);
					_endPointPosition_X_Control.Maximum = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue (99000);
					_endPointPosition_X_Control.DecimalPlaces = 2;
					_endPointPosition_X_Control.TextAlign = HorizontalAlignment.Center;
					GlobalOption.Instance.SetFont_AdjustControlSize (_endPointPosition_X_Control);
					_endPointPosition_X_Control.ValueChanged += _endPointPosition_Control_ValueChanged;
				}
				return _endPointPosition_X_Control;
			}
		}

		/// <summary>
		/// Turns the display value into a pulse coordinate: current unit to mm, mm to inches
		/// (divide by 25.4), then times the maximum X resolution. For example, 2540 mm at
		/// resolution 720 gives 100 × 720 = 72000. The int cast drops any fraction.
		/// </summary>
		private void _endPointPosition_Control_ValueChanged (object sender, EventArgs e)
		{
			// gOption_PostionLimit.m_x_limit (mm) / 25.4 * gOption_PostionLimit.XPrinterResolution_Max
			int position = (int)(LengthUnitHelper.CurrentUnitValue_2_Millimeter ((float)EndPointPosition_X_Control.Value) / 25.4 * GlobalConfigDLL.XPrinterResolution_Max_Get ());
			// ＨＭＩ设置 终点位置 （脉冲坐标）
			Command_CommonDLL.LimitPosition_X_2_EEprom (position, 1000, IntPtr.Zero);
		}

		#endregion

		/// <summary>
		/// The ValueChanged handler is detached while the value read from the board is set, so that
		/// value is not written back to the limit position, and is then attached again. pos is
		/// already in the current display unit.
		/// </summary>
		private void EndPointPosition_Board2UI (float pos)
		{
			EndPointPosition_X_Control.ValueChanged -= _endPointPosition_Control_ValueChanged;
			StaticHelper.NumericUpDown_SetValue (EndPointPosition_X_Control, (decimal)pos);
			EndPointPosition_X_Control.ValueChanged += _endPointPosition_Control_ValueChanged;
		}

		#region 自动按钮

		private Button _button_FindEndPoint_X;
		/// <summary>
		/// 查找终点按钮
		/// </summary>
		public Button Button_FindEndPoint_X
		{
			get
			{
				if (_button_FindEndPoint_X == null)
				{
					_button_FindEndPoint_X = new Button ();
					var list = new List<string> ();
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Find));
					list.Add (FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.Position));
					_button_FindEndPoint_X.Text = LanguageResource.StringConnect (list) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
					GlobalOption.Instance.SetFont_AdjustControlSize (_button_FindEndPoint_X);
					_button_FindEndPoint_X.Click += _button_FindEndPoint_X_Click;
				}
				return _button_FindEndPoint_X;
			}
		}

		/// <summary>
		/// The end-point search starts only when the status is Ready. In any other state the user
		/// sees the localized busy message and nothing runs.
		/// </summary>
		private void _button_FindEndPoint_X_Click (object sender, EventArgs e)
		{
			// The search is refused unless the printer is Ready.
			if (PrinterStatusDLL.PrinterStatus_Get () != EPrinterStatus.Ready)
			{
				string strPrompt = FirstConfigDLL.LocalString_StringResource_Get_W (EStringResourceId.const_StringResourceId_operateErrorOfInBusy);
				MessageBox.Show (this, strPrompt, "Tip");
				return;
			}

			// The search runs on a new thread so the UI stays responsive. FindEndPoint then
			// reaches the UI again only through GetEndPosition_UIThread.
			var thread = new System.Threading.Thread (() =>
			    {
				    FindEndPoint ();
			    });
			thread.Start ();
		}

		private void FindEndPoint ()
		{
			// If the search fails, it is logged and the end-point field is left unchanged.
			var bRet = MoveRelative_XDLL.FindEndPoint_X (EMotorParamType.X, false, IntPtr.Zero, true);
			if (bRet == false)
			{
				log.Error ("find end point failure.");
				return;
			}

			// ＨＭＩ读取 终点位置 （脉冲坐标）
			GetEndPosition_UIThread ();
		}

		/// <summary>
		/// The delegate reads the cached X limit in pulses, turns it back into mm and shows it.
		/// This is the inverse of the write path: 72000 pulses / 720 × 25.4 = 2540 mm.
		/// </summary>
		private void GetEndPosition_UIThread ()
		{
			MethodInvoker method = delegate ()
			{
				int pos_pls = 0;
				// A failed read is only logged. The conversion below still runs with whatever
				// pos_pls holds after the call, which starts at 0.
				if (Command_CommonDLL.LimitPosition_X_Get (ref pos_pls, false, 100, IntPtr.Zero) == false) // 读取cache
				{
					log.Error ("Command_CommonDLL.LimitPosition_X_Get(...)");
				}

				float pos_mm = (float)pos_pls / (float)GlobalConfigDLL.XPrinterResolution_Max_Get () * 25.4f;

				EndPointPosition_Board2UI (LengthUnitHelper.Millimeter_2_CurrentUnitValue (pos_mm));
			};

			StaticHelper.BeginInvoke_Custom (this, method);
		}
		#endregion


		/// <summary>
		/// The Y offset accepts -9999 to 9999 in the current display unit, with two decimals. Its
		/// starting value comes from the yOffset_mm field of the Y origin parameters.
		/// </summary>
		private NumericUpDown _yOffset_Control;
		private NumericUpDown YOffset_Control
		{
			get
			{
				if (_yOffset_Control == null)
				{
					_yOffset_Control = new NumericUpDown ();

					_yOffset_Control.Minimum = -9999;
					_yOffset_Control.Maximum = 9999;
					_yOffset_Control.DecimalPlaces = 2;
					_yOffset_Control.TextAlign = HorizontalAlignment.Center;
					GlobalOption.Instance.SetFont_AdjustControlSize (_yOffset_Control);

					SOriginParam_Y originParam_Y = GlobalConfigDLL.OriginParam_Y_Get ();
					StaticHelper.NumericUpDown_SetValue (_yOffset_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue (originParam_Y.yOffset_mm));

					// Attached only after the starting value is set, so loading the field does not
					// write the value back.
					_yOffset_Control.ValueChanged += yOffsetControl_ValueChanged;
				}
				return _yOffset_Control;
			}
		}

		/// <summary>
		/// The whole Y origin structure is read, only yOffset_mm is changed, and it is written back
		/// by ref, so its other fields keep their current values. A failed set is logged.
		/// </summary>
		private void yOffsetControl_ValueChanged (object sender, EventArgs e)
		{
			float data = (float)((float)(sender as NumericUpDown).Value);

			data = LengthUnitHelper.CurrentUnitValue_2_Millimeter (data);
			SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get ();
			param.yOffset_mm = data;
			if (GlobalConfigDLL.OriginParam_Y_Set (ref param) == false)
			{
				log.Error ("GlobalConfigDLL.OriginParam_Y_Set(...) failure.");
			}
		}

		private NumericUpDown _xOffset_Control;
		/// <summary>
		/// Same range and precision as the Y offset. Here the starting value comes from a single
		/// XOffset_mm_Get value instead of a structure.
		/// </summary>
		private NumericUpDown XOffset_Control
		{
			get
			{
				if (_xOffset_Control == null)
				{
					_xOffset_Control = new NumericUpDown ();

					_xOffset_Control.Minimum = -9999;
					_xOffset_Control.Maximum = 9999;
					_xOffset_Control.DecimalPlaces = 2;
					_xOffset_Control.TextAlign = HorizontalAlignment.Center;
					StaticHelper.NumericUpDown_SetValue (_xOffset_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue (GlobalConfigDLL.XOffset_mm_Get ()));
					GlobalOption.Instance.SetFont_AdjustControlSize (_xOffset_Control);

					_xOffset_Control.ValueChanged += xOffsetControl_ValueChanged;
				}
				return _xOffset_Control;
			}
		}

		/// <summary>
		/// The display value is converted to mm and stored directly with XOffset_mm_Set.
		/// </summary>
		private void xOffsetControl_ValueChanged (object sender, EventArgs e)
		{
			float data = (float)((float)(sender as NumericUpDown).Value);

			data = LengthUnitHelper.CurrentUnitValue_2_Millimeter (data);
			GlobalConfigDLL.XOffset_mm_Set (data);
		}

		#endregion
	}
}
