/*
 * Shows one check box, inside a titled group box, for the exist flag of the Y axis origin
 * parameters read from GlobalConfigDLL. Every change of the box, checked or unchecked, writes the
 * flag back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Global {
    public class MotorOriginExistControl : UserControl {
        #region 成员变量
        private ILog _log;
        private CheckBox _existOrigin_Y_Control;
        private IContainer components;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent runs first so the container exists before Initialize builds the
        /// layout.
        /// </summary>
        public MotorOriginExistControl() {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region 属性函数
        private ILog log {
            get {
                if (_log == null) {
                    string str = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(str);
                }
                return _log;
            }
        }
        #endregion

        #region 函数
        private void Initialize() {
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /// <summary>
        /// The group box is sized to the grid's preferred size, and this control takes the group
        /// box size.
        /// </summary>
        private void Initialize_Layout() {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;

            List<string> m_strLocal_List = new List<string>();
            m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)86));
            m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)186));
            groupBox.Text = LanguageResource.StringConnect(m_strLocal_List);

            GridLayout gridLayout = new GridLayout(groupBox, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            // The check box getter runs here, so building the layout also reads the stored Y
            // origin flag.
            GridData gridData = new GridData(ExistOrigin_Y_Control);
            gridData.Layout = gridLayout;

            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }
        #endregion



        #region UI
        public CheckBox ExistOrigin_Y_Control {
            get {
                if (_existOrigin_Y_Control == null) {
                    _existOrigin_Y_Control = new CheckBox();
                    // The label adds "Y" to the same two localized strings that form the group
                    // title.
                    List<string> m_strLocal_List = new List<string>();
                    m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)86));
                    m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)186));
                    m_strLocal_List.Add("Y");
                    _existOrigin_Y_Control.Text = LanguageResource.StringConnect(m_strLocal_List);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_existOrigin_Y_Control);
                    // The initial state is set before the handler is attached, so building the
                    // control does not write to the config.
                    _existOrigin_Y_Control.Checked = GlobalConfigDLL.OriginParam_Y_Get().exist;
                    _existOrigin_Y_Control.CheckedChanged += new EventHandler(_existOrigin_Y_Control_CheckedChanged);
                }
                return _existOrigin_Y_Control;
            }
        }

        /// <summary>
        /// Unlike the radio handlers, this reacts to both states, since unchecking is a real change
        /// of the flag.
        /// </summary>
        private void _existOrigin_Y_Control_CheckedChanged(object sender, EventArgs e) {
            // Read-modify-write: only exist changes, and the other SOriginParam_Y fields are
            // stored back as read.
            SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get();
            param.exist = ExistOrigin_Y_Control.Checked;
            GlobalConfigDLL.OriginParam_Y_Set(ref param);
        }
        #endregion

        /// <summary>
        /// Disposes the container when disposing is true, then the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
