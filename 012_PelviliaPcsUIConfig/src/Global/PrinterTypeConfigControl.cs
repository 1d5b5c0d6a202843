/*
 * Shows a two-column row with a check box and a drop-down for choosing the printer sub-type. The
 * drop-down is filled with the supported sub-types from the native global configuration,
 * preselects the current one, and stays disabled until the box is checked. Both controls are
 * created lazily when the layout code first touches them. Choosing another sub-type writes it
 * straight back to the configuration and asks the user to restart the application.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace  Pelvilia.Pcs.UI.Config.Global {
    
    public class PrinterTypeConfigControl : UserControl {

        /// <summary>
        /// for internal debugging
        /// </summary>
        private log4net.ILog _log;

        private CheckBox _printerType_CheckBox;

        private ComboBoxEx _printerType_Control;

        private System.ComponentModel.IContainer components;

        public PrinterTypeConfigControl() {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// internal 디버깅용
        /// </summary>
        private log4net.ILog log {
            get {
                if (_log == null) {
                    // GetCurrentMethod here is the getter, so the logger is named after this
                    // class.
                    var methodName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(methodName);
                }
                return _log;
            }
        }
        
        private void Initialize() {
            // Replaces the Font scaling from InitializeComponent, which runs first in the
            // constructor, so the grid-computed size is not rescaled.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            Initialize_Layout();
        }

        private void Initialize_Layout() {
            // Two columns put the check box and the drop-down side by side in one row.
            GridLayout gl = new GridLayout(this, 2);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);

            GridData gd;

            gd = new GridData(PrinterType_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            gd.Layout = gl;

            gd = new GridData(PrinterType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            gd.Layout = gl;

            Size = gl.PreferredContainerSize;
        }

        private CheckBox PrinterType_CheckBox {
            get {
                if(_printerType_CheckBox == null) {
                    _printerType_CheckBox = new CheckBox();
                    // Starts unchecked to match the drop-down starting disabled; the handler keeps
                    // the two in step afterwards.
                    _printerType_CheckBox.Checked = false;

                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PrintType));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type));

                    // The label is the localized print-type and type strings joined by
                    // StringConnect.
                    _printerType_CheckBox.Text = LanguageResource.StringConnect(list);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printerType_CheckBox);

                    _printerType_CheckBox.CheckedChanged += _printerType_CheckBox_CheckedChanged;
                }
                return _printerType_CheckBox;
            }
        }

        private void _printerType_CheckBox_CheckedChanged(object sender, EventArgs e) {
            // Only enables or disables editing; unchecking the box does not undo a sub-type
            // already written.
            PrinterType_Control.Enabled = PrinterType_CheckBox.Checked;
        }

        private ComboBoxEx PrinterType_Control {
            get {
                if (_printerType_Control == null) {
                    _printerType_Control = new ComboBoxEx();
                    _printerType_Control.Enabled = false;
                    _printerType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    int printCount = GlobalConfigDLL.PrinterSubType_SupportCount_Get();
                    for (int i = 0; i < printCount; ++i) {
                        string item = GlobalConfigDLL.PrinterSubType_Support_Get(i);
                        _printerType_Control.Items.Add(item);
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printerType_Control);
                    // Set before the handler is attached on the next line, so this initial
                    // selection neither writes the sub-type back nor triggers the restart prompt.
                    _printerType_Control.SelectedItem = GlobalConfigDLL.PrinterSubType_Current_Get();
                    _printerType_Control.SelectedValueChanged += _printerType_Control_SelectedValueChanged;
                }
                return _printerType_Control;
            }
        }

        private void _printerType_Control_SelectedValueChanged(object sender, EventArgs e) {
            // Saves the choice as the item's string at once, then shows the restart prompt on the
            // UI thread; every later change repeats both steps.
            GlobalConfigDLL.PrinterSubType_Current_Set(_printerType_Control.SelectedItem.ToString());
            DataType.Tools.StaticHelper_Pcs.MessageBox_RestartApplication_UIThread(this);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
