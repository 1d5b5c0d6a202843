/*
 * Shows the peripheral test panel as a window. It creates one PeripheralTesterControl, places it
 * in the center region of a BorderLayout with 8-pixel margins and 4-pixel spacing, and sizes the
 * form to the layout's preferred size. The title comes from the localized Peripheral_Tester
 * string, and the form opens centered on its parent.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;

namespace Pelvilia.Pcs.UI.Main.Tools
{
	public class PeripheralTesterForm : System.Windows.Forms.Form
	{
        #region 字段
        private System.ComponentModel.IContainer components = null;
        #endregion 字段

        #region 属性
        PeripheralTesterControl _peripheralTesterControl = null;
        /// <summary>
        /// 左边配置控件
        /// </summary>
        public PeripheralTesterControl PeripheralTesterControl
        {
            get
            {
                if (_peripheralTesterControl == null)
                {
                    _peripheralTesterControl = new PeripheralTesterControl();
                }
                return _peripheralTesterControl;
            }
        }
        #endregion 属性

        #region 构造函数
        public PeripheralTesterForm()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion 构造函数

        #region 界面初始化
        private void Initialize()
        {
            // Initialize runs after InitializeComponent, so this localized title replaces the
            // fixed designer text.
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Peripheral_Tester);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Initialize_Layout();
        }
        void Initialize_Layout()
        {

            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);
            // Reading the property here creates the panel, which builds its children and sets its
            // own size in its constructor before the form's size is taken from the layout.
            new BorderData(this.PeripheralTesterControl, BorderLayoutPosition.Center).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }
        #endregion 界面初始化

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PeripheralTesterForm";
        }
    }
}
