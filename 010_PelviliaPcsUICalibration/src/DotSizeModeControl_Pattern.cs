/*
 * Lets the user pick the pattern calibration dot size mode from a drop-down and writes each change
 * straight to the global configuration. The combo box is built lazily with three modes and a
 * change handler already attached, and the layout code triggers that while the constructor runs.
 * On Load the current mode is read from configuration and shown, with the handler detached for
 * that moment so loading the value does not write it back. After that, every selection change
 * calls the configuration setter with the selected mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class DotSizeModeControl_Pattern : UserControl
    {
        private Label _dotSize_Label;
        private ComboBoxEx _dotSize_Control;
        private IContainer components;

        public DotSizeModeControl_Pattern()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Load += DotSizeModeControl_Load;
            // Both handlers are removed again in the Disposed handler, which also unsubscribes
            // itself.
            this.Disposed += DotSizeModeControl_Disposed;

            Initialize_Layout();
        }

        private void DotSizeModeControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= DotSizeModeControl_Load;
            this.Disposed -= DotSizeModeControl_Disposed;
        }

        private void DotSizeModeControl_Load(object sender, EventArgs e)
        {
            this.UpdateDotSize_Config2UI();
        }
        /// <summary>
        /// The handler is detached around the assignment: with it attached, showing the stored
        /// value would raise SelectedValueChanged and write the same value back to configuration.
        /// </summary>
        private void UpdateDotSize_Config2UI()
        {
            DotSize_Control.SelectedValueChanged -= _dotSize_Control_SelectedValueChanged;
            this.DotSizeMode_FromUI = this.DotSizeMode_FromConfig();
            DotSize_Control.SelectedValueChanged += _dotSize_Control_SelectedValueChanged;
        }

        public EDotSizeMode DotSizeMode_FromConfig()
        {
            return GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_Get();
        }
        public EDotSizeMode DotSizeMode_FromUI 
        { 
            get
            {
                // Falls back to 0 when nothing is selected, for example before Load has run;
                // otherwise the selected item's Value is cast to the enum.
                EDotSizeMode dotSizeMode = 0;
                if (DotSize_Control.SelectedItem != null)
                {
                    dotSizeMode = (EDotSizeMode)(DotSize_Control.SelectedItem as Value_vs_DisplayName).Value;
                }
                return dotSizeMode;
            }
            set
            {
                EDotSizeMode dotSizeMode = value;
                // Assigns a new item carrying only the mode and an empty display name; which
                // existing entry becomes selected depends on how Value_vs_DisplayName compares
                // items.
                DotSize_Control.SelectedItem = new Value_vs_DisplayName(dotSizeMode, "");
            } 
        }

        private void Initialize_Layout()
        {
            // Two columns, so the label and the combo box share one row.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 2, true);
            gridLayout.SetSpacing(4, 4);

            new Pelvilia.Common.UI.Layout.GridData(DotSize_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new Pelvilia.Common.UI.Layout.GridData(DotSize_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        public Label DotSize_Label
        {
            get
            {
                if (_dotSize_Label == null)
                {
                    _dotSize_Label = new Label();
                    _dotSize_Label.Text = LanguageResource.StringConnect(new System.Collections.Generic.List<string>()
                    { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pattern)
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Label);
                }

                return _dotSize_Label;
            }
        }
        public ComboBoxEx DotSize_Control
        {
            get
            {
                if (_dotSize_Control == null)
                {
                    _dotSize_Control = new ComboBoxEx();
                    _dotSize_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Three fixed entries, each pairing a mode value with a localized display
                    // string; the value, not the text, is what reaches configuration.
                    EDotSizeMode dotSizeMode = 0;

                    dotSizeMode = EDotSizeMode._1_Small;
                    _dotSize_Control.Items.Add(new Value_vs_DisplayName(dotSizeMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Value)));
                    dotSizeMode = EDotSizeMode._2_Middle;
                    _dotSize_Control.Items.Add(new Value_vs_DisplayName(dotSizeMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.KEY_ADJUST_CENTER_ALIGN)));
                    dotSizeMode = EDotSizeMode._3_Big;
                    _dotSize_Control.Items.Add(new Value_vs_DisplayName(dotSizeMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.KEY_ADJUST_LEFT_ALIGN)));
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Control);

                    // Attached only after the items are added and with no selection made, so
                    // building the list writes nothing to configuration.
                    _dotSize_Control.SelectedValueChanged += _dotSize_Control_SelectedValueChanged;
                }
                return _dotSize_Control;
            }
        }
        private void _dotSize_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // Runs on every selection change while attached, storing the mode read back from the
            // selected item.
            GlobalConfigDLL.CaliConfig_Pattern_DotSizeMode_Set(DotSizeMode_FromUI);
        }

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
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
