/*
 * Offers a drop-down of the automatic clean items defined in the PWC configuration and reports
 * which one is chosen. The list is built once, on first access to Mode_Control, as indices 0 to
 * count minus 1, each paired with its name key. Clean_SubItemIndex reads or selects an item by
 * that index, and every selection change is passed on through Event_Clean_SubItemIndex_Changed.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;


namespace Pelvilia.Pcs.UI.Config.PWC
{
    public class PWCAutoCleanControl_Clean : System.Windows.Forms.UserControl
    {

        #region Var
        private static log4net.ILog _log;
        private System.ComponentModel.IContainer components;
        #endregion







        #region Initialize
        /// <summary>
        /// InitializeComponent runs first so the components container exists and font auto-scaling
        /// is set before the layout is built.
        /// </summary>
        public PWCAutoCleanControl_Clean()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Shared by all instances; created on first use and named after the declaring type.
        /// </summary>
        static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        void Initialize()
        {
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        #endregion




        #region 编辑
        /// <summary>
        /// Two columns put the label and its combo box on one row; the control takes the layout's
        /// preferred size.
        /// </summary>
        void Initialize_Layout()
        {
            var gl = new GridLayout(this, 2);
            gl.SetSpacing(4, 4);



            new GridData(Mode_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };
            new GridData(Mode_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };



            this.Size = gl.PreferredContainerSize;
        }
        #endregion


        public System.Windows.Forms.Label Mode_Label
        {
            get
            {
                if (_mode_Label == null)
                {
                    _mode_Label = new Label();
                    _mode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_168);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mode_Label);
                }
                return _mode_Label;
            }
        } System.Windows.Forms.Label _mode_Label;
        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx Mode_Control
        {
            get
            {
                if (_mode_Control == null)
                {
                    _mode_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    // DropDownList lets the user pick only listed items, so a selected item is
                    // always one of the Value_vs_DisplayName entries added below.
                    _mode_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    //清洗
                    {
                        var control = _mode_Control;
                        // If count is 0 or less, the list stays empty. Each entry's Value is its
                        // position i, so index and Value agree; e.g. with 3 items the values are
                        // 0, 1 and 2.
                        int count = GlobalConfigDLL.PWCConfigTool_CleanParam_Count(EPWCConfigCleanType.Auto);
                        for (int i = 0; i < count; i++)
                        {
                            string name = GlobalConfigDLL.PWCConfigTool_NameKey_Get(EPWCConfigCleanType.Auto, i);
                            Value_vs_DisplayName vdn = new Value_vs_DisplayName(i, name);
                            control.Items.Add(vdn);
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_mode_Control);
                    _mode_Control.SelectedValueChanged += _mode_Control_SelectedValueChanged;
                }
                return _mode_Control;
            }
        } Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _mode_Control;
        /// <summary>
        /// Forwards the selection change unchanged to whoever listens on this control.
        /// </summary>
        void _mode_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Invoke_Event_Clean_SubItemIndex_Changed();
        }







        #region 清洗项定义
        /// <summary>
        /// 清洗项
        /// </summary>
        public int Clean_SubItemIndex
        {
            get
            {
                // Needs a selected item: with nothing selected, the cast gives null and reading
                // Value throws.
                object o = ((Value_vs_DisplayName)Mode_Control.SelectedItem).Value;
                return (int)o;
            }
            set
            {
                // A fresh entry with an empty name is passed, and ComboBox selects the list entry
                // equal to it. Selecting therefore depends on Value_vs_DisplayName equality
                // matching on Value.
                Mode_Control.SelectedItem = new Value_vs_DisplayName(value, "");
            }
        }
        /// <summary>
        /// 清洗项改变
        /// </summary>
        public event EventHandler Event_Clean_SubItemIndex_Changed;
        /// <summary>
        /// Raises the event with this control as sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        void Invoke_Event_Clean_SubItemIndex_Changed()
        {
            if (Event_Clean_SubItemIndex_Changed != null)
            {
                Event_Clean_SubItemIndex_Changed(this, EventArgs.Empty);
            }
        }
        #endregion



        /// <summary>
        /// Releases the components container created in InitializeComponent before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
