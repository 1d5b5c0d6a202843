/*
 * Builds a settings page of miscellaneous machine options: a purge-ink panel (only when the
 * configuration reports purge-ink colors), a print parameter panel, a column of hardware
 * checkboxes and an LCD mode selector. Each child control is created lazily by its property the
 * first time the layout code reads it, and at that moment loads its starting value from
 * GlobalConfigDLL. From then on, each control's change event writes the new value straight back
 * through the matching GlobalConfigDLL setter, so there is no separate apply step. The constructor
 * runs InitializeComponent before Initialize, because Initialize replaces the designer's scale
 * mode and then sizes the control from the children it attaches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public partial class AssistToolOtherConfigControl : UserControl
    {
        /// <summary>
        /// Stays null until the log property is first read, which then fills and caches it.
        /// </summary>
        private log4net.ILog _log = null;

        public AssistToolOtherConfigControl()
        {
            InitializeComponent();

            this.Initialize();
        }
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger name is the full name of the type declaring this getter, that is
                    // this class, and the lookup happens only once per instance.
                    string method = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(method);
                }
                return _log;
            }
        }
        private void Initialize()
        {
            // Replaces the Font scale mode set by InitializeComponent, so this control does no
            // automatic scaling of its own and keeps the size the grid layout computes.
            this.AutoScaleMode = AutoScaleMode.None;

            this.Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Two-column grid with margins of 8 on every side and spacing of 4. Each GridData
            // created with Layout = layout hands one child to the grid, so the order of the lines
            // below is the order the children are given to it.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);

            // A null or empty color-code array leaves the purge-ink panel out entirely, and the
            // grid then holds three children instead of four.
            var purgeInkColors = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (purgeInkColors != null && purgeInkColors.Length > 0)
            {
                // Reading PurgeInkConfigControl here is what creates it; when this branch is
                // skipped the panel is never instantiated.
                new GridData(this.PurgeInkConfigControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            }

            new GridData(this.PrintParamPanel, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            new GridData(this.CombinControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            new GridData(this.LcdRowModeGroup, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            // Has to come after every child is attached, since the preferred size is derived from
            // the children present; without purge-ink colors it covers only the other three.
            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Cached after first creation, so every read returns the same panel instance.
        /// </summary>
        private PurgeInkConfigControl _purgeInkConfigControl = null;
        public PurgeInkConfigControl PurgeInkConfigControl
        {
            get
            {
                if (_purgeInkConfigControl == null)
                {
                    _purgeInkConfigControl = new PurgeInkConfigControl();
                }
                return _purgeInkConfigControl;
            }
        }

        /// <summary>
        /// Holds the container returned by LcdRowModeGroup.
        /// </summary>
        private UserControl _combinControl_2 = null;
        public UserControl LcdRowModeGroup
        {
            get
            {
                if (_combinControl_2 == null)
                {
                    _combinControl_2 = new UserControl();
                    // Two columns put the label and the combo box side by side; the container is
                    // sized from the layout only after both are attached.
                    GridLayout layout = new GridLayout(_combinControl_2, 2);
                    layout.SetMargins(8, 8, 8, 8);
                    layout.SetSpacing(4, 4);
                    new GridData(this.LcdRowMode_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.LcdRowMode_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    _combinControl_2.Size = layout.PreferredContainerSize;
                }
                return _combinControl_2;
            }
        }

        private Label _lcdRowMode_Label = null;
        private Label LcdRowMode_Label
        {
            get
            {
                if (_lcdRowMode_Label == null)
                {
                    _lcdRowMode_Label = new Label();
                    // The caption joins the fixed prefix "LCD" with the localized mode string
                    // through StringConnect.
                    var names = new List<string>()
                    {
                        "LCD",
                        FirstConfigDLL.LocalString_StringResource_Get_W((Pelvilia.Pcs.DataType.Option.Language.EStringResourceId)EStringResourceId.Mode),
                    };
                    _lcdRowMode_Label.Text = LanguageResource.StringConnect(names);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_lcdRowMode_Label);
                }
                return _lcdRowMode_Label;
            }
        }
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _lcdRowMode_Control = null;
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx LcdRowMode_Control
        {
            get
            {
                if (_lcdRowMode_Control == null)
                {
                    _lcdRowMode_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _lcdRowMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The items are the ELcdMode values themselves, in Enum.GetValues order, which
                    // is why the change handler can cast SelectedItem straight back to ELcdMode.
                    foreach (ELcdMode rowMode in Enum.GetValues(typeof(ELcdMode)))
                    {
                        _lcdRowMode_Control.Items.Add(rowMode);
                    }

                    Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_lcdRowMode_Control);

                    // The stored mode is selected before the change handler is attached, so
                    // loading the current value does not immediately write it back to the
                    // configuration. Every checkbox below follows the same order.
                    _lcdRowMode_Control.SelectedItem = GlobalConfigDLL.LCDConfig_LcdMode_Get();
                    _lcdRowMode_Control.SelectedValueChanged += _lcdRowMode_Control_SelectedValueChanged;
                }
                return _lcdRowMode_Control;
            }
        }
        /// <summary>
        /// Writes the chosen mode on every selection change; nothing asks for confirmation.
        /// </summary>
        void _lcdRowMode_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.LCDConfig_LcdMode_Set((ELcdMode)LcdRowMode_Control.SelectedItem);
        }

        private UserControl _combinControl = null;
        public UserControl CombinControl
        {
            get
            {
                if (_combinControl == null)
                {
                    _combinControl = new UserControl();
                    // With one column, the six checkboxes stack vertically in the order listed: Y
                    // origin sensor, UV lamp, head protect device, job-last-white step, step
                    // calibration detail, Z axis.
                    GridLayout layout = new GridLayout(_combinControl, 1);
                    layout.SetMargins(8, 8, 8, 8);
                    layout.SetSpacing(4, 4);
                    new GridData(this.ExistYOriginSensor_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.ExistUVLamp_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.ExistHeadProtectDevice_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.StepJobLastWhite_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.StepCalibrationDetail_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    new GridData(this.Exist_HeadUpDown_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = layout };
                    _combinControl.Size = layout.PreferredContainerSize;
                }
                return _combinControl;
            }
        }

        private CheckBox _exist_HeadUpDown_CheckBox = null;
        public CheckBox Exist_HeadUpDown_CheckBox
        {
            get
            {
                if (_exist_HeadUpDown_CheckBox == null)
                {
                    _exist_HeadUpDown_CheckBox = new CheckBox();
                    // Unlike the other checkboxes, this caption is a fixed English string rather
                    // than one built from localized resources.
                    _exist_HeadUpDown_CheckBox.Text = "Exist Z Axis(Head Up Down)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_exist_HeadUpDown_CheckBox);
                    // Loaded before CheckedChanged is attached, so creating the box does not
                    // trigger a write.
                    _exist_HeadUpDown_CheckBox.Checked = GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get();
                    _exist_HeadUpDown_CheckBox.CheckedChanged += _exist_HeadUpDown_CheckBox_CheckedChanged;
                }
                return _exist_HeadUpDown_CheckBox;
            }
        }
        void _exist_HeadUpDown_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the Z axis presence flag to the configuration as soon as the box is toggled.
            GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Set(Exist_HeadUpDown_CheckBox.Checked);
        }

        private CheckBox _stepCalibrationDetail_CheckBox = null;
        public CheckBox StepCalibrationDetail_CheckBox
        {
            get
            {
                if (_stepCalibrationDetail_CheckBox == null)
                {
                    _stepCalibrationDetail_CheckBox = new CheckBox();
                    // The caption is "Pass" followed by the localized step and calibration
                    // strings, joined by StringConnect.
                    var names = new List<string>()
                    {
                        "Pass",
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration),
                    };
                    _stepCalibrationDetail_CheckBox.Text = LanguageResource.StringConnect(names);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepCalibrationDetail_CheckBox);
                    // Only the showDetailCalibration field of the common step calibration
                    // parameters drives this box.
                    _stepCalibrationDetail_CheckBox.Checked = GlobalConfigDLL.CaliConfig_Step_Common_Get().showDetailCalibration;
                    _stepCalibrationDetail_CheckBox.CheckedChanged += _stepCalibrationDetail_CheckBox_CheckedChanged;
                }
                return _stepCalibrationDetail_CheckBox;
            }
        }
        void _stepCalibrationDetail_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Read-modify-write: the whole common step parameter set is read, only
            // showDetailCalibration changes, and the set is written back by ref, so every other
            // field keeps its stored value.
            SStepConfig_CommonParam param = GlobalConfigDLL.CaliConfig_Step_Common_Get();
            param.showDetailCalibration = StepCalibrationDetail_CheckBox.Checked;
            GlobalConfigDLL.CaliConfig_Step_Common_Set(ref param);
        }

        private CheckBox _stepJobLastWhite_CheckBox = null;
        public CheckBox StepJobLastWhite_CheckBox
        {
            get
            {
                if (_stepJobLastWhite_CheckBox == null)
                {
                    _stepJobLastWhite_CheckBox = new CheckBox();
                    var names = new List<string>()
                    {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step_For_Job_Last_White),
                    };
                    _stepJobLastWhite_CheckBox.Text = LanguageResource.StringConnect(names);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepJobLastWhite_CheckBox);
                    // The initial state comes from the DP configuration's job-last-white step flag
                    // and is read only once, when the box is first created.
                    _stepJobLastWhite_CheckBox.Checked = GlobalConfigDLL.DPConfig_StepJobLastWhite_Get();
                    _stepJobLastWhite_CheckBox.CheckedChanged += _jumpJobLastWhite_CheckBox_CheckedChanged;
                }
                return _stepJobLastWhite_CheckBox;
            }
        }
        void _jumpJobLastWhite_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the flag directly; no other configuration value is touched.
            GlobalConfigDLL.DPConfig_StepJobLastWhite_Set(StepJobLastWhite_CheckBox.Checked);
        }

        private CheckBox _existHeadProtectDevice_CheckBox = null;
        public CheckBox ExistHeadProtectDevice_CheckBox
        {
            get
            {
                if (_existHeadProtectDevice_CheckBox == null)
                {
                    _existHeadProtectDevice_CheckBox = new CheckBox();
                    var names = new List<string>()
                    {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Exist),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Moisturizing),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Device),
                    };
                    // The caption is the joined exist, head, moisturizing and device strings,
                    // followed by the moisturizing string again in parentheses, which is appended
                    // outside StringConnect.
                    _existHeadProtectDevice_CheckBox.Text = LanguageResource.StringConnect(names) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Moisturizing) + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_existHeadProtectDevice_CheckBox);
                    SHeadProtectParam param = GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get();
                    // Of the head protect parameters, only existHeadMoisturizingDevice is shown
                    // here.
                    _existHeadProtectDevice_CheckBox.Checked = param.existHeadMoisturizingDevice;
                    _existHeadProtectDevice_CheckBox.CheckedChanged += _headProtect_CheckBox_CheckedChanged;
                }
                return _existHeadProtectDevice_CheckBox;
            }
        }
        void _headProtect_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same read-modify-write as the step calibration handler: the full head protect
            // parameter set is fetched, one field is changed, and the set is passed back by ref
            // together with the literal true, so the remaining fields are preserved.
            SHeadProtectParam param = GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get();
            param.existHeadMoisturizingDevice = ExistHeadProtectDevice_CheckBox.Checked;
            GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Set(ref param, true);
        }

        private CheckBox _existUVLamp_CheckBox = null;
        public CheckBox ExistUVLamp_CheckBox
        {
            get
            {
                if (_existUVLamp_CheckBox == null)
                {
                    _existUVLamp_CheckBox = new CheckBox();
                    var names = new List<string>()
                    {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Exist),
                        "UV",
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Lamp),
                    };
                    // The caption joins the localized exist string, the literal "UV" and the
                    // localized lamp string.
                    _existUVLamp_CheckBox.Text = LanguageResource.StringConnect(names);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_existUVLamp_CheckBox);
                    // Mirrors the basic configuration's UV enable flag. It is read only at
                    // creation, so changes made to that flag elsewhere afterwards do not update
                    // this box.
                    _existUVLamp_CheckBox.Checked = GlobalConfigDLL.BasicConfig_EnableUV_Get();
                    _existUVLamp_CheckBox.CheckedChanged += _existUVLamp_CheckBox_CheckedChanged;
                }
                return _existUVLamp_CheckBox;
            }
        }
        void _existUVLamp_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.BasicConfig_EnableUV_Set(ExistUVLamp_CheckBox.Checked);
        }

        private CheckBox _existYOriginSensor_CheckBox = null;
        public CheckBox ExistYOriginSensor_CheckBox
        {
            get
            {
                if (_existYOriginSensor_CheckBox == null)
                {
                    _existYOriginSensor_CheckBox = new CheckBox();
                    var names = new List<string>()
                    {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Exist),
                        "Y",
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor),
                    };
                    // The caption joins the localized exist string, the literal "Y" and the
                    // localized origin and sensor strings.
                    _existYOriginSensor_CheckBox.Text = LanguageResource.StringConnect(names);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_existYOriginSensor_CheckBox);
                    // Only the exist field of the Y origin parameters is bound to this box.
                    _existYOriginSensor_CheckBox.Checked = GlobalConfigDLL.OriginParam_Y_Get().exist;
                    _existYOriginSensor_CheckBox.CheckedChanged += _existYOriginSensor_CheckBox_CheckedChanged;
                }
                return _existYOriginSensor_CheckBox;
            }
        }
        void _existYOriginSensor_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the full Y origin parameter set, changes only exist and writes the set back by
            // ref, so the other origin settings are kept.
            SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get();
            param.exist = ExistYOriginSensor_CheckBox.Checked;
            GlobalConfigDLL.OriginParam_Y_Set(ref param);
        }

        /// <summary>
        /// Created lazily like the other children, but unlike the purge-ink panel it is always part
        /// of the page.
        /// </summary>
        private PrintParamConfigControl _printParamConfigControl_1 = null;
        public PrintParamConfigControl PrintParamPanel
        {
            get
            {
                if (_printParamConfigControl_1 == null)
                {
                    _printParamConfigControl_1 = new PrintParamConfigControl();
                }
                return _printParamConfigControl_1;
            }
        }
    }
}
