/*
 * Modal window that lists the color groups matching one color info string and passes the chosen
 * group's key to GlobalConfigDLL for one print way. The constructor stores both keys before
 * building the layout, because the lazily created label reads the color info string when the
 * layout first touches it. The list is filled from GlobalConfigDLL on Load. Both the Add button
 * and a double-click on a row call AddOneColorGroup, which sends the selected row's key on.
 * Nothing here closes the form after an add, so the user can add several groups before closing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType;
using Pelvilia.Common.UI.CustomListView;

namespace Pelvilia.Pcs.UI.Config.Global.PrintWay
{
    public class LayerAddForm: Form
    {
        Button _button_Add;
        Label _colorInfoString_Label;
        ListViewEx _colorGroup_ListView;

        /// <summary>
        /// Print way key and color info string, set once by the constructor; every GlobalConfigDLL
        /// call in this form is scoped by these two values.
        /// </summary>
        string _printWayKey;
        string _colorInfoString;

        #region Construct

        public LayerAddForm(string colorInfoString, string printWayKey)
            :base()
        {
            // The keys must be assigned before Initialize runs. Initialize_Layout creates the
            // label, and the label copies ColorInfoString at creation, so a later assignment would
            // not change its text.
            this.InitializeComponent();
            this.ColorInfoString = colorInfoString;
            this.PrintWayKey = printWayKey;

            this.Initialize();
        }

        private void Initialize()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            // The list is filled on Load rather than in the constructor, so its contents reflect
            // the configuration at the moment the dialog is shown.
            this.Load += new EventHandler(this.LayerAddForm_Load);
            this.Initialize_Layout();
        }

        #region Loading Event

        void LayerAddForm_Load(object sender, EventArgs e)
        {
            this.Update_ColorGroup_ListView();
        }

        #endregion

        #endregion

        #region Layout

        private void Initialize_Layout()
        {
            // Single-column grid, so the label, the list and the button stack vertically in the
            // order they are attached below.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(4, 4, 4, 4);

            new GridData(this.ColorInfoString_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = gridLayout;
            // Only the list view grows in both directions, so resizing the form gives all extra
            // space to the rows.
            new GridData(this.ColorGroup_ListView, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = gridLayout;
            new GridData(this.Button_Add, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = gridLayout;

            // Size the form to what the grid needs, which is driven mainly by the list's fixed
            // 700x300 size.
            this.Size = gridLayout.PreferredContainerSize;
        }

        #endregion

        #region Provide

        public Button Button_Add
        {
            get
            {
                if (this._button_Add == null)
                {
                    this._button_Add = new Button();

                    this._button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add); ;
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._button_Add);

                    // Clicking Add does the same as double-clicking a row.
                    this._button_Add.Click += new EventHandler(_button_Add_Click);
                }
                return this._button_Add;
            }
        }

        void _button_Add_Click(object sender, EventArgs e)
        {
            this.AddOneColorGroup();
        }

        public Label ColorInfoString_Label
        {
            get
            {
                if (this._colorInfoString_Label == null)
                {
                    this._colorInfoString_Label = new Label();

                    // The text is copied once, the first time the label is built; it does not
                    // follow later changes to ColorInfoString.
                    this._colorInfoString_Label.Text = ColorInfoString;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._colorInfoString_Label);
                }
                return this._colorInfoString_Label;
            }
        }

        public ListViewEx ColorGroup_ListView
        {
            get
            {
                if (this._colorGroup_ListView == null)
                {
                    this._colorGroup_ListView = new ListViewEx();

                    this._colorGroup_ListView.Size = new Size(700, 300);
                    this._colorGroup_ListView.Font = GlobalOption.Instance.Font;
                    this._colorGroup_ListView.BackColor = SystemColors.Control;
                    this._colorGroup_ListView.SelectedRowBackColor = Color.LightGreen;
                    this._colorGroup_ListView.View = View.Details;
                    this._colorGroup_ListView.Scrollable = true;
                    // With single selection, Operation_Index can treat SelectedIndices[0] as the
                    // only chosen row.
                    this._colorGroup_ListView.MultiSelect = false;
                    // Column order must match the five values Update_ColorGroup_ListView puts into
                    // each row: key, display name, mirror X, mirror Y and Y scan direction.
                    this._colorGroup_ListView.Columns.Add("Key", 100);
                    this._colorGroup_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_UI_LABEL_TEXT_COLOR_GROUP_NAME), 100);
                    this._colorGroup_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mirror) + "(X)", 100);
                    this._colorGroup_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mirror) + "(Y)", 100);
                    this._colorGroup_ListView.Columns.Add(this.String_Of_StepDirection, 100);
                    this._colorGroup_ListView.DoubleClick += new EventHandler(_colorGroup_ListView_DoubleClick);
                }
                return this._colorGroup_ListView;
            }
        }

        void _colorGroup_ListView_DoubleClick(object sender, EventArgs e)
        {
            this.AddOneColorGroup();
        }

        #region Private

        /// <summary>
        /// Takes the key from the selected row's Tag, not from its first column text, and passes it
        /// on together with the form's color info string and print way key.
        /// </summary>
        private void AddOneColorGroup()
        {
            // With no rows or no selection, Operation_Index is -1 and nothing is sent.
            if (this.Operation_Index < 0) return;

            // Tag is set to the key string for every row built by Update_ColorGroup_ListView.
            string key = this.ColorGroup_ListView.SelectedItems[0].Tag as string;
            GlobalConfigDLL.PrintWay_ColorGroupKey_Add(this.ColorInfoString, this.PrintWayKey, key);
        }

        /// <summary>
        /// Index of the first selected row, or -1 when the list is empty or nothing is selected.
        /// </summary>
        private int Operation_Index
        {
            get
            {
                if (this.ColorGroup_ListView.Items.Count > 0
                    && this.ColorGroup_ListView.SelectedIndices.Count > 0
                    )
                {
                    return this.ColorGroup_ListView.SelectedIndices[0];
                }
                return -1;
            }
        }

        private string String_Of_StepDirection
        {
            get
            {
                return LanguageResource.StringConnect
                (
                    new List<string>
                    {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_TEXT_STEP_DIRECTION),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit)
                    }
                );
            }
        }

        #endregion

        #endregion

        #region Storage

        public string PrintWayKey
        {
            get { return this._printWayKey; }
            set { this._printWayKey = value; }
        }

        public string ColorInfoString
        {
            get { return this._colorInfoString; }
            set { this._colorInfoString = value; }
        }

        #endregion

        #region Update

        /// <summary>
        /// Rebuilds the list from scratch. It walks every color group index GlobalConfigDLL reports
        /// and keeps only those for which ColorGroup_IsContainBy returns true for this form's color
        /// info string.
        /// </summary>
        private void Update_ColorGroup_ListView()
        {
            this.ColorGroup_ListView.Items.Clear();

            int count = GlobalConfigDLL.ColorGroup_Count_Get();
            // A zero or negative count leaves the list empty.
            if (count <= 0) return;

            for (int index = 0; index < count; index++)
            {
                // For example, with five groups where only indexes 1 and 3 pass this test, the
                // list shows two rows in that order.
                if (GlobalConfigDLL.ColorGroup_IsContainBy(index, this.ColorInfoString))
                {
                    string key = GlobalConfigDLL.ColorGroup_Key_Get(index);
                    // Everything after the key is looked up by key rather than by index, and
                    // booleans and the scan direction are shown through ToString.
                    ListViewItem listViewItem = new ListViewItem(new List<string> {
                        key
                        ,GlobalConfigDLL.ColorGroup_DisplayName_Get(key)
                        ,GlobalConfigDLL.ColorGroup_IsMirror_X_Get(key).ToString()
                        ,GlobalConfigDLL.ColorGroup_IsMirror_Y_Get(key).ToString()
                        ,GlobalConfigDLL.ColorGroup_YScanDir_Get(key).ToString()
                    }.ToArray());

                    // AddOneColorGroup reads the key back from this Tag.
                    listViewItem.Tag = key;
                    this.ColorGroup_ListView.Items.Add(listViewItem);
                }
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Standard designer dispose. It releases the components container before the base form
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Text = "LayerAddForm";
        }

        #endregion
    }
}
