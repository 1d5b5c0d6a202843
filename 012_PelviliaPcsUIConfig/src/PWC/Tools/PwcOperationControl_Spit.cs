/*
 * Builds the editor for a PWC spit operation and converts between its controls and an
 * SPWCSpitParam. It nests a PwcOperationControl_Spit_Simple and adds a duration field and a group
 * of absorb-ink colour check boxes. It also adds an ink-tray height field, laid out only when the
 * head protect parameters report a head moisturizing device, and an origin-spit check box with a
 * spit position entered in the current length unit. Every editable control forwards its change
 * event to Event_DataChanged, so owners get a single notification stream. The SPWCSpitParam
 * property reads or writes every part, including the spit position converted to pixels at the
 * maximum X printer resolution.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public partial class PwcOperationControl_Spit : UserControl
    {
        /// <summary>
        /// Static and lazily created, so all instances share one logger named after this class.
        /// </summary>
        private static ILog _log;
        private static ILog log
        {
            get
            {
                if (_log == null) { _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString()); }
                return _log;
            }
        }

        public PwcOperationControl_Spit()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Spans of 2 put the simple spit editor, the absorb-ink group and the origin check box
            // on full rows of this two-wide grid, while label and control pairs take 1 each.
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(PwcOperationControl_Spit_Simple, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = gridLayout };
            new GridData(Duration_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };
            new GridData(Duration_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };

            // Without a moisturizing device the ink-tray row is not laid out.
            // InkTrayHeight_Control is still created lazily when SPWCSpitParam reads or writes
            // InkTrayHeight_Pulse, so the value keeps round-tripping without being shown.
            if (GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
            {
                new GridData(InkTrayHeight_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };
                new GridData(InkTrayHeight_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };
            }

            new GridData(AbsorbInkControl_Create(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = gridLayout };
            new GridData(OriginSpit_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = gridLayout };
            new GridData(SpitPosition_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };
            new GridData(SpitPosition_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };


            // The size comes from the grid's preferred size once every cell is added, so this line
            // must stay last.
            this.Size = gridLayout.PreferredContainerSize;
        }

        
        private Label _spitPosition_Label;
        private Label SpitPosition_Label
        {
            get
            {
                if (_spitPosition_Label == null) 
                { 
                    _spitPosition_Label = new Label();
                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position));
                    // The current length-unit abbreviation is appended, matching the unit
                    // SpitPosition_Control is edited in.
                    _spitPosition_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(list));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_spitPosition_Label);
                }
                return _spitPosition_Label;
            }
        }

        private NumericUpDown _spitPosition_Control;
        public NumericUpDown SpitPosition_Control
        {
            get
            {
                if (_spitPosition_Control == null)
                {
                    _spitPosition_Control = new NumericUpDown();
                    _spitPosition_Control.TextAlign = HorizontalAlignment.Center;
                    _spitPosition_Control.Minimum = (decimal)0;
                    _spitPosition_Control.Maximum = (decimal)99999;
                    // Two decimals because the field holds a length in the current unit, while
                    // SpitPosition_pixel exposes a whole pixel count.
                    _spitPosition_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_spitPosition_Control);
                    _spitPosition_Control.ValueChanged += new EventHandler(_spitPosition_Control_ValueChanged);
                }
                return _spitPosition_Control;
            }
        }

        private void _spitPosition_Control_ValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        public int SpitPosition_pixel
        {
            get
            {
                // With origin spit checked the position is reported as 0, whatever the numeric
                // field shows. Otherwise the entered length is converted to millimetres, divided
                // by 25.4 to get inches, multiplied by the maximum X resolution and truncated:
                // 50.8 mm at a resolution of 600 gives 2 × 600 = 1200 pixels.
                if (OriginSpit_CheckBox.Checked) return 0;
                else return (int)(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)SpitPosition_Control.Value) / 25.4f * GlobalConfigDLL.XPrinterResolution_Max_Get());
            }
            set
            {
                // Any value of 0 or less selects origin spit, mirroring the getter's 0 for origin;
                // changing Checked fires CheckedChanged and so Event_DataChanged.
                OriginSpit_CheckBox.Checked = value <= 0;
                // The inverse of the getter: pixels / resolution × 25.4 gives millimetres, which
                // are then converted to the current unit, so 1200 pixels at 600 become 50.8 mm
                // before unit conversion. The numeric field receives this value even when origin
                // is checked.
                float value_2 = LengthUnitHelper.Millimeter_2_CurrentUnitValue((float)value / (float)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4F);
                SpitPosition_Control.Enabled = !OriginSpit_CheckBox.Checked;
                // The handler is detached around the programmatic set, so loading a value raises
                // no Event_DataChanged from this field, and is then reattached. Removing a fresh
                // delegate works because delegate equality compares target and method.
                SpitPosition_Control.ValueChanged -= new EventHandler(_spitPosition_Control_ValueChanged);
                StaticHelper.NumericUpDown_SetValue(SpitPosition_Control, (decimal)value_2);
                SpitPosition_Control.ValueChanged += new EventHandler(_spitPosition_Control_ValueChanged);
            }
        }

        private CheckBox _originSpit_CheckBox;
        public CheckBox OriginSpit_CheckBox
        {
            get
            {
                if (_originSpit_CheckBox == null)
                {
                    _originSpit_CheckBox = new CheckBox();
                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit));
                    _originSpit_CheckBox.Text = LanguageResource.StringConnect(list);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_originSpit_CheckBox);
                    // Origin spit is on by default, and Checked is set before CheckedChanged is
                    // attached, so this initial state raises no event.
                    _originSpit_CheckBox.Checked = true;
                    _originSpit_CheckBox.CheckedChanged += new EventHandler(_originSpit_CheckBox_CheckedChanged);
                }
                return _originSpit_CheckBox;
            }
        }

        private void _originSpit_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the position field disabled while origin spit is selected, since
            // SpitPosition_pixel ignores the field then.
            SpitPosition_Control.Enabled = !OriginSpit_CheckBox.Checked;
            Invoke_Event_DataChanged();
        }

        private GroupBox AbsorbInkControl_Create()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<string> list = new List<string>();
            list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.AbsorbInk));
            groupBox.Text = LanguageResource.StringConnect(list);

            GridLayout mixGridLayout_AbsorbInk = new GridLayout(groupBox, 1);
            mixGridLayout_AbsorbInk.SetSpacing(4, 4);
            mixGridLayout_AbsorbInk.SetMargins(8, 8, 8, 8);

            // A null colour list leaves the group and ControlList empty, so the absorb-ink combine
            // value reads as 0.
            EColorCode[] colorCodeList = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (colorCodeList != null)
            {
                foreach (EColorCode colorCode in colorCodeList)
                {
                    CheckBox checkBox = new CheckBox();
                    // SPWCSpitParam walks this list; this method runs once from Initialize_Layout,
                    // and another call would add duplicate boxes.
                    ControlList.Add(checkBox);
                    string display = GlobalConfigDLL.PurgeInk_DisplayName_Get(colorCode);
                    if (string.IsNullOrEmpty(display)) checkBox.Text = colorCode.ToString();
                    else checkBox.Text = display;
                    // Tag stores the colour code used to map this box to and from a control-device
                    // index.
                    checkBox.Tag = colorCode;
                    GlobalOption.Instance.SetFont_AdjustControlSize(checkBox);
                    checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

                    new GridData(checkBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = mixGridLayout_AbsorbInk, };
                }
            }
            groupBox.ClientSize = mixGridLayout_AbsorbInk.PreferredContainerSize;
            return groupBox;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        private List<CheckBox> _controlList;
        public List<CheckBox> ControlList
        {
            get
            {
                if (_controlList == null) { _controlList = new List<CheckBox>(); }
                return _controlList;
            }
        }


        PwcOperationControl_Spit_Simple _pwcOperationControl_Spit_Simple;
        public PwcOperationControl_Spit_Simple PwcOperationControl_Spit_Simple
        {
            get
            {
                if (_pwcOperationControl_Spit_Simple == null)
                {
                    _pwcOperationControl_Spit_Simple = new PwcOperationControl_Spit_Simple();
                    // The nested editor's change notifications are re-raised from this control, so
                    // subscribers here also see edits made inside it.
                    _pwcOperationControl_Spit_Simple.Event_DataChanged += new EventHandler(_pwcOperationControl_Spit_Simple_Event_DataChanged);
                }
                return _pwcOperationControl_Spit_Simple;
            }
        }

        private void _pwcOperationControl_Spit_Simple_Event_DataChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        private Label _inkTrayHeight_Label;
        public Label InkTrayHeight_Label
        {
            get
            {
                if (_inkTrayHeight_Label == null)
                {
                    _inkTrayHeight_Label = new Label();
                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink_Tray));
                    // The '(Pulse)' suffix matches InkTrayHeight_Pulse, which passes the
                    // whole-number field value straight through.
                    _inkTrayHeight_Label.Text = LanguageResource.StringConnect(list) + "(Pulse)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTrayHeight_Label);
                }
                return _inkTrayHeight_Label;
            }
        }

        private NumericUpDown _inkTrayHeight_Control;
        public NumericUpDown InkTrayHeight_Control
        {
            get
            {
                if (_inkTrayHeight_Control == null)
                {
                    _inkTrayHeight_Control = new NumericUpDown();
                    _inkTrayHeight_Control.TextAlign = HorizontalAlignment.Center;
                    _inkTrayHeight_Control.Minimum = (decimal)0;
                    _inkTrayHeight_Control.Maximum = (decimal)99999;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTrayHeight_Control);
                    _inkTrayHeight_Control.ValueChanged += new EventHandler(_inkTrayHeight_Control_ValueChanged);
                }
                return _inkTrayHeight_Control;
            }
        }

        private void _inkTrayHeight_Control_ValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        public int InkTrayHeight_Pulse
        {
            get { return (int)InkTrayHeight_Control.Value; }
            set
            {
                StaticHelper.NumericUpDown_SetValue(InkTrayHeight_Control, value);
            }
        }

        public event EventHandler Event_DataChanged;
        private void Invoke_Event_DataChanged()
        {
            // The null check covers the case where no handler is attached; this control is passed
            // as the sender.
            if (Event_DataChanged != null) { Event_DataChanged(this, EventArgs.Empty); }
        }


        public int Duration_ms
        {
            get { return (int)Duration_Control.Value; }
            set
            {
                StaticHelper.NumericUpDown_SetValue(Duration_Control, value);
            }
        }

        private NumericUpDown _duration_Control;
        public NumericUpDown Duration_Control
        {
            get
            {
                if (_duration_Control == null)
                {
                    _duration_Control = new NumericUpDown();
                    _duration_Control.TextAlign = HorizontalAlignment.Center;
                    // Bounds of 1000–60000 ms; every value change here is forwarded as
                    // Event_DataChanged.
                    _duration_Control.Minimum = 1000;
                    _duration_Control.Maximum = 60000;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Control);
                    _duration_Control.ValueChanged += new EventHandler(_duration_Control_ValueChanged);
                }
                return _duration_Control;
            }
        }

        private void _duration_Control_ValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }

        private Label _duration_Label;
        public Label Duration_Label
        {
            get
            {
                if (_duration_Label == null)
                {
                    _duration_Label = new Label();
                    _duration_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Time) + "(ms)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Label);
                }
                return _duration_Label;
            }
        }

        public SPWCSpitParam SPWCSpitParam
        {
            get
            {
                SPWCSpitParam value;
                value = new SPWCSpitParam();
                // Assembled from every sub-editor; the ink-tray height is read even when its row
                // is not laid out.
                value.simpleParam = PwcOperationControl_Spit_Simple.PWCSpitParam_Simple;
                value.duration_ms = Duration_ms;
                value.inkTrayHeight_pulse = InkTrayHeight_Pulse;
                // The combine value starts at 0 and adds ControlBottomDevice_Index_2_Value for the
                // device index of each checked colour; with nothing checked it stays 0.
                value.absorbInkIndexCombineValue = 0x00;
                foreach (CheckBox checkBox in ControlList)
                {
                    if (checkBox.Checked)
                    {
                        int index = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get((EColorCode)checkBox.Tag);
                        value.absorbInkIndexCombineValue += Command_CommonDLL.ControlBottomDevice_Index_2_Value(index);
                    }
                }
                // 0 when origin spit is checked, otherwise the converted pixel position.
                value.spitPosition_pixel = SpitPosition_pixel;
                return value;
            }
            set
            {
                // The duration, ink-tray and check-box assignments below fire their controls'
                // change handlers whenever a value actually changes, so one load can raise
                // Event_DataChanged several times; only the spit position's numeric value is
                // written with its handler detached.
                Duration_ms = value.duration_ms;
                PwcOperationControl_Spit_Simple.PWCSpitParam_Simple = value.simpleParam;
                InkTrayHeight_Pulse = value.inkTrayHeight_pulse;

                // Clearing first drops colours missing from the incoming value; a null index array
                // leaves every box unchecked.
                foreach (CheckBox checkBox in ControlList) { checkBox.Checked = false; }
                int[] indexArr = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.absorbInkIndexCombineValue);
                if (indexArr != null)
                {
                    foreach (int index in indexArr)
                    {
                        // Each decoded device index maps back to a colour code, and every box
                        // tagged with it is checked; indices with no matching box are ignored.
                        EColorCode colorCode = GlobalConfigDLL.PurgeInk_ColorCode_Get(index);
                        foreach (CheckBox checkBox in ControlList)
                        {
                            if ((EColorCode)checkBox.Tag == colorCode) { checkBox.Checked = true; }
                        }
                    }
                }

                // Applied last; this also sets the origin check box and whether the position field
                // is enabled.
                SpitPosition_pixel = value.spitPosition_pixel;
            }
        }
    }
}
