/*
 * Shows the print-way settings for one job colour. A combo box lists the colour-info strings that
 * GlobalConfigDLL reports, and a two-column list shows each print-way key for the selected colour
 * along with its comma-joined colour-group keys. Changing the colour rebuilds the list and selects
 * its first row. Pressing Edit or double-clicking a row opens a modal OneSubControlForm that hosts
 * SinglePrintWayControl_Edit for the selected key, and the list is then rebuilt with the same row
 * reselected. Child controls are created lazily on first property access: the layout pass in the
 * constructor builds them, and the Load handler fills the list for the first time.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;


using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.CustomListView;
using System.Collections.Generic;
using System;

namespace Pelvilia.Pcs.UI.Config.Global.PrintWay
{
    public class GlobalPrintWayConfigControl : System.Windows.Forms.UserControl
    {
        public GlobalPrintWayConfigControl()
        {
            // Creates the designer container and the Font autoscale mode before Initialize hooks
            // events and lays out the children.
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // The list is not filled here but when Load fires, so the first refresh runs once the
            // control is loaded.
            this.Load += new System.EventHandler(GlobalPrintWayConfigControl_Load);
            this.Disposed += new EventHandler(GlobalPrintWayConfigControl_Disposed);

            Initialize_Layout();
        }

        void GlobalPrintWayConfigControl_Load(object sender, EventArgs e)
        {
            // Index 0 selects the first print way of the initially selected colour, and a colour
            // with no print ways leaves the list empty.
            Update_PrintWayKey_ListView(0);
        }

        void GlobalPrintWayConfigControl_Disposed(object sender, EventArgs e)
        {
        }

        private void Initialize_Layout()
        {
            // The title row sits on top, the list fills the centre and the button column sits on
            // the right; reading each property here is what creates that child control.
            BorderLayout _borderLayout = new BorderLayout(this);
            _borderLayout.SetSpacing(4, 4);

            (new BorderData(TitleControl_Create(), BorderLayoutPosition.Top)).Layout = _borderLayout;
            (new BorderData(PrintWayKey_ListView, BorderLayoutPosition.Center)).Layout = _borderLayout;
            (new BorderData(Button_Control, BorderLayoutPosition.Right)).Layout = _borderLayout;

            // The control starts at the size the border layout computes for these three children.
            Size = _borderLayout.PreferredContainerSize;
        }


        public System.Windows.Forms.Button Button_Edit
        {
            get
            {
                // Built only once, so the Click handler is attached exactly once however often the
                // property is read.
                if (_button_Edit == null)
                {
                    _button_Edit = new System.Windows.Forms.Button();
                    _button_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Edit);
                    _button_Edit.Click +=new EventHandler(_button_Edit_Click);
                }

                return _button_Edit;
            }
        }
        private System.Windows.Forms.Button _button_Edit;

        void _button_Edit_Click(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        private void Edit_OneParam()
        {
            // -1 means no row is selected, and in that case nothing is edited.
            int printWay_Index = SelectedPrintWay_Index;
            if (printWay_Index < 0)
            {
                return;
            }

            // The dialog caption is made of three localized parts joined by
            // LanguageResource.StringConnect.
            List<string> names = new List<string>();
            names.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Way));
            names.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            names.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit));

            // The key is looked up by row index for the current colour, which relies on
            // Update_PrintWayKey_ListView adding rows in GlobalConfigDLL's key-index order.
            string printWayKey = GlobalConfigDLL.PrintWay_PrintWayKey_Get(ColorInfoString, printWay_Index);

            SinglePrintWayControl_Edit _singlePrintWayControl = new SinglePrintWayControl_Edit(
                ColorInfoString, printWayKey);
            using (Pelvilia.Common.Tools.OneSubControlForm dlg = new Pelvilia.Common.Tools.OneSubControlForm(
                LanguageResource.StringConnect(names), _singlePrintWayControl))
            {
                // Modal, and the dialog result is ignored, so the list below is refreshed whether
                // or not the edit was accepted.
                dlg.ShowDialog(this);

                // SelectedPrintWay_Index is read before the rebuild clears the rows, so the
                // previously selected row is reselected and any changed colour-group keys are
                // shown.
                Update_PrintWayKey_ListView(SelectedPrintWay_Index);
            }
        }

        public System.Windows.Forms.UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new System.Windows.Forms.UserControl();

                    // A one-column grid that holds only the Edit button, right-aligned and
                    // vertically centred.
                    GridLayout _gridLayout = new GridLayout(_button_Control, 1);
                    _gridLayout.SetSpacing(4, 4);
                    (new GridData(Button_Edit, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center)).Layout = _gridLayout;

                    _button_Control.Size = _gridLayout.PreferredContainerSize;
                }

                return _button_Control;
            }
        }
        private System.Windows.Forms.UserControl _button_Control;

        private System.Windows.Forms.UserControl TitleControl_Create()
        {
            System.Windows.Forms.UserControl _titleControl = new System.Windows.Forms.UserControl();

            // Two columns put the label and the combo box side by side in a single row, with no
            // outer margins.
            GridLayout _gridLayout = new GridLayout(_titleControl, 2);
            _gridLayout.SetMargins(0, 0, 0, 0);
            _gridLayout.SetSpacing(4, 4);

            (new GridData(JobColor_Label)).Layout = _gridLayout;
            (new GridData(JobColor_Control)).Layout = _gridLayout;

            _titleControl.Size = _gridLayout.PreferredContainerSize;

            return _titleControl;
        }


        public System.Windows.Forms.Label JobColor_Label
        {
            get
            {
                if (_jobColor_Label == null)
                {
                    _jobColor_Label = new System.Windows.Forms.Label();

                    // The label text joins the localized "Job" and "Color" strings.
                    _jobColor_Label.Text = LanguageResource.StringConnect(
                        new List<string>
                        {
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color)
                        }
                    );
                    GlobalOption.Instance.SetFont_AdjustControlSize(_jobColor_Label);
                }

                return _jobColor_Label;
            }
        }

        private System.Windows.Forms.Label _jobColor_Label;

        public ComboBoxEx JobColor_Control
        {
            get
            {
                if (_jobColor_Control == null)
                {
                    _jobColor_Control = new ComboBoxEx();
                    _jobColor_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    // Items are the colour-info strings in GlobalConfigDLL index order, and the
                    // selected string is later passed back to GlobalConfigDLL as the colour key.
                    int colorInfoStringCount = GlobalConfigDLL.PrintWay_PrintWayTypeInfo_Count_Get();
                    for (int colorInfo_Index = 0; colorInfo_Index < colorInfoStringCount; colorInfo_Index++)
                    {
                        string colorInfoString = GlobalConfigDLL.PrintWay_PrintWayTypeInfo_ColorInfoString_Get(colorInfo_Index);
                        _jobColor_Control.Items.Add(colorInfoString);
                    }

                    if (_jobColor_Control.Items.Count > 0)
                    {
                        // Preselecting the first item gives ColorInfoString a value for the first
                        // refresh; with no items it stays null.
                        _jobColor_Control.SelectedIndex = 0;
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_jobColor_Control);

                    // Subscribed after SelectedIndex is set, so the initial selection does not
                    // trigger a list refresh while the combo box is being built.
                    _jobColor_Control.SelectedValueChanged += new EventHandler(_jobColor_Control_SelectedValueChanged);
                }

                return _jobColor_Control;
            }
        }
        private ComboBoxEx _jobColor_Control;

        void _jobColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // A different colour has its own key list, so the old row index means nothing there
            // and the selection resets to the first row.
            Update_PrintWayKey_ListView(0);
        }

        private int SelectedPrintWay_Index
        {
            get
            {
                // MultiSelect is off on the list, so at most one index is selected here.
                if (PrintWayKey_ListView.Items.Count > 0 && PrintWayKey_ListView.SelectedIndices.Count > 0)
                {
                    // 选择在前。如果用户选择了多个，值是在前的；
                    return PrintWayKey_ListView.SelectedIndices[0];
                }

                return -1;
            }
        }

        private string ColorInfoString
        {
            get
            {
                // Null when the combo box has no selected item, and that null is what then reaches
                // the GlobalConfigDLL calls.
                return JobColor_Control.SelectedItem as string;
            }
        }

        private string ColorGroupKeyStrList_Get(string colorInfoString, string printWayKey)
        {
            // For example, two groups with keys "g1" and "g2" give "g1,g2"; zero groups give an
            // empty string.
            List<string> _colorGroupKeys = new List<string>();

            int colorGroupCount = GlobalConfigDLL.PrintWay_ColorGroupCount_Get(colorInfoString, printWayKey);
            for (int i = 0; i < colorGroupCount; i++)
            {
                _colorGroupKeys.Add(GlobalConfigDLL.PrintWay_ColorGroupKey_Get(colorInfoString, printWayKey, i));
            }

            return string.Join(",", _colorGroupKeys);
        }

        private void Update_PrintWayKey_ListView(int previousSelectedIndex)
        {
            // Clearing first keeps rows from being duplicated on repeated refreshes, and a count
            // of zero or less leaves the list empty with nothing selected.
            PrintWayKey_ListView.Items.Clear();

            int printWayKeyCount = GlobalConfigDLL.PrintWay_PrintWayItemInfo_Count_Get(ColorInfoString);
            if (printWayKeyCount <= 0)
            {
                return;

            }

            for (int printWayKey_Index = 0; printWayKey_Index < printWayKeyCount; printWayKey_Index++)
            {
                // Each row holds the key in column 0 and its comma-joined group keys in column 1,
                // matching the two headers.
                string printWayKey = GlobalConfigDLL.PrintWay_PrintWayKey_Get(ColorInfoString, printWayKey_Index);
                System.Windows.Forms.ListViewItem _item = new System.Windows.Forms.ListViewItem(
                    new List<string>
                    {
                        printWayKey,
                        ColorGroupKeyStrList_Get(ColorInfoString, printWayKey)
                    }.ToArray());

                PrintWayKey_ListView.Items.Add(_item);
            }

            if (PrintWayKey_ListView.Items.Count > 0)
            {
                // Clamps into range: with 4 rows, 7 becomes 3 and -1 becomes 0.
                previousSelectedIndex = Math.Max(previousSelectedIndex, 0);
                previousSelectedIndex = Math.Min(previousSelectedIndex, printWayKeyCount - 1);

                // Selecting the row gives it the LightGreen SelectedRowBackColor, and
                // EnsureVisible scrolls it into view.
                PrintWayKey_ListView.Items[previousSelectedIndex].Selected = true;
                PrintWayKey_ListView.Items[previousSelectedIndex].EnsureVisible();
            }
        }

        public ListViewEx PrintWayKey_ListView
        {
            get
            {
                if (_printWayKey_ListView == null)
                {
                    _printWayKey_ListView = new ListViewEx();
                    // A fixed starting size that the border layout uses when it computes the
                    // centre region.
                    this._printWayKey_ListView.Size = new System.Drawing.Size(700, 300);

                    _printWayKey_ListView.Font = GlobalOption.Instance.Font;
                    _printWayKey_ListView.BackColor = System.Drawing.SystemColors.Control;
                    _printWayKey_ListView.SelectedRowBackColor = System.Drawing.Color.LightGreen;

                    _printWayKey_ListView.View = System.Windows.Forms.View.Details;
                    _printWayKey_ListView.Scrollable = true;
                    // Single selection lets SelectedPrintWay_Index take the first selected index
                    // as the only one.
                    _printWayKey_ListView.MultiSelect = false;

                    //columnHeader
                    _printWayKey_ListView.Columns.Add(String_Of_PrintWay, 100);
                    // The second column, 340 pixels wide, holds the comma-joined colour-group
                    // keys.
                    _printWayKey_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_UI_GroupNumber), 340);

                    // A double-click runs the same edit path as the Edit button.
                    this._printWayKey_ListView.DoubleClick += new System.EventHandler(this._printWayKey_ListView_DoubleClick);

                }

                return _printWayKey_ListView;
            }
        }

        void _printWayKey_ListView_DoubleClick(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        private ListViewEx _printWayKey_ListView;

        private string String_Of_PrintWay
        {
            get
            {
                // The first column header joins the localized "Print Way" and "Config" strings.
                return LanguageResource.StringConnect
                (
                    new List<string> { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Way),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config)
                    }
                );
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private System.ComponentModel.IContainer components;
    }
}
