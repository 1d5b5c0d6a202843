/*
 * Edits one CustomColorRipInfo for a given print job through a small Windows Forms panel. The
 * panel offers an operation choice (FF, Or, And, Not), a dot size used with FF, a checkbox list of
 * rip colours used with the other operations, an ink multiple and an ink percent. Each child
 * control is built lazily in its property getter, seeded from CustomColorRipInfo and
 * PrintJobElement, and wired so every user change is written straight back into that same
 * CustomColorRipInfo object. The constructor stores both objects before Initialize, because laying
 * out the panel is what first calls those getters. Choosing an operation also queues enable-state
 * updates that switch between the dot size combo and the colour group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.JobElement;




namespace Pelvilia.Pcs.UI.Config.Job
{
	public class CustomColorConfigControl : UserControl
	{
		#region InstanceConstructor
		/// <summary>
		/// Both arguments must be non-null. The getters reached from Initialize read
		/// CustomColorRipInfo values, the job's resolutions, pass count and file path, which is why
		/// both are assigned before Initialize runs.
		/// </summary>
		public CustomColorConfigControl(CustomColorRipInfo customColorRipInfo, PrintJobElement printJobElement)
		{
			// This runs first so the designer container exists; the AutoScaleMode.Font it sets is
			// overridden later in Initialize.
			InitializeComponent();
			this.CustomColorRipInfo = customColorRipInfo;
			this.PrintJobElement = printJobElement;
			Initialize();
		}
		#endregion

		#region Private Member


		/// <summary>
		/// Stays null until the log property first creates it.
		/// </summary>
		private log4net.ILog _log;
		private NumericUpDown _inkPercent_Control;
		private Label _inkPercent_Label;
		private Label _inkMultiples_Label;
		private ComboBoxEx _inkMultiples_Control;
		private ComboBoxEx _dotSize_Control;

		private GroupBox _groupBox_RipColorList;



		private RadioButton _radioButton_FF;
		private RadioButton _radioButton_Or;
		private RadioButton _radioButton_Not;
		private RadioButton _radioButton_And;




		private PrintJobElement _printJobElement;
		private CustomColorRipInfo _customColorRipInfo;

		private System.ComponentModel.IContainer components;
		#endregion
		#region Private Property
		/// <summary>
		/// Creates the log4net logger once, named after the type that declares this getter, and
		/// reuses it on later calls.
		/// </summary>
		private ILog log
		{
			get
			{
				if (this._log == null)
				{
					string reflectedType = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					this._log = LogManager.GetLogger(reflectedType);
				}
				return this._log;
			}
		}
		#endregion


		#region Methods
		private void Initialize()
		{
			// The Load handler sets the colour group's enabled state from the stored operation
			// once the control loads.
			this.Load += CustomColorConfigControl_Load;
			this.Disposed += CustomColorConfigControl_Disposed;


			// とにかく、AutoScaleModeはNoneにしとく.
			// (AutoScaleを有効にするとレイアウトが効かなくなる.)
			this.AutoScaleMode = AutoScaleMode.None;


			Initialize_Layout();
		}
		private void Initialize_Layout()
		{
			// The grid has two columns. The operation panel and the colour group each span both
			// columns, and the ink settings follow as label and control pairs, one pair per row.
			GridLayout gridLayout = new GridLayout(this, 2);
			gridLayout.SetMargins(8, 8, 8, 8);
			gridLayout.SetSpacing(4, 4);



			new GridData(Create_RadioButtonControl(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2)
				.Layout = gridLayout;


			new GridData(GroupBox_RipColorList, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2)
				.Layout = gridLayout;



			new GridData(InkMultiples_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
				.Layout = gridLayout;

			new GridData(InkMultiples_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
				.Layout = gridLayout;



			new GridData(InkPercent_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
				.Layout = gridLayout;

			new GridData(InkPercent_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
				.Layout = gridLayout;


			// This is taken only after every cell is added, so the size covers all rows.
			Size = gridLayout.PreferredContainerSize;
		}
		#endregion

		#region Properties

		public NumericUpDown InkPercent_Control
		{
			get
			{
				if (this._inkPercent_Control == null)
				{
					this._inkPercent_Control = new NumericUpDown();
					// The range is 1 to 100, so the stored InkPercent must lie within it;
					// NumericUpDown throws ArgumentOutOfRangeException when Value is set outside
					// Minimum and Maximum.
					this._inkPercent_Control.Minimum = 1;
					this._inkPercent_Control.Maximum = 100;
					this._inkPercent_Control.TextAlign = HorizontalAlignment.Center;
					// フォント調整.
					GlobalOption.Instance.SetFont_AdjustControlSize(this._inkPercent_Control);
					this._inkPercent_Control.Value = this.CustomColorRipInfo.InkPercent;

					// The handler is attached after the initial Value is set, so seeding the
					// control does not write the same value back.
					this._inkPercent_Control.ValueChanged += _inkPercent_Control_ValueChanged;
				}
				return this._inkPercent_Control;
			}
		}

		private void _inkPercent_Control_ValueChanged(object sender, EventArgs preValue)
		{
			// The decimal Value is cast to int before storing, so a value of 75 is stored as
			// InkPercent 75.
			int preValueInt = (int)this.InkPercent_Control.Value;
			this.CustomColorRipInfo.InkPercent = preValueInt;
		}
		public Label InkPercent_Label
		{
			get
			{
				if (this._inkPercent_Label == null)
				{
					this._inkPercent_Label = new Label();
					// The label text joins two localized resource strings and a literal "(%)"
					// through LanguageResource.StringConnect.
					List<string> connectStringList = new List<string>();
					connectStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.INK_ADJUST));
					connectStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Percent));
					connectStringList.Add("(%)");
					this._inkPercent_Label.Text = LanguageResource.StringConnect(connectStringList);
					// フォント調整.
					GlobalOption.Instance.SetFont_AdjustControlSize(this._inkPercent_Label);
				}
				return this._inkPercent_Label;
			}
		}
		public Label InkMultiples_Label
		{
			get
			{
				if (this._inkMultiples_Label == null)
				{
					this._inkMultiples_Label = new Label();
					List<string> connectStringList = new List<string>();
					connectStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink_Multiples));
					this._inkMultiples_Label.Text = LanguageResource.StringConnect(connectStringList);
					// フォント調整.
					GlobalOption.Instance.SetFont_AdjustControlSize(this._inkMultiples_Label);
				}
				return this._inkMultiples_Label;
			}
		}
		public ComboBoxEx InkMultiples_Control
		{
			get
			{
				if (this._inkMultiples_Control == null)
				{
					this._inkMultiples_Control = new ComboBoxEx();
					this._inkMultiples_Control.DropDownStyle = ComboBoxStyle.DropDownList;
					this._inkMultiples_Control.Items.Add(999);
					// Fills the list with the values 1 to max, derived from the job's resolution
					// and pass count; the method clears the list first, so anything added before
					// this call is gone.
					Update_InkMultiplesOption_2_Control(this.PrintJobElement, this._inkMultiples_Control);

					// フォント調整.
					GlobalOption.Instance.SetFont_AdjustControlSize(this._inkMultiples_Control);
					// The lookup matches the boxed int by value. If the stored InkMultiples is
					// outside 1 to max, nothing becomes selected. The handler is attached
					// afterwards, so this seeding is not written back.
					this._inkMultiples_Control.SelectedItem = this.CustomColorRipInfo.InkMultiples;

					this._inkMultiples_Control.SelectedValueChanged += _inkMultiples_Control_SelectedValueChanged;
				}
				return this._inkMultiples_Control;
			}
		}
		private void _inkMultiples_Control_SelectedValueChanged(object sender, EventArgs postValue)
		{
			// SelectedItem holds a boxed int added by Update_InkMultiplesOption_2_Control, so it
			// unboxes directly.
			int value = (int)this.InkMultiples_Control.SelectedItem;
			this.CustomColorRipInfo.InkMultiples = value;
		}
		/// <summary>
		/// The upper bound is the pass count divided by how many times the job resolution exceeds
		/// the firing resolution in X and the head resolution in Y. Example: XResolution 1200 over
		/// a firing maximum of 600 gives 2, YResolution 600 over a head resolution of 300 gives 2,
		/// and PassNum 8 gives 8 / 2 / 2 = 2, so the items are 1 and 2.
		/// </summary>
		private void Update_InkMultiplesOption_2_Control(PrintJobElement jobElement, ComboBoxEx inkMultiples_Control)
		{
			// Integer division truncates. Math.Max keeps each divisor at least 1 when the job
			// resolution is below the device value, so 300 / 600 = 0 becomes 1.
			int fireResolution = Math.Max(1, jobElement.XResolution / GlobalConfigDLL.XFireResolution_Max_Get());
			int resolutionDivisionY = Math.Max(1, jobElement.YResolution / GlobalConfigDLL.CartInfo_HeadResolution_Y_Get());
			// If PassNum is smaller than the product of the two divisors, max is 0 and the list
			// stays empty.
			int max = (jobElement.PassNum / fireResolution / resolutionDivisionY);
			inkMultiples_Control.Items.Clear();
			for (int i = 1; i <= max; i++)
			{
				inkMultiples_Control.Items.Add(i);
			}
		}

		private Control Create_RadioButtonControl()
		{
			// All four radio buttons share this one parent, so Windows Forms treats them as one
			// group and checking one clears the others.
			UserControl userControl = new UserControl();

			GridLayout gridLayout = new GridLayout(userControl, 2);
			gridLayout.SetMargins(0, 0, 0, 0);
			gridLayout.SetSpacing(4, 4);

			// FF and the dot size combo share the first row, since the dot size applies only to
			// FF. Or, And and Not each take a full row.
			new GridData(this.RadioButton_FF, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
				.Layout = gridLayout;

			new GridData(this.DotSize_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
			.Layout = gridLayout;


			new GridData(this.RadioButton_Or, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2)
				.Layout = gridLayout;

			new GridData(this.RadioButton_And, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2)
				.Layout = gridLayout;

			new GridData(this.RadioButton_Not, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2)
				.Layout = gridLayout;

			userControl.Size = gridLayout.PreferredContainerSize;
			return userControl;
		}
		public ComboBoxEx DotSize_Control
		{
			get
			{
				if (this._dotSize_Control == null)
				{
					// 初期化.
					this._dotSize_Control = new ComboBoxEx();
					this._dotSize_Control.DropDownStyle = ComboBoxStyle.DropDownList;

					EDotSizeMode value = EDotSizeMode._None;
					value = EDotSizeMode._1_Small;
					// Each item pairs the enum value with its localized name; DotSizeMode_FromUI
					// reads the value back from whichever item is selected.
					this._dotSize_Control.Items.Add(new Value_vs_DisplayName(value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Small)));
					value = EDotSizeMode._2_Middle;
					this._dotSize_Control.Items.Add(new Value_vs_DisplayName(value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Middle)));
					value = EDotSizeMode._3_Big;
					this._dotSize_Control.Items.Add(new Value_vs_DisplayName(value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Big)));
					// フォント調整.
					GlobalOption.Instance.SetFont_AdjustControlSize(this._dotSize_Control);

					value = this.CustomColorRipInfo.CustomColor_DotSizeMode;
					// The lookup uses a fresh item with empty text, so the selection relies on the
					// combo's equality check matching it to the listed item with the same value.
					// The handler is attached only after this seeding.
					this._dotSize_Control.SelectedItem = new Value_vs_DisplayName(value, "");
					// イベント処理.
					this._dotSize_Control.SelectedValueChanged += _dotSize_Control_SelectedValueChanged; ;
				}
				return _dotSize_Control;
			}
		}

		private void _dotSize_Control_SelectedValueChanged(object sender, EventArgs preValue)
		{
			// Reads through DotSizeMode_FromUI, so the stored mode comes from the selected item's
			// value and not its display text.
			this.CustomColorRipInfo.CustomColor_DotSizeMode = this.DotSizeMode_FromUI;
		}
		public EDotSizeMode DotSizeMode_FromUI
		{
			get
			{
				// _None is never among the listed items, so it is returned only when nothing is
				// selected.
				EDotSizeMode value = EDotSizeMode._None;
				if (this.DotSize_Control.SelectedItem != null)
				{
					value = (EDotSizeMode)(this.DotSize_Control.SelectedItem as Value_vs_DisplayName).Value;
				}
				return value;
			}
			set
			{
				EDotSizeMode value2 = value;
				// Selects by value in the same way as the getter's seeding. When the selection
				// changes, SelectedValueChanged fires and writes the mode into CustomColorRipInfo.
				this.DotSize_Control.SelectedItem = new Value_vs_DisplayName(value2, "");
			}
		}
		private void Update_DotSizeModeControl_Enable()
		{
			// The dot size applies only to FF, and the rip colour list applies to every
			// other operation. After both updates run, exactly one of the two is enabled.
			this.DotSize_Control.Enabled = (this.CustomColorRipInfo.CustomColorOperation == ECustomColorOperation.FF);
		}
		private void Update_DotSizeModeControl_Enable_UIThread()
		{
			// The enable update is queued through StaticHelper.BeginInvoke_Custom on this control
			// rather than run inline inside the radio button event.
			MethodInvoker invoker = delegate ()
			{
				Update_DotSizeModeControl_Enable();
			};
			StaticHelper.BeginInvoke_Custom(this, invoker);
		}
		private void Update_RipColorListControl_Enable()
		{
			this.GroupBox_RipColorList.Enabled = (this.CustomColorRipInfo.CustomColorOperation != ECustomColorOperation.FF);
		}
		private void Update_RipColorListControl_Enable_UIThread()
		{
			MethodInvoker invoker = delegate ()
			{
				Update_RipColorListControl_Enable();
			};
			StaticHelper.BeginInvoke_Custom(this, invoker);
		}

		public GroupBox GroupBox_RipColorList
		{
			get
			{
				if (this._groupBox_RipColorList == null)
				{
					this._groupBox_RipColorList = Create_RipColorControl();
				}
				return _groupBox_RipColorList;
			}
		}
		private GroupBox Create_RipColorControl()
		{
			// The caption joins the literal "Rip" with the localized colour word.
			GroupBox groupBox = new GroupBox();
			List<string> stringList = new List<string>();
			stringList.Add("Rip");
			stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color));
			groupBox.Text = LanguageResource.StringConnect(stringList);

			GridLayout gridLayout = new GridLayout(groupBox, 1);
			gridLayout.SetMargins(0, 0, 0, 0);
			gridLayout.SetSpacing(4, 4);

			// One checkbox is made per colour code that
			// DataProcessInterfaceDLL.RipColorInfoList_Get returns for the job's file, placed one
			// per row in a single-column grid.
			foreach (EColorCode colorCode in DataProcessInterfaceDLL.RipColorInfoList_Get(PrintJobElement.FileFullPath))
			{
				CheckBox checkbox = new CheckBox();
				checkbox.Text = colorCode.ToString();
				// The Tag keeps the colour code, so checkBox_CheckedChanged recovers it without
				// parsing Text.
				checkbox.Tag = colorCode;
				GlobalOption.Instance.SetFont_AdjustControlSize(checkbox);

				// A null ColorInfoArray counts as no colour selected. The handler is attached
				// after this line, so seeding does not write back.
				checkbox.Checked = this.CustomColorRipInfo.ColorInfoArray != null && this.CustomColorRipInfo.ColorInfoArray.Contains(colorCode);

				checkbox.CheckedChanged += checkBox_CheckedChanged;

				new GridData(checkbox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
					.Layout = gridLayout;
			}
			groupBox.ClientSize = gridLayout.PreferredContainerSize;
			// The client size comes from the grid, then the width is raised to at least 100
			// pixels, so a short or empty list still gives a usable box.
			groupBox.Width = Math.Max(groupBox.Width, 100);
			return groupBox;
		}

		/// <summary>
		/// ColorInfoArray is replaced rather than edited: each change builds a new array and
		/// assigns it. The Contains checks keep a colour from being added twice. Example: with {A,
		/// B}, checking C gives {A, B, C}, and unchecking A then gives {B, C}.
		/// </summary>
		private void checkBox_CheckedChanged(object sender, EventArgs preValue)
		{
			CheckBox checkBox = sender as CheckBox;
			if (checkBox.Checked)
			{
				EColorCode colorCode = (EColorCode)checkBox.Tag;
				// 選択されていない事を確認.
				if (this.CustomColorRipInfo.ColorInfoArray == null || !this.CustomColorRipInfo.ColorInfoArray.Contains(colorCode))
				{
					// Existing codes are copied first, so their order is kept and the new code
					// goes at the end.
					List<EColorCode> colorCodeList = new List<EColorCode>();
					if (this.CustomColorRipInfo.ColorInfoArray != null)
					{
						colorCodeList.AddRange(this.CustomColorRipInfo.ColorInfoArray);
					}
					colorCodeList.Add(colorCode);
					// 値をセット.
					this.CustomColorRipInfo.ColorInfoArray = colorCodeList.ToArray();
				}
			}
			else
			{
				EColorCode colorCode = (EColorCode)checkBox.Tag;
				// 選択されている事を確認.
				if (this.CustomColorRipInfo.ColorInfoArray != null && this.CustomColorRipInfo.ColorInfoArray.Contains(colorCode))
				{
					List<EColorCode> colorCodeList = new List<EColorCode>();
					colorCodeList.AddRange(this.CustomColorRipInfo.ColorInfoArray);
					// List.Remove drops only the first match, which is the only one, since adding
					// never duplicates.
					colorCodeList.Remove(colorCode);
					// 値をセット.
					this.CustomColorRipInfo.ColorInfoArray = colorCodeList.ToArray();
				}
			}
		}

		public RadioButton RadioButton_FF
		{
			get
			{
				if (this._radioButton_FF == null)
				{
					this._radioButton_FF = new RadioButton();
					this._radioButton_FF.Text = StaticHelper_Pcs.Enum2String_ECustomColorOperation(ECustomColorOperation.FF);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._radioButton_FF);

					// Only the button matching the stored operation starts checked, and this
					// happens before the handler is attached, so building the buttons changes
					// nothing in CustomColorRipInfo.
					this._radioButton_FF.Checked = (this.CustomColorRipInfo.CustomColorOperation == ECustomColorOperation.FF);
					this._radioButton_FF.CheckedChanged += _radioButton_FF_CheckedChanged; ;
				}
				return this._radioButton_FF;
			}
		}

		private void _radioButton_FF_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for both the button being checked and the one being cleared.
			// Only the checked one writes, so each switch stores the operation once.
			if (this.RadioButton_FF.Checked)
			{
				this.CustomColorRipInfo.CustomColorOperation = ECustomColorOperation.FF;

				// Both enable updates are queued, so the dot size combo and the colour group swap
				// state together.
				Update_RipColorListControl_Enable_UIThread();
				Update_DotSizeModeControl_Enable_UIThread();
			}
		}

		public RadioButton RadioButton_Or
		{
			get
			{
				if (this._radioButton_Or == null)
				{
					this._radioButton_Or = new RadioButton();
					this._radioButton_Or.Text = StaticHelper_Pcs.Enum2String_ECustomColorOperation(ECustomColorOperation.Or);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._radioButton_Or);

					this._radioButton_Or.Checked = (this.CustomColorRipInfo.CustomColorOperation == ECustomColorOperation.Or);
					this._radioButton_Or.CheckedChanged += _radioButton_Or_CheckedChanged; ;
				}
				return this._radioButton_Or;
			}
		}

		private void _radioButton_Or_CheckedChanged(object sender, EventArgs e)
		{
			if (this.RadioButton_Or.Checked)
			{
				// This follows the same pattern as FF: store the operation, then queue both enable
				// updates so the colour group turns on and the dot size combo turns off.
				this.CustomColorRipInfo.CustomColorOperation = ECustomColorOperation.Or;

				Update_RipColorListControl_Enable_UIThread();
				Update_DotSizeModeControl_Enable_UIThread();
			}
		}
		
		public RadioButton RadioButton_Not
		{
			get
			{
				if (this._radioButton_Not == null)
				{
					this._radioButton_Not = new RadioButton();
					this._radioButton_Not.Text = StaticHelper_Pcs.Enum2String_ECustomColorOperation(ECustomColorOperation.Not);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._radioButton_Not);

					this._radioButton_Not.Checked = (this.CustomColorRipInfo.CustomColorOperation == ECustomColorOperation.Not);
					this._radioButton_Not.CheckedChanged += _radioButton_Not_CheckedChanged; ;
				}
				return this._radioButton_Not;
			}
		}

		private void _radioButton_Not_CheckedChanged(object sender, EventArgs e)
		{
			if (this.RadioButton_Not.Checked)
			{
				this.CustomColorRipInfo.CustomColorOperation = ECustomColorOperation.Not;

				Update_RipColorListControl_Enable_UIThread();
				Update_DotSizeModeControl_Enable_UIThread();
			}
		}

		public RadioButton RadioButton_And
		{
			get
			{
				if (this._radioButton_And == null)
				{
					this._radioButton_And = new RadioButton();
					this._radioButton_And.Text = StaticHelper_Pcs.Enum2String_ECustomColorOperation(ECustomColorOperation.And);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._radioButton_And);

					this._radioButton_And.Checked = (this.CustomColorRipInfo.CustomColorOperation == ECustomColorOperation.And);
					this._radioButton_And.CheckedChanged += _radioButton_And_CheckedChanged; ;
				}
				return this._radioButton_And;
			}
		}

		private void _radioButton_And_CheckedChanged(object sender, EventArgs e)
		{
			if (this.RadioButton_And.Checked)
			{
				this.CustomColorRipInfo.CustomColorOperation = ECustomColorOperation.And;

				Update_RipColorListControl_Enable_UIThread();
				Update_DotSizeModeControl_Enable_UIThread();
			}
		}


		/// <summary>
		/// The colour group and ink multiples getters read this only when they first build their
		/// controls, so replacing it afterwards does not rebuild them.
		/// </summary>
		public PrintJobElement PrintJobElement
		{
			get
			{
				return this._printJobElement;
			}
			set
			{
				this._printJobElement = value;
			}
		}
		/// <summary>
		/// Every handler writes to this object. Replacing it after the controls exist leaves them
		/// showing the old values while new edits go to the new object.
		/// </summary>
		public CustomColorRipInfo CustomColorRipInfo
		{
			get
			{
				return this._customColorRipInfo;
			}
			set
			{
				this._customColorRipInfo = value;
			}
		}
		#endregion

		#region Other (Shortcut, Enum)
		private void CustomColorConfigControl_Disposed(object sender, EventArgs e)
		{
		}
		private void CustomColorConfigControl_Load(object sender, EventArgs e)
		{
			// Only the colour group's enabled state is set here; the dot size combo keeps its
			// default enabled state until an operation button changes.
			Update_RipColorListControl_Enable();
		}
		#endregion

		#region Component
		/// <summary>
		/// Disposes the designer container; child controls in the Controls collection are disposed
		/// by the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion


	}
}
