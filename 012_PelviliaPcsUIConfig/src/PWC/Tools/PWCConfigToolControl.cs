/*
 * Edits the clean configuration held by GlobalConfigDLL. A combo box picks the clean type, the
 * upper list shows the sub-type name keys stored for that type, and the lower list shows the
 * operation steps of the selected sub-type. Every edit calls GlobalConfigDLL and then rebuilds the
 * affected list from it, so the lists mirror the DLL's order; only renaming changes a row in
 * place. The shared state is the current selection: CleanType, CleanParam_Index, SubClean_NameKey
 * and Operation_Index read the controls each time they are used. Child controls are built lazily
 * by their property getters, and the constructor starts that chain through SplitContainer, which
 * builds the combo box before the sub-type list, whose getter loads itself using CleanType.
 */
namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Pelvilia.Common.Tools;
    using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
    using Pelvilia.Common.UI.CustomListView;
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.Config.PWC;
    using Pelvilia.Pcs.DataType.DLLWrap;
    using Pelvilia.Pcs.DataType.Option;
    using Pelvilia.Pcs.DataType.Option.Language;
    using Pelvilia.Pcs.DataType.Tools;
    using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
    using Pelvilia.Pcs.UI.Common.Tools;

    /// <summary>
    /// Two-level editor: the selected sub-type row picks which step list the lower list shows, and
    /// each step action addresses the DLL by clean type, sub-type index and step index together.
    /// </summary>
    public class PWCConfigToolControl : UserControl
    {
        /// <summary>
        /// Backing field for the lazily created logger; stays null until the first error is logged.
        /// </summary>
        private ILog _log;
        private UserControl _control_Top;
        private SplitContainer _splitContainer;
        private UserControl _pwcConfigCleanType_Sub_List_Control;
        private UserControl _buttonControl_SubClean;
        private Button _buttonCopy_SubClean;
        private Button _buttonMoveDown_SubClean;
        private Button _buttonMoveUp_SubClean;
        private Button _buttonDelete_SubClean;
        private Button _buttonEdit_SubClean;
        private Button _buttonAdd_SubClean;
        private UserControl _operationList_Control;
        private ListViewEx _cleanOpertation_ListView;
        private UserControl _operationButton_Control;
        private Button _operationButton_Execute;
        private Button _operationButton_Add;
        private Button _operationButton_MoveUp;
        private Button _operationButton_Copy;
        private Button _operationButton_MoveDown;
        private Button _operationButton_Delete;
        private Button _operationButton_Edit;
        private Label _cleanOperation_Label;
        private ListViewEx _pwcConfigCleanType_Sub_ListView;
        private Label _pwcConfigCleanType_Sub_Label;
        private Label _pwcConfigCleanType_Label;
        private ComboBoxEx _pwcConfigCleanType_Control;
        /// <summary>
        /// Container for designer components; created in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run first so components exists, then Initialize builds every
        /// child control through the lazy getters.
        /// </summary>
        public PWCConfigToolControl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Creates the logger on first use, named by the declaring type of this getter, which is
        /// PWCConfigToolControl, so all its messages share one logger name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(name);
                }
                return this._log;
            }
        }

        /// <summary>
        /// Sets the control's font from the global options before Initialize_Layout creates and
        /// places the children.
        /// </summary>
        private void Initialize()
        {
            base.Font = GlobalOption.Instance.Font;
            this.Initialize_Layout();
        }

        /// <summary>
        /// A two-column grid on this control whose only child is the split container, set to fill
        /// both columns and take the spare space in both directions.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 2, false);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);
            // Reading SplitContainer here is what starts the lazy creation of Control_Top, the
            // combo box, both list views and all buttons, in the order the getters call each
            // other.
            new GridData(this.SplitContainer, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true, 2, 1) { Layout = layout };
            // The control's starting size is whatever the layout reports as preferred for its
            // contents.
            base.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Upper half of the split: label and clean type combo box on the first row, and the
        /// sub-type list with its buttons spanning both columns below.
        /// </summary>
        public UserControl Control_Top
        {
            get
            {
                if (this._control_Top == null)
                {
                    this._control_Top = new UserControl();
                    GridLayout layout = new GridLayout(this._control_Top, 2, false);
                    layout.SetSpacing(4, 4);
                    layout.SetMargins(0, 0, 0, 0);
                    // The label is placed before the combo box, and the combo box before the
                    // sub-type list, and that order matters: the sub-type list getter reads
                    // CleanType, which needs the combo box with its first item selected.
                    new GridData(this.PwcConfigCleanType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false, false, 1, 1) { Layout = layout };
                    new GridData(this.PwcConfigCleanType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 1, 1) { Layout = layout };
                    // Only this row is set to grow, so extra height goes to the sub-type list
                    // rather than to the combo row.
                    new GridData(this.PwcConfigCleanType_Sub_List_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true, 2, 1) { Layout = layout };
                    // Size is computed once, after all three children have been placed.
                    this._control_Top.Size = layout.PreferredContainerSize;
                }
                return this._control_Top;
            }
        }

        /// <summary>
        /// Horizontal orientation stacks the panels: Panel1 on top holds the sub-type area and
        /// Panel2 below holds the operation list, with a 3 pixel splitter the user can drag.
        /// </summary>
        public SplitContainer SplitContainer
        {
            get
            {
                if (this._splitContainer == null)
                {
                    this._splitContainer = new SplitContainer();
                    this._splitContainer.BorderStyle = BorderStyle.Fixed3D;
                    this._splitContainer.BackColor = Color.Transparent;
                    this._splitContainer.Orientation = Orientation.Horizontal;
                    this._splitContainer.SplitterWidth = 3;
                    // Each child is docked to fill its panel so it resizes with the splitter.
                    this.Control_Top.Dock = DockStyle.Fill;
                    // Each panel starts at its child's preferred size, and the split container
                    // itself starts at 800 by 600.
                    this._splitContainer.Panel1.Size = this.Control_Top.Size;
                    this._splitContainer.Panel1.Controls.Add(this.Control_Top);
                    this.OperationList_Control.Dock = DockStyle.Fill;
                    this._splitContainer.Panel2.Size = this.OperationList_Control.Size;
                    this._splitContainer.Panel2.Controls.Add(this.OperationList_Control);
                    this._splitContainer.Size = new Size(800, 600);
                }
                return this._splitContainer;
            }
        }

        /// <summary>
        /// Sub-type list on the left filling its cell, and the column of sub-type buttons beside it
        /// aligned to the top.
        /// </summary>
        public UserControl PwcConfigCleanType_Sub_List_Control
        {
            get
            {
                if (this._pwcConfigCleanType_Sub_List_Control == null)
                {
                    this._pwcConfigCleanType_Sub_List_Control = new UserControl();
                    GridLayout layout = new GridLayout(this._pwcConfigCleanType_Sub_List_Control, 2);
                    layout.SetSpacing(4, 4);
                    new GridData(this.PwcConfigCleanType_Sub_ListView, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = layout };
                    new GridData(this.ButtonControl_SubClean, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top) { Layout = layout };
                    this._pwcConfigCleanType_Sub_List_Control.Size = layout.PreferredContainerSize;
                }
                return this._pwcConfigCleanType_Sub_List_Control;
            }
        }

        /// <summary>
        /// One-column stack of the six sub-type buttons in the order Add, Edit, Delete, Move Up,
        /// Move Down, Copy, each stretched to the column width.
        /// </summary>
        public UserControl ButtonControl_SubClean
        {
            get
            {
                if (this._buttonControl_SubClean == null)
                {
                    this._buttonControl_SubClean = new UserControl();
                    GridLayout layout = new GridLayout(this._buttonControl_SubClean, 1);
                    layout.SetSpacing(4, 4);
                    new GridData(this.ButtonAdd_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.ButtonEdit_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.ButtonDelete_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.ButtonMoveUp_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.ButtonMoveDown_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.ButtonCopy_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    this._buttonControl_SubClean.Size = layout.PreferredContainerSize;
                }
                return this._buttonControl_SubClean;
            }
        }

        /// <summary>
        /// Like every button getter here, the Click handler is attached inside the null check, so
        /// it is wired exactly once however often the property is read.
        /// </summary>
        public Button ButtonCopy_SubClean
        {
            get
            {
                if (this._buttonCopy_SubClean == null)
                {
                    this._buttonCopy_SubClean = new Button();
                    this._buttonCopy_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonCopy_SubClean);
                    this._buttonCopy_SubClean.Click += new EventHandler(this._buttonCopy_SubClean_Click);
                }
                return this._buttonCopy_SubClean;
            }
        }

        /// <summary>
        /// Copies the selected sub-type into a clean type chosen in a dialog; nothing happens
        /// without a selected sub-type.
        /// </summary>
        private void _buttonCopy_SubClean_Click(object sender, EventArgs e)
        {
            if (this.CleanParam_Index < 0)
            {
                return;
            }
            // None stands for "no target": it stays None when the dialog is cancelled, so the copy
            // runs only after OK.
            EPWCConfigCleanType cleanType = EPWCConfigCleanType.None;
            using (Form_CopyCleanParam form = new Form_CopyCleanParam())
            {
                // The dialog opens preset to the current clean type; the user may keep it or pick
                // another type as the target.
                form.CopyCleanParamControl.CleanType = this.CleanType;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    cleanType = form.CopyCleanParamControl.CleanType;
                }
            }
            if (cleanType != EPWCConfigCleanType.None)
            {
                // The sub-type list is reloaded with the same index, so the copied-from row stays
                // selected; if the target is the current type, the copy shows up in the reloaded
                // list.
                GlobalConfigDLL.PWCConfigTool_CleanParam_Copy(this.CleanType, this.CleanParam_Index, cleanType);
                this.PwcConfigCleanType_Sub_ListView_Reload(this.CleanParam_Index);
            }
        }

        /// <summary>
        /// Move Down button for the selected sub-type.
        /// </summary>
        public Button ButtonMoveDown_SubClean
        {
            get
            {
                if (this._buttonMoveDown_SubClean == null)
                {
                    this._buttonMoveDown_SubClean = new Button();
                    this._buttonMoveDown_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonMoveDown_SubClean);
                    this._buttonMoveDown_SubClean.Click += new EventHandler(this._buttonMoveDown_SubClean_Click);
                }
                return this._buttonMoveDown_SubClean;
            }
        }

        private void _buttonMoveDown_SubClean_Click(object sender, EventArgs e)
        {
            this.SubClean_MoveDown();
        }

        /// <summary>
        /// The guard allows indexes 0 to count minus 2: with 3 rows, index 2 is already last and
        /// the method returns.
        /// </summary>
        private void SubClean_MoveDown()
        {
            if ((this.CleanParam_Index < 0) || (this.CleanParam_Index >= (this.PwcConfigCleanType_Sub_ListView.Items.Count - 1)))
            {
                return;
            }
            // The DLL identifies the entry to move by its name key, while the reload that follows
            // uses the index.
            GlobalConfigDLL.PWCConfigTool_CleanParam_MoveDown(this.CleanType, this.SubClean_NameKey);
            // Reloading at index plus one keeps the moved entry selected: moving row 1 of 3 down
            // selects row 2.
            this.PwcConfigCleanType_Sub_ListView_Reload(this.CleanParam_Index + 1);
        }

        public Button ButtonMoveUp_SubClean
        {
            get
            {
                if (this._buttonMoveUp_SubClean == null)
                {
                    this._buttonMoveUp_SubClean = new Button();
                    this._buttonMoveUp_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonMoveUp_SubClean);
                    this._buttonMoveUp_SubClean.Click += new EventHandler(this._buttonMoveUp_SubClean_Click);
                }
                return this._buttonMoveUp_SubClean;
            }
        }

        private void _buttonMoveUp_SubClean_Click(object sender, EventArgs e)
        {
            this.SubClean_MoveUp();
        }

        /// <summary>
        /// Index 0 is already first and index -1 means no selection, so both return without a call.
        /// </summary>
        private void SubClean_MoveUp()
        {
            if (this.CleanParam_Index <= 0)
            {
                return;
            }
            GlobalConfigDLL.PWCConfigTool_CleanParam_MoveUp(this.CleanType, this.SubClean_NameKey);
            // Reloading at index minus one keeps the moved entry selected at its new position.
            this.PwcConfigCleanType_Sub_ListView_Reload(this.CleanParam_Index - 1);
        }

        public Button ButtonDelete_SubClean
        {
            get
            {
                if (this._buttonDelete_SubClean == null)
                {
                    this._buttonDelete_SubClean = new Button();
                    this._buttonDelete_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonDelete_SubClean);
                    this._buttonDelete_SubClean.Click += new EventHandler(this._buttonDelete_SubClean_Click);
                }
                return this._buttonDelete_SubClean;
            }
        }

        private void _buttonDelete_SubClean_Click(object sender, EventArgs e)
        {
            this.SubClean_Delete();
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected sub-type by index and reloads the list.
        /// </summary>
        private void SubClean_Delete()
        {
            if (this.CleanParam_Index < 0)
            {
                return;
            }
            string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete) + "?";
            // MessageBoxDefaultButton.Button2 makes Cancel the default, so pressing Enter does not
            // delete; anything other than OK returns.
            if (DialogResult.OK != MessageBox.Show(this, text, "Tip", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
            {
                return;
            }
            GlobalConfigDLL.PWCConfigTool_CleanParam_Remove(this.CleanType, this.CleanParam_Index);
            // The reload keeps the same index and clamps it: deleting row 2 of 3 leaves 2 rows, so
            // index 2 becomes 1 and the new last row is selected.
            this.PwcConfigCleanType_Sub_ListView_Reload(this.CleanParam_Index);
        }

        public Button ButtonEdit_SubClean
        {
            get
            {
                if (this._buttonEdit_SubClean == null)
                {
                    this._buttonEdit_SubClean = new Button();
                    this._buttonEdit_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonEdit_SubClean);
                    this._buttonEdit_SubClean.Click += new EventHandler(this._buttonEdit_SubClean_Click);
                }
                return this._buttonEdit_SubClean;
            }
        }

        /// <summary>
        /// Unlike the Add handler, this one shows the message without logging it.
        /// </summary>
        private void _buttonEdit_SubClean_Click(object sender, EventArgs e)
        {
            try
            {
                this.SubClean_Edit();
            }
            catch (CustomApplicationException exception)
            {
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        /// <summary>
        /// Renames the selected sub-type. The name dialog opens filled with the current name key,
        /// and a name that PWCConfigTool_CleanParam_Exist reports for this clean type is refused
        /// with the "sub-type used" message.
        /// </summary>
        private void SubClean_Edit()
        {
            if (this.CleanParam_Index < 0)
            {
                return;
            }
            using (Form_AddMemo memo = new Form_AddMemo())
            {
                memo.AddMemoControl.Memo_Control.Text = this.SubClean_NameKey;
                if (memo.ShowDialog(this) == DialogResult.OK)
                {
                    string text = memo.AddMemoControl.Memo_Control.Text;
                    if (GlobalConfigDLL.PWCConfigTool_CleanParam_Exist(this.CleanType, text))
                    {
                        string str2 = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SubType_Used);
                        MessageBox.Show(this, str2, "Tip");
                    }
                    else
                    {
                        // The DLL is updated before the list row. Both calls read SubClean_NameKey
                        // while the selected row still shows the old name, so they pass the old
                        // name as the key to replace.
                        GlobalConfigDLL.PWCConfigTool_NameKey_Update(this.CleanType, this.SubClean_NameKey, text);
                        // Only the row text changes; the list is not reloaded, so the selection
                        // and the operation list stay as they are.
                        this.PwcConfigCleanType_Sub_ListView_Refresh(this.SubClean_NameKey, text);
                    }
                }
            }
        }

        public Button ButtonAdd_SubClean
        {
            get
            {
                if (this._buttonAdd_SubClean == null)
                {
                    this._buttonAdd_SubClean = new Button();
                    this._buttonAdd_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonAdd_SubClean);
                    this._buttonAdd_SubClean.Click += new EventHandler(this._buttonAdd_SubClean_Click);
                }
                return this._buttonAdd_SubClean;
            }
        }

        /// <summary>
        /// Errors of type CustomApplicationException are logged and shown; other exceptions are not
        /// caught here.
        /// </summary>
        private void _buttonAdd_SubClean_Click(object sender, EventArgs e)
        {
            try
            {
                this.SubClean_Add();
            }
            catch (CustomApplicationException exception)
            {
                this.log.Error(exception);
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        /// <summary>
        /// Adds a sub-type under the name typed in the dialog, unless
        /// PWCConfigTool_CleanParam_Exist reports that name for the current clean type.
        /// </summary>
        private void SubClean_Add()
        {
            using (Form_AddMemo memo = new Form_AddMemo())
            {
                if (memo.ShowDialog(this) == DialogResult.OK)
                {
                    string memo1 = memo.AddMemoControl.Memo_Control.Text;
                    if (GlobalConfigDLL.PWCConfigTool_CleanParam_Exist(this.CleanType, memo1))
                    {
                        string str2 = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SubType_Used);
                        MessageBox.Show(this, str2, "Tip");
                    }
                    else
                    {
                        GlobalConfigDLL.PWCConfigTool_CleanParam_Add(this.CleanType, memo1);
                        // After the add, the list is reloaded at count minus one, the last index:
                        // with 3 entries before, the count is 4 and row 3 is selected.
                        int num = GlobalConfigDLL.PWCConfigTool_CleanParam_Count(this.CleanType);
                        this.PwcConfigCleanType_Sub_ListView_Reload(num - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the sub-type rows from the DLL in DLL order, selects a clamped index and then
        /// refreshes the operation list from its first step.
        /// </summary>
        private void PwcConfigCleanType_Sub_ListView_Reload(int selectedIndex_CleanParam)
        {
            this.PwcConfigCleanType_Sub_ListView.Items.Clear();
            int num = GlobalConfigDLL.PWCConfigTool_CleanParam_Count(this.CleanType);
            for (int i = 0; i < num; i++)
            {
                string str = GlobalConfigDLL.PWCConfigTool_NameKey_Get(this.CleanType, i);
                this.PwcConfigCleanType_Sub_ListView.Items.Add(str);
            }
            // With no entries nothing is selected, so SubClean_NameKey is null and the operation
            // list refresh clears the step rows.
            if (this.PwcConfigCleanType_Sub_ListView.Items.Count > 0)
            {
                // Clamps into 0 to count minus 1: -1 with 3 rows becomes 0, and 5 with 3 rows
                // becomes 2.
                selectedIndex_CleanParam = Math.Max(0, selectedIndex_CleanParam);
                selectedIndex_CleanParam = Math.Min(selectedIndex_CleanParam, this.PwcConfigCleanType_Sub_ListView.Items.Count - 1);
                this.PwcConfigCleanType_Sub_ListView.Items[selectedIndex_CleanParam].Selected = true;
            }
            // Always asks for step 0, since a different sub-type may now be selected.
            this.Update_OperationList_UIThread(0);
        }

        /// <summary>
        /// Changes the text of the first row whose text equals the old name key and stops there; if
        /// no row matches, nothing changes.
        /// </summary>
        private void PwcConfigCleanType_Sub_ListView_Refresh(string nameKey_Old, string nameKey_New)
        {
            foreach (ListViewItem item in this.PwcConfigCleanType_Sub_ListView.Items)
            {
                if (nameKey_Old == item.Text)
                {
                    item.Text = nameKey_New;
                    return;
                }
            }
        }

        /// <summary>
        /// Lower half of the split: caption on top, the step list in the center and the step
        /// buttons on the right.
        /// </summary>
        public UserControl OperationList_Control
        {
            get
            {
                if (this._operationList_Control == null)
                {
                    this._operationList_Control = new UserControl();
                    BorderLayout layout = new BorderLayout(this._operationList_Control);
                    layout.SetSpacing(4, 4);
                    new BorderData(this.CleanOperation_Label, BorderLayoutPosition.Top) { Layout = layout };
                    new BorderData(this.CleanOperation_ListView, BorderLayoutPosition.Center) { Layout = layout };
                    new BorderData(this.OperationButton_Control, BorderLayoutPosition.Right) { Layout = layout };
                    this._operationList_Control.Size = layout.PreferredContainerSize;
                }
                return this._operationList_Control;
            }
        }

        /// <summary>
        /// Two-column details view of the steps, operation type then parameter text, with a single
        /// selection.
        /// </summary>
        public ListViewEx CleanOperation_ListView
        {
            get
            {
                if (this._cleanOpertation_ListView == null)
                {
                    this._cleanOpertation_ListView = new ListViewEx();
                    this._cleanOpertation_ListView.Size = new Size(700, 300);
                    this._cleanOpertation_ListView.Font = GlobalOption.Instance.Font;
                    this._cleanOpertation_ListView.BackColor = SystemColors.Control;
                    this._cleanOpertation_ListView.SelectedRowBackColor = Color.LightGreen;
                    this._cleanOpertation_ListView.View = View.Details;
                    this._cleanOpertation_ListView.Scrollable = true;
                    this._cleanOpertation_ListView.MultiSelect = false;
                    this._cleanOpertation_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Operation), 100);
                    this._cleanOpertation_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Parameter), 340);
                    // Double-click does the same as the Edit step button, including its error
                    // message.
                    this._cleanOpertation_ListView.DoubleClick += new EventHandler(this._cleanOpertation_ListView_DoubleClick);
                    // This runs during construction after the sub-type list exists; no sub-type is
                    // selected yet, so it only clears the empty list.
                    this.Update_OperationList(0);
                }
                return this._cleanOpertation_ListView;
            }
        }

        private void _cleanOpertation_ListView_DoubleClick(object sender, EventArgs e)
        {
            this._operationButton_Edit_Click(sender, e);
        }

        /// <summary>
        /// One-column stack of the step buttons; Execute comes last, aligned to the bottom of its
        /// cell and set with extra flags the others do not have, which sets it apart from the
        /// editing buttons above.
        /// </summary>
        public UserControl OperationButton_Control
        {
            get
            {
                if (this._operationButton_Control == null)
                {
                    this._operationButton_Control = new UserControl();
                    GridLayout layout = new GridLayout(this._operationButton_Control, 1);
                    layout.SetSpacing(4, 4);
                    new GridData(this.OperationButton_Add, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_Edit, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_Delete, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_MoveUp, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_MoveDown, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_Copy, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };
                    new GridData(this.OperationButton_Execute, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Bottom, false, true) { Layout = layout };
                    this._operationButton_Control.Size = layout.PreferredContainerSize;
                }
                return this._operationButton_Control;
            }
        }

        /// <summary>
        /// Execute button: runs the selected step through the controller DLL.
        /// </summary>
        public Button OperationButton_Execute
        {
            get
            {
                if (this._operationButton_Execute == null)
                {
                    this._operationButton_Execute = new Button();
                    this._operationButton_Execute.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Execute);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Execute);
                    this._operationButton_Execute.Click += new EventHandler(this._operationButton_Execute_Click);
                }
                return this._operationButton_Execute;
            }
        }

        /// <summary>
        /// Only CustomApplicationException is shown; the call to the controller DLL is otherwise
        /// not wrapped.
        /// </summary>
        private void _operationButton_Execute_Click(object sender, EventArgs e)
        {
            try
            {
                this.Operation_Execute();
            }
            catch (CustomApplicationException exception)
            {
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        /// <summary>
        /// Index of the selected sub-type row, or -1 when the list is empty or nothing is selected;
        /// MultiSelect is off, so there is at most one selected index.
        /// </summary>
        private int CleanParam_Index
        {
            get
            {
                if ((this.PwcConfigCleanType_Sub_ListView.Items.Count > 0) && (this.PwcConfigCleanType_Sub_ListView.SelectedIndices.Count > 0))
                {
                    return this.PwcConfigCleanType_Sub_ListView.SelectedIndices[0];
                }
                return -1;
            }
        }

        /// <summary>
        /// Number of rows in the sub-type list, which after a reload equals the DLL count for the
        /// current clean type.
        /// </summary>
        private int CleanParam_Count
        {
            get
            {
                return this.PwcConfigCleanType_Sub_ListView.Items.Count;
            }
        }

        private int Operation_Count
        {
            get
            {
                return this.CleanOperation_ListView.Items.Count;
            }
        }

        /// <summary>
        /// Index of the selected step row, or -1 when there is none; same rule as CleanParam_Index.
        /// </summary>
        private int Operation_Index
        {
            get
            {
                if ((this.CleanOperation_ListView.Items.Count > 0) && (this.CleanOperation_ListView.SelectedIndices.Count > 0))
                {
                    return this.CleanOperation_ListView.SelectedIndices[0];
                }
                return -1;
            }
        }

        /// <summary>
        /// Runs one step, picked by clean type, sub-type index and step index. A step row exists
        /// only while a sub-type is selected, because Update_OperationList clears the rows when
        /// SubClean_NameKey is empty.
        /// </summary>
        private void Operation_Execute()
        {
            if (this.Operation_Index >= 0)
            {
                PWCControllerDLL.SingleOperation_ByIndex(false, IntPtr.Zero, 300000u, true, this.CleanType, this.CleanParam_Index, this.Operation_Index);
            }
        }

        public Button OperationButton_Add
        {
            get
            {
                if (this._operationButton_Add == null)
                {
                    this._operationButton_Add = new Button();
                    this._operationButton_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Add);
                    this._operationButton_Add.Click += new EventHandler(this._operationButton_Add_Click);
                }
                return this._operationButton_Add;
            }
        }

        /// <summary>
        /// Adding a step needs a selected sub-type; with none, SubClean_NameKey is null and the
        /// handler returns before any dialog opens.
        /// </summary>
        private void _operationButton_Add_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.SubClean_NameKey))
                {
                    return;
                }
                this.Operation_Add();
            }
            catch (CustomApplicationException exception)
            {
                this.log.Error(exception);
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        /// <summary>
        /// Two dialogs in sequence: the first picks the operation type, the second edits the
        /// parameters for that type; cancelling either adds nothing.
        /// </summary>
        private void Operation_Add()
        {
            EPWCOperationType pwcOperationType = EPWCOperationType.None;
            using (SelectPWCOperationTypeForm form = new SelectPWCOperationTypeForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    pwcOperationType = form.SelectPWCOperationTypeControl.PwcOperationType;
                }
                else
                {
                    pwcOperationType = EPWCOperationType.None;
                }
            }
            // None comes from a cancelled type dialog, so the parameter dialog is never opened for
            // it.
            if (pwcOperationType == EPWCOperationType.None)
            {
                return;
            }
            using (PwcOperationForm form2 = new PwcOperationForm(pwcOperationType))
            {
                if (form2.ShowDialog() == DialogResult.OK)
                {
                    PWCSubOperationParam pWCSubOperationParam = form2.PWCSubOperationParam;
                    // The new step is added to the selected sub-type, and the refresh selects the
                    // last index, count minus one: 2 steps before give a count of 3 and row 2 is
                    // selected.
                    GlobalConfigDLL.PWCConfigTool_OperationParam_Add(this.CleanType, this.CleanParam_Index, pWCSubOperationParam);
                    int num = GlobalConfigDLL.PWCConfigTool_OperationParam_Count(this.CleanType, this.CleanParam_Index);
                    this.Update_OperationList_UIThread(num - 1);
                }
            }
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
                    this._operationButton_MoveUp.Click += new EventHandler(this._operationButton_MoveUp_Click);
                }
                return this._operationButton_MoveUp;
            }
        }

        /// <summary>
        /// Step 0 cannot move up and -1 means no selection, so both return.
        /// </summary>
        private void _operationButton_MoveUp_Click(object sender, EventArgs e)
        {
            if (this.Operation_Index <= 0)
            {
                return;
            }
            GlobalConfigDLL.PWCConfigTool_OperationParam_MoveUp(this.CleanType, this.CleanParam_Index, this.Operation_Index);
            // Operation_Index is read again after the DLL call, but the rows have not been rebuilt
            // yet, so it still gives the old position; minus one puts the selection on the moved
            // step.
            this.Update_OperationList_UIThread(this.Operation_Index - 1);
        }

        public Button OperationButton_Copy
        {
            get
            {
                if (this._operationButton_Copy == null)
                {
                    this._operationButton_Copy = new Button();
                    this._operationButton_Copy.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Copy);
                    this._operationButton_Copy.Click += new EventHandler(this._operationButton_Copy_Click);
                }
                return this._operationButton_Copy;
            }
        }

        /// <summary>
        /// Duplicates the selected step. Failures of type CustomApplicationException are logged and
        /// shown.
        /// </summary>
        private void _operationButton_Copy_Click(object sender, EventArgs e)
        {
            try
            {
                this.CleanParam_Copy();
            }
            catch (CustomApplicationException exception)
            {
                this.log.Error(exception);
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        private void CleanParam_Copy()
        {
            if (this.Operation_Index >= 0)
            {
                GlobalConfigDLL.PWCConfigTool_OperationParam_Count(this.CleanType, this.CleanParam_Index);
                PWCSubOperationParam param = null;
                // The selected step is read into param; a failed read throws, and the click
                // handler shows that message.
                if (!GlobalConfigDLL.PWCConfigTool_OperationParam_Get(this.CleanType, this.CleanParam_Index, this.Operation_Index, ref param))
                {
                    throw new CustomApplicationException(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SubType_Used));
                }
                // The copy goes into the same sub-type, and the refresh selects the last row,
                // count minus one.
                GlobalConfigDLL.PWCConfigTool_OperationParam_Add(this.CleanType, this.CleanParam_Index, param);
                int num = GlobalConfigDLL.PWCConfigTool_OperationParam_Count(this.CleanType, this.CleanParam_Index);
                this.Update_OperationList_UIThread(num - 1);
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
                    this._operationButton_MoveDown.Click += new EventHandler(this._operationButton_MoveDown_Click);
                }
                return this._operationButton_MoveDown;
            }
        }

        /// <summary>
        /// Runs only when a step is selected and it is not the last: with 4 steps, indexes 0 to 2
        /// qualify.
        /// </summary>
        private void _operationButton_MoveDown_Click(object sender, EventArgs e)
        {
            if ((this.Operation_Index >= 0) && (this.Operation_Index < (this.Operation_Count - 1)))
            {
                GlobalConfigDLL.PWCConfigTool_OperationParam_MoveDown(this.CleanType, this.CleanParam_Index, this.Operation_Index);
                // Index plus one keeps the moved step selected; the index is still the old one
                // because the rows have not been rebuilt.
                this.Update_OperationList_UIThread(this.Operation_Index + 1);
            }
        }

        public Button OperationButton_Delete
        {
            get
            {
                if (this._operationButton_Delete == null)
                {
                    this._operationButton_Delete = new Button();
                    this._operationButton_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Delete);
                    this._operationButton_Delete.Click += new EventHandler(this._operationButton_Delete_Click);
                }
                return this._operationButton_Delete;
            }
        }

        /// <summary>
        /// Asks for confirmation before removing the selected step, with Cancel as the default
        /// button.
        /// </summary>
        private void _operationButton_Delete_Click(object sender, EventArgs e)
        {
            if (this.Operation_Index < 0)
            {
                return;
            }
            string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete) + "?";
            if (DialogResult.OK != MessageBox.Show(this, text, "Tip", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
            {
                return;
            }
            GlobalConfigDLL.PWCConfigTool_OperationParam_Remove(this.CleanType, this.CleanParam_Index, this.Operation_Index);
            // Reselects the same index, which Update_OperationList clamps: removing step 3 of 4
            // leaves 3 rows and selects row 2.
            this.Update_OperationList_UIThread(this.Operation_Index);
        }

        public Button OperationButton_Edit
        {
            get
            {
                if (this._operationButton_Edit == null)
                {
                    this._operationButton_Edit = new Button();
                    this._operationButton_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Edit);
                    this._operationButton_Edit.Click += new EventHandler(this._operationButton_Edit_Click);
                }
                return this._operationButton_Edit;
            }
        }

        private void _operationButton_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Edit_OneOperation();
            }
            catch (CustomApplicationException exception)
            {
                MessageBox.Show(this, exception.Message, "Tip");
            }
        }

        /// <summary>
        /// Shared by the Edit button and double-click. It does nothing without a selected step, and
        /// a failed read throws, and both show its message.
        /// </summary>
        private void Edit_OneOperation()
        {
            if (this.Operation_Index < 0)
            {
                return;
            }
            // The current parameters are read first so the edit dialog opens with them.
            PWCSubOperationParam param = null;
            if (!GlobalConfigDLL.PWCConfigTool_OperationParam_Get(this.CleanType, this.CleanParam_Index, this.Operation_Index, ref param))
            {
                throw new CustomApplicationException(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SubType_Used));
            }
            using (PwcOperationForm form = new PwcOperationForm(param))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    param = form.PWCSubOperationParam;
                    // OK overwrites the step at the same index, so the same row is selected after
                    // the refresh.
                    GlobalConfigDLL.PWCConfigTool_OperationParam_Set(this.CleanType, this.CleanParam_Index, this.Operation_Index, param);
                    this.Update_OperationList_UIThread(this.Operation_Index);
                }
            }
        }

        /// <summary>
        /// Caption shown above the step list.
        /// </summary>
        public Label CleanOperation_Label
        {
            get
            {
                if (this._cleanOperation_Label == null)
                {
                    this._cleanOperation_Label = new Label();
                    this._cleanOperation_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean_Operation_List);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._cleanOperation_Label);
                }
                return this._cleanOperation_Label;
            }
        }

        /// <summary>
        /// Single-column list of sub-type name keys. The field is assigned before
        /// Update_CleanSubType runs, so that method's reads of this property return the field
        /// instead of creating a second list.
        /// </summary>
        public ListViewEx PwcConfigCleanType_Sub_ListView
        {
            get
            {
                if (this._pwcConfigCleanType_Sub_ListView == null)
                {
                    this._pwcConfigCleanType_Sub_ListView = new ListViewEx();
                    this._pwcConfigCleanType_Sub_ListView.Size = new Size(70, 200);
                    this._pwcConfigCleanType_Sub_ListView.Font = GlobalOption.Instance.Font;
                    this._pwcConfigCleanType_Sub_ListView.BackColor = SystemColors.Control;
                    this._pwcConfigCleanType_Sub_ListView.SelectedRowBackColor = Color.LightGreen;
                    this._pwcConfigCleanType_Sub_ListView.View = View.Details;
                    this._pwcConfigCleanType_Sub_ListView.Scrollable = true;
                    this._pwcConfigCleanType_Sub_ListView.MultiSelect = false;
                    this._pwcConfigCleanType_Sub_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Operation), 100);
                    // Double-click renames the entry. This handler is not wrapped in a catch,
                    // unlike the Edit button's.
                    this._pwcConfigCleanType_Sub_ListView.DoubleClick += new EventHandler(this._pwcConfigCleanType_Sub_ListView_DoubleClick);
                    // Loads the name keys for the clean type already selected in the combo box,
                    // which Control_Top creates first.
                    this.Update_CleanSubType(this.CleanType);
                }
                return this._pwcConfigCleanType_Sub_ListView;
            }
        }

        /// <summary>
        /// Calls SubClean_Edit directly, which returns when no row is selected.
        /// </summary>
        private void _pwcConfigCleanType_Sub_ListView_DoubleClick(object sender, EventArgs e)
        {
            this.SubClean_Edit();
        }

        /// <summary>
        /// Passes the refresh as a closure to StaticHelper.BeginInvoke_Custom instead of calling it
        /// directly. The index is fixed when the closure is created, while the clean type and the
        /// selected sub-type are read when it runs.
        /// </summary>
        private void Update_OperationList_UIThread(int previousSelectedIndex)
        {
            MethodInvoker method = delegate {
                this.Update_OperationList(previousSelectedIndex);
            };
            StaticHelper.BeginInvoke_Custom(this, method);
        }

        /// <summary>
        /// Rebuilds the step rows for the selected sub-type from the DLL and selects a clamped
        /// index. With no sub-type selected, the list is left empty.
        /// </summary>
        private void Update_OperationList(int previousSelectedIndex)
        {
            this.CleanOperation_ListView.Items.Clear();
            if (!string.IsNullOrEmpty(this.SubClean_NameKey))
            {
                int num = GlobalConfigDLL.PWCConfigTool_OperationParam_Count(this.CleanType, this.CleanParam_Index);
                for (int i = 0; i < num; i++)
                {
                    PWCSubOperationParam param = null;
                    GlobalConfigDLL.PWCConfigTool_OperationParam_Get(this.CleanType, this.CleanParam_Index, i, ref param);
                    // Each row shows the step type's display string and the parameter object's
                    // ToString text.
                    ListViewItem item = new ListViewItem(new List<string> { StaticHelper_Pcs.Enum2String_PWCOperationType(param.Type), param.ToString() }.ToArray());
                    this.CleanOperation_ListView.Items.Add(item);
                }
                // Clamps into 0 to count minus 1 and scrolls the row into view: asking for 7 with
                // 3 steps selects row 2.
                if (this.CleanOperation_ListView.Items.Count > 0)
                {
                    previousSelectedIndex = Math.Max(previousSelectedIndex, 0);
                    previousSelectedIndex = Math.Min(previousSelectedIndex, num - 1);
                    this.CleanOperation_ListView.Items[previousSelectedIndex].Selected = true;
                    this.CleanOperation_ListView.Items[previousSelectedIndex].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// A new sub-type selection rebuilds the steps at once, starting at the first step.
        /// </summary>
        private void PwcConfigCleanType_Sub_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Update_OperationList(0);
        }

        /// <summary>
        /// Refills the sub-type list for a clean type without selecting any row, so the step list
        /// becomes empty until the user picks a sub-type.
        /// </summary>
        private void Update_CleanSubType(EPWCConfigCleanType type)
        {
            // The handler is detached while the list is cleared and refilled, so those changes do
            // not rebuild the steps. Removing before adding also means the handler is never
            // attached twice, and on the first call the removal finds nothing and does nothing.
            this.PwcConfigCleanType_Sub_ListView.SelectedIndexChanged -= new EventHandler(this.PwcConfigCleanType_Sub_ListView_SelectedIndexChanged);
            this.PwcConfigCleanType_Sub_ListView.Items.Clear();
            int num = GlobalConfigDLL.PWCConfigTool_CleanParam_Count(type);
            for (int i = 0; i < num; i++)
            {
                string str = GlobalConfigDLL.PWCConfigTool_NameKey_Get(type, i);
                this.PwcConfigCleanType_Sub_ListView.Items.Add(str);
            }
            this.PwcConfigCleanType_Sub_ListView.SelectedIndexChanged += new EventHandler(this.PwcConfigCleanType_Sub_ListView_SelectedIndexChanged);
            // A single refresh after the refill; since no row is selected, it clears the step
            // list.
            this.Update_OperationList_UIThread(0);
        }

        /// <summary>
        /// Label text for the sub-type list, localized and sized like the other captions.
        /// </summary>
        public Label PwcConfigCleanType_Sub_Label
        {
            get
            {
                if (this._pwcConfigCleanType_Sub_Label == null)
                {
                    this._pwcConfigCleanType_Sub_Label = new Label();
                    this._pwcConfigCleanType_Sub_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Sub_Clean_Type);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._pwcConfigCleanType_Sub_Label);
                }
                return this._pwcConfigCleanType_Sub_Label;
            }
        }

        /// <summary>
        /// Caption placed left of the clean type combo box.
        /// </summary>
        public Label PwcConfigCleanType_Label
        {
            get
            {
                if (this._pwcConfigCleanType_Label == null)
                {
                    this._pwcConfigCleanType_Label = new Label();
                    this._pwcConfigCleanType_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_PWC_Clean_Type);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._pwcConfigCleanType_Label);
                }
                return this._pwcConfigCleanType_Label;
            }
        }

        /// <summary>
        /// Drop-down-only list of clean types, each item pairing the enum value with its display
        /// string.
        /// </summary>
        public ComboBoxEx PwcConfigCleanType_Control
        {
            get
            {
                if (this._pwcConfigCleanType_Control == null)
                {
                    this._pwcConfigCleanType_Control = new ComboBoxEx();
                    this._pwcConfigCleanType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    EPWCConfigCleanType type = EPWCConfigCleanType.None;
                    // Only Manual and Auto are offered. None exists only as the "no selection" value of
                    // CleanType.
                    type = EPWCConfigCleanType.Manual;
                    this._pwcConfigCleanType_Control.Items.Add(new Value_vs_DisplayName(type, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(type)));
                    type = EPWCConfigCleanType.Auto;
                    this._pwcConfigCleanType_Control.Items.Add(new Value_vs_DisplayName(type, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(type)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._pwcConfigCleanType_Control);
                    // The first entry, Manual, is selected before the change handler is attached,
                    // so this initial selection does not reload the sub-type list.
                    this._pwcConfigCleanType_Control.SelectedIndex = 0;
                    this._pwcConfigCleanType_Control.SelectedValueChanged += new EventHandler(this._pwcConfigCleanType_Control_SelectedValueChanged);
                }
                return this._pwcConfigCleanType_Control;
            }
        }

        /// <summary>
        /// Changing the clean type reloads its sub-types with nothing selected.
        /// </summary>
        private void _pwcConfigCleanType_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            this.Update_CleanSubType(this.CleanType);
        }

        /// <summary>
        /// Reads the enum value from the selected combo item, giving None when no item of that kind
        /// is selected.
        /// </summary>
        private EPWCConfigCleanType CleanType
        {
            get
            {
                EPWCConfigCleanType none = EPWCConfigCleanType.None;
                if (this.PwcConfigCleanType_Control.SelectedItem is Value_vs_DisplayName)
                {
                    none = (EPWCConfigCleanType) (this.PwcConfigCleanType_Control.SelectedItem as Value_vs_DisplayName).Value;
                }
                return none;
            }
            set
            {
                // Sets the selection to a newly built item; whether it matches an existing entry
                // depends on how Value_vs_DisplayName compares for equality.
                this.PwcConfigCleanType_Control.SelectedItem = new Value_vs_DisplayName(value, StaticHelper_Pcs.Enum2String_PWCConfigCleanType(value));
            }
        }

        /// <summary>
        /// Text of the selected sub-type row, or null when none is selected; the step actions use
        /// it to check that a sub-type is selected.
        /// </summary>
        private string SubClean_NameKey
        {
            get
            {
                string text = null;
                if (this.PwcConfigCleanType_Sub_ListView.SelectedItems.Count > 0)
                {
                    text = this.PwcConfigCleanType_Sub_ListView.SelectedItems[0].Text;
                }
                return text;
            }
        }

        /// <summary>
        /// Disposes the components container on explicit disposal and then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and scales the control by font size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
