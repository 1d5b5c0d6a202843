/*
 * Shows print parameters in one group box and writes each edit straight back to the global
 * configuration through GlobalConfigDLL. Every label and editor is built lazily in its property
 * getter. Each editor's getter loads the stored value and applies the global font, and only then
 * attaches its change handler, so loading never causes a save. Initialize_Layout triggers that
 * creation by placing four label-editor pairs into a two-column GridLayout, then sizes the control
 * to the finished box. Length editors show stored millimetres in the current unit and convert back
 * on save, and the port handler rewrites the whole common printer info with only the port changed.
 */
using System;
using System.Collections.Generic;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using DLLWrap = Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// [UI]打印参数
    /// </summary>
    public partial class PrintParamConfigControl : System.Windows.Forms.UserControl
    {
        #region init
        /// <summary>
        /// init [UI]打印参数
        /// </summary>
        public PrintParamConfigControl()
        {
            // InitializeComponent runs first, so the designer's components container and
            // font-based AutoScaleMode are in place before Initialize sets the font and builds the
            // group box.
            InitializeComponent();
            Initialize();
        }
        private log4net.ILog _log;
        private log4net.ILog log
        {
            get
            {
                // The logger is created on first use and cached in _log, so later reads skip the
                // reflection lookup below.
                if (false == object.ReferenceEquals(null, _log))
                    return _log;
                // GetCurrentMethod here is this property getter, whose DeclaringType is
                // PrintParamConfigControl, so the logger is named after this control's full type
                // name.
                string type = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                _log = log4net.LogManager.GetLogger(type);
                return _log;
            }
        }
        private void Initialize()
        {
            // The shared global font is applied to the control itself before the layout is built;
            // Initialize_Layout then gives the group box the same font.
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }
        void Initialize_Layout()
        {
            // All editors go inside this single group box, which is the only child this method
            // adds to the control.
            System.Windows.Forms.GroupBox groupBox =
                new System.Windows.Forms.GroupBox();

            groupBox.Font = GlobalOption.Instance.Font;

            //title
            List<string> titles = new List<string>();
            // The caption is built from three parts, two localized resource strings and the
            // literal "1", joined by LanguageResource.StringConnect.
            titles.Add(
                DLLWrap.FirstConfigDLL.
                LocalString_StringResource_Get_W(
                    EStringResourceId.Id_Pelvilia_Pcs_Config_PrintParamConfigControl_1_2));
            //"Connect"
            titles.Add(
                DLLWrap.FirstConfigDLL.
                LocalString_StringResource_Get_W(
                    EStringResourceId.IdConnect));
            //"1"
            titles.Add("1");
            groupBox.Text = LanguageResource.StringConnect(titles);
            //layout
            GridLayout layout = new GridLayout(groupBox, 2);
            // Spacing of 4 between cells and margins of 8 on all four sides of the box content.
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);


            //'最大(X)分辨率'
            new GridData(
                XMaxResolution_Label,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            //'最大(X)分辨率'
            new GridData(
                XMaxResolution_Control,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;

            //'Rip-Server Print Port'
            new GridData(
                RipServerPrintPort_Label,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            //'Rip-Server Print Port'
            new GridData(
                RipServerPrintPort_Control,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            
            //'料头'
            new GridData(
                AddJobLen_Front_Label,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            //'料头'
            new GridData(
                AddJobLen_Front_Control,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            //'料尾'
            new GridData(
                AddJobLen_Back_Label,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;
            //'料尾'
            new GridData(
                AddJobLen_Back_Control,
                GridLayoutHAlignment.Right,
                GridLayoutVAlignment.Center,
                true, true)
                .Layout = layout;

            // Order matters: groupBox.Size is read only after its ClientSize has taken the
            // layout's preferred size, so this control is sized to the laid-out box.
            groupBox.ClientSize = layout.PreferredContainerSize;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }
        #endregion

        #region [UI]打印参数-料尾
        /// <summary>
        /// '料尾'
        /// </summary>
        public System.Windows.Forms.Label AddJobLen_Back_Label
        {
            get
            {
                // Created once on first access, so the caption is localized only once per control
                // instance and later reads return the same Label.
                if (_addJobLen_Back_Label == null)
                {
                    _addJobLen_Back_Label = new System.Windows.Forms.Label();
                    List<string> texts = new List<string>();
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_PrintExcessLength
                            ));
                    //'Job'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Job
                            ));
                    //'Length'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Length
                            ));
                    // The fourth part is the localized meter word in parentheses; the front label
                    // uses a head-specific resource in this position.
                    texts.Add("(" +
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Meter) + ")");
                    // The joined text goes through LengthUnitHelper.AddCurrentUniAbbreviation so
                    // the caption carries the current length unit, the same unit the matching
                    // editor converts to.
                    _addJobLen_Back_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(
                        LanguageResource.StringConnect(texts));
                    // Font and size adjustment run after Text is final, so any size taken from the
                    // text sees the complete caption.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_addJobLen_Back_Label);
                }
                return _addJobLen_Back_Label;
            }
        } private System.Windows.Forms.Label _addJobLen_Back_Label;

        /// <summary>
        /// '料尾'
        /// </summary>
        System.Windows.Forms.NumericUpDown AddJobLen_Back_Control
        {
            get
            {
                if (_addJobLen_Back_Control == null)
                {
                    _addJobLen_Back_Control = new System.Windows.Forms.NumericUpDown();
                    // The range is 0 to 99999 in the current unit with two decimals, so the
                    // largest entry is 99999.00. Minimum and Maximum are set before any value is
                    // assigned.
                    _addJobLen_Back_Control.Minimum = 0;
                    _addJobLen_Back_Control.Maximum = 99999;
                    _addJobLen_Back_Control.DecimalPlaces = 2;
                    _addJobLen_Back_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // The stored tail length is in millimetres. It is converted to the current
                    // unit and cast to decimal before StaticHelper.NumericUpDown_SetValue hands it
                    // to the editor.
                    var value = DLLWrap.GlobalConfigDLL.BasicConfig_AddJobHeight_Tail_mm_Get();
                    StaticHelper.NumericUpDown_SetValue(_addJobLen_Back_Control,
                         (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_addJobLen_Back_Control);
                    // The handler is attached only after the initial value is set, so loading the
                    // stored value does not write it back to the configuration.
                    _addJobLen_Back_Control.ValueChanged += _addJobLen_Back_Control_ValueChanged;
                }
                return _addJobLen_Back_Control;
            }
        } private System.Windows.Forms.NumericUpDown _addJobLen_Back_Control;
        /// <summary>
        /// Saves on every change. The displayed decimal is narrowed to float, converted from the
        /// current unit back to millimetres, and written to the tail setting. Reading the property
        /// rather than sender is equivalent, since the getter creates only one instance.
        /// </summary>
        void _addJobLen_Back_Control_ValueChanged(
            object sender,
            EventArgs e)
        {
            //'保存参数'
            DLLWrap.GlobalConfigDLL.BasicConfig_AddJobHeight_Tail_mm_Set(
                LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)AddJobLen_Back_Control.Value));
        }
        #endregion

        #region [UI]打印参数-料头
        /// <summary>
        /// '料头'
        /// </summary>
        public System.Windows.Forms.Label AddJobLen_Front_Label
        {
            get
            {
                if (_addJobLen_Front_Label == null)
                {
                    _addJobLen_Front_Label = new System.Windows.Forms.Label();
                    List<string> texts = new List<string>();
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_PrintExcessLength
                            ));
                    //'Job'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Job
                            ));
                    //'Length'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Length
                            ));
                    // Unlike the back label, the part in parentheses comes from the head-specific
                    // resource rather than the meter word.
                    texts.Add("(" +
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_PrintExcessLengthInHead) + ")");
                    _addJobLen_Front_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(
                        LanguageResource.StringConnect(texts));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_addJobLen_Front_Label);
                }
                return _addJobLen_Front_Label;
            }
        } private System.Windows.Forms.Label _addJobLen_Front_Label;
        /// <summary>
        /// '料头'
        /// </summary>
        System.Windows.Forms.NumericUpDown AddJobLen_Front_Control
        {
            get
            {
                if (_addJobLen_Front_Control == null)
                {
                    _addJobLen_Front_Control = new System.Windows.Forms.NumericUpDown();
                    _addJobLen_Front_Control.Minimum = 0;
                    _addJobLen_Front_Control.Maximum = 99999;
                    _addJobLen_Front_Control.DecimalPlaces = 2;
                    _addJobLen_Front_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // Same millimetre-to-current-unit load as the back editor, but it reads the
                    // head setting.
                    var value = DLLWrap.GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Get();
                    StaticHelper.NumericUpDown_SetValue(_addJobLen_Front_Control,
                         (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_addJobLen_Front_Control);
                    // As with the back editor, the handler is attached after the initial value, so
                    // only later changes are saved.
                    _addJobLen_Front_Control.ValueChanged += _addJobLen_Front_Control_ValueChanged;
                }
                return _addJobLen_Front_Control;
            }
        } private System.Windows.Forms.NumericUpDown _addJobLen_Front_Control;

        /// <summary>
        /// Writes the head setting on every change, converting the current-unit value back to
        /// millimetres exactly as the tail handler does.
        /// </summary>
        void _addJobLen_Front_Control_ValueChanged(
            object sender,
            EventArgs e)
        {
            //'保存参数'
            DLLWrap.GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Set(
                LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)AddJobLen_Front_Control.Value));
        }
        #endregion

        #region [UI]打印参数-Rip-Server Print Port
        public System.Windows.Forms.Label RipServerPrintPort_Label
        {
            get
            {
                if (_ripServerPrintPort_Label == null)
                {
                    _ripServerPrintPort_Label = new System.Windows.Forms.Label();
                    List<string> texts = new List<string>();
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Id_Pelvilia_Pcs_Config_PrintParamConfigControl_1_2));
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_RipPort));
                    // Two parts: the same leading resource used in the group box caption, then the
                    // RIP port resource. This caption gets no unit suffix.
                    _ripServerPrintPort_Label.Text = LanguageResource.StringConnect(texts);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_ripServerPrintPort_Label);
                }
                return _ripServerPrintPort_Label;
            }
        } private System.Windows.Forms.Label _ripServerPrintPort_Label;

        public System.Windows.Forms.NumericUpDown RipServerPrintPort_Control
        {
            get
            {
                if (_ripServerPrintPort_Control == null)
                {
                    _ripServerPrintPort_Control = new System.Windows.Forms.NumericUpDown();
                    // A whole-number port with no decimals; the range is widened to
                    // 0..int.MaxValue before any value is assigned.
                    _ripServerPrintPort_Control.DecimalPlaces = 0;
                    _ripServerPrintPort_Control.Minimum = 0;
                    _ripServerPrintPort_Control.Maximum = int.MaxValue;
                    _ripServerPrintPort_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // NumericUpDown rejects a Value outside Minimum..Maximum with
                    // ArgumentOutOfRangeException, which is why the range is set first. Maximum
                    // int.MaxValue admits any non-negative int the configuration returns.
                    _ripServerPrintPort_Control.Value =
                        DLLWrap.GlobalConfigDLL.DPOption_PrinterCommonInfo_Get().ripServerPrintPort;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_ripServerPrintPort_Control);
                    // Attached after the initial value is loaded, so building the control does not
                    // rewrite the printer info.
                    _ripServerPrintPort_Control.ValueChanged += _ripServerPrintPort_Control_ValueChanged;
                }
                return _ripServerPrintPort_Control;
            }
        } private System.Windows.Forms.NumericUpDown _ripServerPrintPort_Control;
        /// <summary>
        /// The common printer info is read fresh on each change, so every field other than
        /// ripServerPrintPort is written back as currently stored.
        /// </summary>
        void _ripServerPrintPort_Control_ValueChanged(
            object sender,
            EventArgs e)
        {
            //'保存参数'
            var param = DLLWrap.GlobalConfigDLL.DPOption_PrinterCommonInfo_Get();
            // The decimal-to-int conversion truncates any fraction and cannot overflow, because
            // the editor's Maximum is int.MaxValue.
            param.ripServerPrintPort = (int)RipServerPrintPort_Control.Value;
            DLLWrap.GlobalConfigDLL.DPOption_PrinterCommonInfo_Set(ref param);
        }
        #endregion

        #region [UI]打印参数-分辨率_X_最小
        /// <summary>
        /// '最小(X)分辨率'
        /// </summary>
        public System.Windows.Forms.Label XMinResolution_Label
        {
            get
            {
                if (_xMinResolution_Label == null)
                {
                    _xMinResolution_Label = new System.Windows.Forms.Label();
                    List<string> texts = new List<string>();
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Minimum));
                    //'分辨率'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_MinResolution));
                    // "(X)" is appended after joining, outside the localized parts.
                    _xMinResolution_Label.Text = LanguageResource.StringConnect(texts) + "(X)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xMinResolution_Label);
                }
                return _xMinResolution_Label;
            }
        }
        /// <summary>
        /// Backing field; stays null until XMinResolution_Label is first read.
        /// </summary>
        private System.Windows.Forms.Label _xMinResolution_Label;

        /// <summary>
        /// '最小(X)分辨率'
        /// </summary>
        public ComboBoxEx XMinResolution_Control
        {
            get
            {
                if (_xMinResolution_Control == null)
                {
                    _xMinResolution_Control = new ComboBoxEx();
                    // DropDownList limits the choice to the listed items, so SelectedItem is
                    // either one of the boxed ints below or null when nothing is selected.
                    _xMinResolution_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    // The items are boxed ints 150, 180 and 300. Both the selection below and the
                    // unboxing cast in the handler depend on them being int.
                    _xMinResolution_Control.Items.Add(150);
                    _xMinResolution_Control.Items.Add(180);
                    _xMinResolution_Control.Items.Add(300);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xMinResolution_Control);
                    // SelectedItem is matched by equality against the items, so a stored 180
                    // selects the second entry; a value not in the list leaves nothing selected.
                    // The handler is attached afterwards, so this load is not saved.
                    var res = DLLWrap.GlobalConfigDLL.XPrinterResolution_Min_Get();
                    _xMinResolution_Control.SelectedItem = res;
                    //'添加选择事件处理函数'
                    _xMinResolution_Control.SelectedIndexChanged +=
                        _xMinResolution_Control_SelectedIndexChanged;
                }
                return _xMinResolution_Control;
            }
        }
        /// <summary>
        /// Backing field; stays null until XMinResolution_Control is first read.
        /// </summary>
        private ComboBoxEx _xMinResolution_Control;
        /// <summary>
        /// Runs only for selection changes after the handler is attached. The unboxing cast to int
        /// holds because every item added is an int, and the chosen value is stored as the minimum
        /// X resolution.
        /// </summary>
        void _xMinResolution_Control_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            //保存
            DLLWrap.GlobalConfigDLL.XPrinterResolution_Min_Set((int)XMinResolution_Control.SelectedItem);
        }
        #endregion

        #region [UI]打印参数-分辨率_X_最大
        /// <summary>
        /// '最大(X)分辨率'
        /// </summary>
        public System.Windows.Forms.Label XMaxResolution_Label
        {
            get
            {
                if (_xMaxResolution_Label == null)
                {
                    _xMaxResolution_Label = new System.Windows.Forms.Label();
                    List<string> texts = new List<string>();
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.Maximum));
                    //'分辨率'
                    texts.Add(
                        DLLWrap.FirstConfigDLL.
                        LocalString_StringResource_Get_W(
                            EStringResourceId.IdJia_Pelvilia_Pcs_Resource_MinResolution));
                    // The same "(X)" suffix as the minimum label, appended after the localized
                    // parts are joined.
                    _xMaxResolution_Label.Text = LanguageResource.StringConnect(texts) + "(X)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xMaxResolution_Label);
                }
                return _xMaxResolution_Label;
            }
        }
        /// <summary>
        /// Backing field; stays null until XMaxResolution_Label is first read.
        /// </summary>
        private System.Windows.Forms.Label _xMaxResolution_Label;

        /// <summary>
        /// '最大(X)分辨率'
        /// </summary>
        public ComboBoxEx XMaxResolution_Control
        {
            get
            {
                if (_xMaxResolution_Control == null)
                {
                    _xMaxResolution_Control = new ComboBoxEx();
                    _xMaxResolution_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    // Boxed ints 600, 720 and 1200; none of them appears in the minimum list.
                    _xMaxResolution_Control.Items.Add(600);
                    _xMaxResolution_Control.Items.Add(720);
                    _xMaxResolution_Control.Items.Add(1200);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xMaxResolution_Control);
                    // As with the minimum editor, a stored value equal to one of these items
                    // selects it, so 720 selects the second entry. The handler is attached
                    // afterwards, so this load does not save.
                    var res = DLLWrap.GlobalConfigDLL.XPrinterResolution_Max_Get();
                    _xMaxResolution_Control.SelectedItem = res;
                    //'添加选择事件处理函数'
                    _xMaxResolution_Control.SelectedIndexChanged +=
                        _xMaxResolution_Control_SelectedIndexChanged;
                }
                return _xMaxResolution_Control;
            }
        } private ComboBoxEx _xMaxResolution_Control;

        /// <summary>
        /// Saves the chosen item as the maximum X resolution each time the selection changes; the
        /// int cast relies on every item being a boxed int.
        /// </summary>
        void _xMaxResolution_Control_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            //保存
            DLLWrap.GlobalConfigDLL.XPrinterResolution_Max_Set((int)XMaxResolution_Control.SelectedItem);
        }
        #endregion
        
    }
}
