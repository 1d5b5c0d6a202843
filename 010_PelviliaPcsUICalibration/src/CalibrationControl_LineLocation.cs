/*
 * Builds a line-location calibration panel with two side-by-side group boxes: a standard pick of
 * group, head and unit on the left, and a calibration pick on the right that also takes a
 * correction step in micrometres. Every child control is created lazily by its property getter, so
 * the order in which Initialize_Layout and the group-box getters touch them sets the order in
 * which the combo boxes fill and read one another's selections. A change in any combo box cascades
 * downward (group to head, head to unit, unit to read-only Y readouts) by refilling the next list
 * and selecting its first entry. Apply writes both chosen unit ids and the step to
 * GlobalConfigDLL, then zeroes the step and reloads the readouts; Print and Reset act on the same
 * shared configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomComboBox;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationControl_LineLocation : UserControl
    {
        /// <summary>
        /// Backing field for the lazily created logger; it stays null until the first error is
        /// logged.
        /// </summary>
        private log4net.ILog _log = null;
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is the property getter, so DeclaringType is this class
                    // and the logger is named after its full type name.
                    string currentClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(currentClassName);
                }

                return _log;
            }
        }

        /// <summary>
        /// Container for designer-created components, set up by InitializeComponent and released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public CalibrationControl_LineLocation()
        {
            // Designer setup runs first so that components exists before the layout builds any
            // child controls.
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        /// <summary>
        /// Places the standard box and the calibration box in a two-column grid, with the reset
        /// button wrapping to the next row, and sizes this control to fit them.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            {
                // Reading Standard_Control here creates the whole standard side first; the
                // calibration side is built afterwards and reads no standard selection while it is
                // being created.
                GridData data = new GridData(Standard_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                data.Layout = layout;
            }

            {
                GridData data = new GridData(Calibration_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                data.Layout = layout;
            }
            {
                GridData data = new GridData(Button_Reset, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                data.Layout = layout;
            }

            // The preferred size is read only after all three children are attached, so it covers
            // all of them.
            Size = layout.PreferredContainerSize;
        }

        public Button Button_Reset
        {
            get
            {
                // The button is created and its Click handler attached once; later reads return
                // the same instance.
                if (_button_Reset == null)
                {
                    _button_Reset = new Button();
                    _button_Reset.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Reset);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Reset);
                    _button_Reset.Click += _button_Reset_Click;
                }
                return _button_Reset;
            }
        }
        private Button _button_Reset = null;

        /// <summary>
        /// Asks for confirmation, then clears all stored vertical calibration data and refreshes
        /// the displayed values from the configuration.
        /// </summary>
        private void _button_Reset_Click(object sender, EventArgs e)
        {
            // The prompt is the localized reset text followed by a question mark.
            var text = string.Format("{0}?",FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Reset));
            // Any answer other than Yes, including closing the dialog, leaves the configuration
            // untouched.
            if (MessageBox.Show(this, text,"Tip", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            GlobalConfigDLL.CaliInfo_Vertical_ClearAll(); 

            // Refreshing after the clear zeroes the step box and reloads the position and offset
            // readouts for the currently selected calibration unit.
            Update_DpEng_2_UIControlValue();
        }

        /// <summary>
        /// Standard side: group, head, unit and that unit's Y position, laid out as label and
        /// control pairs in a two-column grid.
        /// </summary>
        public GroupBox Standard_Control
        {
            get
            {
                if (_standard_Control == null)
                {
                    _standard_Control = new GroupBox();
                    _standard_Control.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_StandardOperation);
                    GridLayout layout = new GridLayout(_standard_Control, 2);
                    layout.SetSpacing(4, 4);
                    layout.SetMargins(8, 8, 8, 8);

                    {
                        // Order matters: each combo box getter reads the selection of the one
                        // created before it, so the group control must exist before the head
                        // control, and the head control before the unit control.
                        GridData data = new GridData(Standard_GroupIndex_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_GroupIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_HeadIndex_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_HeadIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_Unit_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_Unit_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Standard_position_Y_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        // The position readout is created last, when a standard unit is already
                        // selected, so its getter can fill in its initial value.
                        GridData data = new GridData(Standard_Position_Y_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }

                    _standard_Control.Size = layout.PreferredContainerSize;
                }
                return _standard_Control;
            }
        }
        private GroupBox _standard_Control;

        /// <summary>
        /// Calibration side: group, head, unit, the unit's Y position, its current Y offset, the
        /// editable correction step and the apply and print buttons.
        /// </summary>
        public GroupBox Calibration_Control
        {
            get
            {
                if (_calibration_Control == null)
                {
                    _calibration_Control = new GroupBox();
                    _calibration_Control.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_CaliOperation);
                    GridLayout layout = new GridLayout(_calibration_Control, 2);
                    layout.SetSpacing(4, 4);
                    layout.SetMargins(8, 8, 8, 8);
                    {
                        // The calibration group list starts at the second group here, since it
                        // does not yet follow the standard selection; it is refilled whenever the
                        // standard group changes.
                        GridData data = new GridData(Calibration_GroupIndex_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_GroupIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_HeadIndex_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_HeadIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Unit_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Unit_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Position_Y_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Position_Y_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Offset_Y_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(Calibration_Offset_Y_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }

                    {
                        GridData data = new GridData(CorrectStep_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        GridData data = new GridData(CorrectStep_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                        data.Layout = layout;
                    }
                    {
                        // The button strip is right-aligned and is the only cell given the extra
                        // GridData arguments.
                        GridData data = new GridData(CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,false,false,2,1);
                        data.Layout = layout;
                    }
                    // Sized only after every cell, including the button strip, has been added.
                    _calibration_Control.Size = layout.PreferredContainerSize;
                }
                return _calibration_Control;
            }
        }
        private GroupBox _calibration_Control;

        public Label Standard_position_Y_Label
        {
            get
            {
                if (_standard_position_Y_Label == null)
                {
                    _standard_position_Y_Label = new Label();
                    // Label text is the localized camera-Y string with a millimetre suffix
                    // appended.
                    _standard_position_Y_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_Unit_VisionCamera_Y) + "(mm)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_position_Y_Label);
                }
                return _standard_position_Y_Label;
            }
        }
        private Label _standard_position_Y_Label;

        /// <summary>
        /// Read-only readout of the selected standard unit's front-to-back Y offset from its cart
        /// info.
        /// </summary>
        public NumericUpDown Standard_Position_Y_Control
        {
            get
            {
                if (_standard_position_Y_Control == null)
                {
                    _standard_position_Y_Control = new NumericUpDown();
                    _standard_position_Y_Control.TextAlign = HorizontalAlignment.Center;
                    // Disabled because it only displays configuration data; nothing in this
                    // control reads its value back.
                    _standard_position_Y_Control.Enabled = false;
                    _standard_position_Y_Control.DecimalPlaces = 7;
                    // The wide integer limits let any stored offset within the int range be
                    // assigned without the NumericUpDown range check rejecting it.
                    _standard_position_Y_Control.Maximum = int.MaxValue;
                    _standard_position_Y_Control.Minimum = int.MinValue;

                    // A negative id means no unit is selected, so the readout keeps its default of
                    // zero.
                    if (Standard_UnitId >= 0)
                    {
                        SCartUnitInfo cartInfo = GlobalConfigDLL.CartInfo_Get_ByUnitId(Standard_UnitId);
                        _standard_position_Y_Control.Value = (decimal)cartInfo.yOffset_Front2Back_mm;
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_position_Y_Control);
                }
                return _standard_position_Y_Control;
            }
        }
        private NumericUpDown _standard_position_Y_Control;


        public Label Calibration_Offset_Y_Label
        {
            get
            {
                if (_calibration_Offset_Y_Label == null)
                {
                    _calibration_Offset_Y_Label = new Label();
                    _calibration_Offset_Y_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_CurrentOffset) + "(mm)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_Offset_Y_Label);
                }
                return _calibration_Offset_Y_Label;
            }
        }
        private Label _calibration_Offset_Y_Label;

        /// <summary>
        /// Read-only readout of the stored vertical calibration Y offset for the selected
        /// calibration unit, as opposed to its cart position shown above it.
        /// </summary>
        public NumericUpDown Calibration_Offset_Y_Control
        {
            get
            {
                if (_calibration_Offset_Y_Control == null)
                {
                    _calibration_Offset_Y_Control = new NumericUpDown();
                    _calibration_Offset_Y_Control.TextAlign = HorizontalAlignment.Center;
                    _calibration_Offset_Y_Control.Enabled = false;
                    _calibration_Offset_Y_Control.DecimalPlaces = 7;
                    _calibration_Offset_Y_Control.Maximum = int.MaxValue;
                    _calibration_Offset_Y_Control.Minimum = int.MinValue;

                    // With no calibration unit selected the id is -1 and the readout stays at
                    // zero.
                    if (Calibration_UnitId >= 0)
                    {
                        _calibration_Offset_Y_Control.Value = (decimal)GlobalConfigDLL.CaliInfo_Vertical_YOffset_F2B_mm_Get(Calibration_UnitId);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_Offset_Y_Control);
                }
                return _calibration_Offset_Y_Control;
            }
        }
        private NumericUpDown _calibration_Offset_Y_Control;

        /// <summary>
        /// Re-reads the stored offset for the current calibration unit; when none is selected the
        /// old value is left on screen.
        /// </summary>
        private void Reload_Control_Offset_Y()
        {
            if (Calibration_UnitId >= 0)
            {
                Calibration_Offset_Y_Control.Value = (decimal)GlobalConfigDLL.CaliInfo_Vertical_YOffset_F2B_mm_Get(Calibration_UnitId);
            }
        }

        public Label Calibration_Position_Y_Label
        {
            get
            {
                if (_calibration_position_Y_Label == null)
                {
                    _calibration_position_Y_Label = new Label();
                    _calibration_position_Y_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_Unit_VisionCamera_Y) + "(mm)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_position_Y_Label);
                }
                return _calibration_position_Y_Label;
            }
        }
        private Label _calibration_position_Y_Label;

        /// <summary>
        /// Read-only readout of the selected calibration unit's cart Y offset, read the same way as
        /// the standard position readout.
        /// </summary>
        public NumericUpDown Calibration_Position_Y_Control
        {
            get
            {
                if (_calibration_position_Y_Control == null)
                {
                    _calibration_position_Y_Control = new NumericUpDown();
                    _calibration_position_Y_Control.TextAlign = HorizontalAlignment.Center;
                    _calibration_position_Y_Control.Enabled = false;
                    _calibration_position_Y_Control.DecimalPlaces = 7;
                    _calibration_position_Y_Control.Maximum = int.MaxValue;
                    _calibration_position_Y_Control.Minimum = int.MinValue;

                    if (Calibration_UnitId >= 0)
                    {
                        SCartUnitInfo cartInfo = GlobalConfigDLL.CartInfo_Get_ByUnitId(Calibration_UnitId);
                        _calibration_position_Y_Control.Value = (decimal)cartInfo.yOffset_Front2Back_mm;
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_position_Y_Control);
                }
                return _calibration_position_Y_Control;
            }
        }
        private NumericUpDown _calibration_position_Y_Control;

        /// <summary>
        /// Refreshes the calibration position readout after the unit changes or after an apply;
        /// does nothing while no unit is selected.
        /// </summary>
        private void Reload_Control_Position_Y()
        {
            if (Calibration_UnitId >= 0)
            {
                SCartUnitInfo cartInfo = GlobalConfigDLL.CartInfo_Get_ByUnitId(Calibration_UnitId);
                Calibration_Position_Y_Control.Value = (decimal)cartInfo.yOffset_Front2Back_mm;
            }
        }

        public Label Standard_Unit_Label
        {
            get
            {
                if (_standard_unit_Label == null)
                {
                    _standard_unit_Label = new Label();
                    // This caption is a fixed English string, unlike the localized captions around
                    // it.
                    _standard_unit_Label.Text = "Unit";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_unit_Label);
                }
                return _standard_unit_Label;
            }
        }
        private Label _standard_unit_Label;

        /// <summary>
        /// Lists the units of the selected standard group and head, each item pairing the unit id
        /// with its pattern name.
        /// </summary>
        public ComboBoxEx Standard_Unit_Control
        {
            get
            {
                if (_standard_unit_Control == null)
                {
                    _standard_unit_Control = new ComboBoxEx();
                    _standard_unit_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The head index read here is already valid because the head combo box was
                    // created and given a selection first.
                    int unitCount = GlobalConfigDLL.ActualHeadLayout_UnitCount_Get(Standard_GroupIndex, Standard_HeadIndex);
                    for (int i = 0; i < unitCount; i ++)
                    {
                        int unitId = GlobalConfigDLL.ActualHeadLayout_UnitId_Get(Standard_GroupIndex, Standard_HeadIndex, i);
                        string unitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
                        _standard_unit_Control.Items.Add(new Value_vs_DisplayName(unitId, unitName));
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_unit_Control);

                    // The first unit is selected before the handler is attached, so this initial
                    // selection does not trigger a reload.
                    if (_standard_unit_Control.Items.Count > 0)
                    {
                        _standard_unit_Control.SelectedIndex = 0;
                    }
                    _standard_unit_Control.SelectedValueChanged += _standard_unit_Control_SelectedValueChanged;
                }
                return _standard_unit_Control;
            }
        }
        private ComboBoxEx _standard_unit_Control;
        /// <summary>
        /// A new standard unit only changes the standard position readout; the calibration side is
        /// unaffected.
        /// </summary>
        private void _standard_unit_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Standard_Reload_Control_Position_Y();
        }


        /// <summary>
        /// Id of the selected calibration unit, or -1 when nothing is selected or the item is not a
        /// Value_vs_DisplayName.
        /// </summary>
        private int Calibration_UnitId
        {
            get
            {
                int unitId = -1;
                if (Calibration_Unit_Control.SelectedItem is Value_vs_DisplayName)
                {
                    // The Value is boxed to object before the int cast, so the stored value is
                    // unboxed directly.
                    unitId = (int)(object)(Calibration_Unit_Control.SelectedItem as Value_vs_DisplayName).Value;
                }
                return unitId;
            }
        }

        /// <summary>
        /// Same lookup for the standard unit combo box; -1 means no selection.
        /// </summary>
        private int Standard_UnitId
        {
            get
            {
                int unitId = -1;
                if (Standard_Unit_Control.SelectedItem is Value_vs_DisplayName)
                {
                    unitId = (int)(object)(Standard_Unit_Control.SelectedItem as Value_vs_DisplayName).Value;
                }
                return unitId;
            }
        }

        /// <summary>
        /// Refreshes the standard position readout from the cart info of the selected standard
        /// unit, skipping the update while none is selected.
        /// </summary>
        private void Standard_Reload_Control_Position_Y()
        {
            if (Standard_UnitId >= 0)
            {
                SCartUnitInfo cartInfo = GlobalConfigDLL.CartInfo_Get_ByUnitId(Standard_UnitId);
                Standard_Position_Y_Control.Value = (decimal)cartInfo.yOffset_Front2Back_mm;
            }
        }

        public Label Calibration_Unit_Label
        {
            get
            {
                if (_calibration_unit_Label == null)
                {
                    _calibration_unit_Label = new Label();
                    _calibration_unit_Label.Text = "Unit";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_unit_Label);
                }
                return _calibration_unit_Label;
            }
        }
        private Label _calibration_unit_Label;

        /// <summary>
        /// Lists the units of the selected calibration group and head; filled the same way as the
        /// standard unit list.
        /// </summary>
        public ComboBoxEx Calibration_Unit_Control
        {
            get
            {
                if (_calibration_unit_Control == null)
                {
                    _calibration_unit_Control = new ComboBoxEx();
                    _calibration_unit_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // HeadIndex here is the calibration head index, which reads the calibration
                    // head combo box and so creates it if needed.
                    int unitCount = GlobalConfigDLL.ActualHeadLayout_UnitCount_Get(Calibration_GroupIndex, HeadIndex);
                    for (int i = 0; i < unitCount; i++)
                    {
                        int unitId = GlobalConfigDLL.ActualHeadLayout_UnitId_Get(Calibration_GroupIndex,HeadIndex,i);
                        string unitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
                        _calibration_unit_Control.Items.Add(new Value_vs_DisplayName(unitId, unitName));
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_unit_Control);
                    if (_calibration_unit_Control.Items.Count > 0)
                    {
                        _calibration_unit_Control.SelectedIndex = 0;
                    }
                    // Attached after the initial selection so building the list does not fire a
                    // reload.
                    _calibration_unit_Control.SelectedValueChanged += _unit_Control_SelectedValueChanged;
                }
                return _calibration_unit_Control;
            }
        }
        private ComboBoxEx _calibration_unit_Control;

        /// <summary>
        /// Changing the calibration unit refreshes both of its readouts, the cart position and the
        /// stored offset.
        /// </summary>
        private void _unit_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Reload_Control_Position_Y();
            Reload_Control_Offset_Y();
        }

        /// <summary>
        /// Refills the calibration unit list for the current calibration group and head, then
        /// selects the first entry, which in turn fires the unit handler and refreshes the
        /// readouts.
        /// </summary>
        private void Reload_Control_Unit()
        {
            Calibration_Unit_Control.Items.Clear();
            // If there are no units the list stays empty and no selection is made, so
            // Calibration_UnitId becomes -1.
            int unitCount = GlobalConfigDLL.ActualHeadLayout_UnitCount_Get(Calibration_GroupIndex, HeadIndex);
            for (int i = 0; i < unitCount; i++)
            {
                int unitId = GlobalConfigDLL.ActualHeadLayout_UnitId_Get(Calibration_GroupIndex,HeadIndex,i);
                string unitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
                Calibration_Unit_Control.Items.Add(new Value_vs_DisplayName(unitId, unitName));
            }

            if (Calibration_Unit_Control.Items.Count > 0)
            {
                Calibration_Unit_Control.SelectedIndex = 0;
            }
        }


        public Label Standard_HeadIndex_Label
        {
            get
            {
                if (_standard_headIndex_Label == null)
                {
                    _standard_headIndex_Label = new Label();
                    _standard_headIndex_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_headIndex_Label);
                }
                return _standard_headIndex_Label;
            }
        }
        private Label _standard_headIndex_Label;

        /// <summary>
        /// Head combo items are 1-based display numbers, so subtracting one gives the 0-based head
        /// index; for example, item 2 gives index 1.
        /// </summary>
        private int Standard_HeadIndex
        {
            get
            {
                return (int)Standard_HeadIndex_Control.SelectedItem - 1;
            }
        }

        /// <summary>
        /// Offers heads 1 to headCount for the selected standard group; heads are stored as plain
        /// ints that show as 1-based numbers.
        /// </summary>
        public ComboBoxEx Standard_HeadIndex_Control
        {
            get
            {
                if (_standard_headIndex_Control == null)
                {
                    _standard_headIndex_Control = new ComboBoxEx();
                    _standard_headIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int headCount = GlobalConfigDLL.ActualHeadLayout_HeadCount_Get(Standard_GroupIndex);
                    for (int i = 0; i < headCount; i++)
                    {
                        // Items are added through the property, which returns the field assigned
                        // just above, so the getter does not create a second control.
                        Standard_HeadIndex_Control.Items.Add(i + 1);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_headIndex_Control);

                    if (Standard_HeadIndex_Control.Items.Count > 0)
                    {
                        Standard_HeadIndex_Control.SelectedIndex = 0;
                    }
                    // Attached after the initial selection, so creating the control does not fire
                    // a unit reload.
                    _standard_headIndex_Control.SelectedValueChanged += _standard_headIndex_Control_SelectedValueChanged;
                }
                return _standard_headIndex_Control;
            }
        }
        private ComboBoxEx _standard_headIndex_Control;
        /// <summary>
        /// A new standard head refills the standard unit list, which then refreshes the standard
        /// position readout.
        /// </summary>
        private void _standard_headIndex_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Standard_Reload_Control_Unit();
        }

        /// <summary>
        /// Rebuilds the standard unit list for the current standard group and head; selecting the
        /// first item fires the unit handler and updates the position readout.
        /// </summary>
        private void Standard_Reload_Control_Unit()
        {
            Standard_Unit_Control.Items.Clear();
            int unitCount = GlobalConfigDLL.ActualHeadLayout_UnitCount_Get(Standard_GroupIndex, Standard_HeadIndex);
            for (int i = 0; i < unitCount; i++)
            {
                int unitId = GlobalConfigDLL.ActualHeadLayout_UnitId_Get(Standard_GroupIndex,Standard_HeadIndex,i);
                string unitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
                Standard_Unit_Control.Items.Add(new Value_vs_DisplayName(unitId, unitName));
            }

            if (Standard_Unit_Control.Items.Count > 0)
            {
                Standard_Unit_Control.SelectedIndex = 0;
            }
        }



        public Label Calibration_HeadIndex_Label
        {
            get
            {
                if (_calibration_headIndex_Label == null)
                {
                    _calibration_headIndex_Label = new Label();
                    _calibration_headIndex_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_headIndex_Label);
                }
                return _calibration_headIndex_Label;
            }
        }
        private Label _calibration_headIndex_Label;

        /// <summary>
        /// 0-based index of the selected calibration head, taken from the 1-based item shown.
        /// </summary>
        private int HeadIndex
        {
            get
            {
                return (int)Calibration_HeadIndex_Control.SelectedItem - 1;
            }
        }

        /// <summary>
        /// Head list for the calibration group; it stays empty when no calibration group is
        /// selected.
        /// </summary>
        public ComboBoxEx Calibration_HeadIndex_Control
        {
            get
            {
                if (_calibration_headIndex_Control == null)
                {
                    _calibration_headIndex_Control = new ComboBoxEx();
                    _calibration_headIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // A -1 group index means the group list is empty, so no head count is queried.
                    if (Calibration_GroupIndex >= 0)
                    {
                        int headCount = GlobalConfigDLL.ActualHeadLayout_HeadCount_Get(Calibration_GroupIndex);
                        for (int i = 0; i < headCount; i++)
                        {
                            Calibration_HeadIndex_Control.Items.Add(i + 1);
                        }
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_headIndex_Control);
                    if (_calibration_headIndex_Control.Items.Count > 0)
                    {
                        _calibration_headIndex_Control.SelectedIndex = 0;
                    }
                    _calibration_headIndex_Control.SelectedValueChanged += _headIndex_Control_SelectedValueChanged;
                }
                return _calibration_headIndex_Control;
            }
        }
        private ComboBoxEx _calibration_headIndex_Control;

        /// <summary>
        /// A new calibration head refills the calibration unit list, which cascades to the
        /// readouts.
        /// </summary>
        private void _headIndex_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Reload_Control_Unit();
        }

        /// <summary>
        /// Rebuilds the head list whenever the calibration group changes; the list is cleared first
        /// so that when no group is selected it stays empty instead of keeping the old heads.
        /// </summary>
        private void Calibration_Reload_Control_HeadIndex()
        {
            Calibration_HeadIndex_Control.Items.Clear();

            if (Calibration_GroupIndex < 0)
            {
                return;
            }
            int headCount = GlobalConfigDLL.ActualHeadLayout_HeadCount_Get(Calibration_GroupIndex);
            for (int i = 0; i < headCount; i++)
            {
                Calibration_HeadIndex_Control.Items.Add(i + 1);
            }
            if (Calibration_HeadIndex_Control.Items.Count > 0)
            {
                Calibration_HeadIndex_Control.SelectedIndex = 0;
            }
        }

        public Label Standard_GroupIndex_Label
        {
            get
            {
                if (_standard_groupIndex_Label == null)
                {
                    _standard_groupIndex_Label = new Label();
                    _standard_groupIndex_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_groupIndex_Label);
                }
                return _standard_groupIndex_Label;
            }
        }
        private Label _standard_groupIndex_Label;

        /// <summary>
        /// 0-based standard group index: the combo box shows 1-based numbers, so item 1 maps to
        /// group 0.
        /// </summary>
        private int Standard_GroupIndex
        {
            get
            {
                return (int)Standard_GroupIndex_Control.SelectedItem - 1;
            }
        }

        /// <summary>
        /// Standard group choices are 1 to groupCount-1, leaving out the last group so at least one
        /// later group stays for the calibration side.
        /// </summary>
        public ComboBoxEx Standard_GroupIndex_Control
        {
            get
            {
                if (_standard_groupIndex_Control == null)
                {
                    _standard_groupIndex_Control = new ComboBoxEx();

                    _standard_groupIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int groupCount = GlobalConfigDLL.ActualHeadLayout_GroupCount_Get();
                    // For example, with groupCount 4 this adds 1, 2 and 3; with one group it adds
                    // nothing.
                    for (int i = 0; i < groupCount - 1; i++)
                    {
                        _standard_groupIndex_Control.Items.Add(i + 1);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_standard_groupIndex_Control);
                    if (_standard_groupIndex_Control.Items.Count > 0)
                    {
                        _standard_groupIndex_Control.SelectedIndex = 0;
                    }

                    _standard_groupIndex_Control.SelectedValueChanged += _standard_groupIndex_Control_SelectedValueChanged;
                }
                return _standard_groupIndex_Control;
            }
        }
        private ComboBoxEx _standard_groupIndex_Control;
        /// <summary>
        /// The calibration group list is refilled before the standard heads, so that the
        /// calibration side only offers groups after the new standard group.
        /// </summary>
        private void _standard_groupIndex_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Calibration_Reload_Control_GroupIndex();
            Standard_Reload_Control_HeadIndex();
        }

        /// <summary>
        /// Refills the standard head list for the new standard group and selects the first head,
        /// which then refreshes the unit list.
        /// </summary>
        private void Standard_Reload_Control_HeadIndex()
        {
            Standard_HeadIndex_Control.Items.Clear();

            int headCount = GlobalConfigDLL.ActualHeadLayout_HeadCount_Get(Standard_GroupIndex);
            for (int i = 0; i < headCount; i++)
            {
                Standard_HeadIndex_Control.Items.Add(i+1);
            }

            if (Standard_HeadIndex_Control.Items.Count > 0)
            {
                Standard_HeadIndex_Control.SelectedIndex = 0;
            }
        }

        public Label Calibration_GroupIndex_Label
        {
            get
            {
                if (_calibration_groupIndex_Label == null)
                {
                    _calibration_groupIndex_Label = new Label();
                    _calibration_groupIndex_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_groupIndex_Label);
                }
                return _calibration_groupIndex_Label;
            }
        }
        private Label _calibration_groupIndex_Label;

        /// <summary>
        /// Unlike the other index properties, this one checks for an empty selection and returns -1
        /// so that dependent code can skip lookups.
        /// </summary>
        private int Calibration_GroupIndex
        {
            get
            {
                if (Calibration_GroupIndex_Control.SelectedItem == null)
                {
                    return -1;
                }
                return (int)Calibration_GroupIndex_Control.SelectedItem - 1;
            }
        }

        /// <summary>
        /// Limits calibration groups to those after the selected standard group; with groupCount 4
        /// and standard group index 1 (shown as 2), the loop adds 3 and 4.
        /// </summary>
        private void Calibration_Reload_Control_GroupIndex()
        {
            Calibration_GroupIndex_Control.Items.Clear();

            // The list is already cleared, so with no standard group the calibration side is left
            // without groups.
            if (Standard_GroupIndex < 0)
            {
                return;
            }

            int groupCount = GlobalConfigDLL.ActualHeadLayout_GroupCount_Get();
            for (int i = Standard_GroupIndex + 1; i < groupCount; i++)
            {
                Calibration_GroupIndex_Control.Items.Add(i + 1);
            }

            // Selecting the first entry fires the group handler, which refills heads, then units,
            // then the readouts.
            if (Calibration_GroupIndex_Control.Items.Count > 0)
            {
                Calibration_GroupIndex_Control.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Initial calibration group list shows groups 2 to groupCount, which matches the filtered
        /// list for the default standard group 1.
        /// </summary>
        public ComboBoxEx Calibration_GroupIndex_Control
        {
            get
            {
                if (_calibration_groupIndex_Control == null)
                {
                    _calibration_groupIndex_Control = new ComboBoxEx();
                    _calibration_groupIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    int groupCount = GlobalConfigDLL.ActualHeadLayout_GroupCount_Get();
                    // Starting at 1 skips the first group, which is the default standard group;
                    // with groupCount 4 the items are 2, 3 and 4.
                    for (int i = 1; i < groupCount; i++)
                    {
                        _calibration_groupIndex_Control.Items.Add(i + 1);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibration_groupIndex_Control);
                    if (_calibration_groupIndex_Control.Items.Count > 0)
                    {
                        _calibration_groupIndex_Control.SelectedIndex = 0;
                    }

                    _calibration_groupIndex_Control.SelectedValueChanged += _groupIndex_Control_SelectedValueChanged;
                }
                return _calibration_groupIndex_Control;
            }
        }
        private ComboBoxEx _calibration_groupIndex_Control;
        /// <summary>
        /// A new calibration group refills the calibration heads and, through their handler, the
        /// units and readouts.
        /// </summary>
        private void _groupIndex_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Calibration_Reload_Control_HeadIndex();
        }

        public Label CorrectStep_Label
        {
            get
            {
                if (_correctStep_Label == null)
                {
                    _correctStep_Label = new Label();
                    var textList = new List<string>();
                    textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_CaliOperation));
                    textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_CorrectStep));
                    // Caption joins the localized calibration and step words through
                    // LanguageResource and adds the localized micrometre unit in parentheses.
                    _correctStep_Label.Text = string.Format("{0}({1})", LanguageResource.StringConnect(textList), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalId_um));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_correctStep_Label);
                }
                return _correctStep_Label;
            }
        }
        private Label _correctStep_Label;

        /// <summary>
        /// The only editable number: the correction step in micrometres sent by Apply, set back to
        /// zero after every apply and after a reset.
        /// </summary>
        public NumericUpDown CorrectStep_Control
        {
            get
            {
                if (_correctStep_Control == null)
                {
                    _correctStep_Control = new NumericUpDown();
                    _correctStep_Control.TextAlign = HorizontalAlignment.Center;
                    // The int-wide range lets negative as well as positive steps be entered.
                    _correctStep_Control.Minimum = int.MinValue;
                    _correctStep_Control.Maximum = int.MaxValue;
                    _correctStep_Control.DecimalPlaces = 2;
                }
                return _correctStep_Control;
            }
        }
        private NumericUpDown _correctStep_Control;

        /// <summary>
        /// Button strip whose three buttons are wired to the apply, apply-and-print and print
        /// handlers of this control.
        /// </summary>
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if(_calibrationApplyPrintButtonControl == null)
                {
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true,true,false);
                    _calibrationApplyPrintButtonControl.Button_Apply.Click += Button_Apply_Click;
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += Button_ApplyPrint_Click;
                    _calibrationApplyPrintButtonControl.Button_Print.Click += Button_Print_Click;
                }
                return _calibrationApplyPrintButtonControl;
            }
        }
        Pelvilia.Pcs.UI.Calibration.CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;

        /// <summary>
        /// The print button applies the current settings before printing, the same as the
        /// apply-and-print button.
        /// </summary>
        private void Button_Print_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
                Print();
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        private void Button_ApplyPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
                Print();
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// Queues the line-location pattern print through the shared print queue manager.
        /// </summary>
        private void Print()
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_LineLocation);
        }

        /// <summary>
        /// Applies the settings and step without printing; failures are logged and reported in a
        /// message box.
        /// </summary>
        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// Stores the standard and calibration unit ids, sends the correction step, then refreshes
        /// the display from the updated configuration.
        /// </summary>
        private void Apply()
        {
            // Both unit ids are stored before the step update, so that call runs after both
            // selections are recorded.
            GlobalConfigDLL.CaliConfig_LineLocation_UnitId_Standard_Set((int)(Standard_Unit_Control.SelectedItem as Value_vs_DisplayName).Value);
            GlobalConfigDLL.CaliConfig_LineLocation_UnitId_Calibration_Set((int)(Calibration_Unit_Control.SelectedItem as Value_vs_DisplayName).Value);

            Update_UIControlValue_2_DpEng();
            // The refresh zeroes the step box, so pressing apply twice sends the step only once.
            Update_DpEng_2_UIControlValue();
        }

        /// <summary>
        /// Reloads the displayed values from the configuration; the step box goes back to zero and
        /// both calibration readouts are re-read, and the result is always true.
        /// </summary>
        private bool Update_DpEng_2_UIControlValue()
        {
            CorrectStep_Control.Value = 0;

            Reload_Control_Position_Y();
            Reload_Control_Offset_Y();
            return true;
        }

        /// <summary>
        /// Sends the step box value, converted to double, to the line-location configuration
        /// update; it always returns true.
        /// </summary>
        private bool Update_UIControlValue_2_DpEng()
        {
            GlobalConfigDLL.CaliConfig_LineLocation_Update((double)CorrectStep_Control.Value);
            return true;
        }


        /// <summary>
        /// Releases the designer components on explicit disposal and leaves the rest to the base
        /// UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
