/*
 * Modal dialog that shows a SelectPWCOperationTypeControl above a row of OK and Cancel buttons and
 * reports the user's decision through DialogResult. Construction runs InitializeComponent and then
 * Initialize. Its layout step is the first to read the lazy properties, so the selection control
 * and both buttons are built while the constructor runs. Each child property builds its control
 * once and caches it in a private field. The chosen operation remains readable through
 * SelectPWCOperationTypeControl.PwcOperationType after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// 选择【PWC操作类型】Form
    /// </summary>
    public class SelectPWCOperationTypeForm : Form
    {
        /* 方法 */

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectPWCOperationTypeForm()
        {
            // Runs before Initialize, so Initialize can replace its designer defaults, which are
            // Font auto scaling and the placeholder title.
            InitializeComponent();

            this.Initialize();
        }

        #endregion

        /* 字段 */
        #region

        private UserControl _buttonControl = null;
        /// <summary>
        /// Backing fields for the lazily created children. Each stays null until its property is
        /// first read.
        /// </summary>
        private Button _button_Cancel = null;
        private Button _button_OK = null;
        private SelectPWCOperationTypeControl _selectPWCOperationTypeControl;

        #endregion //字段

        /* 方法 */
        #region 2012-01-25 22:51:11

        private void Initialize()
        {
            // The global font is assigned before the layout measures the children.
            this.Font = DataType.Option.GlobalOption.Instance.Font;

            // Auto scaling is turned off so the form keeps the size computed from the layout.
            this.AutoScaleMode = AutoScaleMode.None;

            // A fixed border and no minimize or maximize boxes keep the dialog at that size.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            //Text
            List<String> stringList = new List<String>();
            // The title is two localized resource strings joined by StringConnect.
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Config));
            stringList.Add(DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.PWC_GeneralOperation));
            this.Text = DataType.Option.Language.LanguageResource.StringConnect(stringList);

            this.StartPosition = FormStartPosition.CenterParent;

            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The selection control is registered first, centred, and the button row second,
            // right-aligned. The form is then sized from the layout's preferred size.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout_Config = new Pelvilia.Common.UI.Layout.GridLayout(this, 1);
            gridLayout_Config.SetSpacing(4, 4);
            gridLayout_Config.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(this.SelectPWCOperationTypeControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill).Layout = gridLayout_Config;
            new Pelvilia.Common.UI.Layout.GridData(this.ButtonControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Right, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Fill).Layout = gridLayout_Config;

            Size = gridLayout_Config.PreferredContainerSize;
        }

        public UserControl ButtonControl
        {
            get
            {
                if (_buttonControl == null)
                {
                    // OK is registered with the row before Cancel. Reading Button_OK and
                    // Button_Cancel here builds both buttons and attaches their Click handlers.
                    _buttonControl = new UserControl();

                    Pelvilia.Common.UI.Layout.RowLayout rowLayout = new Pelvilia.Common.UI.Layout.RowLayout(_buttonControl, Orientation.Horizontal);
                    rowLayout.SetSpacing(4, 4);

                    new Pelvilia.Common.UI.Layout.RowData(this.Button_OK).Layout = rowLayout;
                    new Pelvilia.Common.UI.Layout.RowData(this.Button_Cancel).Layout = rowLayout;

                    // The row is sized to its buttons before the form's grid layout measures it.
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
                    // The caption is localized, and the button is then resized to the global font
                    // and that caption.
                    _button_Cancel.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Cancel);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                    _button_Cancel.Click += _button_Cancel_Click;
                }
                return _button_Cancel;
            }
        }

        void _button_Cancel_Click(object sender, EventArgs e)
        {
            // On a dialog shown with ShowDialog, setting DialogResult closes it and returns
            // Cancel.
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
            // Closes a modal dialog with OK. The selection is left in the child control, where it
            // can still be read.
            this.DialogResult = DialogResult.OK;
        }

        public SelectPWCOperationTypeControl SelectPWCOperationTypeControl
        {
            get
            {
                if (_selectPWCOperationTypeControl == null)
                {
                    // Takes no arguments. Its operation list is loaded from GlobalConfigDLL when
                    // its combo box is first built.
                    _selectPWCOperationTypeControl = new SelectPWCOperationTypeControl();
                }

                return _selectPWCOperationTypeControl;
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
            this.Text = "SelectPWCOperationTypeForm";
        }
        #endregion
    }
}
