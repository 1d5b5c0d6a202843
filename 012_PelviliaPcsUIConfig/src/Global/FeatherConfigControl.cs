/*
 * Builds a group box where the user views and changes the global feather settings: the feather
 * mode, the nozzle percent level and, when more than one is supported, the nozzle type. Each combo
 * box and label is created lazily by its property getter. Each box is filled from the list
 * GlobalConfigDLL reports and preselected with the stored value. The layout code is the first to
 * read these properties, so that is where they are built. Every selection change is written
 * straight back through a GlobalConfigDLL setter, with no apply step, and the mode box enables the
 * level and type boxes only in Nozzle mode.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.DLLWrap;

using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
namespace Pelvilia.Pcs.UI.Config.Global
{
    public partial class FeatherConfigControl : UserControl
    {
        /// <summary>
        /// Backing field for the logger; it stays null until the log property is first read.
        /// </summary>
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    // GetCurrentMethod here returns the getter itself, so DeclaringType gives this
                    // control's full type name, which becomes the logger name.
                    string typeFullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeFullName);
                }
                return _log;
            }
        }

        #region 初始化
        public FeatherConfigControl()
        {
            // The designer setup runs first, then Initialize applies the global font and builds
            // the grid of settings.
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
            // The group box is the control's only direct child, and its caption comes from the
            // localized string table.
            GroupBox container = new GroupBox();
            container.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Feather);
            container.Font = GlobalOption.Instance.Font;

            // The entries below are added label first, then control, so each setting forms one
            // label and box pair in the grid.
            Pelvilia.Common.UI.Layout.GridLayout layout = new Pelvilia.Common.UI.Layout.GridLayout(container, 2);

            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // Reading FeatherMode_Label and FeatherMode_Control here is what creates them, filled
            // and preselected, through their lazy getters.
            new Pelvilia.Common.UI.Layout.GridData(FeatherMode_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
            new Pelvilia.Common.UI.Layout.GridData(FeatherMode_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;

            new Pelvilia.Common.UI.Layout.GridData(FeatherNozzleLevel_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
            new Pelvilia.Common.UI.Layout.GridData(FeatherNozzleLevel_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;

            // A null list, or one with only one type, leaves the type row out because there is
            // nothing to choose. With two or more types, both the label and the box are laid out.
            EFeatherNozzleType[] support_list = GlobalConfigDLL.FeatherNozzleType_SupportList_Get();
            if (null != support_list && 1 < support_list.Length)
            {
                new Pelvilia.Common.UI.Layout.GridData(FeatherNozzleType_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
                new Pelvilia.Common.UI.Layout.GridData(FeatherType_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
            }

            // Sizing the client area to the grid's preferred size, then copying the group box's
            // outer size to this control, makes the control just large enough for the grid plus
            // the box's border and caption.
            container.ClientSize = layout.PreferredContainerSize;
            this.Size = container.Size;

            // Docking is applied after sizing, so the measured size stays as the control's size
            // and the group box then follows any later resize.
            container.Dock = DockStyle.Fill;
            this.Controls.Add(container);
        }

        #region FormattingEnabled for variables
        

        #region FeatherType
        private ComboBoxEx _featherType_Control = null;
        private ComboBoxEx FeatherType_Control
        {
            get
            {
                if (null == _featherType_Control)
                {
                    _featherType_Control = new ComboBoxEx();

                    // DropDownList lets the user pick only the entries added below, never free
                    // text.
                    _featherType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    EFeatherNozzleType[] support_list = GlobalConfigDLL.FeatherNozzleType_SupportList_Get();
                    if (null != support_list)
                    {
                        foreach (EFeatherNozzleType type in support_list)
                        {
                            _featherType_Control.Items.Add(new Value_vs_DisplayName(type, StaticHelper_Pcs.Enum2String_FEATHERTYPE(type)));
                        }
                    }
                    // The stored type is wrapped in a new pair with the same display text, which
                    // the box uses as its initial selection.
                    _featherType_Control.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.FeatherNozzleType_Get(), StaticHelper_Pcs.Enum2String_FEATHERTYPE(GlobalConfigDLL.FeatherNozzleType_Get()));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherType_Control);

                    // Kept in step with the mode afterwards by the mode box's change handler.
                    _featherType_Control.Enabled = (EFeatherMode.Nozzle == GlobalConfigDLL.FeatherMode_Get());

                    // The handler is attached only after the preselection, so setting the initial
                    // item does not write the stored value back to the configuration.
                    _featherType_Control.SelectedValueChanged += new System.EventHandler(_featherType_Control_SelectedValueChanged);
                }
                return _featherType_Control;
            }
        }

        /// <summary>
        /// Casts the selected pair back to its enum value and saves it at once. This relies on
        /// every item in the box being a Value_vs_DisplayName that holds an EFeatherNozzleType.
        /// </summary>
        private void _featherType_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.FeatherNozzleType_Set((EFeatherNozzleType)(FeatherType_Control.SelectedItem as Value_vs_DisplayName).Value);
        }
        #endregion
        #region FeatherMode
        private ComboBoxEx _featherMode_Control = null;
        private ComboBoxEx FeatherMode_Control
        {
            get
            {
                if (null == _featherMode_Control)
                {
                    _featherMode_Control = new ComboBoxEx();

                    _featherMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    EFeatherMode[] support_list = GlobalConfigDLL.FeatherMode_SupportList_Get();
                    if (null != support_list)
                    {
                        foreach (EFeatherMode type in support_list)
                        {
                            _featherMode_Control.Items.Add(new Value_vs_DisplayName(type, StaticHelper_Pcs.Enum2String_FeatherMode(type)));
                        }
                    }
                    // Same preselection pattern as the type box: the stored mode is wrapped in a
                    // fresh pair with its display text.
                    _featherMode_Control.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.FeatherMode_Get(), StaticHelper_Pcs.Enum2String_FeatherMode(GlobalConfigDLL.FeatherMode_Get()));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherMode_Control);

                    _featherMode_Control.SelectedValueChanged += new System.EventHandler(_featherMode_Control_SelectedValueChanged);
                }
                return _featherMode_Control;
            }
        }

        /// <summary>
        /// Saves the new mode, then sets both dependent boxes. For example, picking Nozzle enables
        /// the level and type boxes, and any other mode disables both. Reading FeatherType_Control
        /// here creates that box on first use even when its row was left out of the layout.
        /// </summary>
        private void _featherMode_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Value_vs_DisplayName obj = (FeatherMode_Control.SelectedItem as Value_vs_DisplayName);
            GlobalConfigDLL.FeatherMode_Set((EFeatherMode)obj.Value);
            FeatherNozzleLevel_Control.Enabled = (EFeatherMode)obj.Value == EFeatherMode.Nozzle;
            FeatherType_Control.Enabled = (EFeatherMode)obj.Value == EFeatherMode.Nozzle;
        }
        #endregion
        #region FeatherNozzleLevel
        private ComboBoxEx _featherNozzleLevel_Control = null;
        public ComboBoxEx FeatherNozzleLevel_Control
        {
            get
            {
                if (null == _featherNozzleLevel_Control)
                {
                    _featherNozzleLevel_Control = new ComboBoxEx();

                    _featherNozzleLevel_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Levels are plain integers, and each one is shown as its own number text.
                    int[] support_list = GlobalConfigDLL.FeatherNozzlePercent_SupportList_Get();
                    if (null != support_list)
                    {
                        foreach (int type in support_list)
                        {
                            _featherNozzleLevel_Control.Items.Add(new Value_vs_DisplayName(type, type.ToString()));
                        }
                    }
                    // The stored percent is read once and used for both the value and the display
                    // text of the preselected pair.
                    int value = GlobalConfigDLL.FeatherNozzlePercent_Get();
                    _featherNozzleLevel_Control.SelectedItem = new Value_vs_DisplayName(value, value.ToString());

                    // This matches the type box rule: the level is editable only while the saved
                    // mode is Nozzle.
                    _featherNozzleLevel_Control.Enabled = (EFeatherMode.Nozzle == GlobalConfigDLL.FeatherMode_Get());

                    // Subscribed after the preselection for the same reason as in the other boxes:
                    // building the control should not write to the configuration.
                    _featherNozzleLevel_Control.SelectedValueChanged += new EventHandler(_featherNozzleLevel_Control_SelectedValueChanged);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherNozzleLevel_Control);
                }
                return _featherNozzleLevel_Control;
            }
        }

        /// <summary>
        /// Writes the chosen percent straight to the configuration as an int.
        /// </summary>
        private void _featherNozzleLevel_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Value_vs_DisplayName item = FeatherNozzleLevel_Control.SelectedItem as Value_vs_DisplayName;
            GlobalConfigDLL.FeatherNozzlePercent_Set((int)item.Value);
        }
        #endregion
        #endregion

        #region FormattingEnabled for Labels
        private Label _featherMode_Label = null;
        /// <summary>
        /// The label text is the localized feather mode string, and the global font helper adjusts
        /// the label's size to fit it.
        /// </summary>
        public Label FeatherMode_Label
        {
            get
            {
                if (null == _featherMode_Label)
                {
                    _featherMode_Label = new Label();
                    _featherMode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Leo_FeatherMode);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherMode_Label);
                }
                return _featherMode_Label;
            }
        }

        private Label _featherNozzleType_Label = null;
        /// <summary>
        /// This label is built only when the type row is laid out, which requires at least two
        /// supported nozzle types.
        /// </summary>
        public Label FeatherNozzleType_Label
        {
            get
            {
                if (null == _featherNozzleType_Label)
                {
                    _featherNozzleType_Label = new Label();
                    _featherNozzleType_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Leo_Feather_Type);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherNozzleType_Label);
                }
                return _featherNozzleType_Label;
            }
        }

        private Label _featherNozzleLevel_Label = null;
        /// <summary>
        /// The caption comes from the feather percent string, matching the plain numbers listed in
        /// the level box.
        /// </summary>
        public Label FeatherNozzleLevel_Label
        {
            get
            {
                if (null == _featherNozzleLevel_Label)
                {
                    _featherNozzleLevel_Label = new Label();
                    _featherNozzleLevel_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Leo_Feather_Percent);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_featherNozzleLevel_Label);
                }
                return _featherNozzleLevel_Label;
            }
        }
        
        #endregion
        #endregion
    }
}
