/*
 * Shows a labelled drop-down of the configuration types that GlobalConfigDLL supports, with a
 * "..." button beside it. The combo box is filled from the DLL's list of supported names and
 * preselects the DLL's current name; when the user picks another entry, that name is written back
 * as the current type. The button opens a modal dialog hosting ConfigTypeEditControl, and after it
 * closes the combo box is rebuilt from the DLL so added, removed or reordered types appear. Each
 * child control is created by its property getter the first time the layout reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.Option
{
    public class ConfigTypeControl: UserControl
    {
        #region 界面层
        private Button _configType_Edit;
        private ComboBoxEx _configType_Control;
        private Label _configType_Label;
        #endregion

        private System.ComponentModel.IContainer components;

        public ConfigTypeControl()
        {
            InitializeComponent();
            // The layout must run after InitializeComponent, which sets font-based auto-scaling
            // before the children are created and sized.
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Reading each property here is what creates that child, so the order of these calls
            // is also the creation order; the combo box reads GlobalConfigDLL at this point.
            GridLayout layout=new GridLayout(this,3);
            layout.SetSpacing(4, 4);
            layout.SetMargins(0, 0, 0, 0);
            new GridData(ConfigType_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center,true,true).Layout = layout;
            new GridData(ConfigType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, true).Layout = layout;
            new GridData(ConfigType_Edit, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, true).Layout = layout;
            // The control's size comes from the layout, measured after each getter has applied
            // GlobalOption's font and size adjustment to its child.
            this.Size = layout.PreferredContainerSize;
        }

        public Button ConfigType_Edit
        {
            get
            {
                if (_configType_Edit == null)
                {
                    _configType_Edit = new System.Windows.Forms.Button();
                    _configType_Edit.Text = "...";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Edit);
                    _configType_Edit.Click += new EventHandler(_configType_Edit_Click);
                }
                return _configType_Edit;
            }
        }

        private void _configType_Edit_Click(object sender, EventArgs e)
        {
            // The dialog title is joined from three localized strings by
            // LanguageResource.StringConnect.
            List<string> strings = new List<string>();
            //ConfigType
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ConfigType));
            //编辑
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.所));
            //内容
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Content));
            using (OneSubControlForm memoForm = new OneSubControlForm(
                LanguageResource.StringConnect(strings)
                , new Preference.ConfigTypeEditControl()))
            {
                // ShowDialog blocks until the editor closes. Its changes go straight to
                // GlobalConfigDLL, so the combo box is out of date until the reload below.
                memoForm.ShowDialog(this);

                Reload_ConfigType_2_Control(this.ConfigType_Control);
            }
        }

        public ComboBoxEx ConfigType_Control
        {
            get
            {
                if (_configType_Control == null)
                {
                    _configType_Control = new ComboBoxEx();
                    // DropDownList lets the user choose only among the names loaded from the DLL;
                    // free text cannot be typed.
                    _configType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    Reload_ConfigType_2_Control(_configType_Control);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Control);
                }
                return _configType_Control;
            }
        }

        /// <summary>
        /// Rebuilds the items from the DLL's supported names in index order, then selects the
        /// current name. The handler is detached first so that clearing, refilling and preselecting
        /// do not write a name back to the DLL. Removing a handler that was never attached, as on
        /// the first call, has no effect.
        /// </summary>
        private void Reload_ConfigType_2_Control(ComboBoxEx configType_Control)
        {
            configType_Control.SelectedIndexChanged -= _configType_Control_SelectedValueChanged;
            configType_Control.Items.Clear();
            int nCount = GlobalConfigDLL.ConfigType_Support_Count_Get();
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                string item_Text = GlobalConfigDLL.ConfigType_Support_Name_Get(nIndex);
                configType_Control.Items.Add(item_Text);
            }
            // Selection is made by matching the string, so an entry is selected only when the
            // current name equals one of the loaded names.
            configType_Control.SelectedItem = GlobalConfigDLL.ConfigType_Current_Name_Get();
            // Reattached only after the selection is set, so the handler responds to the user's
            // later changes and not to this reload.
            configType_Control.SelectedIndexChanged += new System.EventHandler(this._configType_Control_SelectedValueChanged);
        }

        private void _configType_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reloads detach this handler, so it runs only for the user's changes. The selected
            // name becomes the DLL's current config type.
            GlobalConfigDLL.ConfigType_Current_Name_Set(ConfigType_Control.SelectedItem as string);
        }

        //2	configType_Label	Label	Config Type	0,0	box.lbl	True	配置类型
        public Label ConfigType_Label
        {
            get
            {
                if (_configType_Label == null)
                {
                    _configType_Label = new System.Windows.Forms.Label();
                    //配置
                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type));

                    _configType_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Label);
                }
                return _configType_Label;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then leaves the rest of disposal to UserControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
