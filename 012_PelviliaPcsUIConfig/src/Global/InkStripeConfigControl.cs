/*
 * Builds a WinForms panel that shows the ink-stripe settings and writes each user edit straight
 * back through GlobalConfigDLL, so the panel keeps no copy of its own. Every label, check box,
 * numeric box and combo box is created lazily by its property getter. On first access the getter
 * loads the stored value and only then attaches the change handler, and Initialize_Layout triggers
 * those getters while placing the controls in a grid inside a group box. While loaded, the control
 * also listens to LCDMsgProcessor for colour-bar data and moves the mode combo box to the reported
 * mode without writing that value back.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using log4net;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public partial class InkStripeConfigControl : UserControl
    {
        private ILog _log;        
        private Label _width_Label;
        private Label _offset_Label;
        private Label _inkStripeDensity_Label;
        private Label _inkStripeMode_Label;        
        private CheckBox _alignmentWithPicture_Control;
        private CheckBox _overlap_Control;
        private NumericUpDown _width_Control;
        private NumericUpDown _offset_Control;
        private ComboBoxEx _inkStripeMode_Control;
        private ComboBoxEx _inkStripeDensity_Control;

        /// <summary>
        /// InitializeComponent must run before Initialize, because the designer sets AutoScaleMode
        /// to Font and Initialize then overrides it to None; in reverse order the font-based
        /// scaling would remain.
        /// </summary>
        public InkStripeConfigControl()
        {          
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Lazily creates one logger per instance. GetCurrentMethod here returns this getter, whose
        /// DeclaringType is this class, so the logger name is the full type name, for example
        /// "Pelvilia.Pcs.UI.Config.Global.InkStripeConfigControl".
        /// </summary>
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string loggerName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Initialize_Layout is called last because it reads every control property, and those
        /// getters size their controls with the global font.
        /// </summary>
        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            this.Load += new EventHandler(InkStripeConfigControl_Load);
            this.Disposed += new EventHandler(InkStripeConfigControl_Disposed);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;//<<是否自动调整DPI
            Initialize_Layout();            
        }

        /// <summary>
        /// LCDMsgProcessor.Instance outlives this control, so its event would keep a reference to
        /// this instance and keep calling into it after disposal unless the handler is removed
        /// here.
        /// </summary>
        void InkStripeConfigControl_Disposed(object sender, EventArgs e)
        {
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method, not by instance.
            this.Load -= new EventHandler(InkStripeConfigControl_Load);
            this.Disposed -= new EventHandler(InkStripeConfigControl_Disposed);
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= Instance_Event_LCDRelativeDataChanged;

        }

        /// <summary>
        /// The LCD subscription starts at Load rather than in the constructor, so a control that is
        /// created but never shown receives no device updates.
        /// </summary>
        void InkStripeConfigControl_Load(object sender, EventArgs e)
        {
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += Instance_Event_LCDRelativeDataChanged;
        }

        /// <summary>
        /// Only ColorBar data is handled and every other data type is ignored. The handler returns
        /// true for all types, even when ProcessColorBar rejects the buffer.
        /// </summary>
        private bool Instance_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, int dataBufferLen)
        {
            if(dataType == ELCDDataType.ColorBar)
            {
                ProcessColorBar(dataBuffer, dataBufferLen);
            }
            return true;
        }

        /// <summary>
        /// Returns false and leaves the UI untouched when the pointer is null or when the buffer
        /// length differs from the marshalled size of SColorBarData. For example, a buffer one byte
        /// short is rejected instead of being read past its end.
        /// </summary>
        private bool ProcessColorBar(IntPtr dataBuffer, int dataBufferLen)
        {
            if(dataBuffer == IntPtr.Zero)
            {
                return false;
            }
            if(dataBufferLen != Marshal.SizeOf(typeof(SColorBarData)))
            {
                return false;
            }
            // The struct is copied out of unmanaged memory here, so only its type field is used
            // afterwards, and only inside the queued delegate.
            SColorBarData data = (SColorBarData)Marshal.PtrToStructure(dataBuffer, typeof(SColorBarData));
            UpdateInkStripeMode_UIThread(data.type);

            return true;
        }

        /// <summary>
        /// The handler is detached around the programmatic selection. Otherwise
        /// SelectedValueChanged would call InkStripeParam_Set and write the mode reported by the
        /// device back as if the user had chosen it.
        /// </summary>
        private void UpdateInkStripeMode_UIThread(EColorBarShowMode mode)
        {
            MethodInvoker method = new MethodInvoker(() =>
                {
                    InkStripeMode_Control.SelectedValueChanged -= _inkStripeModeControl_SelectedValueChanged;
                    // The item is built from the mode alone with empty display text, the same way
                    // the initial selection is made in InkStripeMode_Control.
                    InkStripeMode_Control.SelectedItem = new Value_vs_DisplayName(mode,"");
                    InkStripeMode_Control.SelectedValueChanged += _inkStripeModeControl_SelectedValueChanged;
                });

            // The selection change is not run directly; the delegate is handed to
            // StaticHelper.BeginInvoke_Custom together with this control.
            StaticHelper.BeginInvoke_Custom(this, method);
        }

        private void Custom_AdjustControlSize(Control control)
        {
            control.AutoSize = true;
            control.Font = GlobalOption.Instance.Font;
            control.Size = control.GetPreferredSize(new Size(1, 1));
        }

        /// <summary>
        /// The GridLayout gets two columns, and controls are added as label then control for mode,
        /// density, offset and width, followed by the two check boxes with the extra 1, 1
        /// arguments.
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Font = GlobalOption.Instance.Font;
            group.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Ink_Area);
            GridLayout gridLayout = new GridLayout(group, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(InkStripeMode_Label,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(InkStripeMode_Control,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(InkStripeDensity_Label,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(InkStripeDensity_Control,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(Offset_Label,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(Offset_Control,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(Width_Label,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(Width_Control,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(Overlap_Control,
                GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false,1,1).Layout = gridLayout;

            new GridData(AlignmentWithPicture_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;

            // The size is taken from the layout's preferred size before docking, so the user
            // control starts exactly as large as its content. Fill docking is set afterwards, so
            // from then on the group follows the control's size.
            group.ClientSize = gridLayout.PreferredContainerSize;
            this.Size = group.Size;

            group.Dock = DockStyle.Fill;
            this.Controls.Add(group);
        }

        /// <summary>
        /// Built on first access; the current length-unit abbreviation is appended to the localized
        /// text at that moment and is not updated later.
        /// </summary>
        public Label Width_Label
        {
            get
            {
                if (null == _width_Label)
                {
                    this._width_Label = new Label();
                    _width_Label.Text =LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Ink_StripeWidth_mm));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_width_Label);
                }
                return _width_Label;
            }
        }

        public Label Offset_Label
        {
            get
            {
                if (null == _offset_Label)
                {
                    this._offset_Label = new Label();
                    _offset_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Offset));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_offset_Label);
                }
                return _offset_Label;
            }
        }

        public Label InkStripeDensity_Label
        {
            get
            {
                if (null == _inkStripeDensity_Label)
                {
                    this._inkStripeDensity_Label = new Label();
                    _inkStripeDensity_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Ink_StripeDensity);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkStripeDensity_Label);
                }
                return _inkStripeDensity_Label;
            }
        }

        public Label InkStripeMode_Label
        {
            get
            {
                if (null == _inkStripeMode_Label)
                {
                    this._inkStripeMode_Label = new Label();
                    _inkStripeMode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Show_StripeMode);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkStripeMode_Label);
                }
                return _inkStripeMode_Label;
            }
        }

        /// <summary>
        /// Checked is loaded from the stored parameters before CheckedChanged is attached, so
        /// building the box does not write the loaded value back.
        /// </summary>
        public CheckBox AlignmentWithPicture_Control
        {
            get
            {
                if(null == _alignmentWithPicture_Control)
                {
                    _alignmentWithPicture_Control = new CheckBox();
                    _alignmentWithPicture_Control.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Alignment);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_alignmentWithPicture_Control);
                    _alignmentWithPicture_Control.Checked = GlobalConfigDLL.InkStripeParam_Get().alignmentWithPicture;
                    _alignmentWithPicture_Control.CheckedChanged += _alignmentWithPicture_Control_CheckedChanged;
                }

                return _alignmentWithPicture_Control;
            }
        }

        /// <summary>
        /// Read-modify-write: the whole parameter struct is fetched, only alignmentWithPicture is
        /// changed, and the struct is stored again, so all other fields keep their stored values.
        /// </summary>
        void _alignmentWithPicture_Control_CheckedChanged(object sender, EventArgs e)
        {
            SInkStripeParam param = GlobalConfigDLL.InkStripeParam_Get();
            param.alignmentWithPicture = AlignmentWithPicture_Control.Checked;
            GlobalConfigDLL.InkStripeParam_Set(ref param);
        }

        public CheckBox Overlap_Control
        {
            get
            {
                if (null == _overlap_Control)
                {
                    _overlap_Control = new CheckBox();
                    _overlap_Control.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_OverlapRitbon);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_overlap_Control);
                    _overlap_Control.Checked = GlobalConfigDLL.InkStripeParam_Get().overlap;
                    _overlap_Control.CheckedChanged += _overlap_Control_CheckedChanged;
                }

                return _overlap_Control;
            }
        }

        /// <summary>
        /// Same read-modify-write as the alignment box, changing only the overlap field.
        /// </summary>
        void _overlap_Control_CheckedChanged(object sender, EventArgs e)
        {
            SInkStripeParam param = GlobalConfigDLL.InkStripeParam_Get();
            param.overlap = Overlap_Control.Checked;
            GlobalConfigDLL.InkStripeParam_Set(ref param);
        }


        /// <summary>
        /// The stored width is in millimetres and is converted to the current length unit for
        /// display. The 0 to 9999 range and two decimal places therefore apply in the displayed
        /// unit, not in millimetres.
        /// </summary>
        private NumericUpDown Width_Control
        {
            get
            {
                if (null == _width_Control)
                {
                    _width_Control = new NumericUpDown();
                    _width_Control.Minimum = decimal.Zero;
                    _width_Control.Maximum = 9999;
                    _width_Control.DecimalPlaces = 2;
                    _width_Control.TextAlign = HorizontalAlignment.Center;
                    // The value is set before ValueChanged is attached, so loading it does not
                    // trigger a write back.
                    StaticHelper.NumericUpDown_SetValue(_width_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(GlobalConfigDLL.InkStripeParam_Get().width_mm));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_width_Control);
                    _width_Control.ValueChanged += _widthControl_ValueChanged;
                }

                return _width_Control;
            }
        }

        /// <summary>
        /// Converts the displayed value back to millimetres and uses the width-only setter instead
        /// of the whole-struct round trip the other handlers use.
        /// </summary>
        private void _widthControl_ValueChanged(object sender, EventArgs e)
        {
             GlobalConfigDLL.InkStripeParam_Width_mm_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)( sender as NumericUpDown ).Value));
        }


        /// <summary>
        /// Same range, precision and unit conversion as Width_Control. Here the font sizing happens
        /// before the value is loaded.
        /// </summary>
        private NumericUpDown Offset_Control
        {
            get
            {
                if (null == _offset_Control)
                {
                    _offset_Control = new NumericUpDown();
                    _offset_Control.Minimum = decimal.Zero;
                    _offset_Control.Maximum = 9999;
                    _offset_Control.DecimalPlaces = 2;
                    _offset_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_offset_Control);
                    float value = GlobalConfigDLL.InkStripeParam_Get().offset_mm;
                    StaticHelper.NumericUpDown_SetValue(_offset_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));
                    _offset_Control.ValueChanged += _offsetControl_ValueChanged;
                }

                return _offset_Control;
            }
        }

        /// <summary>
        /// Mirrors the width handler: the value is converted from the current unit to millimetres
        /// and then passed to the offset-only setter.
        /// </summary>
        private void _offsetControl_ValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.InkStripeParam_Offset_mm_Set(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)(sender as NumericUpDown).Value));
        }

        /// <summary>
        /// DropDownList style limits the choice to the four listed show modes. Each item pairs the
        /// enum value with its localized name.
        /// </summary>
        public ComboBoxEx InkStripeMode_Control
        {
            get
            {
                if (null == _inkStripeMode_Control)
                {
                    _inkStripeMode_Control = new ComboBoxEx();
                    _inkStripeMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    EColorBarShowMode mode = EColorBarShowMode.None;
                    mode = EColorBarShowMode.None;
                    _inkStripeMode_Control.Items.Add(new Value_vs_DisplayName(mode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None)));
                    mode = EColorBarShowMode.OnlyWhiteInk;
                    _inkStripeMode_Control.Items.Add(new Value_vs_DisplayName(mode,FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Wihte_Ink)));
                    mode = EColorBarShowMode.OnlyVarnish;
                    _inkStripeMode_Control.Items.Add(new Value_vs_DisplayName(mode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_Varnish)));
                    mode = EColorBarShowMode.WhiteInk_Varnish;
                    _inkStripeMode_Control.Items.Add(new Value_vs_DisplayName(mode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enStrRes_All_Ink)));


                    // The stored mode is selected before SelectedValueChanged is attached, so
                    // opening the panel does not rewrite it.
                    _inkStripeMode_Control.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.InkStripeParam_Get().showMode, "");
                    _inkStripeMode_Control.SelectedValueChanged += _inkStripeModeControl_SelectedValueChanged;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkStripeMode_Control);
                }

                return _inkStripeMode_Control;
            }
        }

        /// <summary>
        /// Lists five densities from _20 to _100; DropDownList style prevents typed values.
        /// </summary>
        public ComboBoxEx InkStripeDensity_Control
        {
            get
            {
                if (null == _inkStripeDensity_Control)
                {
                    _inkStripeDensity_Control = new ComboBoxEx();
                    _inkStripeDensity_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    EColorBarDensity density = EColorBarDensity._20;
                    density = EColorBarDensity._20;
                    // The display text is the enum member's name followed by "%". For example,
                    // _20 shows as "_20%".
                    _inkStripeDensity_Control.Items.Add(new Value_vs_DisplayName(density, density.ToString() + "%"));
                    density = EColorBarDensity._40;
                    _inkStripeDensity_Control.Items.Add(new Value_vs_DisplayName(density, density.ToString() + "%"));
                    density = EColorBarDensity._60;
                    _inkStripeDensity_Control.Items.Add(new Value_vs_DisplayName(density, density.ToString() + "%"));
                    density = EColorBarDensity._80;
                    _inkStripeDensity_Control.Items.Add(new Value_vs_DisplayName(density, density.ToString() + "%"));
                    density = EColorBarDensity._100;
                    _inkStripeDensity_Control.Items.Add(new Value_vs_DisplayName(density, density.ToString() + "%"));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkStripeDensity_Control);
                    // The selected item is built with the same value and text pattern as the
                    // listed items. For example, a stored _60 gives a value of _60 with the text
                    // "_60%".
                    density = GlobalConfigDLL.InkStripeParam_Get().density;
                    _inkStripeDensity_Control.SelectedItem = new Value_vs_DisplayName(density, density.ToString() + "%");
                    _inkStripeDensity_Control.SelectedValueChanged += _inkStripeDensityControl_SelectedValueChanged;
                }

                return _inkStripeDensity_Control;
            }
        }

        /// <summary>
        /// The chosen item's Value is cast back to EColorBarDensity and stored through a
        /// read-modify-write of the full parameter struct, so only the density field changes.
        /// </summary>
        private void _inkStripeDensityControl_SelectedValueChanged(object sender, EventArgs e)
        {
            EColorBarDensity density = (EColorBarDensity)( ( (sender as ComboBoxEx).SelectedItem as Value_vs_DisplayName ).Value );
            SInkStripeParam param = GlobalConfigDLL.InkStripeParam_Get();
            param.density = density;
            GlobalConfigDLL.InkStripeParam_Set(ref param);
        }


        /// <summary>
        /// Runs only for user changes, because UpdateInkStripeMode_UIThread detaches this handler
        /// while it applies modes reported by the device.
        /// </summary>
        private void _inkStripeModeControl_SelectedValueChanged(object sender, EventArgs e)
        {
            EColorBarShowMode inkStripeMode = (EColorBarShowMode)((( sender as ComboBoxEx).SelectedItem as Value_vs_DisplayName).Value);
            SInkStripeParam param = GlobalConfigDLL.InkStripeParam_Get();
            param.showMode = inkStripeMode;
            GlobalConfigDLL.InkStripeParam_Set(ref param);
        }
    }
}
