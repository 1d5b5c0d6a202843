/*
 * A settings panel where the user picks which pattern color drives several calibration patterns
 * (horizontal base, bidirectional, step, color alignment) and, on some printers, a dot size mode.
 * Each choice goes straight into the global configuration through GlobalConfigDLL. Every label and
 * combo box is built lazily on first access to its property: the combo is filled from the
 * configuration, preselected from the current setting and only then given its change handler, so
 * the first selection writes nothing back. Initialize_Layout reads these properties in grid order,
 * so the placed controls exist once the constructor returns. Each change handler reads the whole
 * stored struct, changes one field and writes it back, throwing CustomApplicationException when a
 * set fails.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Calibration.Other
{
    /// <summary>
    /// The control has no persistent state of its own beyond the lazily created child controls; the
    /// configuration behind GlobalConfigDLL is the source of truth, read again on every change.
    /// </summary>
    public class SettingControl_General : UserControl
    {
        /// <summary>
        /// Backing field for the log property; it stays null until the logger is first requested.
        /// </summary>
        log4net.ILog _log;

        Label _horizonColor_Label;
        ComboBoxEx _horizonColor_Control;
        Label _colorAlignment_Label;
        ComboBoxEx _colorAlignment_Control;
        Label _bidirColor_Label;
        ComboBoxEx _bidirColor_Control;
        Label _stepColor_Label;
        ComboBoxEx _stepColor_Control;
        Label _dotSize_Label;
        ComboBoxEx _dotSize_Control;

        /// <summary>
        /// Container released in Dispose; created by InitializeComponent.
        /// </summary>
        System.ComponentModel.IContainer components;
        
        public SettingControl_General()
        {
            // InitializeComponent must run first: it sets AutoScaleMode to Font, and Initialize
            // then overrides it with None, so swapping these calls would leave font scaling on and
            // could resize the fixed layout.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The logger is created once, on first use, and is named after the declaring type of this
        /// getter, which is SettingControl_General.
        /// </summary>
        log4net.ILog log { get { if (null == _log) { string strTypeName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = log4net.LogManager.GetLogger(strTypeName); } return _log; } }
        void Initialize()
        {
            // Load fires when the control is first shown, after the constructor, so the dot size
            // selection is re-read from configuration at that point rather than during
            // construction.
            Load += SettingControl_General_Load;
            Disposed += SettingControl_General_Disposed;

            AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        void SettingControl_General_Disposed(object sender, EventArgs e)
        {
        }

        void SettingControl_General_Load(object sender, EventArgs e)
        {
            Update_Config2UI();
        }

        //布局
        void Initialize_Layout()
        {
            // The group box holds every placed row; its font and caption come from the global
            // option and the string resource table.
            GroupBox groupBox_user = new GroupBox()
            {
                Font = GlobalOption.Instance.Font,
                Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eDotUseConfig),
            };

            // Two columns, so each label and combo box pair fills one row; rows appear in the
            // order the GridData objects are created below.
            GridLayout layout = new GridLayout(groupBox_user, 2);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);

            EDotSizeMode[] listSupport = GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_SupportList_Get();
            // The dot size row is placed only when the printer reports _Multiple support bits and
            // a non-empty support list exists. DotSize_Control is still created and loaded on
            // Load, even when it is not placed here.
            if (EPrinterSupportBits._Multiple == GlobalConfigDLL.DPOption_PrinterSupportBits_Get() && null != listSupport && 0 < listSupport.Length)
            {
                // Assigning Layout adds the control to the grid; the GridData object needs no
                // other reference.
                new GridData(DotSize_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };
                new GridData(DotSize_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            }
            new GridData(StepColor_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(StepColor_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(HorizonColor_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(HorizonColor_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            new GridData(BidirColor_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(BidirColor_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            // The client area is sized to what the grid needs, then the whole user control takes
            // the group box's outer size, so the panel always fits its content exactly.
            groupBox_user.ClientSize = layout.PreferredContainerSize;

            Size = groupBox_user.Size;
            this.Controls.Add(groupBox_user);
        }

        #region HorizonColor
        //水平对白 - 颜色 - Label
        public Label HorizonColor_Label
        {
            get
            {
                if (null == _horizonColor_Label)
                {
                    _horizonColor_Label = new Label();
                    // The caption joins two localized strings through
                    // LanguageResource.StringConnect and appends a third resource string in
                    // parentheses.
                    string strText = 
                        LanguageResource.StringConnect(
                        new List<string>() {
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eFirst_Cali_Horizontal_Cali),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eColorTool) })
                        +"(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_OptionColon) + ")";
                    _horizonColor_Label.Text = strText;

                    // Font and control size are applied after the text is set, so that the size
                    // can follow the text.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizonColor_Label);
                }

                return _horizonColor_Label; 
            }
        }

        //水平对白 - 颜色 - ComboBoxEx
        public ComboBoxEx HorizonColor_Control
        {
            get
            {
                if (null == _horizonColor_Control)
                {
                    _horizonColor_Control = new ComboBoxEx();
                    _horizonColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Items are added with values 0 to colorCount - 1, so an item's Value is the
                    // color index itself; a count of 0 leaves the list empty.
                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int k = 0; k < colorCount; k++)
                    {
                        _horizonColor_Control.Items.Add(new Value_vs_DisplayName(k, GlobalConfigDLL.Pattern_ColorName_Get(k)));
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizonColor_Control);

                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // Selection works by comparing this new object with the list items; if nothing
                    // matches, for example a stored index outside the list, the combo stays
                    // unselected.
                    _horizonColor_Control.SelectedItem = new Value_vs_DisplayName(param.colorIndexOfBase, GlobalConfigDLL.Pattern_ColorName_Get(param.colorIndexOfBase));

                    // The handler is attached after the initial selection, so building the control
                    // never writes to the configuration.
                    _horizonColor_Control.SelectedValueChanged += _horizonColor_Control_SelectedValueChanged;
                }

                return _horizonColor_Control; 
            }
        }

        /// <summary>
        /// Reads the full horizontal parameter struct before changing colorIndexOfBase. The
        /// bidirectional combo stores colorIndexOfBidir in the same struct, so this
        /// read-modify-write keeps that field unchanged.
        /// </summary>
        void _horizonColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            
            var sel = HorizonColor_Control.SelectedItem as Value_vs_DisplayName;
            // With no selection nothing is written.
            if (null != sel)
            {
                param.colorIndexOfBase = (int)sel.Value;
                if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param))
                {
                    throw new CustomApplicationException("CaliConfig_Horizon_Param_Set(...) failure.");
                }
            }
		}
        #endregion

        #region ColorAlignment
        //垂直对白 - 颜色 - Label
        public Label ColorAlignment_Label
        {
            get
            {
                if (null == _colorAlignment_Label)
                {
                    _colorAlignment_Label = new Label();
                    // The caption is built the same way as the other color labels, from localized
                    // resource strings joined and followed by a bracketed suffix.
                    string strText = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_OptionColon), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eJustifyTab_ColorAlignment) });
                    strText += "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_OptionColon) + ")";
                    _colorAlignment_Label.Text = strText;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorAlignment_Label);
                }

                return _colorAlignment_Label; 
            }
        }

        //垂直对白 - 颜色 - ComboBoxEx
        public ComboBoxEx ColorAlignment_Control
        {
            get
            {
                if (null == _colorAlignment_Control)
                {
                    _colorAlignment_Control = new ComboBoxEx();
                    _colorAlignment_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int k = 0; k < colorCount; k++)
                    {
                        _colorAlignment_Control.Items.Add(new Value_vs_DisplayName(k, GlobalConfigDLL.Pattern_ColorName_Get(k)));
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorAlignment_Control);

                    SColorAlignment_Image param = new SColorAlignment_Image();
                    // The out argument replaces the struct created on the line above; this setting
                    // lives in the mechanical color alignment image config, not in the calibration
                    // horizontal parameters.
                    GlobalConfigDLL.Mechanical_ColorAlignment_ImageConfig_Get(out param);
                    _colorAlignment_Control.SelectedItem = new Value_vs_DisplayName(param.colorIndexOfBase, GlobalConfigDLL.Pattern_ColorName_Get(param.colorIndexOfBase));

                    _colorAlignment_Control.SelectedValueChanged += _colorAlignment_Control_SelectedValueChanged;
                }

                return _colorAlignment_Control;
            }
        }

        /// <summary>
        /// Unlike the horizontal handler, a failed read throws before anything is changed, so no
        /// default-filled struct is ever written back.
        /// </summary>
        void _colorAlignment_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            SColorAlignment_Image param = new SColorAlignment_Image();

            if (!GlobalConfigDLL.Mechanical_ColorAlignment_ImageConfig_Get(out param))
            {
                throw new CustomApplicationException("Mechanical_ColorAlignment_ImageConfig_Get(...) failure.");
            }

            var sel = ColorAlignment_Control.SelectedItem as Value_vs_DisplayName;
            if (null != sel)
            {
                param.colorIndexOfBase = (int)sel.Value;
                if (!GlobalConfigDLL.Mechanical_ColorAlignment_ImageConfig_Set(ref param))
                {
                    throw new CustomApplicationException("Mechanical_ColorAlignment_ImageConfig_Set(...) failure.");
                }
            }
        }
        #endregion

        #region Bidir
        //水平对白 - 颜色 - Label
        public Label BidirColor_Label
        {
            get
            {
                if (null == _bidirColor_Label)
                {
                    _bidirColor_Label = new Label();
                    string strText = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eSensortest_Setting_Bidir);
                    strText += "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_OptionColon) + ")";
                    _bidirColor_Label.Text = strText;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirColor_Label);
                }

                return _bidirColor_Label; 
            }
        }

        //水平对白 - 颜色 - ComboBoxEx
        public ComboBoxEx BidirColor_Control
        {
            get
            {
                if (null == _bidirColor_Control)
                {
                    _bidirColor_Control = new ComboBoxEx();
                    _bidirColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int k = 0; k < colorCount; k++)
                    {
                        _bidirColor_Control.Items.Add(new Value_vs_DisplayName(k, GlobalConfigDLL.Pattern_ColorName_Get(k)));
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirColor_Control);

                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // Preselects from colorIndexOfBidir of the same struct that
                    // HorizonColor_Control reads colorIndexOfBase from.
                    _bidirColor_Control.SelectedItem = new Value_vs_DisplayName(param.colorIndexOfBidir, GlobalConfigDLL.Pattern_ColorName_Get(param.colorIndexOfBidir));

                    _bidirColor_Control.SelectedValueChanged += _bidirColor_Control_SelectedValueChanged;
                }

                return _bidirColor_Control; 
            }
        }

        /// <summary>
        /// Shares SCaliParam_Horizontal with the horizontal base handler; it changes only
        /// colorIndexOfBidir and keeps the base index that was just read. A failed read throws
        /// before any write.
        /// </summary>
        void _bidirColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param))
            {
                throw new CustomApplicationException("CaliConfig_Horizon_Param_Get(...) failure.");
            }

            Value_vs_DisplayName sel = BidirColor_Control.SelectedItem as Value_vs_DisplayName;
            if (null != sel)
            {
                param.colorIndexOfBidir = (int)sel.Value;
                if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param))
                {
                    throw new CustomApplicationException("CaliConfig_Horizon_Param_Set(...) failure.");
                }
            }
        }
        #endregion

        #region Step
        //Step - 颜色 - Label
        public Label StepColor_Label
        {
            get
            {
                if (null == _stepColor_Label)
                {
                    _stepColor_Label = new Label();
                    string strText = 
                        LanguageResource.StringConnect(
                        new List<string>() {
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eFirst_Cali_StepBase),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eColorTool) })
                        +"(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_OptionColon) + ")";
                    _stepColor_Label.Text = strText;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepColor_Label);
                }

                return _stepColor_Label; 
            }
        }

        //Step - 颜色 - ComboBoxEx
        public ComboBoxEx StepColor_Control
        {
            get
            {
                if (null == _stepColor_Control)
                {
                    _stepColor_Control = new ComboBoxEx();
                    _stepColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int k = 0; k < colorCount; k++)
                    {
                        _stepColor_Control.Items.Add(new Value_vs_DisplayName(k, GlobalConfigDLL.Pattern_ColorName_Get(k)));
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepColor_Control);

                    SStepConfig_CommonParam param = new SStepConfig_CommonParam();
                    // The returned struct replaces the one just constructed; this getter returns
                    // its value instead of filling a ref or out argument.
                    param = GlobalConfigDLL.CaliConfig_Step_Common_Get();
                    _stepColor_Control.SelectedItem = new Value_vs_DisplayName(param.colorIndexOfDraw, GlobalConfigDLL.Pattern_ColorName_Get(param.colorIndexOfDraw));

                    _stepColor_Control.SelectedValueChanged += _stepColor_Control_SelectedValueChanged;
                }

                return _stepColor_Control; 
            }
        }

        /// <summary>
        /// Same read-modify-write as the other handlers, on the step common parameters: only
        /// colorIndexOfDraw changes and the other fields are written back as read.
        /// </summary>
        void _stepColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            SStepConfig_CommonParam param = new SStepConfig_CommonParam();
            param = GlobalConfigDLL.CaliConfig_Step_Common_Get();

            var sel = StepColor_Control.SelectedItem as Value_vs_DisplayName;
            if (null != sel)
            {
                param.colorIndexOfDraw = (int)sel.Value;
                if (!GlobalConfigDLL.CaliConfig_Step_Common_Set(ref param))
                {
                    throw new CustomApplicationException("CaliConfig_Step_Common_Set(...) failure.");
                }
            }
        }
        #endregion

        /// <summary>
        /// Only the dot size selection is refreshed on Load; the color combos keep the selection
        /// they got when they were created.
        /// </summary>
        void Update_Config2UI()
        {
            #region DotSize
            UpdateDotSize_Config2UI();
            #endregion
        }

        #region 墨滴大小
        /// <summary>
        /// The handler is detached while the selection is set from configuration, so loading the
        /// stored value does not trigger a write of that same value back. The first access to
        /// DotSize_Control may attach the handler, which the next line then removes.
        /// </summary>
        void UpdateDotSize_Config2UI()
        {
            //先关闭检测
            DotSize_Control.SelectedValueChanged -= _dotSize_Control_SelectedValueChanged;
            {
                DotSizeMode_FromUI = this.DotSizeMode_FromConfig();
            }
            DotSize_Control.SelectedValueChanged += _dotSize_Control_SelectedValueChanged;
        }

        /// <summary>
        /// Reads the stored mode directly and leaves the combo box unchanged.
        /// </summary>
        public EDotSizeMode DotSizeMode_FromConfig()
        {
            return GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_Get();
        }

        public EDotSizeMode DotSizeMode_FromUI
        {
            get
            {
                // _None is returned when nothing is selected. That happens when the support
                // list is null or empty, or when the stored mode is not in it.
                EDotSizeMode val = EDotSizeMode._None;
                if (null != DotSize_Control.SelectedItem)
                {
                    // Every item added to this combo is a Value_vs_DisplayName holding an
                    // EDotSizeMode, so the cast back to the enum recovers the mode.
                    val = (EDotSizeMode)((DotSize_Control.SelectedItem as Value_vs_DisplayName).Value);
                }
                return val;
            }
            set
            {
                EDotSizeMode val = value;
                // The display name is left empty; the selection only takes hold if a list item
                // compares equal to this object. If none does, the combo is left without a
                // selection and the getter then reports _None.
                DotSize_Control.SelectedItem = new Value_vs_DisplayName(val, "");
            }
        }
        #region 墨滴大小，控件
        //墨滴大小 - Label
        public Label DotSize_Label
        {
            get
            {
                if (null == _dotSize_Label)
                {
                    _dotSize_Label = new Label();
                    List<string> listStr = new List<string>();
                    listStr.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_DotSize));
                    listStr.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eOpt_ModeColon));

                    _dotSize_Label.Text = LanguageResource.StringConnect(listStr);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Label);
                }

                return _dotSize_Label;
            }
        }

        //墨滴大小 - ComboBoxEx
        public ComboBoxEx DotSize_Control
        {
            get
            {
                if (null == _dotSize_Control)
                {
                    _dotSize_Control = new ComboBoxEx();
                    _dotSize_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // A null support list leaves the combo empty; the later selection then finds
                    // nothing.
                    EDotSizeMode[] listSupport = GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_SupportList_Get();
                    if (null != listSupport)
                    {
                        foreach (EDotSizeMode k in listSupport)
                        {
                            // Each supported mode becomes one item whose Value is the enum and
                            // whose text comes from StaticHelper_Pcs.Enum2String_DotSizeMode_Dot.
                            _dotSize_Control.Items.Add(new Value_vs_DisplayName(k, StaticHelper_Pcs.Enum2String_DotSizeMode_Dot(k)));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Control);

                    EDotSizeMode k_FromConfig = GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_Get();
                    // Initial selection from the stored mode, made before the handler is attached,
                    // so nothing is written back here.
                    _dotSize_Control.SelectedItem = new Value_vs_DisplayName(k_FromConfig, StaticHelper_Pcs.Enum2String_DotSizeMode_Dot(k_FromConfig));

                    _dotSize_Control.SelectedValueChanged += _dotSize_Control_SelectedValueChanged;
                }

                return _dotSize_Control;
            }
        }

        /// <summary>
        /// Writes whatever DotSizeMode_FromUI yields, which is _None when no item is selected; the
        /// return value of the set call is not checked here.
        /// </summary>
        void _dotSize_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_Set(DotSizeMode_FromUI);//把数据写入GlobalConfigDLL
        }
        #endregion 墨滴大小，控件
        #endregion
        protected override void Dispose(bool disposing)
        {
            // components is only non-null after InitializeComponent has run; the base class
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container used by Dispose. The Font scaling mode set here is replaced by
        /// None in Initialize, which runs right after.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
