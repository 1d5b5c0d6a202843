/*
 * Builds a head voltage panel from a HeadParameter_Voltage: a group box with a colour label list
 * on the left, one row per voltage entry, and an optional Global button at the bottom. Each
 * voltage row holds an editable target box, optional read-only actual boxes and an optional offset
 * box. Target and offset boxes are filled once from GlobalConfigDLL, and a 2-second timer keeps
 * re-reading actual voltages through Command_NormalDLL. SetValueToBoard parses the target and
 * offset boxes back into SVoltage_VS_Offset pairs and writes them for each head id. CustomValue
 * exchanges the box texts as one flat string list, targets first, then offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.HeadSetting
{
	public partial class HeadControl_Voltage : CustomValueExchange_UserControl
	{
		#region  Constructor

		/// <summary>
		/// Parameter has to be assigned before Initialize, because layout and value loading read it
		/// and the colour label list is built lazily from it.
		/// </summary>
		public HeadControl_Voltage(HeadParameter_Voltage param)
		{
			InitializeComponent();
			Parameter = param;
			//
			Initialize();
		}

		#endregion

		/// <summary>
		/// Cached logger, created on first use by the log property.
		/// </summary>
		private log4net.ILog _log = null;

		private log4net.ILog log
		{
			get
			{
				if (_log == null)
				{
					// GetCurrentMethod here is the property getter, so the logger is named after
					// this class's full type name.
					string name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = log4net.LogManager.GetLogger(name);
				}
				return _log;
			}
		}

		public override object CustomValue
		{
			get
			{
				// The order is all target texts, then all offset texts; the setter below reads
				// values back in the same order.
				List<string> valueList = new List<string>();
				foreach (TextBox textBox in TargetControlList) valueList.Add(textBox.Text);
				foreach (TextBox textBox in OffsetControlList) valueList.Add(textBox.Text);

				return valueList;
			}
			set
			{
				// Anything other than a List<string>, null included, is logged and leaves every
				// box unchanged.
				List<string> valueList = value as List<string>;
				if (valueList == null)
				{
					log.Error("(valueList == null)");
					return;
				}

				// index runs across both loops, so offsets start right after the last target. With
				// two targets, two offsets and the list {"1.0", "", "0.5"}, target 0 becomes 1.0,
				// target 1 keeps its text, offset 0 becomes 0.5 and offset 1 keeps its text; null
				// or empty entries never overwrite a box.
				int index = 0;
				for (int i = 0; i < TargetControlList.Count && index < valueList.Count; index++, i++)
				{
					if (!string.IsNullOrEmpty(valueList[index]))
						TargetControlList[i].Text = valueList[index];
				}

				for (int i = 0; i < OffsetControlList.Count && index < valueList.Count; index++, i++)
				{
					if (!string.IsNullOrEmpty(valueList[index]))
						OffsetControlList[i].Text = valueList[index];
				}
			}
		}


		private void Initialize()
		{
			AutoScaleMode = AutoScaleMode.None;
			//
			Font = GlobalOption.Instance.Font;
			//
			Load += new EventHandler(HeadControl_Voltage_Load);
			Disposed += new EventHandler(HeadControl_Voltage_Disposed);
			//
			Initialize_Layout();
			//
			Initialize_ControlValue();
			//
			var timer = new Timer() { Interval = 2000 };
			// Every 2000 ms the actual-voltage boxes are read again; the timer is a local, so the
			// Disposed lambda below is what stops and releases it together with the control.
			timer.Tick += new EventHandler(timer_Tick);
			Disposed += (s, e) => { timer.Stop(); timer.Tick -= new EventHandler(timer_Tick); timer.Dispose(); };
			timer.Start();
		}

		/// <summary>
		/// Detaches the Load handler and this handler itself when the control is disposed.
		/// </summary>
		private void HeadControl_Voltage_Disposed(object sender, EventArgs e)
		{
			Load -= new EventHandler(HeadControl_Voltage_Load);
			Disposed -= new EventHandler(HeadControl_Voltage_Disposed);
		}

		private void HeadControl_Voltage_Load(object sender, EventArgs e)
		{
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			Initialize_ControlValue_Actual();
		}

		/// <summary>
		/// Targets and offsets are loaded only here; afterwards only the actual readings are
		/// refreshed, by the timer.
		/// </summary>
		private void Initialize_ControlValue()
		{
			Initialize_ControlValue_Target();
			Initialize_ControlValue_Actual();
		}

		/// <summary>
		/// Reads actual voltages for each head in HeadIdList order and appends the returned arrays
		/// into one list.
		/// </summary>
		private void Initialize_ControlValue_Actual()
		{
			// There is nothing to show when no actual boxes were built, for example when
			// HeadSettingForm.ShowActualVoltage was off during layout.
			if (ActualControlList.Count <= 0) return;
			if (Parameter.HeadIdList == null) return;

			List<float> voltActualList = new List<float>();
			foreach (int headIndexList in Parameter.HeadIdList)
			{
				float[] voltArray = null;
				if (!Command_NormalDLL.VoltageActual_Get((uint)headIndexList, out voltArray))
				{
					// A failed read for any head abandons the whole refresh, so no box is updated,
					// not even for heads that were already read.
					return;
				}
				if (voltArray != null) voltActualList.AddRange(voltArray);
			}

			// Readings map to actual boxes by position, and the boxes follow layout order; surplus
			// readings or boxes are ignored. With 6 readings and 4 boxes, boxes 0 to 3 get
			// readings 0 to 3, formatted with three decimals.
			int xyCount = Math.Min(voltActualList.Count, ActualControlList.Count);
			for (int i = 0; i < xyCount; i++) ActualControlList[i].Text = voltActualList[i].ToString("F3");
		}

		public List<Control> ActualControlList
		{
			get { return _actualControlList; }
			set { _actualControlList = value; }
		}
		private List<Control> _actualControlList = new List<Control>();

		/// <summary>
		/// Loads the stored base voltage and offset pairs for every head, concatenated in
		/// HeadIdList order; pair i fills target box i and offset box i.
		/// </summary>
		private void Initialize_ControlValue_Target()
		{
			if (Parameter.HeadIdList == null) return;

			List<SVoltage_VS_Offset> vol_offsetList = new List<SVoltage_VS_Offset>();
			foreach (int index in Parameter.HeadIdList)
			{
				SVoltage_VS_Offset[] voltageArray_Old = GlobalConfigDLL.AutoVoltage_HeadBaseVoltage_Get(index);
				// A head returning null or an empty array adds nothing, so the pairs of later
				// heads move to earlier boxes.
				if (voltageArray_Old != null && voltageArray_Old.Length > 0)
					vol_offsetList.AddRange(voltageArray_Old);
			}
			int xyCount = Math.Min(vol_offsetList.Count, TargetControlList.Count);
			for (int i = 0; i < xyCount; i++)
				TargetControlList[i].Text = vol_offsetList[i].baseVoltage.ToString("F1");
			//
			xyCount = Math.Min(vol_offsetList.Count, OffsetControlList.Count);
			// Offset boxes exist only for entries with ShowOffsetControl, so this count can be
			// smaller than the target count.
			for (int i = 0; i < xyCount; i++)
				OffsetControlList[i].Text = vol_offsetList[i].offset.ToString("F1");
		}

		#region  Layout

		/// <summary>
		/// The group box is sized to the layout's preferred size, and this control takes the same
		/// size.
		/// </summary>
		private void Initialize_Layout()
		{
			var groupBox = new GroupBox();
			groupBox.Text = Parameter.Name;
			groupBox.Font = GlobalOption.Instance.Font;
			//
			var manager = new BorderLayout(groupBox);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			manager.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);
			//
			new BorderData(ColorLabelListControl, BorderLayoutPosition.Left).Layout = manager;
			//
			Control control = CreateCenterControl();
			new BorderData(control, BorderLayoutPosition.Center).Layout = manager;
			//
			control = CreateBottomControl();
			new BorderData(control, BorderLayoutPosition.Bottom).Layout = manager;
			//
			groupBox.Size = this.Size = manager.PreferredContainerSize;
			Controls.Add(groupBox);
		}

		private Control CreateSingleVoltageControl_Old(SingleVoltageControlParameter singleVoltageParam)
		{
			UserControl userControl = new UserControl();
			//
			var manager = new RowLayout(userControl, Orientation.Horizontal);
			manager.SetMargins(0, 0, 0, 0);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			//
			new RowData(new Label() { Text = singleVoltageParam.TargetName, TextAlign = ContentAlignment.MiddleRight, Size = singleVoltageParam.LabelSize }).Layout = manager;
			TextBox textBox = new TextBox();
			TargetControlList.Add(textBox);
			textBox.Size = singleVoltageParam.ValueControlSize;
			new RowData(textBox).Layout = manager;
			//
			if (HeadSettingForm.ShowActualVoltage)
			{
				if (singleVoltageParam.ActualValueCountOfEachTarget > 0 && singleVoltageParam.ShowActualLabel)
					new RowData(new Label() { Text = singleVoltageParam.ActualName, TextAlign = ContentAlignment.MiddleRight, Size = singleVoltageParam.LabelSize }).Layout = manager;
				//
				for (int i = 0; i < singleVoltageParam.ActualValueCountOfEachTarget; i++)
				{
					TextBox tb = new TextBox();
					ActualControlList.Add(tb);
					tb.ReadOnly = true;
					tb.BackColor = BackColor;
					tb.Size = singleVoltageParam.ValueControlSize;
					//
					new RowData(tb).Layout = manager;
				}
			}
			//
			userControl.Size = manager.PreferredContainerSize;
			return userControl;
		}

		/// <summary>
		/// Builds the horizontal row for one entry: the target box, then, when
		/// HeadSettingForm.ShowActualVoltage is set, an optional actual label and
		/// ActualValueCountOfEachTarget read-only boxes.
		/// </summary>
		private UserControl CreateSingleVoltageControl_Voltage(SingleVoltageControlParameter singleVoltageParam)
		{
			UserControl control = new UserControl();
			control.Font = GlobalOption.Instance.Font;
			//
			var manager = new RowLayout(control, Orientation.Horizontal);
			manager.SetMargins(0, 0, 0, 0);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			//
			TextBox textBox = new TextBox();
			TargetControlList.Add(textBox);
			// SetFont_AdjustControlSize sizes the box while it holds "99.9"; only after that is
			// the text it shows replaced.
			textBox.Text = "99.9";
			GlobalOption.Instance.SetFont_AdjustControlSize(textBox);
			textBox.Text = "11";
			new RowData(textBox).Layout = manager;
			//
			if (HeadSettingForm.ShowActualVoltage)
			{
				if (singleVoltageParam.ActualValueCountOfEachTarget > 0 && singleVoltageParam.ShowActualLabel)
				{
					Label label = new Label();
					label.Text = singleVoltageParam.ActualName;
					label.TextAlign = ContentAlignment.MiddleRight;
					GlobalOption.Instance.SetFont_AdjustControlSize(label);
					new RowData(label).Layout = manager;
				}
				//
				for (int i = 0; i < singleVoltageParam.ActualValueCountOfEachTarget; i++)
				{
					TextBox tb = new TextBox();
					// Actual boxes are appended in entry order, which is the order in which
					// Initialize_ControlValue_Actual assigns readings.
					ActualControlList.Add(tb);
					tb.ReadOnly = true;
					tb.BackColor = BackColor;
					tb.Text = "99.9";
					GlobalOption.Instance.SetFont_AdjustControlSize(tb);
					//
					new RowData(tb).Layout = manager;
				}
			}
			control.Size = manager.PreferredContainerSize;
			return control;
		}

		/// <summary>
		/// A two-column grid: the target name label sits beside the voltage row, and, if
		/// ShowOffsetControl is set, an Offset label sits beside the offset box.
		/// </summary>
		private UserControl CreateSingleVoltageControl(SingleVoltageControlParameter singleVoltageParam)
		{
			var userControl = new UserControl() { Font = GlobalOption.Instance.Font };
			//
			var manager = new GridLayout(userControl, 2);
			manager.SetMargins(0, 0, 0, 0);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			//
			var label = new Label();
			label.Text = singleVoltageParam.TargetName;
			label.TextAlign = ContentAlignment.MiddleRight;
			GlobalOption.Instance.SetFont_AdjustControlSize(label);
			new GridData(label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = manager;
			//
			new GridData(CreateSingleVoltageControl_Voltage(singleVoltageParam), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = manager;
			//
			if (singleVoltageParam.ShowOffsetControl)
			{
				label = new Label();
				label.Text = "Offset";
				label.TextAlign = ContentAlignment.MiddleRight;
				GlobalOption.Instance.SetFont_AdjustControlSize(label);
				new GridData(label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = manager;
				//
				TextBox textBox = new TextBox();
				// Offset boxes are added only for entries that show them, so offset index i lines
				// up with target index i only while every earlier entry also shows an offset.
				OffsetControlList.Add(textBox);
				textBox.Text = "0.0";
				GlobalOption.Instance.SetFont_AdjustControlSize(textBox);
				new GridData(textBox, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = manager;
			}
			//
			userControl.Size = manager.PreferredContainerSize;
			return userControl;
		}

		/// <summary>
		/// A single grid column makes each voltage entry its own row in VoltageControlList order;
		/// this order also fixes the order of the target, offset and actual lists.
		/// </summary>
		private Control CreateCenterControl()
		{
			UserControl userControl = new UserControl();
			userControl.Font = GlobalOption.Instance.Font;
			//
			var manager = new GridLayout(userControl, 1);
			manager.SetMargins(0, 0, 0, 0);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			foreach (SingleVoltageControlParameter singleVoltageParam in Parameter.VoltageControlList)
				new GridData(CreateSingleVoltageControl(singleVoltageParam), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = manager;
			//
			userControl.Size = manager.PreferredContainerSize;
			return userControl;
		}

		/// <summary>
		/// An end-aligned row that holds the Global button only when Parameter.IsGlobal is set;
		/// otherwise it stays empty.
		/// </summary>
		private Control CreateBottomControl()
		{
			Control control = new Control() { TabStop = false };
			//
			var manager = new RowLayout(control, Orientation.Horizontal);
			manager.SetMargins(0, 0, 0, 0);
			manager.SetSpacing(0, 0);
			manager.RowLayoutAlignment = RowLayoutAlignment.End;
			//
			if (Parameter.IsGlobal)
			{
				Button button = new Button();
				button.Text = "Global";
				button.Click += new EventHandler(buttonGlobal_Click);
				GlobalOption.Instance.SetFont_AdjustControlSize(button);
				new RowData(button).Layout = manager;
			}
			//
			control.Size = manager.PreferredContainerSize;
			return control;
		}


		private void buttonGlobal_Click(object sender, EventArgs e)
		{
			// Publishes this control as sender and the current text list as value to
			// CustomValueChanged subscribers.
			Invoke_Event_CustomValueChanged(this, CustomValue);
		}

		public List<TextBox> OffsetControlList
		{
			get { return _offsetControlList; }
		}
		private List<TextBox> _offsetControlList = new List<TextBox>();

		public List<TextBox> TargetControlList
		{
			get { return _targetControlList; }
		}
		private List<TextBox> _targetControlList = new List<TextBox>();

		#endregion

		/// <summary>
		/// Blank or whitespace boxes count as 0; a box that float.Parse rejects is logged and makes
		/// the whole result null.
		/// </summary>
		private float[] OffsetValueArray
		{
			get
			{
				float[] value = null;
				try
				{
					List<float> valueList = new List<float>();
					foreach (TextBox textBox in OffsetControlList)
					{
						if (string.IsNullOrEmpty(textBox.Text.Trim())) valueList.Add(0.0f);
						else valueList.Add(float.Parse(textBox.Text.Trim()));
					}
					value = valueList.ToArray();
				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
				return value;
			}
		}

		/// <summary>
		/// Uses the same parsing rule as OffsetValueArray, applied to the target boxes.
		/// </summary>
		private float[] TargetValueArray
		{
			get
			{
				float[] value = null;
				try
				{
					List<float> valueList = new List<float>();
					foreach (TextBox textBox in TargetControlList)
					{
						if (string.IsNullOrEmpty(textBox.Text.Trim())) valueList.Add(0.0f);
						else valueList.Add(float.Parse(textBox.Text.Trim()));
					}
					value = valueList.ToArray();
				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
				return value;
			}
		}

		/// <summary>
		/// The same pair list is written to every head in HeadIdList; nothing is written when
		/// either set of boxes fails to parse.
		/// </summary>
		public void SetValueToBoard()
		{
			if (Parameter.HeadIdList == null) return;

			List<SVoltage_VS_Offset> voltageList = Voltage_vs_Offset_List_Get();
			if (voltageList == null) return;
			foreach (int index in Parameter.HeadIdList) GlobalConfigDLL.AutoVoltage_HeadBaseVoltage_Set(index, voltageList.ToArray());
		}

		private List<SVoltage_VS_Offset> Voltage_vs_Offset_List_Get()
		{
			float[] valueArray = TargetValueArray;
			float[] offsetArray = OffsetValueArray;
			if (valueArray == null || offsetArray == null) return null;
			List<SVoltage_VS_Offset> returnList = new List<SVoltage_VS_Offset>();

			// Pairs are padded to the longer list with 0. With three targets and two offsets, the
			// third pair gets offset 0.
			int maxCount = Math.Max(valueArray.Length, offsetArray.Length);
			for (int i = 0; i < maxCount; i++)
			{
				SVoltage_VS_Offset vx = new SVoltage_VS_Offset();
				vx.baseVoltage = valueArray.Length > i ? valueArray[i] : 0.0f;
				vx.offset = offsetArray.Length > i ? offsetArray[i] : 0.0f;
				returnList.Add(vx);
			}
			return returnList;
		}


		private void buttonSetTarget_Click(object sender, EventArgs e)
		{
			SetValueToBoard();
		}


		#region  Sub Control List

		/// <summary>
		/// Created on first access from Parameter.ColorLabelListControlParameter; Initialize_Layout
		/// is its first reader.
		/// </summary>
		public ColorLabelListControl ColorLabelListControl
		{
			get
			{
				if (_colorLabelListControl == null)
				{
					_colorLabelListControl = new ColorLabelListControl(Parameter.ColorLabelListControlParameter);
				}
				return _colorLabelListControl;
			}
			set
			{
				_colorLabelListControl = value;
			}
		}

		#endregion

		public HeadParameter_Voltage Parameter
		{
			get { return _parameter; }
			set { _parameter = value; }
		}
	}
}
