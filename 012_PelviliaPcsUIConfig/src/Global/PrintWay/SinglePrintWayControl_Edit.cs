/*
 * User control that edits the ordered list of color group keys stored for one print way under one
 * color info string. The list is rebuilt from GlobalConfigDLL on Load and after every action.
 * Delete, Move Up and Move Down change the stored list by the selected row index, call
 * PrintWay_Serialize, and then refresh with a target selection that the refresh clamps into range.
 * Add opens LayerAddForm modally with the same two keys and refreshes after the dialog closes.
 * Because the buttons pass row positions straight to GlobalConfigDLL, the list must be filled in
 * the same index order that GlobalConfigDLL uses.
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
    public class SinglePrintWayControl_Edit: UserControl
    {
        UserControl _titleControl;
        UserControl _button_Control;
        Button _operationButton_MoveDown;
        Button _operationButton_MoveUp;
        Button _operationButton_Delete;
        Button _button_Add;
        Label _printWayKey_Label;
        TextBox _printWayKey_Control;
        ListViewEx _colorGroup_ListView;
        Label _colorGroupKeyList_Label;

        /// <summary>
        /// Set once in the constructor. Every GlobalConfigDLL call here is scoped by this pair.
        /// </summary>
        string _printWayKey;
        string _colorInfoString;

        #region Construct

        public SinglePrintWayControl_Edit(string colorInfoString, string printWayKey)
            :base()
        {
            // The keys are stored before Initialize, because Initialize_Layout creates the
            // read-only text box, and the text box copies PrintWayKey only when it is first built.
            this.InitializeComponent();
            this.ColorInfoString = colorInfoString;
            this.PrintWayKey = printWayKey;

            this.Initialize();
        }

        private void Initialize()
        {
            this.Load += new EventHandler(this.SinglePrintWayControl_Edit_Load);
            this.Disposed += new EventHandler(SinglePrintWayControl_Edit_Disposed);
            this.Initialize_Layout();
        }

        void SinglePrintWayControl_Edit_Disposed(object sender, EventArgs e)
        {
        }

        #region Loading Event

        void SinglePrintWayControl_Edit_Load(object sender, EventArgs e)
        {
            // Initial fill. Passing 0 selects the first row whenever the print way has any groups.
            this.Update_ColorGroup_ListView(0);
        }

        #endregion

        #endregion

        #region ここから、Gridレイアウト処理
        private void Initialize_Layout()
        {
            // Title row on top, list in the center, button column on the right. The center area
            // takes whatever space the other two leave.
            BorderLayout borderLayout = new BorderLayout(this);
            borderLayout.SetMargins(0, 0, 0, 0);
            borderLayout.SetSpacing(4, 4);

            new BorderData(this.TitleControl, BorderLayoutPosition.Top).Layout = borderLayout;
            new BorderData(this.ColorGroup_ListView, BorderLayoutPosition.Center).Layout = borderLayout;
            new BorderData(this.Button_Control, BorderLayoutPosition.Right).Layout = borderLayout;

            this.Size = borderLayout.PreferredContainerSize;
        }

        #endregion

        #region HorizontalLayoutControl

        public UserControl TitleControl
        {
            get
            {
                if (this._titleControl == null)
                {
                    this._titleControl = new UserControl();

                    {
                        // Two columns: the caption label, then the read-only key box beside it.
                        GridLayout gridLayout = new GridLayout(this._titleControl, 2);
                        gridLayout.SetMargins(0, 0, 0, 0);
                        gridLayout.SetSpacing(4, 4);

                        new GridData(this.PrintWayKey_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                        new GridData(this.PrintWayKey_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;

                        this._titleControl.Size = gridLayout.PreferredContainerSize;
                    }
                }
                return this._titleControl;
            }
        }
        #endregion

        #region Button_Control

        public UserControl Button_Control
        {
            get
            {
                if (this._button_Control == null)
                {
                    this._button_Control = new UserControl();

                    {
                        // One column, so Add, Delete, Move Up and Move Down stack vertically in
                        // that order and share the widest button's width through Fill.
                        GridLayout gridLayout = new GridLayout(this._button_Control, 1);
                        gridLayout.SetSpacing(4, 4);

                        new GridData(this.Button_Add, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                        new GridData(this.OperationButton_Delete, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                        new GridData(this.OperationButton_MoveUp, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                        new GridData(this.OperationButton_MoveDown, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;

                        this._button_Control.Size = gridLayout.PreferredContainerSize;
                    }
                }
                return this._button_Control;
            }
        }

        public Button OperationButton_MoveDown
        {
            get
            {
                if (this._operationButton_MoveDown == null)
                {
                    this._operationButton_MoveDown = new Button();

                    this._operationButton_MoveDown.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_MoveDown);

                    this._operationButton_MoveDown.Click += new EventHandler(_operationButton_MoveDown_Click);
                }
                return this._operationButton_MoveDown;
            }
        }

        /// <summary>
        /// Moves the selected key one place later, saves, and keeps the same key selected at its
        /// new row.
        /// </summary>
        void _operationButton_MoveDown_Click(object sender, EventArgs e)
        {
            // Rejects the last row and the no-selection case. With three rows, index 2 returns
            // here, while index 1 moves down and row 2 is reselected.
            if (this.Operation_Index >= this.ColorGroup_ListView.Items.Count - 1 || this.Operation_Index < 0) return;
            GlobalConfigDLL.PrintWay_ColorGroupKey_MoveDown(this.ColorInfoString, this.PrintWayKey, this.Operation_Index);
            // The change is serialized right away, so every move is persisted without a separate
            // save step.
            GlobalConfigDLL.PrintWay_Serialize();

            // Operation_Index still reads the old selection here, because the list has not yet
            // been rebuilt. The argument is computed before Update clears the rows.
            this.Update_ColorGroup_ListView(this.Operation_Index + 1);
        }

        public Button OperationButton_MoveUp
        {
            get
            {
                if (this._operationButton_MoveUp == null)
                {
                    this._operationButton_MoveUp = new Button();

                    this._operationButton_MoveUp.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_MoveUp);

                    this._operationButton_MoveUp.Click += new EventHandler(_operationButton_MoveUp_Click);
                }
                return this._operationButton_MoveUp;
            }
        }

        /// <summary>
        /// Mirror of move down. The first row (index 0) and the no-selection case (-1) are both
        /// rejected by the single check.
        /// </summary>
        void _operationButton_MoveUp_Click(object sender, EventArgs e)
        {
            if (this.Operation_Index <= 0) return;
            GlobalConfigDLL.PrintWay_ColorGroupKey_MoveUp(this.ColorInfoString, this.PrintWayKey, this.Operation_Index);
            GlobalConfigDLL.PrintWay_Serialize();

            // For example, moving index 2 up reselects index 1, where the same key now sits.
            this.Update_ColorGroup_ListView(this.Operation_Index - 1);
        }

        public Button OperationButton_Delete
        {
            get
            {
                if (this._operationButton_Delete == null)
                {
                    this._operationButton_Delete = new Button();

                    this._operationButton_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete); ;
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Delete);

                    this._operationButton_Delete.Click += new EventHandler(_operationButton_Delete_Click);
                }
                return this._operationButton_Delete;
            }
        }

        /// <summary>
        /// Removes the selected key by index, saves, and reselects the same position so the next
        /// row moves under the cursor.
        /// </summary>
        void _operationButton_Delete_Click(object sender, EventArgs e)
        {
            if (this.Operation_Index < 0) return;
            // The removal is refused when only one row is left, so this control never empties a
            // print way's group list.
            if (this.ColorGroup_ListView.Items.Count <= 1) return;

            GlobalConfigDLL.PrintWay_ColorGroupKey_Remove(this.ColorInfoString, this.PrintWayKey, this.Operation_Index);
            GlobalConfigDLL.PrintWay_Serialize();

            // If the deleted row was the last one, the refresh clamps the index: deleting index 2
            // of three leaves two rows and selects index 1.
            this.Update_ColorGroup_ListView(this.Operation_Index);
        }

        /// <summary>
        /// Index of the first selected row, or -1 when the list is empty or nothing is selected.
        /// MultiSelect is off, so there is at most one selected row.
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

        public Button Button_Add
        {
            get
            {
                if (this._button_Add == null)
                {
                    this._button_Add = new Button();

                    this._button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add); ;
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._button_Add);

                    this._button_Add.Click += new EventHandler(_button_Add_Click);
                }
                return this._button_Add;
            }
        }

        /// <summary>
        /// Opens the add dialog for the same color info string and print way. The using block
        /// disposes the dialog once the refresh is done.
        /// </summary>
        void _button_Add_Click(object sender, EventArgs e)
        {
            using (LayerAddForm layerAddForm = new LayerAddForm(this.ColorInfoString, this.PrintWayKey))
            {
                layerAddForm.ShowDialog(this);

                // The refresh runs after the dialog closes whatever the dialog result, so the list
                // always reflects any adds made inside it. The selection moves one row past the
                // row selected before the dialog opened, or to row 0 when nothing was selected (-1
                // + 1).
                this.Update_ColorGroup_ListView(this.Operation_Index + 1);
            }
        }
        #endregion HorizontalLayoutControl

        #region PrintWayKey_Label

        public Label PrintWayKey_Label
        {
            get
            {
                if (this._printWayKey_Label == null)
                {
                    this._printWayKey_Label = new Label();

                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Way));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_UI_LABEL_TEXT_KEY));
                    this._printWayKey_Label.Text = LanguageResource.StringConnect(strings);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._printWayKey_Label);
                }
                return this._printWayKey_Label;
            }
        }
        #endregion PrintWayKey_Label

        #region PrintWayKey_Control

        public TextBox PrintWayKey_Control
        {
            get
            {
                if (this._printWayKey_Control == null)
                {
                    this._printWayKey_Control = new TextBox();
                    // The key is shown but cannot be edited. The text is copied once at creation
                    // and does not follow later changes to PrintWayKey.
                    this._printWayKey_Control.Enabled = false;
                    this._printWayKey_Control.Text = this.PrintWayKey;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._printWayKey_Control);
                }
                return this._printWayKey_Control;
            }
        }
        #endregion PrintWayKey_Control

        #region ColorGroup_ListView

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
                    this._colorGroup_ListView.MultiSelect = false;
                    // Column order must match the five values Update_ColorGroup_ListView writes
                    // per row: key, display name, mirror X, mirror Y and Y scan direction.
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
        }

        #region Private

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

        #endregion ColorGroup_ListView

        #region ColorList_Label

        public Label ColorGroupKeyList_Label
        {
            get
            {
                if (this._colorGroupKeyList_Label == null)
                {
                    this._colorGroupKeyList_Label = new Label();

                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_PID_PWAYMULTIPLE_KEY));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.List));
                    this._colorGroupKeyList_Label.Text = LanguageResource.StringConnect(strings);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._colorGroupKeyList_Label);
                }
                return this._colorGroupKeyList_Label;
            }
        }
        #endregion ColorList_Label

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

        #region Private

        /// <summary>
        /// Rebuilds all rows from the print way's stored key list, in stored order, so that row
        /// index equals the index the button handlers pass to GlobalConfigDLL. Afterwards it
        /// selects previousSelectedIndex, clamped into the valid range.
        /// </summary>
        private void Update_ColorGroup_ListView(int previousSelectedIndex)
        {
            this.ColorGroup_ListView.Items.Clear();

            int count = GlobalConfigDLL.PrintWay_ColorGroupCount_Get(this.ColorInfoString, this.PrintWayKey);
            // With no groups the list stays empty, and no selection is attempted.
            if (count <= 0) return;

            for (int index = 0; index < count; index++)
            {
                // The key comes from the print way's ordered list. The other columns are looked up
                // from the color group by that key.
                string key = GlobalConfigDLL.PrintWay_ColorGroupKey_Get(this.ColorInfoString, this.PrintWayKey, index);
                ListViewItem listViewItem = new ListViewItem(new List<string> {
                        key
                        ,GlobalConfigDLL.ColorGroup_DisplayName_Get(key)
                        ,GlobalConfigDLL.ColorGroup_IsMirror_X_Get(key).ToString()
                        ,GlobalConfigDLL.ColorGroup_IsMirror_Y_Get(key).ToString()
                        ,GlobalConfigDLL.ColorGroup_YScanDir_Get(key).ToString()
                    }.ToArray());

                this.ColorGroup_ListView.Items.Add(listViewItem);
            }

            if (this.ColorGroup_ListView.Items.Count > 0)
            {
                // Clamps into [0, count - 1]. For example, -1 becomes 0, and 5 with three rows
                // becomes 2. EnsureVisible then scrolls so the chosen row is on screen.
                previousSelectedIndex = Math.Max(previousSelectedIndex, 0);
                previousSelectedIndex = Math.Min(previousSelectedIndex, count - 1);
                this.ColorGroup_ListView.Items[previousSelectedIndex].Selected = true;
                this.ColorGroup_ListView.Items[previousSelectedIndex].EnsureVisible();
            }
        }

        #endregion

        #endregion

        #region Override

        /// <summary>
        /// Standard designer dispose. It releases the components container before the base control
        /// disposes its children.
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
        }

        #endregion
    }
}
