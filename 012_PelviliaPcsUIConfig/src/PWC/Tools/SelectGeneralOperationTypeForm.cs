/*
 * Modal dialog that places a SelectGeneralOperationTypeControl above a row of OK and Cancel
 * buttons and reports the user's decision through DialogResult. The constructor stores the
 * configuration file path before calling Initialize, because the layout step is the first to read
 * SelectGeneralOperationTypeControl, and that control is built from the path. Each child control
 * is created lazily by its property and cached in a private field, so it is built once and every
 * later read returns the same instance. The selection control stays reachable through its public
 * property after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// 选择【通用操作类型】Form
    /// </summary>
    public class SelectGeneralOperationTypeForm : Form
    {
        /* 方法 */

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectGeneralOperationTypeForm(string operationConfigFileFullPath)
        {
            // Runs first so that Initialize can overwrite the designer defaults it sets, which are
            // Font auto scaling and a placeholder title.
            InitializeComponent();

            // Must be assigned before Initialize, because Initialize_Layout creates the selection
            // control from this path. Changing the path later does not rebuild that control.
            this.OperationConfigFileFullPath = operationConfigFileFullPath;

            this.Initialize();
        }

        #endregion

        /* 字段 */
        #region

        private UserControl _buttonControl = null;
        /// <summary>
        /// Backing fields for the lazily created child controls. A null value means the control has
        /// not been built yet.
        /// </summary>
        private Button _button_Cancel = null;
        private Button _button_OK = null;
        private SelectGeneralOperationTypeControl _selectGeneralOperationTypeControl;
        /// <summary>
        /// Path passed to the selection control's constructor. It is read only when that control is
        /// first created.
        /// </summary>
        private string _operationConfigFileFullPath;

        #endregion //字段

        /* 方法 */
        #region

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // The shared global font is applied before Initialize_Layout, which sizes the form
            // from its children.
            this.Font = DataType.Option.GlobalOption.Instance.Font;

            // Replaces the Font auto scaling set in InitializeComponent, so the size comes only
            // from the layout's preferred size.
            this.AutoScaleMode = AutoScaleMode.None;
            // A fixed border, with the minimize and maximize boxes hidden, keeps the form at the
            // size the layout computes.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;

            this.MinimizeBox = false;
            this.MaximizeBox = false;

            //Text
            List<String> stringList = new List<String>();
            // The title is two localized resource strings, Config and the general-operation text,
            // joined by StringConnect.
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Config));
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.PWC_GeneralOperation));
            this.Text = DataType.Option.Language.LanguageResource.StringConnect(stringList);

            this.StartPosition = FormStartPosition.CenterParent;

            this.Initialize_Layout();
        }

        /// <summary>
        /// 初始化Layout
        /// </summary>
        private void Initialize_Layout()
        {
            // The selection control is registered first, centred, and the button row second,
            // right-aligned.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout_Config = new Pelvilia.Common.UI.Layout.GridLayout(this, 1);
            gridLayout_Config.SetSpacing(4, 4);
            gridLayout_Config.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(this.SelectGeneralOperationTypeControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill).Layout = gridLayout_Config;
            new Pelvilia.Common.UI.Layout.GridData(this.ButtonControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill).Layout = gridLayout_Config;

            // The form size is read from the layout only after both children have been registered
            // with it.
            Size = gridLayout_Config.PreferredContainerSize;
        }

        public UserControl ButtonControl
        {
            get
            {
                // Built once, on first access. Reading Button_OK and Button_Cancel here also
                // creates those buttons and attaches their Click handlers.
                if (_buttonControl == null)
                {
                    _buttonControl = new UserControl();

                    Pelvilia.Common.UI.Layout.RowLayout rowLayout = new Pelvilia.Common.UI.Layout.RowLayout(_buttonControl, Orientation.Horizontal);
                    rowLayout.SetSpacing(4, 4);

                    new Pelvilia.Common.UI.Layout.RowData(this.Button_OK).Layout = rowLayout;
                    new Pelvilia.Common.UI.Layout.RowData(this.Button_Cancel).Layout = rowLayout;

                    // The row is sized to fit both buttons before the form's grid layout measures
                    // it.
                    _buttonControl.Size = rowLayout.PreferredContainerSize;
                }

                return _buttonControl;
            }
        }

        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();
                    // The caption is localized, and the button is then resized to the global font,
                    // so its width depends on the translated text.
                    _button_Cancel.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Cancel);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                    // The handler only sets DialogResult. For a form shown with ShowDialog, that
                    // closes the form and returns Cancel.
                    _button_Cancel.Click += _button_Cancel_Click;
                }
                return _button_Cancel;
            }
        }

        void _button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        public Button Button_OK
        {
            get
            {
                if (_button_OK == null)
                {
                    _button_OK = new Button();
                    _button_OK.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.OK);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);
                    _button_OK.Click += _button_OK_Click;
                }
                return _button_OK;
            }
        }

        void _button_OK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        public SelectGeneralOperationTypeControl SelectGeneralOperationTypeControl
        {
            get
            {
                // Created from whatever OperationConfigFileFullPath holds at first access. The
                // constructor ensures this is the path passed to it.
                if(_selectGeneralOperationTypeControl==null)
                {
                    _selectGeneralOperationTypeControl = new SelectGeneralOperationTypeControl(OperationConfigFileFullPath);
                }

                return _selectGeneralOperationTypeControl;
            }
        }

        public string OperationConfigFileFullPath
        {
            get
            {
                return _operationConfigFileFullPath;
            }
            set
            {
                // Only stores the value. It has no effect on a selection control that already
                // exists.
                _operationConfigFileFullPath = value;
            }
        }

        #endregion //方法

        #region 构造/析构

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. base.Dispose handles the rest of the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 构造/析构

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SelectGeneralOperationTypeForm";
        }
        #endregion
    }
}
