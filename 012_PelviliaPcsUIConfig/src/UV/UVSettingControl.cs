/*
 * A WinForms panel for viewing and editing UV lamp settings: lamp mode, left and right lamp
 * offsets, preheating distance and delay distance. Each setting is a label/control pair built
 * lazily on first property access. That first access reads the current value from UVRelativeDLL
 * and converts it from millimetres into the current length unit. Later edits are written straight
 * back, converted to millimetres. Initialize_Layout reads all ten label and control properties, so
 * every read happens inside the constructor before the grid sizes the panel. On disposal the panel
 * passes the cart's maximum X offset to UVRelativeDLL.HeadMaxOffset_Set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.UV
{
    public class UVSettingControl : UserControl
    {
        #region 构造函数
        public UVSettingControl()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region log
        private log4net.ILog _log;
        /// <summary>
        /// Creates the logger on first use and caches it. It is named after the declaring type of
        /// the running getter, found by reflection, which is UVSettingControl.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (null == _log)
                {
                    var loginfo = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(loginfo);
                }
                return _log;
            }
        }
        #endregion log

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Runs after InitializeComponent, so None replaces the AutoScaleMode.Font set there
            // and the control is not rescaled by font.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            this.Load += UVSettingControl_Load;
            this.Disposed += UVSettingControl_Disposed;

            Initialize_Layout();
        }

        private void UVSettingControl_Disposed(object sender, EventArgs e)
        {
            // Unhooks both lifecycle handlers, including this one, so neither runs again for this
            // instance.
            this.Load -= UVSettingControl_Load;
            this.Disposed -= UVSettingControl_Disposed;

            // On disposal, passes UVRelativeDLL.HeadMaxOffset_Set the cart's maximum X offset from
            // GlobalConfigDLL, narrowed to float. The result of the set call is not checked.
            UVRelativeDLL.HeadMaxOffset_Set((float)GlobalConfigDLL.CartInfo_MaxOffset_X_mm_Get(), 1000, IntPtr.Zero);
        }

        private void UVSettingControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初始化控件布局
        /// </summary>
        private void Initialize_Layout()
        {
            // Two-column grid placed directly on this control. Each setting registers its label
            // and then its control, so the pair shares a row, and registration order gives the
            // order of settings on screen.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(0, 0, 0, 0);
            layout.SetSpacing(4, 4);

            // Reading each property here is what first builds that control and loads its value
            // from the DLL.
            new GridData(UvLampMode_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(UvLampMode_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(LeftLampOffset_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(LeftLampOffset_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(RightLampOffset_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(RightLampOffset_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(PreheatingDistance_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(PreheatingDistance_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(DelayDistance_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(DelayDistance_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            // Sizes the panel to the grid's preferred size for the entries registered above.
            this.Size = layout.PreferredContainerSize;
        }

        #region 延展距离
        private Label _delayDistance_Label;
        /// <summary>
        /// 延展距离
        /// </summary>
        public Label DelayDistance_Label
        {
            get
            {
                if (null == _delayDistance_Label)
                {
                    _delayDistance_Label = new Label();

                    // The label text joins localized pieces with LanguageResource.StringConnect
                    // and then appends the current unit abbreviation in parentheses. For example,
                    // an abbreviation of mm gives a text ending in (mm).
                    var strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UV_DelayDistance));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Offset));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_COLON));

                    _delayDistance_Label.Text = LanguageResource.StringConnect(strings) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    // Called after Text is set, so any size adjustment it makes is based on the
                    // final text.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_delayDistance_Label);
                }

                return _delayDistance_Label;
            }
        }
        private NumericUpDown _delayDistance_Control;
        /// <summary>
        /// 延展距离
        /// </summary>
        public NumericUpDown DelayDistance_Control
        {
            get
            {
                if (null == _delayDistance_Control)
                {
                    _delayDistance_Control = new NumericUpDown();
                    _delayDistance_Control.TextAlign = HorizontalAlignment.Center;

                    // The range 0 to 9999 with two decimals is in the current length unit, not
                    // millimetres, because the stored millimetre value is converted before it is
                    // shown.
                    _delayDistance_Control.DecimalPlaces = 2;
                    _delayDistance_Control.Minimum = 0;
                    _delayDistance_Control.Maximum = 9999;

                    // If the read fails, value stays 0 and the control keeps its default value. On
                    // success, the millimetre value is converted to the current unit and set
                    // through StaticHelper.NumericUpDown_SetValue.
                    float value = 0;
                    if (UVRelativeDLL.UvLamp_DelayDistance_Get(1000, IntPtr.Zero, ref value))
                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_delayDistance_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_delayDistance_Control);
                    // Subscribing only after the initial value is loaded keeps that load from
                    // raising ValueChanged and writing the same value back to the DLL.
                    _delayDistance_Control.ValueChanged += _delayDistance_Control_ValueChanged;
                }

                return _delayDistance_Control;
            }
        }
        void _delayDistance_Control_ValueChanged(object sender, EventArgs e)
        {
            // Each change, including every arrow-key or spin-button step, is converted back to
            // millimetres and written immediately. The set call's return value is ignored.
            UVRelativeDLL.UvLamp_DelayDistance_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)DelayDistance_Control.Value), 1000, IntPtr.Zero);
        }
        #endregion

        #region 预热距离
        private Label _preheatingDistance_Label;
        /// <summary>
        /// 预热距离
        /// </summary>
        public Label PreheatingDistance_Label
        {
            get
            {
                if (null == _preheatingDistance_Label)
                {
                    _preheatingDistance_Label = new Label();

                    var strings = new List<string>();
                    // Built the same way as the delay-distance label: localized pieces, a colon,
                    // then the unit suffix.
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UV_WarmupDistance));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Distance));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_COLON));

                    _preheatingDistance_Label.Text = LanguageResource.StringConnect(strings) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_preheatingDistance_Label);
                }

                return _preheatingDistance_Label;
            }
        }

        private NumericUpDown _preheatingDistance_Control;
        /// <summary>
        /// 预热距离
        /// </summary>
        public NumericUpDown PreheatingDistance_Control
        {
            get
            {
                if (null == _preheatingDistance_Control)
                {
                    _preheatingDistance_Control = new NumericUpDown();
                    _preheatingDistance_Control.TextAlign = HorizontalAlignment.Center;

                    _preheatingDistance_Control.DecimalPlaces = 2;
                    _preheatingDistance_Control.Minimum = 0;
                    _preheatingDistance_Control.Maximum = 9999;

                    // Same order as the delay distance: read and convert, then subscribe, using
                    // the preheating getter.
                    float value = 0;
                    if (UVRelativeDLL.UvLamp_PreheatingDistance_Get(1000, IntPtr.Zero, ref value))
                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_preheatingDistance_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_preheatingDistance_Control);
                    _preheatingDistance_Control.ValueChanged += _preheatingDistance_Control_ValueChanged;
                }

                return _preheatingDistance_Control;
            }
        }
        void _preheatingDistance_Control_ValueChanged(object sender, EventArgs e)
        {
            // Writes the preheating distance back in millimetres on every change; the result is
            // not checked.
            UVRelativeDLL.UvLamp_PreheatingDistance_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)PreheatingDistance_Control.Value), 1000, IntPtr.Zero);
        }
        #endregion

        #region 右UV偏移
        private Label _rightLampOffset_Label;
        /// <summary>
        /// 右UV偏移
        /// </summary>
        public Label RightLampOffset_Label
        {
            get
            {
                if (null == _rightLampOffset_Label)
                {
                    _rightLampOffset_Label = new Label();

                    var strings = new List<string>();
                    // Unlike the distance labels, no colon resource is added before the unit
                    // suffix.
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_RightUV));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UVWidth));

                    _rightLampOffset_Label.Text = LanguageResource.StringConnect(strings) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_rightLampOffset_Label);
                }

                return _rightLampOffset_Label;
            }
        }

        private NumericUpDown _rightLampOffset_Control;
        /// <summary>
        /// 右UV偏移
        /// </summary>
        public NumericUpDown RightLampOffset_Control
        {
            get
            {
                if (null == _rightLampOffset_Control)
                {
                    _rightLampOffset_Control = new NumericUpDown();
                    _rightLampOffset_Control.TextAlign = HorizontalAlignment.Center;

                    _rightLampOffset_Control.DecimalPlaces = 2;
                    _rightLampOffset_Control.Minimum = 0;
                    _rightLampOffset_Control.Maximum = 9999;

                    float value = 0;
                    // Read, convert and subscribe in the same order as the distance controls,
                    // using the right-lamp getter.
                    if (UVRelativeDLL.UvOffset_RightLamp_Get(1000, IntPtr.Zero, ref value))
                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_rightLampOffset_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_rightLampOffset_Control);
                    _rightLampOffset_Control.ValueChanged += _rightLampOffset_Control_ValueChanged;
                }

                return _rightLampOffset_Control;
            }
        }
        void _rightLampOffset_Control_ValueChanged(object sender, EventArgs e)
        {
            // Writes the right lamp offset in millimetres on every change.
            UVRelativeDLL.UvOffset_RightLamp_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)RightLampOffset_Control.Value), 1000, IntPtr.Zero);
        }
        #endregion

        #region 左UV偏移
        private Label _leftLampOffset_Label;
        /// <summary>
        /// 左UV偏移
        /// </summary>
        public Label LeftLampOffset_Label
        {
            get
            {
                if (null == _leftLampOffset_Label)
                {
                    _leftLampOffset_Label = new Label();

                    var strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_LeftUV));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UVWidth));

                    _leftLampOffset_Label.Text = LanguageResource.StringConnect(strings) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_leftLampOffset_Label);
                }

                return _leftLampOffset_Label;
            }
        }

        private NumericUpDown _leftLampOffset_Control;
        /// <summary>
        /// 左UV偏移
        /// </summary>
        public NumericUpDown LeftLampOffset_Control
        {
            get
            {
                if (null == _leftLampOffset_Control)
                {
                    _leftLampOffset_Control = new NumericUpDown();
                    _leftLampOffset_Control.TextAlign = HorizontalAlignment.Center;

                    _leftLampOffset_Control.DecimalPlaces = 2;
                    _leftLampOffset_Control.Minimum = 0;
                    _leftLampOffset_Control.Maximum = 9999;

                    float value = 0;
                    // Same load-then-subscribe order, using the left-lamp getter.
                    if (UVRelativeDLL.UvOffset_LeftLamp_Get(1000, IntPtr.Zero, ref value))
                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_leftLampOffset_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_leftLampOffset_Control);
                    _leftLampOffset_Control.ValueChanged += _leftLampOffset_Control_ValueChanged;
                }

                return _leftLampOffset_Control;
            }
        }
        void _leftLampOffset_Control_ValueChanged(object sender, EventArgs e)
        {
            // Writes the left lamp offset in millimetres on every change.
            UVRelativeDLL.UvOffset_LeftLamp_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)LeftLampOffset_Control.Value), 1000, IntPtr.Zero);
        }
        #endregion

        #region UV模式
        private Label _uvLampMode_Label;
        /// <summary>
        /// UV模式
        /// </summary>
        public Label UvLampMode_Label
        {
            get
            {
                if (null == _uvLampMode_Label)
                {
                    _uvLampMode_Label = new Label();

                    var strings = new List<string>();
                    // The literal UV is not localized. Only the space and the Mode word come from
                    // string resources, and no unit is appended.
                    strings.Add("UV");
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mode));

                    _uvLampMode_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_uvLampMode_Label);
                }

                return _uvLampMode_Label;
            }
        }

        private ComboBoxEx _uvLampMode_Control;
        /// <summary>
        /// UV模式
        /// </summary>
        public ComboBoxEx UvLampMode_Control
        {
            get
            {
                if (null == _uvLampMode_Control)
                {
                    _uvLampMode_Control = new ComboBoxEx();
                    _uvLampMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Items are added in a fixed order, each pairing an EUvLampMode value with a
                    // localized display name. The same variable is then reused as the buffer that
                    // UvLampMode_Get writes into.
                    EUvLampMode uvLampMode = EUvLampMode.NoLamp;
                    uvLampMode = EUvLampMode.NoLamp;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_EUvLampMode_NoLamp)));

                    uvLampMode = EUvLampMode.None;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None)));

                    uvLampMode = EUvLampMode.Left;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Left)));

                    uvLampMode = EUvLampMode.Right;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Right)));

                    uvLampMode = EUvLampMode.Both;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_LeftUV)));

                    uvLampMode = EUvLampMode.Left_Left;
                    _uvLampMode_Control.Items.Add(new Value_vs_DisplayName(uvLampMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_RightUV)));

                    // After a successful read, the combo box looks up a fresh Value_vs_DisplayName
                    // with a null name among its items using Equals. A match therefore depends on
                    // how that type compares, and the selection changes only when an item matches.
                    if (UVRelativeDLL.UvLampMode_Get(ref uvLampMode, 1000, IntPtr.Zero))
                        _uvLampMode_Control.SelectedItem = new Value_vs_DisplayName(uvLampMode, null);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_uvLampMode_Control);
                    // Attached after the initial selection, so loading the stored mode does not
                    // call UvLampMode_Set.
                    _uvLampMode_Control.SelectedIndexChanged += _uvLampMode_Control_SelectedIndexChanged;
                }

                return _uvLampMode_Control;
            }
        }
        void _uvLampMode_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast gives null when the selection is cleared, and the handler then writes
            // nothing.
            Value_vs_DisplayName selectedItem = UvLampMode_Control.SelectedItem as Value_vs_DisplayName;
            if (null == selectedItem)
                return;

            // Casting Value back to EUvLampMode holds because every item was built from an
            // EUvLampMode value.
            UVRelativeDLL.UvLampMode_Set((EUvLampMode)selectedItem.Value, 1000, IntPtr.Zero);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on an explicit Dispose. base.Dispose then
        /// releases the control and raises Disposed, which runs UVSettingControl_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container. The AutoScaleMode set here is overridden afterwards in
        /// Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
