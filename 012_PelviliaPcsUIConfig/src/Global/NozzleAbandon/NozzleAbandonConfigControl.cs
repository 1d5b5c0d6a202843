/*
 * Edits the per-unit nozzle abandon entries held by GlobalConfigDLL. On Load it copies every unit
 * entry into UnitNozzleAbandonParamWrapperList, shows one list view row per entry and selects the
 * first row. The add, edit, delete and move buttons, and a double click on a row, change that
 * in-memory list and then call InkTankParamWrapperList_Save. That call rewrites the whole
 * configuration from the list, serializes it and rebuilds the rows. The selected row, read through
 * Operation_Index, is the shared cursor for every edit, and the index passed to the save step
 * picks the row that is selected after the refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.UI.Common.Tools;

namespace Pelvilia.Pcs.UI.Config.Global.NozzleAbandon
{
    public class NozzleAbandonConfigControl : UserControl
    {
        private IContainer components;

        public NozzleAbandonConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Data loading waits for the Load event, so the configuration is read when the control
            // is first shown rather than in the constructor, while the layout below is built right
            // away.
            this.Load += NozzleAbandonConfigControl_Load;
            this.Disposed += NozzleAbandonConfigControl_Disposed;
            // Reading the child-control properties during layout creates each of them, so every
            // button, the label and the list view exist once the constructor returns.
            Initialize_Layout();
        }

        #region Private Method

        private void NozzleAbandonConfigControl_Disposed(Object sender, EventArgs e)
        {
        }

        private void NozzleAbandonConfigControl_Load(object sender, EventArgs e)
        {
            // The list must be filled before the view is rebuilt; index 0 selects the first row
            // when at least one unit entry exists.
            UnitNozzleAbandonParamWrapperList_Load();
            Update_UnitParam_ListView(0);
        }

        #endregion
#region UI

        private void Initialize_Layout()
        {
            {
                // The label sits on the left, the list view fills the centre and the button strip
                // runs along the bottom; the control takes the size the layout prefers.
                BorderLayout layout = new BorderLayout(this);
                layout.SetSpacing(4, 4);

                new BorderData(ColorList_Label, BorderLayoutPosition.Left) { Layout = layout };
                new BorderData(UnitParam_ListView, BorderLayoutPosition.Center) { Layout = layout };
                new BorderData(Button_Control, BorderLayoutPosition.Bottom) { Layout = layout };

                this.Size = layout.PreferredContainerSize;
            }
        }

        #region Button_Control

        private UserControl _button_Control;
        public UserControl Button_Control
        {
            get
            {
                // Built on first read, which also creates the five buttons it lays out, in the
                // order add, edit, delete, move up, move down.
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();
                    {
                        GridLayout layout = new GridLayout(_button_Control, 1);
                        layout.SetSpacing(4, 4);
                        new GridData(Button_Add, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(Button_Edit, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(OperationButton_Delete, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(OperationButton_MoveUp, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(OperationButton_MoveDown, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };

                        _button_Control.Size = layout.PreferredContainerSize;
                    }
                }

                return _button_Control;
            }
        }

        #endregion

        #region OperationButton_MoveDown

        private Button _operationButton_MoveDown;

        public Button OperationButton_MoveDown
        {
            get
            {
                // Like every lazy control here, the button is created once on first access, given
                // localized text, sized to the global font and wired to its click handler.
                if (_operationButton_MoveDown == null)
                {
                    _operationButton_MoveDown = new Button();
                    _operationButton_MoveDown.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_MoveDown);

                    _operationButton_MoveDown.Click += _operationButton_MoveDown_Click;
                }

                return _operationButton_MoveDown;
            }
        }

        private void _operationButton_MoveDown_Click(Object sender, EventArgs e)
        {
            // Moving down needs a selected row that is not the last: with 3 entries, index 2 or -1
            // returns without change.
            if (Operation_Index >= UnitNozzleAbandonParamWrapperList.Count - 1 || Operation_Index < 0)
                return;

            // Removing and then inserting at index + 1 swaps the entry with the one after it;
            // because entries are written back to GlobalConfigDLL in list order, the move also
            // changes the saved order.
            UnitNozzleAbandonParamWrapper item = UnitNozzleAbandonParamWrapperList[Operation_Index];
            UnitNozzleAbandonParamWrapperList.RemoveAt(Operation_Index);
            UnitNozzleAbandonParamWrapperList.Insert(Operation_Index + 1, item);
            // Operation_Index still reads the list view's old selection here, because the rows are
            // rebuilt only after the save, so index + 1 keeps the moved entry selected.
            InkTankParamWrapperList_Save(Operation_Index + 1);
        }

        #endregion


        #region OperationButton_MoveUp

        private Button _operationButton_MoveUp;

        public Button OperationButton_MoveUp
        {
            get
            {
                if (_operationButton_MoveUp == null)
                {
                    _operationButton_MoveUp = new Button();
                    _operationButton_MoveUp.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_MoveUp);

                    _operationButton_MoveUp.Click += _operationButton_MoveUp_Click;
                }

                return _operationButton_MoveUp;
            }
        }

        private void _operationButton_MoveUp_Click(Object sender, EventArgs e)
        {
            // Index 0 cannot move further up, and -1 means nothing is selected; both return
            // without change.
            if (Operation_Index <= 0)
                return;

            UnitNozzleAbandonParamWrapper item = UnitNozzleAbandonParamWrapperList[Operation_Index];
            UnitNozzleAbandonParamWrapperList.RemoveAt(Operation_Index);
            UnitNozzleAbandonParamWrapperList.Insert(Operation_Index - 1, item);
            // Saving with index - 1 keeps the moved entry selected, so moving the entry at 2
            // leaves it selected at 1.
            InkTankParamWrapperList_Save(Operation_Index - 1);
        }

        #endregion
        #region OperationButton_Delete

        private Button _operationButton_Delete;

        public Button OperationButton_Delete
        {
            get
            {
                if (_operationButton_Delete == null)
                {
                    _operationButton_Delete = new Button();
                    _operationButton_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_Delete);

                    _operationButton_Delete.Click += _operationButton_Delete_Click;
                }

                return _operationButton_Delete;
            }
        }

        private void _operationButton_Delete_Click(Object sender, EventArgs e)
        {
            // Delete needs a selected row; the entry is removed at once.
            if (Operation_Index < 0)
                return;


            UnitNozzleAbandonParamWrapperList.RemoveAt(Operation_Index);
            // The old index is clamped during the refresh: deleting the last of 3 entries passes
            // 2, which becomes 1, so the new last row is selected; deleting the only entry leaves
            // no rows and no selection.
            InkTankParamWrapperList_Save(Operation_Index);
        }

        #endregion

        #region Button_Edit

        private Button _button_Edit;

        public Button Button_Edit
        {
            get
            {
                if (_button_Edit == null)
                {
                    _button_Edit = new Button();
                    _button_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Edit);

                    _button_Edit.Click += _button_Edit_Click;
                }

                return _button_Edit;
            }
        }

        private void _button_Edit_Click(Object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        /// <summary>
        /// Shared by the Edit button and a double click on a row; with no selected row there is
        /// nothing to edit.
        /// </summary>
        private void Edit_OneParam()
        {
            if (Operation_Index < 0)
                return;

            // The dialog title joins three localized strings through
            // LanguageResource.StringConnect.
            List<string> titleList = new List<string>();
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_18));
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_33));
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_4));

            // The edit control receives the list's own wrapper object for the selected row, not a
            // new wrapper.
            NozzleAbandonConfigControl_Edit control = new NozzleAbandonConfigControl_Edit(UnitNozzleAbandonParamWrapperList[Operation_Index]);
            using (OneSubControlForm form = new OneSubControlForm(LanguageResource.StringConnect(titleList), control))
            {
                form.ShowDialog(this);
                // The save runs whenever the dialog closes, whatever its result, so the whole list
                // is written back and the same row is selected again.
                InkTankParamWrapperList_Save(Operation_Index);
            }
        }

        #endregion


        /// <summary>
        /// Index of the selected row, or -1 when the view has no rows or no selection. MultiSelect
        /// is off, so at most one index is selected. Rows are built one per list entry in order, so
        /// the index also addresses UnitNozzleAbandonParamWrapperList.
        /// </summary>
        private int Operation_Index
        {
            get
            {
                if (UnitParam_ListView.Items.Count > 0 && UnitParam_ListView.SelectedIndices.Count > 0)
                {
                    return UnitParam_ListView.SelectedIndices[0];
                }

                return -1;
            }
        }

        #region Button_Add

        private Button _button_Add;

        public Button Button_Add
        {
            get
            {
                if (_button_Add == null)
                {
                    _button_Add = new Button();
                    _button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Add);

                    _button_Add.Click += _button_Add_Click;
                }

                return _button_Add;
            }
        }

        private void _button_Add_Click(Object sender, EventArgs e)
        {
            List<string> titleList = new List<string>();
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add));

            // The add control receives the whole current list, and the dialog is the variant that
            // reports an OK result.
            NozzleAbandonConfigControl_Add control = new NozzleAbandonConfigControl_Add(UnitNozzleAbandonParamWrapperList);
            using (OneSubControlForm_WithOK form = new OneSubControlForm_WithOK(LanguageResource.StringConnect(titleList), control))
            {
                // An entry is added only when the dialog ends with OK and the control reports a
                // UnitId of 0 or more; a negative UnitId adds nothing.
                if (form.ShowDialog(this) == DialogResult.OK && control.UnitId >= 0)
                {
                    // The new wrapper gets only its UnitId here; it is appended at the end, and
                    // passing Count - 1 to the save selects it after the refresh.
                    UnitNozzleAbandonParamWrapper wrapper = new UnitNozzleAbandonParamWrapper();
                    wrapper.UnitId = control.UnitId;


                    UnitNozzleAbandonParamWrapperList.Add(wrapper);
                    InkTankParamWrapperList_Save(UnitNozzleAbandonParamWrapperList.Count - 1);
                }
            }
        }

        #endregion

        #region ColorList_Label

        /// <summary>
        /// Caption shown to the left of the list; its text uses the same resource string as the
        /// list view's first column header.
        /// </summary>
        private Label _colorList_Label;
        public Label ColorList_Label
        {
            get
            {
                if (_colorList_Label == null)
                {
                    _colorList_Label = new Label();
                    _colorList_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_49);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorList_Label);
                }

                return _colorList_Label;
            }
        }

        #endregion


        #region UnitParam_ListView

        private ListViewEx _unitParam_ListView;

        public ListViewEx UnitParam_ListView
        {
            get
            {
                if (_unitParam_ListView == null)
                {
                    // Starts at 700 by 300, and single selection keeps Operation_Index to one row.
                    _unitParam_ListView = new ListViewEx();
                    _unitParam_ListView.Size = new System.Drawing.Size(700, 300);
                    _unitParam_ListView.Font = GlobalOption.Instance.Font;
                    _unitParam_ListView.BackColor = SystemColors.Control;
                    _unitParam_ListView.SelectedRowBackColor = Color.LightGreen;
                    _unitParam_ListView.View = View.Details;
                    _unitParam_ListView.Scrollable = true;
                    _unitParam_ListView.MultiSelect = false;
                    // Two columns: the unit name, 100 wide, and the abandoned nozzle index list,
                    // 340 wide, whose header joins two localized strings.
                    _unitParam_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_49), 100);
                    {
                        List<string> titleList = new List<string>();
                        titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_33));
                        titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ipa0Config_18));

                        _unitParam_ListView.Columns.Add(LanguageResource.StringConnect(titleList), 340);
                    }

                    // A double click opens the same edit dialog as the Edit button.
                    _unitParam_ListView.DoubleClick += _unitParam_ListView_DoubleClick;
                }

                return _unitParam_ListView;
            }
        }

        private void _unitParam_ListView_DoubleClick(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        #region Update

        /// <summary>
        /// Wraps the rebuild in a MethodInvoker and hands it to StaticHelper.BeginInvoke_Custom
        /// with this control; the save step refreshes the view only through this path.
        /// </summary>
        private void Update_UnitParam_ListView_UIThread(int previousSelectedIndex)
        {
            MethodInvoker del = delegate
            {
                Update_UnitParam_ListView(previousSelectedIndex);
            };

            StaticHelper.BeginInvoke_Custom(this, del);
        }

        /// <summary>
        /// Rebuilds every row from UnitNozzleAbandonParamWrapperList and then reselects a row by
        /// index.
        /// </summary>
        private void Update_UnitParam_ListView(int previousSelectedIndex)
        {
            UnitParam_ListView.Items.Clear();
            // An empty list leaves the view with no rows, so Operation_Index returns -1 and every
            // handler that needs a selection returns early.
            if (UnitNozzleAbandonParamWrapperList.Count <= 0)
                return;

            foreach (UnitNozzleAbandonParamWrapper wrapper in UnitNozzleAbandonParamWrapperList)
            {
                // Each row shows the unit name that GlobalConfigDLL.Pattern_UnitId2UnitName
                // returns for the entry's UnitId, followed by the entry's
                // AbandonNozzleIndexList_String.
                ListViewItem item = new ListViewItem(new List<string> { GlobalConfigDLL.Pattern_UnitId2UnitName(wrapper.UnitId), wrapper.AbandonNozzleIndexList_String }.ToArray());
                UnitParam_ListView.Items.Add(item);
            }

            if (UnitParam_ListView.Items.Count > 0)
            {
                // The requested index is clamped into 0..Count - 1. For example, -1 becomes 0, and
                // 5 with 3 entries becomes 2, so any index from a load, add, delete or move still
                // selects a valid row.
                previousSelectedIndex = Math.Max(previousSelectedIndex, 0);
                previousSelectedIndex = Math.Min(previousSelectedIndex, UnitNozzleAbandonParamWrapperList.Count - 1);

                UnitParam_ListView.Items[previousSelectedIndex].Selected = true;
                // Scrolls the list view so the selected row is on screen.
                UnitParam_ListView.Items[previousSelectedIndex].EnsureVisible();
            }
        }

        #endregion


        #endregion

        #endregion

        #region Data

        /// <summary>
        /// Replaces the in-memory list with the configuration in GlobalConfigDLL, one wrapper per
        /// unit entry, in the DLL's index order.
        /// </summary>
        private void UnitNozzleAbandonParamWrapperList_Load()
        {
            // Clearing first keeps a repeated load from duplicating entries.
            UnitNozzleAbandonParamWrapperList.Clear();

            int unitNozzleAbandonParamListLen = GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_UnitCount_Get();
            for (int ii = 0; ii < unitNozzleAbandonParamListLen; ii++)
            {
                UnitNozzleAbandonParamWrapper wrapper = new UnitNozzleAbandonParamWrapper();
                wrapper.UnitId = GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Index2UnitId(ii);

                wrapper.AbandonNozzleIndexList.Clear();
                // A null or empty nozzle array leaves the wrapper's index list empty instead of
                // failing.
                int[] nozzleIndexList = GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(ii);
                if (nozzleIndexList != null && nozzleIndexList.Length > 0)
                {
                    wrapper.AbandonNozzleIndexList.AddRange(nozzleIndexList);
                }

                UnitNozzleAbandonParamWrapperList.Add(wrapper);
            }
        }

        #region Save

        /// <summary>
        /// Writes the whole list back to GlobalConfigDLL, then refreshes the view with itemIndex as
        /// the row to select.
        /// </summary>
        private void InkTankParamWrapperList_Save(int itemIndex)
        {
            // Existing entries are cleared first, and each wrapper is then set again in list
            // order, so deletions and reorders take effect.
            GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Clear(false);
            foreach (UnitNozzleAbandonParamWrapper wrapper in UnitNozzleAbandonParamWrapperList)
            {
                GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Set(wrapper.UnitId, wrapper.AbandonNozzleIndexList.ToArray(), false);
            }

            // Serialization runs once, after every entry is set, not once per entry.
            GlobalConfigDLL.DPConfig_Serialize();

            // The refresh comes after the write, so the rows show exactly what was just stored.
            Update_UnitParam_ListView_UIThread(itemIndex);
        }

        #endregion

        /// <summary>
        /// The in-memory copy that all handlers edit; it is created on first read, so it is never
        /// null.
        /// </summary>
        public List<UnitNozzleAbandonParamWrapper> UnitNozzleAbandonParamWrapperList
        {
            get
            {
                if (_unitNozzleAbandonParamWrapperList == null)
                {
                    _unitNozzleAbandonParamWrapperList = new List<UnitNozzleAbandonParamWrapper>();
                }

                return _unitNozzleAbandonParamWrapperList;
            }
        }

        private List<UnitNozzleAbandonParamWrapper> _unitNozzleAbandonParamWrapperList;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
