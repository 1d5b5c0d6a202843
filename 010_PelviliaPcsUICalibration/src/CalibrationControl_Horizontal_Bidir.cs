/*
 * A WinForms user control for bidirectional horizontal calibration. It shows the stored
 * left-to-right value for the current horizontal parameters, takes a calibration entry, writes it
 * back through GlobalConfigDLL, and can print a bidirectional pattern. The constructor runs
 * InitializeComponent, then attaches the setting control, then Initialize, which hooks Load and
 * builds the layout. The displayed values are refreshed through Update_Config_2_UI_UIThread in
 * three cases: when the control loads, when the setting control raises Event_SettingChanged, and
 * after each Apply. Each refresh rebuilds the lookup key from the DLL's current parameters, so
 * nothing is cached between reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Calibration;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Calibration.Horizontal;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationControl_Horizontal_Bidir : UserControl
    {
        private log4net.ILog _log;
        /// <summary>
        /// The logger is created on first use and named after the declaring type, which is found by
        /// reflection on the current method.
        /// </summary>
        private log4net.ILog log { get { if (_log == null) { string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = log4net.LogManager.GetLogger(className); } return _log; } }

        private System.ComponentModel.IContainer components;

        public CalibrationControl_Horizontal_Bidir(HorizontalSettingControl settingControl)
        {
            InitializeComponent();

            // The argument must not be null, because the property setter subscribes to its
            // Event_SettingChanged straight away.
            HorizontalSettingControl = settingControl;

            Initialize();
        }
        
        private void Initialize()
        {
            this.Load += this.CalibrationControl_Horizontal_Load;
            // The Disposed handler removes this subscription and the Load subscription again.
            this.Disposed += this.CalibrationControl_Horizontal_Disposed;

            // This runs after InitializeComponent, so setting AutoScaleMode to None here replaces
            // the Font scaling that InitializeComponent set.
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;

            //布局
            this.Initialize_Layout();
        }

        private void CalibrationControl_Horizontal_Disposed(object sender, EventArgs e)
        {
            Load -= this.CalibrationControl_Horizontal_Load;
            this.Disposed -= this.CalibrationControl_Horizontal_Disposed;
        }

        private void CalibrationControl_Horizontal_Load(object sender, EventArgs e)
        {
            // The first refresh happens on Load, after the control has a handle, rather than in
            // the constructor.
            this.Update_Config_2_UI_UIThread();
        }


        /// <summary>
        /// Each read calls the DLL twice. It fetches the horizontal parameter struct and turns its
        /// speedMode into a speed value with SpeedValue_Selected_Get. xResolution and waveformMode
        /// are copied as they are. The resulting key decides which stored entry the Get and Update
        /// calls below work on.
        /// </summary>
        private SHorizonCaliInfo_Key HorizonCaliInfo_Key
        {
            get
            {
                SCaliParam_Horizontal HCCParam = default(SCaliParam_Horizontal);
                GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref HCCParam);
                return new SHorizonCaliInfo_Key()
                {
                    xResolution = HCCParam.xResolution,
                    speed = GlobalConfigDLL.SpeedValue_Selected_Get(HCCParam.speedMode),
                    waveformMode = HCCParam.waveformMode,
                };
            }
        }

        /// <summary>
        /// The refresh is wrapped in a delegate and passed to BeginInvoke_Custom. Callers such as
        /// Apply and the setting-change handler therefore return before the numeric boxes change.
        /// </summary>
        public void Update_Config_2_UI_UIThread()
        {
            MethodInvoker Update = () =>
            {
                this.Update_Config_2_UI();
            };
            this.BeginInvoke_Custom(Update);
        }

        private void Update_Config_2_UI()
        {
            SHorizonCaliInfo_Key HCIKey;
            HCIKey = this.HorizonCaliInfo_Key;

            // The key is passed by ref, as the DLL signature requires, and is built fresh for each
            // refresh.
            float CurrentValue = GlobalConfigDLL.CaliInfo_Horizon_BiDir_Left2Right_Get(ref HCIKey);
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum.
            // Those limits are set to the int range, so any stored value within ±2147483647 is
            // accepted.
            this.CurrentValue_Control.Value = (decimal)CurrentValue;
            // The entry box goes back to 0 on every refresh. For example, if 0.50 is entered and
            // applied, Update receives 0.50, and the queued refresh then shows whatever the DLL
            // returns for the key and clears the entry to 0.
            this.CalibrationValue_Control.Value = 0;
        }

        /// <summary>
        /// 应用标定值
        /// </summary>
        private bool Apply()
        {
            ///修改内存数据
            SHorizonCaliInfo_Key HCIKey;
            // The key is rebuilt at the moment of applying, so the value goes to the entry that
            // matches the current setting-control parameters.
            HCIKey = this.HorizonCaliInfo_Key;
            GlobalConfigDLL.CaliInfo_Horizon_BiDir_Left2Right_Update(ref HCIKey, (float)this.CalibrationValue_Control.Value);

            ///UI
            this.Update_Config_2_UI_UIThread();

            // The result is always true, and none of the click handlers read it.
            return true;
        }

        /// <summary>
        /// A one-column grid stacks the centre fields above the button row. The control's size is
        /// taken from the preferred size only after both rows are added.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gridLayout;
            GridData gridData;

            gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);

            //中间设置
            gridData = new GridData(this.CreateCenterControl(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Top);
            gridData.Layout = gridLayout;

            //底部按钮
            gridData = new GridData(this.CreateBottomControl(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false);
            gridData.Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        #region 底部控件
        /// <summary>
        /// The grid has two columns but holds only the button control. It is right-aligned and
        /// grabs the horizontal space, so the buttons sit at the right edge.
        /// </summary>
        private UserControl CreateBottomControl()
        {
            UserControl control = new UserControl();
            GridLayout gridLayout;
            GridData gridData;

            gridLayout = new GridLayout(control, 2);

            gridData = new GridData(this.CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, true, false);
            gridData.Layout = gridLayout;

            control.Size = gridLayout.PreferredContainerSize;
            return control;
        }

        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                // The button control and its three Click subscriptions are created once, when this
                // property is first read from CreateBottomControl.
                if (_calibrationApplyPrintButtonControl == null)
                {
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);
                    _calibrationApplyPrintButtonControl.Button_Apply.Click += this.Button_Apply_Click;
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += this.Button_ApplyPrint_Click;
                    _calibrationApplyPrintButtonControl.Button_Print.Click += this.Button_Print_Click;
                }
                return _calibrationApplyPrintButtonControl;
            }
        }
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;

        /// <summary>
        /// This handler applies before printing, the same as Apply-and-print, so the printed
        /// pattern always reflects the current entry. If Apply throws, Print is skipped.
        /// </summary>
        private void Button_Print_Click(object sender, EventArgs e)
        {
            try
            {
                this.Apply();
                this.Print();
            }
            catch (CustomApplicationException ex)
            {
                // Only CustomApplicationException is caught here and shown to the user. Any other
                // exception propagates out of the click handler.
                log.Error(ex);
                MessageBox.Show(this, ex.Message,"Tip");
            }
        }

        private void Button_ApplyPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.Apply();
                this.Print();

            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message,"Tip");
            }
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                this.Apply();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message,"Tip");
            }
        }

        private void Print()
        {
            // The pattern type is always Pattern_Bidirection, and the job is handed to the
            // PrintQueueManager singleton.
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Bidirection);
        }

        #endregion

        #region CreateCenterControl
        private Label CurrentValue_Label
        {
            get
            {
                if (_currentValue_Label == null)
                {
                    _currentValue_Label = new Label();
                    var stringList = new List<string>();
                    // The label text is two localized strings joined by
                    // LanguageResource.StringConnect.
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_CurrentValue));
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringId_Dpi));
                    _currentValue_Label.Text = LanguageResource.StringConnect(stringList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_currentValue_Label);
                }
                return _currentValue_Label;
            }
        }
        private Label _currentValue_Label;

        private NumericUpDown CurrentValue_Control
        {
            get
            {
                if (_currentValue_Control == null)
                {
                    _currentValue_Control = new NumericUpDown();
                    // The box is disabled, which makes it display-only. Its value is written only
                    // by Update_Config_2_UI.
                    _currentValue_Control.Enabled = false;
                    _currentValue_Control.TextAlign = HorizontalAlignment.Center;
                    _currentValue_Control.Minimum = int.MinValue;
                    _currentValue_Control.Maximum = int.MaxValue;
                    _currentValue_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_currentValue_Control);
                }
                return _currentValue_Control;
            }
        }
        private NumericUpDown _currentValue_Control;

        public Label CalibrationValue_Label
        {
            get
            {
                if (_calibrationValue_Label == null)
                {
                    _calibrationValue_Label = new Label();
                    _calibrationValue_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibrationValue_Label);
                }
                return _calibrationValue_Label;
            }
        }
        private Label _calibrationValue_Label;

        /// <summary>
        /// This box is public, so outside code can read or preset the entry. Apply casts its
        /// decimal value to float.
        /// </summary>
        public NumericUpDown CalibrationValue_Control
        {
            get
            {
                if (_calibrationValue_Control == null)
                {
                    _calibrationValue_Control = new NumericUpDown();
                    _calibrationValue_Control.Maximum = int.MaxValue;
                    _calibrationValue_Control.Minimum = int.MinValue;
                    _calibrationValue_Control.DecimalPlaces = 2;
                    _calibrationValue_Control.TextAlign = HorizontalAlignment.Center;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_calibrationValue_Control);
                }
                return _calibrationValue_Control;
            }
        }
        private NumericUpDown _calibrationValue_Control;

        private UserControl CreateCenterControl()
        {
            UserControl control = new UserControl()
            {
                Font = GlobalOption.Instance.Font,
                AutoScaleMode = AutoScaleMode.None
            };
            GridLayout gridLayout;
            GridData gridData;

            gridLayout = new GridLayout(control, 2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(0, 0, 0, 0);

            {//dot size
                
                // The supported list is fetched here to decide whether to show the row. The
                // DotSize_Control getter fetches it again to fill the items.
                EDotSizeMode[] dotSizeModes = GlobalConfigDLL.CaliConfig_Bidirection_DotSizeMode_SupportList_Get();
                // The support bits are compared with ==, so the dot size row is added only when
                // they equal _Multiple exactly and the supported list has at least one entry.
                if (GlobalConfigDLL.DPOption_PrinterSupportBits_Get() == EPrinterSupportBits._Multiple && dotSizeModes.Length > 0)
                {
                    // Reading DotSize_Control here creates the combo box on first use, selects the
                    // DLL's current mode and hooks its change handler. When the row is skipped,
                    // the combo is created only if DotSizeMode_FromUI or DotSize_Control is read
                    // elsewhere.
                    gridData = new GridData(DotSize_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(DotSize_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false);
                    gridData.Layout = gridLayout;
                }
            }
            
            
            // With two columns, each label and its control form one row. The rows are dot size (if
            // shown), then current value, then calibration value.
            gridData = new GridData(this.CurrentValue_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top);
            gridData.Layout = gridLayout;

            gridData = new GridData(this.CurrentValue_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top);
            gridData.Layout = gridLayout;

            gridData = new GridData(this.CalibrationValue_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top);
            gridData.Layout = gridLayout;

            gridData = new GridData(this.CalibrationValue_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top);
            gridData.Layout = gridLayout;

            //尺寸
            control.Size = gridLayout.PreferredContainerSize;
            return control;
        }

        /// <summary>
        /// 是否是需要标定的颜色;
        /// </summary>
        private bool IsBaseColorName(string colorName)
        {
            // The check is case-insensitive because both sides are lowered. A null colorName
            // throws here, before the configured name is checked.
            colorName = colorName.ToLower();
            if (CalibrationGlobalConfig_Serialize.Instance.BaseColorName_Horizontal == null)
            {
                // A missing configured base colour means no name matches.
                return false;
            }
            return colorName == CalibrationGlobalConfig_Serialize.Instance.BaseColorName_Horizontal.ToLower();
        }
        #endregion

        #region 水平校准配置控制控件
        public HorizontalSettingControl HorizontalSettingControl
        {
            get { return _horizontalSettingControl; }
            set
            {
                // Each assignment adds a subscription to the given control's event. The
                // setting-change path refreshes the display through the queued UI update.
                _horizontalSettingControl = value;
                _horizontalSettingControl.Event_SettingChanged += this._horizontalSettingControl_Event_SettingChanged;
            }
        }

        private void _horizontalSettingControl_Event_SettingChanged(object sender, EventArgs e)
        {
            this.Update_Config_2_UI_UIThread();
        }
        private HorizontalSettingControl _horizontalSettingControl;
        #endregion

        #region dot size
        public EDotSizeMode DotSizeMode_FromUI
        {
            get
            {
                // _None is returned whenever nothing is selected, including when the supported
                // list was empty or null.
                EDotSizeMode value = EDotSizeMode._None;
                if (this.DotSize_Control.SelectedItem != null)
                {
                    value = (EDotSizeMode)(this.DotSize_Control.SelectedItem as Value_vs_DisplayName).Value;
                }
                return value;
            }
            set
            {
                // The new item has an empty display name, so selecting it depends on the combo box
                // matching it against an existing entry. If the selection does change,
                // SelectedValueChanged fires and the mode is written to the DLL.
                var bibrary_Waveform_Resolution = value;
                this.DotSize_Control.SelectedItem = new Value_vs_DisplayName(bibrary_Waveform_Resolution, "");
            }
        }

        public Label DotSize_Label
        {
            get
            {
                if (_dotSize_Label == null)
                {
                    _dotSize_Label = new Label();

                    List<string> stringList = new List<string>();
                    // The label joins the localized "Dot" and "Size" strings.
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Dot));
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Size));
                    _dotSize_Label.Text = LanguageResource.StringConnect(stringList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Label);
                }
                return _dotSize_Label;
            }
        }
        private Label _dotSize_Label;

        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx DotSize_Control
        {
            get
            {
                if (_dotSize_Control == null)
                {
                    _dotSize_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    // DropDownList stops free text, so SelectedItem is always one of the listed
                    // modes or null.
                    _dotSize_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    //add
                    EDotSizeMode[] bibrary_Waveform_Resolution_Values = GlobalConfigDLL.CaliConfig_Bidirection_DotSizeMode_SupportList_Get();
                    // A null support list leaves the combo box empty, so DotSizeMode_FromUI
                    // returns _None.
                    if (bibrary_Waveform_Resolution_Values != null)
                    {
                        foreach (var itemValue in bibrary_Waveform_Resolution_Values)
                        {
                            _dotSize_Control.Items.Add(new Value_vs_DisplayName(itemValue, StaticHelper_Pcs.Enum2String_DotSizeMode_Dot(itemValue)));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Control);

                    //配置变化
                    EDotSizeMode bibrary_Waveform_Resolution = GlobalConfigDLL.CaliConfig_Bidirection_DotSizeMode_Get();
                    // The initial selection is set before the handler is attached. As a result,
                    // loading the current mode does not write it straight back through
                    // CaliConfig_Bidirection_DotSizeMode_Set.
                    _dotSize_Control.SelectedItem = new  Value_vs_DisplayName(bibrary_Waveform_Resolution,StaticHelper_Pcs.Enum2String_DotSizeMode_Dot(bibrary_Waveform_Resolution));
                    _dotSize_Control.SelectedValueChanged += this._dotSize_Control_SelectedValueChanged;
                }
                return _dotSize_Control;
            }
        }
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _dotSize_Control;

        /// <summary>
        /// Every selection change is written to the DLL immediately, with no Apply step. When
        /// nothing is selected, _None is written.
        /// </summary>
        void _dotSize_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.CaliConfig_Bidirection_DotSizeMode_Set(this.DotSizeMode_FromUI);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose, not during
            // finalization. The base class then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This sets Font scaling, and Initialize overrides it with None right afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
