/*
 * User control that lets the user pick one PWC operation type from a drop-down list. The list
 * holds the operations that GlobalConfigDLL reports as available. A localized label and the combo
 * box are created lazily by their properties and registered with a grid layout during
 * construction, which also fixes the control's size. PwcOperationType turns the current selection
 * back into an EPWCOperationType. It falls back to the enum's default value when nothing usable is
 * selected. The logger is also created lazily and is held in a static field shared by all
 * instances.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option.Language;
using System.Reflection;
using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// 选择【PWC操作类型】Control
    /// </summary>
    public class SelectPWCOperationTypeControl : UserControl
    {
         /* 构造/析构 */

        #region 属性

        /// <summary>
        /// 日志系统
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named with the declaring type's full name, which here is this
                    // class.
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }
        /// <summary>
        /// 日志系统
        /// </summary>
        private static ILog _log = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectPWCOperationTypeControl()
        {
            InitializeComponent();

            // Initialize reads both lazy properties through Initialize_Layout, so the label and
            // the combo box exist as soon as the constructor returns.
            this.Initialize();
        }

        #endregion

        /* 方法 */
        #region

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Set before the layout step so the container font matches the global font the
            // children are sized against.
            this.Font = GlobalOption.Instance.Font;

            this.Initialize_Layout();
        }

        /// <summary>
        /// 计算【Config】下需要的大小
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gridLayout_Config = new GridLayout(this, 2);
            gridLayout_Config.SetSpacing(4, 4);

            // Both cells use the same alignment. After both are registered, the control takes the
            // layout's preferred size.
            new GridData(OperationType_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false, 1, 1) { }.Layout = gridLayout_Config;
            new GridData(OperationType_ComboBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Fill, true, false, 1, 1) { }.Layout = gridLayout_Config;

            this.Size = gridLayout_Config.PreferredContainerSize;
        }

        private Label _operationType_Label = null;
        public System.Windows.Forms.Label OperationType_Label
        {
            get
            {
                if (_operationType_Label == null)
                {
                    _operationType_Label = new Label();
                    // Localized caption. SetFont_AdjustControlSize then sizes the label to fit it.
                    _operationType_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Operation_Type);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_operationType_Label);
                }
                return _operationType_Label;
            }
        }

        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _operationType_ComboBox = null;
        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx OperationType_ComboBox
        {
            get
            {
                if (_operationType_ComboBox == null)
                {
                    _operationType_ComboBox = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    // DropDownList stops free typing, so SelectedItem is either one of the
                    // Value_vs_DisplayName entries added below or null.
                    _operationType_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                    // A null array leaves the list empty. Each returned value is wrapped with its
                    // display text from Enum2String_PWCOperationType, and the item keeps the enum
                    // value itself as its Value.
                    EPWCOperationType[] pwcOperationTypeArray = DataType.DLLWrap.GlobalConfigDLL.PWCConfigTool_AvailableOperationList_Get();
                    if (pwcOperationTypeArray!=null)
                    {
                        foreach (EPWCOperationType pwcOperationType in pwcOperationTypeArray)
                        {
                            _operationType_ComboBox.Items.Add(new DataType.Tools.Value_VS_Name.Value_vs_DisplayName(pwcOperationType, DataType.Tools.StaticHelper_Pcs.Enum2String_PWCOperationType(pwcOperationType)));
                        }
                    }
                        
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_operationType_ComboBox);

                    // Preselects the first available operation. When the list is empty nothing is
                    // selected, and PwcOperationType returns the enum default.
                    if (_operationType_ComboBox.Items.Count > 0) _operationType_ComboBox.SelectedIndex = 0;
                }

                return _operationType_ComboBox;
            }
        }

        public EPWCOperationType PwcOperationType
        {
            get
            {
                // Enum default, returned when there is no selection or the selected item is not a
                // Value_vs_DisplayName.
                EPWCOperationType pwcOperationType = default(EPWCOperationType);
                if (OperationType_ComboBox.SelectedItem is DataType.Tools.Value_VS_Name.Value_vs_DisplayName)
                {
                    // The item's Value is cast back to EPWCOperationType.
                    pwcOperationType = (EPWCOperationType)(OperationType_ComboBox.SelectedItem as DataType.Tools.Value_VS_Name.Value_vs_DisplayName).Value;
                }

                return pwcOperationType;
            }
        }


        #endregion

        #region 构造/析构

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. base.Dispose handles the control
            // itself.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


        #endregion
    }
}
