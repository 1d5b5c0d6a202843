/*
 * Edits an ordered list of SMnData steps shown in a single-column ListView, with a caption on top
 * and Add, Edit and Delete buttons on the right. MnDataWrapper_List is the backing store. Every
 * change to it ends in RefreshMnDataList, which rebuilds the view items, restores a selection
 * clamped to range and raises Event_MnData_Changed. The selected index is never stored; it is
 * always read back from the ListView. Adding and editing both go through the Form_MnData_Add
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Drawing;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnDataEditTableControl : UserControl
    {
        #region Constructor
        public MnDataEditTableControl()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region log
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string nameSpaceClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(nameSpaceClassName);
                }
                return _log;
            }
        }
        #endregion

        #region Initialize
        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Border layout: caption at the top, list filling the centre and the button column at
            // the right.
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(4, 4);
            new BorderData(MnDataList_Label, BorderLayoutPosition.Top).Layout = layout;
            new BorderData(MnDataList_ListView, BorderLayoutPosition.Center).Layout = layout;
            new BorderData(Button_Control, BorderLayoutPosition.Right).Layout = layout;
            (this as Control).Size = layout.PreferredContainerSize;
        }
        #endregion

        #region Event_MnData_Changed
        /// <summary>
        /// Raised after every rebuild of the list and on every change of selection, with empty
        /// arguments.
        /// </summary>
        public event EventHandler Event_MnData_Changed;
        private void Invoke_Event_MnData_Changed()
        {
            // Does nothing when no handler is attached.
            if (Event_MnData_Changed != null)
            {
                Event_MnData_Changed(this, EventArgs.Empty);
            }
        }
        #endregion

        #region MnDataWrapper_List
        /// <summary>
        /// Lazily created backing store for the view. Changing it directly does not refresh the
        /// ListView; only RefreshMnDataList rebuilds the items.
        /// </summary>
        public List<CMnDataWrapper> MnDataWrapper_List
        {
            get
            {
                if (_mnDataWrapper_List == null)
                {
                    _mnDataWrapper_List = new List<CMnDataWrapper>();
                }
                return _mnDataWrapper_List;
            }
        }
        private List<CMnDataWrapper> _mnDataWrapper_List;
        #endregion

        #region MnData_List
        /// <summary>
        /// Each read builds a new List from the wrapped mnData values, in display order.
        /// </summary>
        public List<SMnData> MnData_List
        {
            get
            {
                List<SMnData> mnData_List = new List<SMnData>();
                foreach (var mnDataWrapper in MnDataWrapper_List)
                {
                    mnData_List.Add(mnDataWrapper.mnData);
                }
                return mnData_List;
            }
            set
            {
                // Assigning null leaves the list empty.
                MnDataWrapper_List.Clear();
                if(value!=null)
                {
                    foreach(SMnData mnData in value)
                    {
                        CMnDataWrapper mnDataWrapper = new CMnDataWrapper();
                        mnDataWrapper.mnData = mnData;
                        MnDataWrapper_List.Add(mnDataWrapper);
                    }
                }
                // Selects the first entry, or nothing when the new list is empty.
                RefreshMnDataList(0);
            }
        }
        #endregion

        #region Button_Edit
        public Button Button_Edit
        {
            get
            {
                if (_button_Edit == null)
                {
                    _button_Edit = new Button();
                    _button_Edit.Text= FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Edit);
                    _button_Edit.Click += new EventHandler(_button_Edit_Click);
                }
                return _button_Edit;
            }
        }
        private Button _button_Edit;

        private void _button_Edit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Does nothing when no row is selected. The wrapper that stays in the list is the one
        /// handed to the dialog, so the refresh shows whatever the dialog wrote into it. The same
        /// row stays selected.
        /// </summary>
        private void Edit()
        {
            if (SelectedMnData_Index >= 0)
            {
                using (Form_MnData_Add form = new Form_MnData_Add(MnDataWrapper_List[SelectedMnData_Index]))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        form.UpdateUI_2_MnData();
                        RefreshMnDataList(SelectedMnData_Index);
                    }
                }
            }
        }
        #endregion

        #region Button_Add
        public Button Button_Add
        {
            get
            {
                if (_button_Add == null)
                {
                    _button_Add = new Button();
                    _button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Add);
                    _button_Add.Click += new EventHandler(_button_Add_Click);
                }
                return _button_Add;
            }
        }
        private Button _button_Add;

        /// <summary>
        /// Only CustomApplicationException is caught, logged and shown in a message box; other
        /// exceptions propagate.
        /// </summary>
        private void _button_Add_Click(object sender, EventArgs e)
        {
            try
            {
                MnData_Add();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// A new step starts as 0.05 us at value 0. After OK, the wrapper the form exposes is
        /// appended, not necessarily the one passed in, and the new last row is selected.
        /// </summary>
        private void MnData_Add()
        {
            CMnDataWrapper mnDataWrapper = new CMnDataWrapper();
            mnDataWrapper.mnData.time_us = 0.05f;
            mnDataWrapper.mnData.mnValue = 0;
            using (Form_MnData_Add form = new Form_MnData_Add(mnDataWrapper))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.UpdateUI_2_MnData();
                    CMnDataWrapper mnDataWrapper_New = form.MnDataWrapper;
                    MnDataWrapper_List.Add(mnDataWrapper_New);
                    RefreshMnDataList(MnDataWrapper_List.Count - 1);
                }
            }
        }

        /// <summary>
        /// Rebuilds every item from MnDataWrapper_List, shown by the wrapper's ToString() and
        /// tagged with the wrapper. The requested index is clamped into 0..Count-1. For example,
        /// after deleting the last of four rows at index 3, a request for 3 becomes 2. The change
        /// event is raised even when the list ends up empty.
        /// </summary>
        private void RefreshMnDataList(int expectSelectedIndex)
        {
            MnDataList_ListView.Items.Clear();
            foreach (CMnDataWrapper mnDataWrapper in MnDataWrapper_List)
            {
                ListViewItem item = new ListViewItem(mnDataWrapper.ToString());
                item.Tag = mnDataWrapper;
                MnDataList_ListView.Items.Add(item);
            }
            if (MnDataList_ListView.Items.Count > 0)
            {
                expectSelectedIndex = Math.Max(expectSelectedIndex, 0);
                expectSelectedIndex = Math.Min(expectSelectedIndex, MnDataList_ListView.Items.Count - 1);
                MnDataList_ListView.Items[expectSelectedIndex].Selected = true;
                MnDataList_ListView.Items[expectSelectedIndex].EnsureVisible();
            }
            Invoke_Event_MnData_Changed();
        }
        #endregion

        #region Button_Delete
        public Button Button_Delete
        {
            get
            {
                if (_button_Delete == null)
                {
                    _button_Delete = new Button();
                    _button_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Delete);
                    _button_Delete.Click += new EventHandler(_button_Delete_Click);
                }
                return _button_Delete;
            }
        }
        private Button _button_Delete;

        private void _button_Delete_Click(object sender, EventArgs e)
        {
            // A negative index means no row is selected, so there is nothing to delete.
            if (SelectedMnData_Index < 0)
            {
                return;
            }
            MnDataWrapper_List.RemoveAt(SelectedMnData_Index);
            // The index still holds the pre-deletion selection, so the row that moved into that
            // slot gets selected. When the last row was deleted, the clamp selects the new last
            // row.
            RefreshMnDataList(SelectedMnData_Index);
        }
        #endregion

        #region SelectedMnData_Index
        /// <summary>
        /// Returns -1 when the view is empty or has no selection. Otherwise it returns the first
        /// selected index, which is the only one because MultiSelect is false. The ListView is not
        /// rebuilt until RefreshMnDataList runs, so repeated reads inside one handler return the
        /// same value even after the backing list is edited.
        /// </summary>
        public int SelectedMnData_Index
        {
            get
            {
                int selectedMnData_Index = -1;
                if (MnDataList_ListView.Items.Count == 0)
                {
                    selectedMnData_Index = -1;
                }
                else
                {
                    if (MnDataList_ListView.SelectedIndices.Count == 0)
                    {
                        selectedMnData_Index = -1;
                    }
                    else
                    {
                        selectedMnData_Index = MnDataList_ListView.SelectedIndices[0];
                    }
                }
                return selectedMnData_Index;
            }
        }
        #endregion

        #region Button_MoveUp
        public Button Button_MoveUp
        {
            get
            {
                if (_button_MoveUp == null)
                {
                    _button_MoveUp = new Button();
                    _button_MoveUp.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MoveUp);
                    _button_MoveUp.Click += new EventHandler(_button_MoveUp_Click);
                }
                return _button_MoveUp;
            }
        }
        private Button _button_MoveUp;

        private void _button_MoveUp_Click(object sender, EventArgs e)
        {
            // Row 0 cannot move up, and -1 means nothing is selected.
            if (SelectedMnData_Index <= 0)
            {
                return;
            }
            // For example, selected index 2: the wrapper is removed, inserted at 1 and row 1 is
            // selected. Every read of SelectedMnData_Index here still returns 2.
            CMnDataWrapper tempMnDataWrapper = MnDataWrapper_List[SelectedMnData_Index];
            MnDataWrapper_List.RemoveAt(SelectedMnData_Index);
            MnDataWrapper_List.Insert(SelectedMnData_Index-1, tempMnDataWrapper);
            RefreshMnDataList(SelectedMnData_Index-1);
        }
        #endregion

        #region Button_MoveDown
        public Button Button_MoveDown
        {
            get
            {
                if (_button_MoveDown == null)
                {
                    _button_MoveDown = new Button();
                    _button_MoveDown.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MoveDown);
                    _button_MoveDown.Click += new EventHandler(_button_MoveDown_Click);
                }
                return _button_MoveDown;
            }
        }
        private Button _button_MoveDown;

        private void _button_MoveDown_Click(object sender, EventArgs e)
        {
            // For example, with four rows, index 3 is the last and cannot move down.
            if (SelectedMnData_Index < 0 || SelectedMnData_Index >= MnDataWrapper_List.Count-1)
            {
                return;
            }
            // For example, selected index 1: the wrapper is removed, reinserted at 2 and row 2 is
            // selected.
            CMnDataWrapper tempMnDataWrapper = MnDataWrapper_List[SelectedMnData_Index];
            MnDataWrapper_List.RemoveAt(SelectedMnData_Index);
            MnDataWrapper_List.Insert(SelectedMnData_Index + 1, tempMnDataWrapper);
            RefreshMnDataList(SelectedMnData_Index + 1);
        }
        #endregion

        #region Button_Control
        /// <summary>
        /// Lazily built single-column grid that stacks Add, Edit and Delete from top to bottom,
        /// sized to fit them.
        /// </summary>
        public UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();
                    // layout
                    GridLayout layout = new GridLayout(_button_Control, 1);
                    layout.SetSpacing(4, 4);
                    // bt
                    new GridData(Button_Add, GridLayoutHAlignment.Left, GridLayoutVAlignment.Bottom).Layout = layout;
                    new GridData(Button_Edit, GridLayoutHAlignment.Left, GridLayoutVAlignment.Bottom).Layout = layout;
                    new GridData(Button_Delete, GridLayoutHAlignment.Left, GridLayoutVAlignment.Bottom).Layout = layout;
                    // size
                    _button_Control.Size = layout.PreferredContainerSize;
                }
                return _button_Control;
            }
        }
        private UserControl _button_Control;
        #endregion

        #region MnDataList_ListView
        /// <summary>
        /// Details view with one column named "Mode" and single selection only. A double-click
        /// opens the same edit dialog as the Edit button, and each selection change raises
        /// Event_MnData_Changed.
        /// </summary>
        public ListViewEx MnDataList_ListView
        {
            get
            {
                if (_mnDataList_ListView == null)
                {
                    _mnDataList_ListView = new ListViewEx();
                    _mnDataList_ListView.Size = new Size(700, 130);
                    _mnDataList_ListView.Font = GlobalOption.Instance.Font;
                    _mnDataList_ListView.BackColor = SystemColors.Control;
                    _mnDataList_ListView.SelectedRowBackColor = Color.LightGreen;
                    _mnDataList_ListView.View = View.Details;
                    _mnDataList_ListView.Scrollable = true;
                    _mnDataList_ListView.MultiSelect = false;
                    _mnDataList_ListView.Columns.Add("Mode",400);
                    _mnDataList_ListView.DoubleClick += new EventHandler(_mnDataList_ListView_DoubleClick);
                    _mnDataList_ListView.SelectedIndexChanged += new EventHandler(_mnDataList_ListView_SelectedIndexChanged);
                }
                return _mnDataList_ListView;
            }
        }
        private ListViewEx _mnDataList_ListView;

        private void _mnDataList_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Invoke_Event_MnData_Changed();
        }

        private void _mnDataList_ListView_DoubleClick(object sender, EventArgs e)
        {
            Edit();
        }
        #endregion

        #region MnDataList_Label
        public Label MnDataList_Label
        {
            get
            {
                if (_mnDataList_Label == null)
                {
                    _mnDataList_Label = new Label();
                    _mnDataList_Label.Text = "Mn Data List";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mnDataList_Label);
                }
                return _mnDataList_Label;
            }
        }
        private Label _mnDataList_Label;
        #endregion

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
