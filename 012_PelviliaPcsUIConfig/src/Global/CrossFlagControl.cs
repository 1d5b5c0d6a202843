/*
 * Edits the cross-flag display settings (a show mode plus width, height, interval and edge margin)
 * held by the object returned from CrossFlagParam_Serialize.Instance_Create(). The constructor
 * builds a group box whose two-column GridLayout places each label to the left of its editor. Each
 * label and editor is created lazily by its property getter, which CreateGroupBox triggers on its
 * first read. Each numeric editor is filled from a stored millimetre value converted to the
 * current length unit. Its change handler converts back to millimetres and writes the value
 * straight into the settings object, so edits apply as they are made, with no separate save step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Option;//配置
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using log4net;//log
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 十字标志
    /// </summary>
    public class CrossFlagControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first: it creates the components container and sets
        /// AutoScaleMode to Font, which Initialize then replaces with None.
        /// </summary>
        public CrossFlagControl()
        {
            InitializeComponent();
            Initialize();
        }
        /// <summary>
        /// Backing field for the lazily created logger; it stays null until the log property is
        /// first read.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod() here is the property getter, so DeclaringType is
                    // CrossFlagControl and the logger is named after this class's full type name.
                    string logger_name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logger_name);
                }
                return _log;
            }
        }
        #region 初始化
        private void Initialize()
        {
            // Sets the control's own font from the global option; each child also gets its font
            // and size through GlobalOption.Instance.SetFont_AdjustControlSize when it is created.
            this.Font = GlobalOption.Instance.Font;
            Load += new EventHandler(CrossFlagControl_Load);
            // Set after InitializeComponent so the Font scaling it enabled is turned off, and the
            // sizes measured by the grid layout are not rescaled later.
            this.AutoScaleMode = AutoScaleMode.None;//取消界面自动缩放
            Initialize_Layout();
        }

        private void CrossFlagControl_Load(object sender, EventArgs e)
        {

        }

        private void Initialize_Layout()
        {
            // Building the group box reads every label and editor property, so all child controls
            // and their event subscriptions exist once this call returns.
            GroupBox container = CreateGroupBox();
            container.Dock = DockStyle.Fill;//自动伸展
            // The group box already has the grid's preferred client size, so copying its Size
            // gives this control a starting size that fits every row; the Fill docking then keeps
            // the box matched to this control when it is resized.
            this.Size = container.Size;
            this.Controls.Add(container);
        }
        #endregion 初始化

        #region 控件
        /// <summary>
        /// The grid has two columns and cells are filled in the order their GridData objects are
        /// attached. Each pair therefore forms one row, label first, giving the rows mode, width,
        /// height, interval and margin from top to bottom. Swapping two lines within a pair would
        /// put the editor in the left column.
        /// </summary>
        private GroupBox CreateGroupBox()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            // The group box caption is the localized "Property" string resource.
            groupBox.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Property);
            GridLayout gridLayout = new GridLayout(groupBox, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            {
                // Label and editor cells differ in the first boolean flag, which is false for
                // every label and true for every editor, and in the trailing 1,1 passed only for
                // labels.
                new GridData(Mode_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,false,false,1,1).Layout = gridLayout;
                new GridData(Mode_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            {
                new GridData(Width_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,false,false,1,1).Layout = gridLayout;
                new GridData(Width_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            {
                new GridData(Height_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,false,false,1,1).Layout = gridLayout;
                new GridData(Height_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            {
                new GridData(Interval_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center,false,false,1,1).Layout = gridLayout;
                new GridData(Interval_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            {
                new GridData(Margin_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1).Layout = gridLayout;
                new GridData(Margin_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            // Called only after all five rows are registered, so the preferred size covers every
            // cell plus the 8-pixel margins and the 4-pixel spacing set above.
            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            return groupBox;
        }

        //建立边角距离控件
        #region Margin
        /// <summary>
        /// 边角距离
        /// </summary>
        public Label Margin_Label
        {
            get
            {
                if (_margin_Label == null)
                {
                    _margin_Label = new Label();
                    // The unit abbreviation is added once, when the label is first created, so the
                    // text shows the length unit that was current at that moment.
                    _margin_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.EdgeDistance));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_margin_Label);
                }
                return _margin_Label;
            }
        }
        /// <summary>
        /// Backing field for Margin_Label; stays null until the getter first runs.
        /// </summary>
        private Label _margin_Label;
        public NumericUpDown Margin_Control
        {
            get
            {
                if (_margin_Control == null)
                {
                    _margin_Control = new NumericUpDown();
                    // The editor accepts 0 to 999 in the current length unit and shows two
                    // decimals; the same limits apply to the width, height and interval editors.
                    _margin_Control.Minimum = Convert.ToDecimal(0);
                    _margin_Control.Maximum = Convert.ToDecimal(999);
                    _margin_Control.DecimalPlaces = 2;
                    _margin_Control.TextAlign = HorizontalAlignment.Center;
                    // The stored value is kept in millimetres and converted into whatever unit is
                    // current before display; the handler below applies the reverse conversion.
                    float mm_to_current = LengthUnitHelper.Millimeter_2_CurrentUnitValue(Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Margin_mm);//长度单位转换：毫米->当前
                    // The value is set through StaticHelper.NumericUpDown_SetValue instead of
                    // being assigned to Value directly.
                    StaticHelper.NumericUpDown_SetValue(_margin_Control, Convert.ToDecimal(mm_to_current));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_margin_Control);
                    // Subscribed only after the initial value is set, so filling the editor does
                    // not fire the handler and write a converted copy back into the settings.
                    _margin_Control.ValueChanged += new EventHandler(_margin_Control_ValueChanged);
                }
                return _margin_Control;
            }
        }
        /// <summary>
        /// 边角距离值发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _margin_Control_ValueChanged(object sender, EventArgs e)
        {
            // The decimal from the editor is cast to float and then converted to millimetres; this
            // keeps the stored value in millimetres whatever unit the user is working in.
            float mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)Margin_Control.Value);//长度单位转换：当前->毫米
            // Writes to the object returned by Instance_Create() at the moment of the change; the
            // handlers never cache that object.
            Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Margin_mm = mm;
        }
        private NumericUpDown _margin_Control;
        #endregion Margin

        //建立显示间距控件
        #region Interval
        /// <summary>
        /// 显示间距
        /// </summary>
        public Label Interval_Label
        {
            get
            {
                if (_interval_Label == null)
                {
                    _interval_Label = new Label();
                    // Same pattern as the margin label: the localized "DisplayInterval" text with
                    // the current unit abbreviation appended once.
                    _interval_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.DisplayInterval));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_interval_Label);
                }
                return _interval_Label;
            }
        }
        private Label _interval_Label;
        public NumericUpDown Interval_Control
        {
            get
            {
                if (_interval_Control == null)
                {
                    _interval_Control = new NumericUpDown();
                    _interval_Control.Minimum = Convert.ToDecimal(0);
                    _interval_Control.Maximum = Convert.ToDecimal(999);
                    _interval_Control.DecimalPlaces = 2;
                    _interval_Control.TextAlign = HorizontalAlignment.Center;
                    // Reads Interval_mm and converts it to the current unit, following the same
                    // steps as the margin editor.
                    float mm_to_current = LengthUnitHelper.Millimeter_2_CurrentUnitValue(Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Interval_mm);//长度单位转换：毫米->当前
                    StaticHelper.NumericUpDown_SetValue(_interval_Control, Convert.ToDecimal(mm_to_current));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_interval_Control);
                    // Subscribed after the initial value is set, for the same reason as the margin
                    // editor.
                    _interval_Control.ValueChanged += new EventHandler(_interval_Control_ValueChanged);
                }
                return _interval_Control;
            }
        }
        /// <summary>
        /// 显示间距值发生变化的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _interval_Control_ValueChanged(object sender, EventArgs e)
        {
            // Converts the interval from the current unit back to millimetres before storing it in
            // Interval_mm.
            float mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)Interval_Control.Value);//长度单位转换：当前->毫米
            Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Interval_mm = mm;
        }
        private NumericUpDown _interval_Control;
        #endregion Interval

        //建立十字的高控件
        #region Height
        /// <summary>
        /// 高
        /// </summary>
        public Label Height_Label
        {
            get
            {
                if (_height_Label == null)
                {
                    _height_Label = new Label();
                    _height_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Height));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_height_Label);
                }
                return _height_Label;
            }
        }
        private Label _height_Label;
        public NumericUpDown Height_Control
        {
            get
            {
                if (_height_Control == null)
                {
                    _height_Control = new NumericUpDown();
                    _height_Control.Minimum = Convert.ToDecimal(0);
                    _height_Control.Maximum = Convert.ToDecimal(999);
                    _height_Control.DecimalPlaces = 2;
                    _height_Control.TextAlign = HorizontalAlignment.Center;
                    // Height_mm is converted from millimetres to the current unit before it is
                    // shown.
                    float mm_to_current = LengthUnitHelper.Millimeter_2_CurrentUnitValue(Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Height_mm);//长度单位转换：毫米->当前
                    StaticHelper.NumericUpDown_SetValue(_height_Control, Convert.ToDecimal(mm_to_current));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_height_Control);
                    // Subscribing after seeding keeps the initial fill from writing back to
                    // Height_mm.
                    _height_Control.ValueChanged += new EventHandler(_height_Control_ValueChanged);
                }
                return _height_Control;
            }
        }
        /// <summary>
        /// 高值发生变化的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _height_Control_ValueChanged(object sender, EventArgs e)
        {
            // Stores the cross height in millimetres, converted from the current unit.
            float mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)Height_Control.Value);//长度单位转换：当前->毫米
            Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Height_mm = mm;
        }
        private NumericUpDown _height_Control;
        #endregion Height

        //建立十字的宽控件
        #region Width
        /// <summary>
        /// 宽
        /// </summary>
        public Label Width_Label
        {
            get
            {
                if (_width_Label == null)
                {
                    _width_Label = new Label();
                    _width_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Width));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_width_Label);
                }
                return _width_Label;
            }
        }
        private Label _width_Label;
        public NumericUpDown Width_Control
        {
            get
            {
                if (_width_Control == null)
                {
                    _width_Control = new NumericUpDown();
                    _width_Control.Minimum = Convert.ToDecimal(0);
                    _width_Control.Maximum = Convert.ToDecimal(999);
                    _width_Control.DecimalPlaces = 2;
                    _width_Control.TextAlign = HorizontalAlignment.Center;
                    // Width_mm is converted from millimetres to the current unit before it is
                    // shown.
                    float mm_to_current = LengthUnitHelper.Millimeter_2_CurrentUnitValue(Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Width_mm);//长度单位转换：毫米->当前
                    StaticHelper.NumericUpDown_SetValue(_width_Control, Convert.ToDecimal(mm_to_current));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_width_Control);
                    // Subscribing after seeding keeps the initial fill from writing back to
                    // Width_mm.
                    _width_Control.ValueChanged += new EventHandler(_width_Control_ValueChanged);
                }
                return _width_Control;
            }
        }
        /// <summary>
        /// 宽值发生变化的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _width_Control_ValueChanged(object sender, EventArgs e)
        {
            // Stores the cross width in millimetres, converted from the current unit.
            float mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)Width_Control.Value);//长度单位转换：当前->毫米
            Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().Width_mm = mm;
        }
        private NumericUpDown _width_Control;
        #endregion Width

        //建立十字静态的显示模式控件
        #region Mode
        public Label Mode_Label
        {
            get
            {
                if (_mode_Label == null)
                {
                    _mode_Label = new Label();
                    // Unlike the length labels, this caption has no unit abbreviation, because the
                    // mode is not a length.
                    _mode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Display);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mode_Label);
                }
                return _mode_Label;
            }
        }
        private Label _mode_Label;
        public ComboBoxEx Mode_Control
        {
            get
            {
                if (_mode_Control == null)
                {
                    _mode_Control = new ComboBoxEx();
                    // DropDownList allows only the listed items to be chosen; free text cannot be
                    // typed.
                    _mode_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    DataType.DLLWrap.ECrossFlagShowMode tempvalue = DataType.DLLWrap.ECrossFlagShowMode.None;
                    tempvalue = DataType.DLLWrap.ECrossFlagShowMode.None;
                    // _mode_Control is already assigned, so reading Mode_Control inside its own
                    // getter returns that same object instead of recursing. Items are added in the
                    // order none, cross, four-cross and three-cross, and each pairs an
                    // ECrossFlagShowMode value with its localized caption.
                    Mode_Control.Items.Add(new Value_vs_DisplayName(tempvalue, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.CloseDisplay)));
                    tempvalue = DataType.DLLWrap.ECrossFlagShowMode.DrawCross;
                    Mode_Control.Items.Add(new Value_vs_DisplayName(tempvalue, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cross)));
                    tempvalue = DataType.DLLWrap.ECrossFlagShowMode.DrawFourCross;
                    Mode_Control.Items.Add(new Value_vs_DisplayName(tempvalue, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.TwoParallelLinesCross)));
                    tempvalue = DataType.DLLWrap.ECrossFlagShowMode.ThreeCross;
                    Mode_Control.Items.Add(new Value_vs_DisplayName(tempvalue, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ThreeCross)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mode_Control);
                    // The stored show mode is read only after all four items exist, so the
                    // selection below has an item it can match.
                    tempvalue = Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().ShowMode;
                    // The selection is made with a new Value_vs_DisplayName that carries the
                    // stored mode and an empty caption, so which list item becomes selected
                    // depends on how Value_vs_DisplayName compares items.
                    Mode_Control.SelectedItem = new Value_vs_DisplayName(tempvalue, "");
                    // Hooked after the initial selection, so setting it does not write the mode
                    // back into the settings.
                    Mode_Control.SelectedValueChanged += _mode_Control_SelectedValueChanged;
                }
                return _mode_Control;
            }
        }
        private ComboBoxEx _mode_Control;
        /// <summary>
        /// 十字静态显示模式的值发生变化的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _mode_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reads the enum from the selected item's Value and stores it as ShowMode; this
            // depends on SelectedItem being a Value_vs_DisplayName.
            Pelvilia.Pcs.DataType.Config.Global.CrossFlagParam_Serialize.Instance_Create().ShowMode = (DataType.DLLWrap.ECrossFlagShowMode)(Mode_Control.SelectedItem as Value_vs_DisplayName).Value;
        }
        #endregion Mode
        #endregion 控件

        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call (disposing true), not
            // during finalization; the base class then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs before Initialize; the AutoScaleMode set here is later replaced with None.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
