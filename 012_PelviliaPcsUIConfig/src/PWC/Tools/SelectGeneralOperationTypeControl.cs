/*
 * A small WinForms user control with a label and a drop-down list of the PWC operation types
 * available according to a given operation configuration file. The constructor stores the file
 * path before laying out the control, because building the combo box lazily reads that path and
 * asks GlobalConfigDLL for the type list. The selected entry is read back as an EPWCOperationType
 * through PwcOperationType.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;


namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// PWC操作类型管理控件类。
    /// </summary>
    public class SelectGeneralOperationTypeControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="operationConfigFileFullPath">全通用打印工艺操作配置文件的完整有效路径字符串。</param>
        public SelectGeneralOperationTypeControl(string operationConfigFileFullPath)
        {
            // InitializeComponent runs before anything else, and the path is assigned before
            // Initialize. Initialize_Layout touches OperationType_ComboBox, which loads its items
            // from OperationConfigFileFullPath at that moment.
            InitializeComponent();
            OperationConfigFileFullPath = operationConfigFileFullPath;

            // Initialize

            Initialize();
        }

        /// <summary>
        /// Log对象。
        /// </summary>
        private static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is created on first use, and its name is the full name of the
                    // class that declares this getter.
                    _log = log4net.LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }
        private static log4net.ILog _log = null;

        /// <summary>
        /// 使用给定信息初始化控件。
        /// </summary>
        private void Initialize()
        {
            // The global font is applied before the layout measures the label and combo box.
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /// <summary>
        /// 使用给定信息初始化控件布局。
        /// </summary>
        private void Initialize_Layout()
        {
            // outerLayout

            GridLayout outerLayout = new GridLayout(this, 2);
            // The grid is created with 2 as its second argument and holds the label and the combo
            // box, with 4-pixel spacing and no margins set. The control's own size is then taken
            // from the layout's preferred size.
            outerLayout.SetSpacing(4, 4);


            {
                GridData gridData;

                gridData = new GridData(OperationType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
                gridData.Layout = outerLayout;

                gridData = new GridData(OperationType_ComboBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
                gridData.Layout = outerLayout;
            }

            Size = outerLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 获取操作类型Label。
        /// </summary>
        public Label OperationType_Label
        {
            get
            {
                if (_operationType_Label == null)
                {
                    _operationType_Label = new Label();

                    _operationType_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Operation_Type);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationType_Label);
                }

                return _operationType_Label;
            }
        }
        private Label _operationType_Label = null;

        /// <summary>
        /// 获取操作类型ComboBox。
        /// </summary>
        public ComboBoxEx OperationType_ComboBox
        {
            get
            {
                if (_operationType_ComboBox == null)
                {
                    _operationType_ComboBox = new ComboBoxEx();

                    // DropDownList lets the user choose only from the listed types; no free text
                    // can be typed in.
                    _operationType_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The available types come from the configuration file at
                    // OperationConfigFileFullPath. A null result leaves the list empty. Each entry
                    // pairs the enum value with its display string from
                    // Enum2String_PWCOperationType.
                    EPWCOperationType[] types = GlobalConfigDLL.GeneralConfigTool_AvailableOperationList_Get(OperationConfigFileFullPath);
                    {
                        if (types != null)
                        {
                            foreach (var item in types)
                            {
                                _operationType_ComboBox.Items.Add(new Value_vs_DisplayName(item, StaticHelper_Pcs.Enum2String_PWCOperationType(item)));
                            }
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationType_ComboBox);

                    // When at least one type is listed, the first one is preselected. With an
                    // empty list nothing is selected.
                    if (_operationType_ComboBox.Items.Count > 0)
                    {
                        _operationType_ComboBox.SelectedIndex = 0;
                    }
                }

                return _operationType_ComboBox;
            }
        }
        private ComboBoxEx _operationType_ComboBox = null;

        /// <summary>
        /// 获取工艺操作。
        /// </summary>
        public EPWCOperationType PwcOperationType
        {
            get
            {
                EPWCOperationType type = default(EPWCOperationType);

                // When nothing is selected, or the selected item is not a Value_vs_DisplayName,
                // the result is default(EPWCOperationType), the enum's zero value. For example, if
                // the configuration file lists no types, this returns that default.
                if (OperationType_ComboBox.SelectedItem is Value_vs_DisplayName)
                {
                    type = (EPWCOperationType)(OperationType_ComboBox.SelectedItem as Value_vs_DisplayName).Value;
                }
                return type;
            }
        }

        /// <summary>
        /// 获取或设置全通用打印工艺操作配置文件的完整有效路径字符串。
        /// </summary>
        public string OperationConfigFileFullPath
        {
            get
            {
                return _operationConfigFileFullPath;
            }

            // Changing the path after the combo box has been built does not reload its items,
            // because the combo box is created and filled only once.
            set
            {
                _operationConfigFileFullPath = value;
            }
        }
        string _operationConfigFileFullPath = null;


        /// <summary>
        /// Standard dispose pattern for the container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
