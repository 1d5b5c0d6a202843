/*
 * Shows the gear ratio stored on the board and runs the board's set-gear-ratio and
 * check-gear-ratio routines. The constructor builds the layout, and building it creates every
 * displayed child control through lazy properties. One of those properties reads the stored ratio
 * from EEPROM, so constructing the control already talks to the board. On Load the control reads
 * the printer status and subscribes to the shared MsgProcessor. PrinterStatus messages then toggle
 * Enabled and reread the ratio, and CheckGearRatio messages report failures in a message box.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.MotionTester
{
	public class GearRatioControl : UserControl
	{
		/// <summary>
		/// Created on first use and named after the declaring type, so every log line from this
		/// control shares one logger.
		/// </summary>
		private ILog _log = null;
		/// <summary>
		/// Backing field for PrinterStatusType; it starts at the enum's default and has no effect
		/// on Enabled until the property setter first runs on Load.
		/// </summary>
		private EPrinterStatus _printerStatusType;

		private ILog log
		{
			get
			{
				if (_log == null)
				{
					string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(fullName);
				}
				return _log;
			}
		}

		public GearRatioControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which sets AutoScaleMode before the font and layout
			// are applied here.
			Initialize();
		}

		private void Initialize()
		{
			this.Font = GlobalOption.Instance.Font;
			// Status reading and message subscription wait for Load, so a control that is
			// constructed but never shown gets no board messages.
			this.Load += new EventHandler(GearRatioControl_Load);
			this.Disposed += new EventHandler(GearRatioControl_Disposed);
			Initialize_Layout();
		}

		private GroupBox CreateGroupBox_WheelRatio()
		{
			// Two columns: each label sits beside its input, and the two buttons pass 2, 1 so each
			// takes a whole row.
			GridLayout layout = new GridLayout(this.GroupBox_GearRatio, 2);
			layout.SetSpacing(4, 4);
			layout.SetMargins(8, 8, 8, 8);

			new GridData(this.GearRatio_Value_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };
			new GridData(this.GearRatio_Value_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };

			new GridData(this.X_MaxFreq_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };
			new GridData(this.X_MaxFreq_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };

			new GridData(this.X_PwmCount_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };
			new GridData(this.X_PwmCount_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };

			new GridData(this.Button_SetGearRatio, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = layout };

			new GridData(this.PermitDiffer_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };
			new GridData(this.PermitDiffer_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };

			new GridData(this.Button_CheckGearRatio, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = layout };

			// Sizes the group box to fit the grid, and Initialize_Layout then sizes the whole
			// control from the box.
			this.GroupBox_GearRatio.ClientSize = layout.PreferredContainerSize;
			return this.GroupBox_GearRatio;
		}

		private void GearRatioControl_Disposed(object sender, EventArgs e)
		{
			// Removing the handler matches by target and method, so a new delegate works here;
			// without it the shared MsgProcessor would keep calling into a disposed control.
			MsgProcessor.Instance.Event_Message -= new CM_Callback(this.Instance_Event_Message);
		}

		private void GearRatioControl_Load(object sender, EventArgs e)
		{
			// Setting the property, not the field, also schedules the first Enabled update.
			this.PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get();

			MsgProcessor.Instance.Event_Message += new CM_Callback(this.Instance_Event_Message);
		}

		/// <summary>
		/// The result of MessageProc is ignored, and true is returned for every message. Any UI
		/// work it triggers goes through BeginInvoke_Custom or MessageBox_UIThread.
		/// </summary>
		private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
		{
			MessageProc(messageId, messageBuffer, messageBufferLen);

			return true;
		}

		/// <summary>
		/// Only the two message IDs below are handled; any other ID is ignored, and 0 is returned
		/// in every case.
		/// </summary>
		private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
		{
			switch (messageId)
			{
				case EMessageIdType.PrinterStatus:
					{
						SPrinterStatusData detailInfo = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
						PrinterStatusChanged(detailInfo);
					}
					break;
				case EMessageIdType.CheckGearRatio:
					Process_Msg_CheckGearRatio(messageBuffer, messageBufferLen);
					break;
			}
			return 0;
		}

		private void Process_Msg_CheckGearRatio(IntPtr messageBuffer, uint messageBufferLen)
		{
			// A result must be exactly one 4-byte int; a null buffer or any other length is
			// dropped without a message.
			if ((messageBuffer == System.IntPtr.Zero) || (messageBufferLen != 4))
			{
				return;
			}

			int gearRatio = Marshal.ReadInt32(messageBuffer);

			// Only codes 1 and 2 produce a message box. Any other code, such as 0, shows nothing.
			switch (gearRatio)
			{
				case 1:
					StaticHelper_Pcs.MessageBox_UIThread(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StrMsg_CheckGearRatio_OverLargeFail));
					break;
				case 2:
					StaticHelper_Pcs.MessageBox_UIThread(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure));
					break;
			}
		}

		/// <summary>
		/// The return value is always 0 and MessageProc does not use it; the property setter below
		/// also refreshes Enabled.
		/// </summary>
		int PrinterStatusChanged(SPrinterStatusData detailInfo)
		{
			this.PrinterStatusType = detailInfo.printerStatus;
			if (this.PrinterStatusType == EPrinterStatus.Ready)
			{
				// The ratio is reread from the board only on a status update that reports Ready.
				// This way the display picks up whatever a set routine wrote.
				GearRatioValue_Board_2_UI_UIThread();
			}
			return 0;
		}

		private void GearRatioValue_Board_2_UI_UIThread()
		{
			MethodInvoker action = delegate
			{
				GearRatioValue_Board_2_UI(this.GearRatio_Value_Control);
			};
			// Queued instead of run inline because the EEPROM read ends by setting a
			// NumericUpDown's value.
			this.BeginInvoke_Custom(action);
		}

		/// <summary>
		/// Reads a little-endian UInt32 starting at EEPROM address 0. A failed read shows 0, so a
		/// failure and a stored zero look the same.
		/// </summary>
		private void GearRatioValue_Board_2_UI(NumericUpDown gearRatio_Value_Control)
		{
			UInt32 value_eepromRead = 0;
			if (!Command_CommonDLL.EEprom_Read_LittleEndian_UInt32(0,
				out value_eepromRead, 1000, System.IntPtr.Zero))
			{
				value_eepromRead = 0;
			}

			StaticHelper.NumericUpDown_SetValue(gearRatio_Value_Control, value_eepromRead);
		}

		public EPrinterStatus PrinterStatusType
		{
			get
			{
				return _printerStatusType;
			}
			// Every assignment schedules an Enabled refresh, even one that does not change the
			// status.
			set
			{
				_printerStatusType = value;
				UpdateEnable_UIThread();
			}
		}

		private void UpdateEnable_UIThread()
		{
			MethodInvoker action = delegate
			{
				this.Update_PropertyEnable();
			};
			// Queued, so Enabled changes some time after the status is set and not within the
			// setter.
			this.BeginInvoke_Custom(action);
		}

		private void Update_PropertyEnable()
		{
			// The whole control, both routine buttons included, can be used only while the printer
			// is Ready.
			this.Enabled = (this.PrinterStatusType == EPrinterStatus.Ready);
		}

		private void Initialize_Layout()
		{
			// A single vertical row holding only the gear-ratio group box; the control takes the
			// layout's preferred size.
			RowLayout layout = new RowLayout(this, Orientation.Vertical);
			layout.SetSpacing(4, 4);

			GroupBox groupBox = CreateGroupBox_WheelRatio();
			new RowData(groupBox) { Layout = layout };
			this.Size = layout.PreferredContainerSize;
		}

		private NumericUpDown _gearRatio_Value_Control = null;
		public NumericUpDown GearRatio_Value_Control
		{
			get
			{
				if (_gearRatio_Value_Control == null)
				{
					_gearRatio_Value_Control = new NumericUpDown();
					_gearRatio_Value_Control.Minimum = 0;
					// Widened to int.MaxValue so that any nonnegative value read as a UInt32 up to
					// that limit can be shown.
					_gearRatio_Value_Control.Maximum = int.MaxValue;
					_gearRatio_Value_Control.TextAlign = HorizontalAlignment.Center;
					GlobalOption.Instance.SetFont_AdjustControlSize(_gearRatio_Value_Control);
					// Display only: the user cannot type a ratio here, and the set routine works
					// from the frequency and PWM fields instead.
					_gearRatio_Value_Control.Enabled = false;

					// Runs on first access, which is during construction through the layout, so
					// the first value is read before Load.
					GearRatioValue_Board_2_UI(_gearRatio_Value_Control);
				}
				return _gearRatio_Value_Control;
			}
		}

		private Label _gearRatio_Value_Label = null;
		public Label GearRatio_Value_Label
		{
			get
			{
				if (_gearRatio_Value_Label == null)
				{
					_gearRatio_Value_Label = new Label();
					_gearRatio_Value_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Gear_Ratio);
					GlobalOption.Instance.SetFont_AdjustControlSize(_gearRatio_Value_Label);
				}
				return _gearRatio_Value_Label;
			}
		}

		private Button _button_ReadWheelRatio = null;
		public Button Button_ReadWheelRatio
		{
			get
			{
				if (_button_ReadWheelRatio == null)
				{
					_button_ReadWheelRatio = new Button();
					_button_ReadWheelRatio.Click += new EventHandler(_button_ReadWheelRatio_Click);
					// The only caption set as a fixed English string instead of a localized
					// resource.
					_button_ReadWheelRatio.Text = "Read Wheel Ratio";
					GlobalOption.Instance.SetFont_AdjustControlSize(_button_ReadWheelRatio);
				}
				return _button_ReadWheelRatio;
			}
		}
		/// <summary>
		/// Assembles a 32-bit value from four single-byte reads at addresses 0 to 3, lowest byte
		/// first. For example, bytes 0x10, 0x27, 0x00, 0x00 give 0x2710 = 10000. Any failed read
		/// logs the address offset and stops before showing a value.
		/// </summary>
		private void _button_ReadWheelRatio_Click(object sender, EventArgs e)
		{
			ushort startAddress = 0;

			int value4 = 0;
			byte value1;
			if (!Command_CommonDLL.EEprom_Read(startAddress, 1000, System.IntPtr.Zero, out value1))
			{
				log.Error("EEprom_Read(0)");
				MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure));
				return;
			}
			value4 |= value1;

			if (!Command_CommonDLL.EEprom_Read((ushort)(startAddress + 1), 1000, System.IntPtr.Zero, out value1))
			{
				log.Error("EEprom_Read(1)");
				MessageBox.Show(this, "failure");
				return;
			}
			value4 |= value1 << 8;

			if (!Command_CommonDLL.EEprom_Read((ushort)(startAddress + 2), 1000, System.IntPtr.Zero, out value1))
			{
				log.Error("EEprom_Read(2)");
				MessageBox.Show(this, "failure");
				return;
			}
			value4 |= value1 << 16;

			if (!Command_CommonDLL.EEprom_Read((ushort)(startAddress + 3), 1000, System.IntPtr.Zero, out value1))
			{
				log.Error("EEprom_Read(3)");
				MessageBox.Show(this, "failure");
				return;
			}
			value4 |= value1 << 24;

			log.Info("wheelRatio = " + value4);
			MessageBox.Show(this, value4.ToString());
		}

		Label _permitDiffer_Label = null;
		private Label PermitDiffer_Label
		{
			get
			{
				if (_permitDiffer_Label == null)
				{
					_permitDiffer_Label = new Label();
					_permitDiffer_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Common_PermitDiffer) + "(10000)";
					GlobalOption.Instance.SetFont_AdjustControlSize(_permitDiffer_Label);
				}
				return _permitDiffer_Label;
			}
		}

		NumericUpDown _permitDiffer_Control = null;
		private NumericUpDown PermitDiffer_Control
		{
			get
			{
				if (_permitDiffer_Control == null)
				{
					_permitDiffer_Control = new NumericUpDown();
					// Range 10 to 99999 with a default of 20; the value goes to AutoCheckGearRatio
					// as an int.
					_permitDiffer_Control.Minimum = 10;
					_permitDiffer_Control.Maximum = 99999;
					_permitDiffer_Control.TextAlign = HorizontalAlignment.Center;
					_permitDiffer_Control.Value = 20;
					GlobalOption.Instance.SetFont_AdjustControlSize(_permitDiffer_Control);
				}
				return _permitDiffer_Control;
			}
		}

		Label _x_PwmCount_Label = null;
		private Label X_PwmCount_Label
		{
			get
			{
				if (_x_PwmCount_Label == null)
				{
					_x_PwmCount_Label = new Label();
					_x_PwmCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWM_Count);
					GlobalOption.Instance.SetFont_AdjustControlSize(_x_PwmCount_Label);
				}
				return _x_PwmCount_Label;
			}
		}

		NumericUpDown _x_PwmCount_Control = null;
		private NumericUpDown X_PwmCount_Control
		{
			get
			{
				if (_x_PwmCount_Control == null)
				{
					_x_PwmCount_Control = new NumericUpDown();
					// Range 0 to 999999 with a default of 30000; it is used only by the set
					// routine.
					_x_PwmCount_Control.Minimum = 0;
					_x_PwmCount_Control.Maximum = 999999;
					_x_PwmCount_Control.TextAlign = HorizontalAlignment.Center;
					_x_PwmCount_Control.Value = 30000;
					GlobalOption.Instance.SetFont_AdjustControlSize(_x_PwmCount_Control);
				}
				return _x_PwmCount_Control;
			}
		}

		Label _x_MaxFreq_Label = null;
		private Label X_MaxFreq_Label
		{
			get
			{
				if (_x_MaxFreq_Label == null)
				{
					_x_MaxFreq_Label = new Label();
					List<string> list = new List<string>();
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Common_MaxRunFrequency));
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Common_RunPulseMax));
					// Joins two localized phrases into one caption and marks it as the X axis.
					_x_MaxFreq_Label.Text = LanguageResource.StringConnect(list) + "(X)";
					GlobalOption.Instance.SetFont_AdjustControlSize(_x_MaxFreq_Label);
				}
				return _x_MaxFreq_Label;
			}
		}

		Button _button_CheckGearRatio = null;
		public Button Button_CheckGearRatio
		{
			get
			{
				if (_button_CheckGearRatio == null)
				{
					_button_CheckGearRatio = new Button();
					List<string> list = new List<string>();
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Check));
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Gear_Ratio));
					_button_CheckGearRatio.Text = LanguageResource.StringConnect(list);
					GlobalOption.Instance.SetFont_AdjustControlSize(_button_CheckGearRatio);
					_button_CheckGearRatio.Click += new EventHandler(_button_CheckGearRatio_Click);
				}
				return _button_CheckGearRatio;
			}
		}
		private void _button_CheckGearRatio_Click(object sender, EventArgs e)
		{
			// The routine's return value is not used here; this control reports check failures
			// only from later CheckGearRatio messages.
			MoveRelative_XDLL.AutoCheckGearRatio((UInt32)X_MaxFreq_Control.Value, true, (int)PermitDiffer_Control.Value);
		}

		Button _button_SetGearRatio = null;
		public Button Button_SetGearRatio
		{
			get
			{
				if (_button_SetGearRatio == null)
				{
					_button_SetGearRatio = new Button();
					List<string> list = new List<string>();
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set));
					list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Gear_Ratio));
					_button_SetGearRatio.Text = LanguageResource.StringConnect(list);
					GlobalOption.Instance.SetFont_AdjustControlSize(_button_SetGearRatio);
					_button_SetGearRatio.Click += new EventHandler(_button_SetGearRatio_Click);
				}
				return _button_SetGearRatio;
			}
		}

		private void _button_SetGearRatio_Click(object sender, EventArgs e)
		{
			string text = LanguageResource.StringConnect(
				new List<string>() { 
					FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set), 
					FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Gear_Ratio) })
						+ '?';

			// Button2 is the default, so pressing Enter answers No and cancels the set.
			if (DialogResult.Yes != MessageBox.Show(
									text,
									"Tip",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning,
									MessageBoxDefaultButton.Button2))
			{
				return;
			}

			// Both casts fit: the frequency is at most 999999 and cannot be negative, and the PWM
			// count is at most 999999.
			MoveRelative_XDLL.AutoSetGearRatio((UInt32)X_MaxFreq_Control.Value, (int)X_PwmCount_Control.Value, true);
		}

		NumericUpDown _x_MaxFreq_Control = null;
		private NumericUpDown X_MaxFreq_Control
		{
			get
			{
				if (_x_MaxFreq_Control == null)
				{
					_x_MaxFreq_Control = new NumericUpDown();
					_x_MaxFreq_Control.Minimum = 0;
					_x_MaxFreq_Control.Maximum = 999999;
					_x_MaxFreq_Control.TextAlign = HorizontalAlignment.Center;
					// Default 15000. Both the set and the check routines take this value as their
					// frequency.
					_x_MaxFreq_Control.Value = 15000;
					GlobalOption.Instance.SetFont_AdjustControlSize(_x_MaxFreq_Control);
				}
				return _x_MaxFreq_Control;
			}
		}

		GroupBox _groupBox_GearRatio = null;
		private GroupBox GroupBox_GearRatio
		{
			get
			{
				if (_groupBox_GearRatio == null)
				{
					_groupBox_GearRatio = new GroupBox();
					_groupBox_GearRatio.Font = GlobalOption.Instance.Font;
					_groupBox_GearRatio.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Gear_Ratio) + "(X)";
				}
				return _groupBox_GearRatio;
			}
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the message subscription is removed by
			// the Disposed handler.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
