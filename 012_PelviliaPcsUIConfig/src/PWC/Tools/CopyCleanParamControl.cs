/*
 * Builds a panel for picking a clean type: a label and a drop-down list of the Manual and Auto
 * types, with OK and Cancel buttons below them. The buttons have no click handlers here; the
 * hosting form attaches them through the public Button_OK and Button_Cancel properties and reads
 * the choice through CleanType. Each child control is created lazily on first access and then
 * kept. Initialize_Layout is the first to touch these properties, so the order it adds them in
 * decides where they go in the grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class CopyCleanParamControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        public CopyCleanParamControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // In a two-column grid, the label and list share the first row. The button panel spans
            // both columns, is aligned to the right, and does not grow.
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);
            new GridData(this.PwcConfigCleanType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(this.PwcConfigCleanType_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(this.Button_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 2, 1).Layout = gridLayout;

            // The panel sizes itself to the grid's preferred size, so the host can size itself
            // around it.
            this.Size = gridLayout.PreferredContainerSize;
        }

        Label _pwcConfigCleanType_Label;
        public Label PwcConfigCleanType_Label
        {
            get
            {
                if (_pwcConfigCleanType_Label == null)
                {
                    _pwcConfigCleanType_Label = new Label();
                    _pwcConfigCleanType_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.TH_BUTTON_PWC_CLEAN_CLEAN);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_pwcConfigCleanType_Label);
                }
                return _pwcConfigCleanType_Label;
            }
        }
        ComboBoxEx _pwcConfigCleanType_Control;
        public ComboBoxEx PwcConfigCleanType_Control
        {
            get
            {
                if (_pwcConfigCleanType_Control == null)
                {
                    _pwcConfigCleanType_Control = new ComboBoxEx();
                    // DropDownList allows only the listed items, so SelectedItem is always one of
                    // the two entries, or nothing.
                    _pwcConfigCleanType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    EPWCConfigCleanType pWCConfigCleanType = new EPWCConfigCleanType();
                    // Items are Manual at index 0 and Auto at index 1, so selecting
                    // index 0 below makes real-time the default.
                    pWCConfigCleanType = EPWCConfigCleanType.Manual;
                    // Each entry pairs the enum value with its localized name; CleanType reads the
                    // value back from this pair.
                    this._pwcConfigCleanType_Control.Items.Add(new Value_vs_DisplayName(pWCConfigCleanType, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(pWCConfigCleanType)));
                    pWCConfigCleanType = EPWCConfigCleanType.Auto;
                    this._pwcConfigCleanType_Control.Items.Add(new Value_vs_DisplayName(pWCConfigCleanType, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(pWCConfigCleanType)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_pwcConfigCleanType_Control);
                    _pwcConfigCleanType_Control.SelectedIndex = 0;
                }
                return _pwcConfigCleanType_Control;
            }
        }

        /// <summary>
        /// The getter returns the default enum value when nothing is selected or the selected item
        /// is not a Value_vs_DisplayName. The setter passes a newly created pair, which the list
        /// looks up by equality, so whether it selects anything depends on how Value_vs_DisplayName
        /// compares.
        /// </summary>
        public EPWCConfigCleanType CleanType
        {
            get
            {
                EPWCConfigCleanType value = default(EPWCConfigCleanType);
                if (this.PwcConfigCleanType_Control.SelectedItem is Value_vs_DisplayName)
                {
                    // The stored Value is the boxed enum, so it is cast straight back.
                    value = (EPWCConfigCleanType)((Value_vs_DisplayName)this.PwcConfigCleanType_Control.SelectedItem).Value;
                }
                return value;
            }
            set
            {
                this.PwcConfigCleanType_Control.SelectedItem = new Value_vs_DisplayName(value, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(value));
            }
        }
        UserControl _button_Control;
        /// <summary>
        /// A small nested UserControl holding the buttons in a horizontal row, OK first, sized to
        /// fit them so the outer grid can place it as one cell.
        /// </summary>
        public UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();
                    RowLayout rowLayout = new RowLayout(_button_Control, Orientation.Horizontal);
                    rowLayout.SetSpacing(4, 4);
                    new RowData(this.Button_OK).Layout = rowLayout;
                    new RowData(this.Button_Cancel).Layout = rowLayout;
                    _button_Control.Size = rowLayout.PreferredContainerSize;
                }
                return _button_Control;
            }
        }
        Button _button_OK;
        public Button Button_OK
        {
            get
            {
                if (_button_OK == null)
                {
                    _button_OK = new Button();
                    _button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);
                }
                return _button_OK;
            }
        }
        Button _button_Cancel;
        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();
                    _button_Cancel.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                }
                return _button_Cancel;
            }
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
