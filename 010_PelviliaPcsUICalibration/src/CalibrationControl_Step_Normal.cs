/*
 * Provides a calibration panel for the normal step. The user picks a pass count and optionally a
 * feather level, sees the stored pulses per inch for that setup, and enters a correction that is
 * folded back into the stored step parameters. HeadNozzleOfStep_Get turns the pass count and
 * feather level into a nozzle key. Every read, write, reset and print uses that key to address one
 * SSingleStepParam record held by GlobalConfigDLL. A change of pass count, feather mode or level,
 * plus Load, Reset and Apply, re-reads that record and redraws the display. Apply writes before it
 * reads back, and Print pushes an SStepConfig_Normal before queuing the step pattern.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// UserControl whose child controls are exposed as lazily built public properties. Each getter
    /// creates, localizes and sizes its control on first access and wires its handler, so whichever
    /// caller touches a property first decides when that control is built; here that is
    /// Initialize_Layout during construction.
    /// </summary>
    public class CalibrationControl_Step_Normal : UserControl
    {
        /// <summary>
        /// 日志管理。
        /// </summary>
        private log4net.ILog _log;
        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its getter runs, and
        /// outside the getters the code reaches the controls only through the properties.
        /// </summary>
        private Label _resolution_Label;
        private Label _passNum_Label;
        private ComboBoxEx _passNum_ComboBox;
        private CheckBox _useNozzleFeatherMode;
        private Label _featherNozzleLevel_Label;
        private ComboBoxEx _featherNozzleLevel_Control;
        private Label _pulsePerInch_Label;
        private NumericUpDown _pulsePerInch_Control;
        private Label _correctStep_Label;
        private NumericUpDown _correctStep_Control;
        private Button _button_Reset;
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region init
        public CalibrationControl_Step_Normal()
        {
            // Runs before Initialize, so the container and AutoScaleMode are set before the layout
            // creates and adds the child controls.
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// Logger created on first use, named after the declaring type found through reflection,
        /// then cached in _log.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString(); // System.Reflection;
                    _log = log4net.LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // Hooking Load defers the first full refresh of the pulse display until the control is
            // loaded, by which time Initialize_Layout has created every control the refresh
            // touches.
            Load += new EventHandler(CalibrationControl_Step_Normal_Load);

            Initialize_Layout();
        }

        private void CalibrationControl_Step_Normal_Load(object sender, EventArgs e)
        {
            // Goes through the wrapper, so a CustomApplicationException raised while reading the
            // stored step parameters is logged and shown instead of escaping Load.
            Update_DpEng_2_UILabelValue_Wrapper();
        }

        #endregion init

        #region 主界面-分辨率+pass数

        /// <summary>
        /// 分辨率。
        /// </summary>
        public Label Resolution_Label
        {
            get
            {
                if (_resolution_Label == null)
                {
                    _resolution_Label = new Label();
                    _resolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_Label);
                }
                return _resolution_Label;
            }
        }

        /// <summary>
        /// pass数提示。
        /// </summary>
        public Label PassNum_Label
        {
            get
            {
                if (_passNum_Label == null)
                {
                    _passNum_Label = new Label();
                    _passNum_Label.Text = "Pass";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_passNum_Label);
                }
                return _passNum_Label;
            }
        }

        /// <summary>
        /// pass数下拉框。
        /// </summary>
        public ComboBoxEx PassNum_ComboBox
        {
            get
            {
                if (_passNum_ComboBox == null)
                {
                    _passNum_ComboBox = new ComboBoxEx();
                    _passNum_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Items are added as boxed ints from the supported pass-number list.
                    // HeadNozzleOfStep_Get unboxes SelectedItem straight back to int, so the items
                    // have to stay ints.
                    foreach (int _item in GlobalConfigDLL.CaliConfig_Step_CaliPassNum_SupportList_Get())
                    {
                        _passNum_ComboBox.Items.Add(_item);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_passNum_ComboBox);
                    _passNum_ComboBox.SelectedValueChanged += new EventHandler(_passNum_ComboBox_SelectedValueChanged);

                    // Defaults to the first supported pass count. With an empty list nothing is
                    // selected, and unboxing the null SelectedItem in HeadNozzleOfStep_Get throws
                    // NullReferenceException rather than CustomApplicationException.
                    if (_passNum_ComboBox.Items.Count > 0) { _passNum_ComboBox.SelectedIndex = 0; }
                }
                return _passNum_ComboBox;
            }
        }
        /// <summary>
        /// Each pass count yields a different nozzle key, so the stored parameters for the new key
        /// are re-read and the correction field is cleared.
        /// </summary>
        private void _passNum_ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            Update_DpEng_2_UILabelValue_Wrapper();
        }

        /// <summary>
        /// 使用喷嘴羽化（主要用于8轮28和510可以两级打印y分辨率的控制）。
        /// </summary>
        public CheckBox UseNozzleFeatherMode
        {
            get
            {
                if (_useNozzleFeatherMode == null)
                {
                    _useNozzleFeatherMode = new CheckBox();
                    _useNozzleFeatherMode.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ePCS_UI_Cleaning_UsePulseSpraying);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_useNozzleFeatherMode);

                    // Starts unchecked, so the level combo box is disabled and
                    // HeadNozzleOfStep_Get passes a feather percent of 0 until the user enables
                    // feathering.
                    _useNozzleFeatherMode.Checked = false;
                    _useNozzleFeatherMode.CheckedChanged += new EventHandler(_useNozzleFeatherMode_CheckedChanged);
                }
                return _useNozzleFeatherMode;
            }
        }

        private void _useNozzleFeatherMode_CheckedChanged(object sender, EventArgs e)
        {
            FeatherNozzleLevel_Control.Enabled = UseNozzleFeatherMode.Checked; //只有在开启的时候才让分辨率衰减级可用。
            // Toggling decides whether the selected level reaches StepHeadNozzle_Get, so the
            // nozzle key and the shown values can change.
            Update_DpEng_2_UILabelValue_Wrapper();
        }

        /// <summary>
        /// 配置步进喷头衰减率(等级)（对应v6.5的fPulseLevel）。
        /// 1level代表26.6%。
        /// </summary>
        public Label FeatherNozzleLevel_Label
        {
            get
            {
                if (_featherNozzleLevel_Label == null)
                {
                    _featherNozzleLevel_Label = new Label();
                    _featherNozzleLevel_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ePCS_UI_Cleaning_PulseLevel);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherNozzleLevel_Label);
                }
                return _featherNozzleLevel_Label;
            }
        }

        /// <summary>
        /// 配置步进喷头衰减率(等级)（对应v6.5的fPulseLevel）。
        /// 1level代表26.6%。
        /// </summary>
        public ComboBoxEx FeatherNozzleLevel_Control
        {
            get
            {
                if (_featherNozzleLevel_Control == null)
                {
                    _featherNozzleLevel_Control = new ComboBoxEx();
                    // Reading UseNozzleFeatherMode here creates the checkbox first if it does not
                    // exist yet.
                    _featherNozzleLevel_Control.Enabled = UseNozzleFeatherMode.Checked; //只有在开启的时候才让分辨率衰减级可用。
                    _featherNozzleLevel_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    int[] _correctDetailNozzleArray = GlobalConfigDLL.FeatherNozzlePercent_SupportList_Get();
                    // A null support list leaves the combo box empty.
                    if (_correctDetailNozzleArray != null)
                    {
                        foreach (int _item in _correctDetailNozzleArray)
                        {
                            _featherNozzleLevel_Control.Items.Add(_item);
                        }
                    }
                    int _featherNozzlePercent = GlobalConfigDLL.FeatherNozzlePercent_Get();
                    // Preselects the stored percent. The handler is attached only after this line,
                    // so this initial selection does not trigger a refresh.
                    _featherNozzleLevel_Control.SelectedItem = _featherNozzlePercent;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherNozzleLevel_Control);
                    _featherNozzleLevel_Control.SelectedValueChanged += new EventHandler(_featherNozzleLevel_Control_SelectedValueChanged);
                }
                return _featherNozzleLevel_Control;
            }
        }

        /// <summary>
        /// The level only changes the key while feathering is checked, because HeadNozzleOfStep_Get
        /// ignores it otherwise.
        /// </summary>
        private void _featherNozzleLevel_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Update_DpEng_2_UILabelValue_Wrapper();
        }

        #endregion 主界面-分辨率+pass数

        #region 布局

        private void Initialize_Layout()
        {
            // Two-column grid. Each label shares a row with its control, while the feather
            // checkbox and the button row span both columns (horizontal span 2).
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(PassNum_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;
            new GridData(PassNum_ComboBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;

            new GridData(UseNozzleFeatherMode, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;

            new GridData(FeatherNozzleLevel_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;
            new GridData(FeatherNozzleLevel_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;

            // These rows use the shorter GridData overload, which takes only the two alignments.
            new GridData(PulsePerInch_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(PulsePerInch_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;

            new GridData(CorrectStep_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(CorrectStep_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;

            new GridData(Create_ButtonControl(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false, 2, 1).Layout = gridLayout;

            // The control sizes itself to the grid's preferred size, computed after all rows are
            // added.
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 每英寸有多少脉冲。
        /// </summary>
        public Label PulsePerInch_Label
        {
            get
            {
                if (_pulsePerInch_Label == null)
                {
                    _pulsePerInch_Label = new Label();
                    // The label text is the localized pulse-per-inch caption followed, in
                    // parentheses, by the localized forward and backward words joined by
                    // LanguageResource.StringConnect.
                    var _strList = new List<string>(); { _strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Forward)); _strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Backward)); }//"往走","往回走"
                    _pulsePerInch_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ePCS_UI_Value_PulsePerInch) + "(" + LanguageResource.StringConnect(_strList) + ")";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_pulsePerInch_Label);
                }
                return _pulsePerInch_Label;
            }
        }
        /// <summary>
        /// 每英寸有多少脉冲。
        /// 只用于显示。
        /// </summary>
        public NumericUpDown PulsePerInch_Control
        {
            get
            {
                if (_pulsePerInch_Control == null)
                {
                    _pulsePerInch_Control = new NumericUpDown();
                    _pulsePerInch_Control.TextAlign = HorizontalAlignment.Center;
                    _pulsePerInch_Control.DecimalPlaces = 0;

                    _pulsePerInch_Control.Minimum = 0;
                    _pulsePerInch_Control.Maximum = int.MaxValue;

                    // Disabled because Update_DpEng_2_UILabelValue derives the value from the
                    // stored record. NumericUpDown throws ArgumentOutOfRangeException if Value is
                    // set outside Minimum..Maximum, and Minimum here is 0.
                    _pulsePerInch_Control.Enabled = false;//用户禁用输入。
                }
                return _pulsePerInch_Control;
            }
        }

        /// <summary>
        /// 修正值调整。
        /// </summary>
        public Label CorrectStep_Label
        {
            get
            {
                if (_correctStep_Label == null)
                {
                    _correctStep_Label = new Label();
                    _correctStep_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ePCS_UI_Calibration_GrayBarRefineValue) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pulse) + ")"; //"修正值调整(脉冲)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_correctStep_Label);
                }
                return _correctStep_Label;
            }
        }
        /// <summary>
        /// 修正值调整。
        /// </summary>
        public NumericUpDown CorrectStep_Control
        {
            get
            {
                if (_correctStep_Control == null)
                {
                    _correctStep_Control = new NumericUpDown();
                    _correctStep_Control.TextAlign = HorizontalAlignment.Center;

                    // Accepts corrections of either sign over the whole int range.
                    // Update_UIControlValue_2_DpEng adds this value to the nozzle count, not to
                    // the pulse total, and every refresh sets it back to 0.
                    _correctStep_Control.Minimum = int.MinValue;
                    _correctStep_Control.Maximum = int.MaxValue;

                    _correctStep_Control.DecimalPlaces = 2; //基本上可以精确到每一个喷嘴。
                }
                return _correctStep_Control;
            }
        }

        /// <summary>
        /// 按钮控件，重置+确定+打印。
        /// </summary>
        private Control Create_ButtonControl()
        {
            // Holds Reset and the apply/print buttons in one horizontal row. The container is
            // sized to the row's preferred size so the grid can center it across both columns.
            UserControl _userControl = new UserControl();
            RowLayout rowLayout = new RowLayout(_userControl, Orientation.Horizontal);
            rowLayout.SetSpacing(4, 4);

            new RowData(Button_Reset).Layout = rowLayout;

            new RowData(CalibrationApplyPrintButtonControl).Layout = rowLayout;

            _userControl.Size = rowLayout.PreferredContainerSize;
            return _userControl;
        }

        public Button Button_Reset
        {
            get
            {
                if (_button_Reset == null)
                {
                    _button_Reset = new Button();
                    _button_Reset.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Reset);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Reset);

                    _button_Reset.Click += new EventHandler(_button_Reset_Click);
                }
                return _button_Reset;
            }
        }
        private void _button_Reset_Click(object sender, EventArgs e)
        {
            string _strShow = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ePCS_UI_Calibration_ResetConfirm_ClickYes); //("确认重置校验数据？\n 确定=Yes，取消=No。");
            // Only an explicit Yes continues; No leaves the stored data untouched.
            if (MessageBox.Show(this, _strShow, "Tip", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            this.Reset();
        }

        #endregion 布局

        #region 处理

        private bool Reset()
        {
            int _headNozzleOfStep = HeadNozzleOfStep_Get();
            // Resets only the record for the current nozzle key. A failure is logged and shown but
            // not thrown, so the display is still refreshed and the method returns true whenever
            // it completes.
            if (!GlobalConfigDLL.CaliInfo_Step_StepParam_Reset(_headNozzleOfStep))
            {
                //此函数正常是不可能失败的。
                string _strError = "GlobalConfigDLL.CaliInfo_Step_StepParam_Reset";
                log.Error(_strError);
                MessageBox.Show(this, _strError, "Tip");
            }
            Update_DpEng_2_UILabelValue_Wrapper();
            return true;
        }

        /// <summary>
        /// 应用+打印按钮。
        /// </summary>
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (_calibrationApplyPrintButtonControl == null)
                {
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);
                    // The Apply, ApplyPrint and Print buttons of the hosted control are each wired
                    // to a handler here.
                    _calibrationApplyPrintButtonControl.Button_Apply.Click += new EventHandler(Button_Apply_Click);
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += new EventHandler(Button_ApplyPrint_Click);
                    _calibrationApplyPrintButtonControl.Button_Print.Click += new EventHandler(Button_Print_Click);
                }
                return _calibrationApplyPrintButtonControl;
            }
        }

        private void Button_Print_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as Button_ApplyPrint_Click: the current correction is applied
                // before printing. Apply shows its own CustomApplicationException, so this catch
                // receives errors from Print and exceptions of other types.
                Apply();
                Print();
            }
            catch (Exception ex)
            {
                log.Error(ex);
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
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        private void Print()
        {
            SStepConfig_Normal _p2 = new SStepConfig_Normal();
            // Only the nozzle key is set; the other SStepConfig_Normal fields keep their default
            // values.
            _p2.headNozzleOfStep = HeadNozzleOfStep_Get();

            if (!GlobalConfigDLL.CaliConfig_Step_Normal_Set(ref _p2))
            {
                throw new CustomApplicationException("GlobalConfigDLL.CaliConfig_Step_Normal_Set(..) failure.");
            }

            // The config is pushed first so the queued Pattern_Step_Normal print uses the current
            // nozzle key. A failed push throws before anything is queued.
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Step_Normal);
        }
        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// 应用。
        /// </summary>
        private void Apply()
        {
            try
            {
                // Writing before reading back matters. The read recomputes the display from the
                // just-stored record and zeroes the correction field, so the same correction is
                // not added a second time.
                Update_UIControlValue_2_DpEng();
                Update_DpEng_2_UILabelValue();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
                return;
            }
        }

        private int HeadNozzleOfStep_Get()
        {
            int _passNum = (int)PassNum_ComboBox.SelectedItem;
            float _featherNozzlePercent = 0;
            if (UseNozzleFeatherMode.Checked)
            {
                // Read only while feathering is checked. A level must then be selected, otherwise
                // a CustomApplicationException is thrown.
                if (FeatherNozzleLevel_Control.SelectedItem == null)
                {
                    throw new CustomApplicationException("FeatherNozzleLevel_Control.SelectedItem is null.");
                }
                _featherNozzlePercent = (int)FeatherNozzleLevel_Control.SelectedItem;
            }
            // The key depends on the configured color nozzle count, the pass count and the feather
            // percent. With feathering unchecked the percent sent is 0, whatever level is
            // selected.
            return DataProcessCommonDLL.StepHeadNozzle_Get(GlobalConfigDLL.CaliConfig_Step_ColorNozzleCount(), _passNum, _featherNozzlePercent);
        }

        /// <summary>
        /// Used by event handlers with no catch of their own. A CustomApplicationException is
        /// logged and shown; other exception types propagate.
        /// </summary>
        private void Update_DpEng_2_UILabelValue_Wrapper()
        {
            try
            {
                Update_DpEng_2_UILabelValue();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
                return;
            }
        }

        private void Update_DpEng_2_UILabelValue()
        {
            int _headNozzleOfStep = HeadNozzleOfStep_Get();
            SSingleStepParam _sSingleStepParam = new SSingleStepParam();
            if (!GlobalConfigDLL.CaliInfo_Step_StepParam_Get(_headNozzleOfStep, ref _sSingleStepParam))
            {
                throw new CustomApplicationException("GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get(...)");
            }

            //概念1：基础步进=整数惯性+低分辨率率衰减（注：若喷嘴数不是16的整数倍，则基础步进=整数惯性，因为没有低分。由喷嘴数来自动区分 ）。
            //概念2：校验步进=惯性细微调整值+低分辨率衰减率细微调整*校验步进步数（注：基础步进和步进只是一个存储变量的记录变量；而实际有效的是，基础步进和分辨率衰减值）。
            double _resultInternal = _sSingleStepParam.headNozzle + ((float)_sSingleStepParam.correctDetailNozzle) / 10; //组合整数和小数。
            // correctDetailNozzle holds tenths of a nozzle. Example: headNozzle 100,
            // correctDetailNozzle 5, pulse 2010 and a head Y resolution of 150 give 100.5 nozzles,
            // 100.5 / 150 = 0.67 inch and 2010 / 0.67 = 3000 pulses per inch; the int cast
            // truncates any fraction.
            int _pulsePerInch = (int)(_sSingleStepParam.pulse / (_resultInternal / GlobalConfigDLL.CartInfo_HeadResolution_Y_Get()));
            PulsePerInch_Control.Value = _pulsePerInch;
            // The correction is always relative to the stored record, so each refresh clears it.
            // Changing the pass count or feather settings therefore discards a correction that was
            // not applied.
            CorrectStep_Control.Value = 0;
        }

        private void Update_UIControlValue_2_DpEng()
        {
            int _headNozzleOfStep = HeadNozzleOfStep_Get();
            SSingleStepParam _sSingleStepParam = new SSingleStepParam();
            if (!GlobalConfigDLL.CaliInfo_Step_StepParam_Get(_headNozzleOfStep, ref _sSingleStepParam))
            {
                throw new CustomApplicationException("GlobalConfigDLL.CaliInfo_Step_StepParam_Get(...)");
            }

            // Same combined nozzle count as the display uses. The next line adds the user's
            // correction after narrowing the decimal to float.
            float _resultInternal = _sSingleStepParam.headNozzle + ((float)_sSingleStepParam.correctDetailNozzle) / 10; //组合整数和小数。
            _resultInternal += (float)CorrectStep_Control.Value;
            // Example: pulse 2010, headNozzle 100, correctDetailNozzle 5 and a correction of 0.5
            // give 101 nozzles and about 19.901 pulses per nozzle. The new pulse is then
            // (int)(19.901 * 100) = 1990.
            double _pulsePerOne = _sSingleStepParam.pulse * 1.0 / _resultInternal;

            //还原到初始化值。
            _sSingleStepParam.pulse = (int)(_pulsePerOne * _sSingleStepParam.headNozzle);
            // The tenths part is now folded into pulse, so it is cleared. The record keeps the
            // integer nozzle count with a pulse total scaled to the corrected per-nozzle rate.
            _sSingleStepParam.correctDetailNozzle = 0;

            //进行设置。
            if (!GlobalConfigDLL.CaliInfo_Step_StepParam_Set(ref _sSingleStepParam))
            {
                // Nothing has been written if the set fails. Apply catches this exception, logs it
                // and shows the message.
                throw new CustomApplicationException("GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Set(...)");
            }
        }

        #endregion 处理

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; base.Dispose runs in
            // both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
