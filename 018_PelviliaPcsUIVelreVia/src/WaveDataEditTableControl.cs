/*
 * Edits an ordered list of wave data entries shown in a list view, with a caption above and a
 * button panel below, placed by a border layout. The wrapper list is the only store of data.
 * Setting the list, adding, editing, deleting and moving entries each change that list first and
 * then call RefreshWaveDataList, which rebuilds every row, selects a clamped index and raises
 * Event_WaveData_Changed. Add and edit open Form_WaveData_Add as a modal dialog and take its
 * values only when it returns OK. Handlers read the selected index from the list view, so they
 * rely on the rows still matching the old list until the refresh rebuilds them.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class WaveDataEditTableControl : UserControl
    {
        log4net.ILog _log;
        /// <summary>
        /// Created on first use and named after the declaring type's full name, which is found by
        /// reflection, so every instance of this control logs under the same name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(fullName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Backing field for WaveDataWrapper_List; it stays null until the property is first read,
        /// so code should always go through the property.
        /// </summary>
        List<CWaveDataWrapper> _waveDataWrapper_List;

        private System.ComponentModel.IContainer components;

        public WaveDataEditTableControl()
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
            BorderLayout borderLayout = new BorderLayout(this);
            borderLayout.SetSpacing(4, 4);
            new BorderData(WaveDataList_Label, BorderLayoutPosition.Top).Layout = borderLayout;
            new BorderData(WaveDataList_ListView, BorderLayoutPosition.Center).Layout = borderLayout;
            new BorderData(Button_Control, BorderLayoutPosition.Bottom).Layout = borderLayout;

            // Sizes the control to the preferred size that the layout computes from its three
            // children.
            Size = borderLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Raised after every rebuild of the rows and on every selection change, so a handler
        /// cannot tell an edit from a click and has to read WaveData_List or SelectedWaveData_Index
        /// itself.
        /// </summary>
        public event EventHandler Event_WaveData_Changed;
        void Invoke_Event_WaveData_Changed()
        {
            if (Event_WaveData_Changed != null)
            {
                Event_WaveData_Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Created empty on first read and never replaced afterwards. The same list is handed out,
        /// so changes that outside callers make through it are not shown until RefreshWaveDataList
        /// runs again.
        /// </summary>
        public List<CWaveDataWrapper> WaveDataWrapper_List
        {
            get
            {
                if (_waveDataWrapper_List == null)
                {
                    _waveDataWrapper_List = new List<CWaveDataWrapper>();
                }
                return _waveDataWrapper_List;
            }
        }

        public List<SWaveData> WaveData_List
        {
            get
            {
                // Builds a new list on each read, holding each wrapper's waveData in display
                // order.
                List<SWaveData> retVal_List = new List<SWaveData>();
                foreach (CWaveDataWrapper waveDataWrapper in WaveDataWrapper_List)
                {
                    retVal_List.Add(waveDataWrapper.waveData);
                }
                return retVal_List;
            }
            set
            {
                // Discards all current wrappers and wraps each incoming item in a new wrapper; a
                // null value leaves the list empty.
                WaveDataWrapper_List.Clear();
                if (value != null)
                {
                    foreach (SWaveData waveData in value)
                    {
                        CWaveDataWrapper waveDataWrapper = new CWaveDataWrapper();
                        waveDataWrapper.waveData = waveData;
                        WaveDataWrapper_List.Add(waveDataWrapper);
                    }
                }

                // Selects the first row. On an empty list nothing is selected, but the change
                // event still fires.
                RefreshWaveDataList(0);
            }
        }

        Button _button_Edit;
        /// <summary>
        /// Built on first access with a localized caption, the global font and a matching size, and
        /// the click handler is attached only once. The Add, Delete, Move Up and Move Down button
        /// properties below follow the same pattern.
        /// </summary>
        public Button Button_Edit
        {
            get
            {
                if(_button_Edit == null)
                {
                    _button_Edit = new Button();
                    _button_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Edit);

                    _button_Edit.Click += _button_Edit_Click;
                }
                return _button_Edit;
            }
        }

        private void _button_Edit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Does nothing when no row is selected. On OK the dialog's subcontrol writes its UI values
        /// back into the data, and the rows are then rebuilt with the same row selected.
        /// </summary>
        private void Edit()
        {
            if (SelectedWaveData_Index < 0)
            {
                return;
            }
            // Fixed value passed to the editor. WaveData_Add passes the same 22.4 and also uses it
            // as the default voltage for new entries.
            float pumpVPP = 22.4f;
            using (Form_WaveData_Add form = new Form_WaveData_Add(WaveDataWrapper_List[SelectedWaveData_Index], pumpVPP))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.SubVoltageControl.UpdateUI_2_WaveData();
                    
                    // The argument is read before the rows are cleared, so it still holds the
                    // index of the edited row.
                    RefreshWaveDataList(SelectedWaveData_Index);
                }
            }
        }

        Button _button_Add;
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

        private void _button_Add_Click(object sender, EventArgs e)
        {
            // Only CustomApplicationException is caught here: it is logged and shown in a message
            // box. Any other exception passes out of the click handler.
            try
            {
                WaveData_Add();
            }
            catch (CustomApplicationException ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// Fills in a new entry and lets the user edit it; nothing is added unless the dialog
        /// returns OK.
        /// </summary>
        private void WaveData_Add()
        {
            CWaveDataWrapper waveDataWrapper = new CWaveDataWrapper();
            // Defaults for an empty list: time 0.05 and 22.4 for both voltages.
            waveDataWrapper.waveData.time_us = 0.05f;
            waveDataWrapper.waveData.startVoltage = 22.4f;
            waveDataWrapper.waveData.endVoltage = 22.4f;
            // When entries exist, the new one continues from the last: it copies that entry's time
            // and starts and ends at its end voltage. For example, a last entry ending at 30 gives
            // a flat new entry from 30 to 30.
            if (WaveDataWrapper_List.Count > 0)
            {
                waveDataWrapper.waveData.time_us = WaveDataWrapper_List[WaveDataWrapper_List.Count - 1].waveData.time_us;
                waveDataWrapper.waveData.startVoltage = WaveDataWrapper_List[WaveDataWrapper_List.Count - 1].waveData.endVoltage;
                waveDataWrapper.waveData.endVoltage = waveDataWrapper.waveData.startVoltage;
            }
            float pumpVPP = 22.4f;
            using (Form_WaveData_Add form_WaveData_Add = new Form_WaveData_Add(waveDataWrapper, pumpVPP))
            {
                if (form_WaveData_Add.ShowDialog(this) == DialogResult.OK)
                {
                    form_WaveData_Add.SubVoltageControl.UpdateUI_2_WaveData();

                    // The entry that gets stored is the wrapper held by the dialog's subcontrol
                    // after it writes the UI back. It is appended at the end and then selected.
                    CWaveDataWrapper newWaveDataWrapper = form_WaveData_Add.SubVoltageControl.WaveDataWrapper;
                    WaveDataWrapper_List.Add(newWaveDataWrapper);
                    RefreshWaveDataList(WaveDataWrapper_List.Count - 1);
                }
            }
        }

        /// <summary>
        /// Index of the first selected row, or -1 when the view is empty or nothing is selected;
        /// with MultiSelect off there is at most one. Because it reads the list view, it keeps
        /// returning the old index until RefreshWaveDataList rebuilds the rows.
        /// </summary>
        public int SelectedWaveData_Index
        {
            get
            {
                if (WaveDataList_ListView.Items.Count > 0)
                {
                    if (WaveDataList_ListView.SelectedIndices.Count > 0)
                    {
                        return WaveDataList_ListView.SelectedIndices[0];
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds every row from WaveDataWrapper_List, using each wrapper's ToString as the text
        /// and the wrapper itself as Tag. It then selects expectSelectedIndex clamped into
        /// 0..Count-1 and scrolls that row into view: with 3 rows, 5 becomes 2 and -1 becomes 0.
        /// The change event fires even when the list is empty.
        /// </summary>
        private void RefreshWaveDataList(int expectSelectedIndex)
        {
            WaveDataList_ListView.Items.Clear();
            foreach (CWaveDataWrapper waveDataWrapper in WaveDataWrapper_List)
            {
                ListViewItem listViewItem = new ListViewItem(waveDataWrapper.ToString());
                listViewItem.Tag = waveDataWrapper;
                WaveDataList_ListView.Items.Add(listViewItem);
            }
            if (WaveDataList_ListView.Items.Count > 0)
            {
                expectSelectedIndex = Math.Max(expectSelectedIndex, 0);
                expectSelectedIndex = Math.Min(expectSelectedIndex, WaveDataList_ListView.Items.Count - 1);

                WaveDataList_ListView.Items[expectSelectedIndex].Selected = true;
                WaveDataList_ListView.Items[expectSelectedIndex].EnsureVisible();
            }
            Invoke_Event_WaveData_Changed();
        }

        Button _button_Delete;
        public Button Button_Delete
        {
            get
            {
                if (_button_Delete == null)
                {
                    _button_Delete = new Button();
                    _button_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Delete);

                    _button_Delete.Click += _button_Delete_Click;
                }
                return _button_Delete;
            }
        }

        private void _button_Delete_Click(object sender, EventArgs e)
        {
            if (SelectedWaveData_Index < 0)
            {
                return;
            }
            // The row is still in the view, so this read and the one in the refresh call below
            // both give the removed item's old position. Clamping then selects the next item, or
            // the new last item when the last one was deleted: with 3 items, deleting index 2
            // calls refresh(2), which selects 1.
            WaveDataWrapper_List.RemoveAt(SelectedWaveData_Index);

            RefreshWaveDataList(SelectedWaveData_Index);
        }

        Button _button_MoveUp;
        public Button Button_MoveUp
        {
            get
            {
                if (_button_MoveUp == null)
                {
                    _button_MoveUp = new Button();
                    _button_MoveUp.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MoveUp);

                    _button_MoveUp.Click += _button_MoveUp_Click;
                }
                return _button_MoveUp;
            }
        }

        private void _button_MoveUp_Click(object sender, EventArgs e)
        {
            // Row 0 cannot move up, and -1 means nothing is selected.
            if (SelectedWaveData_Index <= 0)
            {
                return;
            }
            // SelectedWaveData_Index is read several times, but the view is not rebuilt until the
            // refresh, so every read returns the same index i. The item moves from i to i-1 (for
            // example from 2 to 1), and the selection follows it.
            CWaveDataWrapper currentSelectedWaveDataWrapper = WaveDataWrapper_List[SelectedWaveData_Index];
            WaveDataWrapper_List.RemoveAt(SelectedWaveData_Index);
            WaveDataWrapper_List.Insert(SelectedWaveData_Index - 1, currentSelectedWaveDataWrapper);

            RefreshWaveDataList(SelectedWaveData_Index - 1);
        }

        Button _button_MoveDown;
        public Button Button_MoveDown
        {
            get
            {
                if (_button_MoveDown == null)
                {
                    _button_MoveDown = new Button();
                    _button_MoveDown.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MoveDown);

                    _button_MoveDown.Click += _button_MoveDown_Click;
                }
                return _button_MoveDown;
            }
        }

        private void _button_MoveDown_Click(object sender, EventArgs e)
        {
            // Returns when nothing is selected or the last row is selected. For index i the item
            // is removed and reinserted at i+1, which is at most the shortened list's Count, so
            // Insert stays in range; with 4 items, i=1 moves to 2.
            if (SelectedWaveData_Index < 0 || SelectedWaveData_Index >= WaveDataWrapper_List.Count - 1)
            {
                return;
            }
            CWaveDataWrapper currentSelectedWaveDataWrapper = WaveDataWrapper_List[SelectedWaveData_Index];
            WaveDataWrapper_List.RemoveAt(SelectedWaveData_Index);
            WaveDataWrapper_List.Insert(SelectedWaveData_Index + 1, currentSelectedWaveDataWrapper);

            RefreshWaveDataList(SelectedWaveData_Index + 1);
        }

        UserControl _button_Control;
        public UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();

                    // A single-column grid that stacks Add, Edit and Delete; the panel takes the
                    // grid's preferred size.
                    GridLayout gridLayout = new GridLayout(_button_Control, 1);
                    gridLayout.SetSpacing(4, 4);
                    new GridData(Button_Add, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                    new GridData(Button_Edit, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;
                    new GridData(Button_Delete, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout;

                    _button_Control.Size = gridLayout.PreferredContainerSize;
                }
                return _button_Control;
            }
        }

        ListViewEx _waveDataList_ListView;
        /// <summary>
        /// Details view with one column and single selection. A double-click edits the selected
        /// row, and each selection change raises Event_WaveData_Changed.
        /// </summary>
        public ListViewEx WaveDataList_ListView
        {
            get
            {
                if (_waveDataList_ListView == null)
                {
                    _waveDataList_ListView = new ListViewEx();
                    _waveDataList_ListView.Size = new System.Drawing.Size(700, 130);
                    _waveDataList_ListView.Font = GlobalOption.Instance.Font;
                    _waveDataList_ListView.BackColor = System.Drawing.SystemColors.Control;
                    _waveDataList_ListView.SelectedRowBackColor = System.Drawing.Color.LightGreen;
                    _waveDataList_ListView.View = View.Details;
                    _waveDataList_ListView.Scrollable = true;
                    _waveDataList_ListView.MultiSelect = false;
                    _waveDataList_ListView.Columns.Add("Mode", 400);

                    _waveDataList_ListView.DoubleClick += _waveDataList_ListView_DoubleClick;
                    _waveDataList_ListView.SelectedIndexChanged += _waveDataList_ListView_SelectedIndexChanged;
                }
                return _waveDataList_ListView;
            }
        }

        private void _waveDataList_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Invoke_Event_WaveData_Changed();
        }

        private void _waveDataList_ListView_DoubleClick(object sender, EventArgs e)
        {
            Edit();
        }

        Label _waveDataList_Label;
        public Label WaveDataList_Label
        {
            get
            {
                if (_waveDataList_Label == null)
                {
                    _waveDataList_Label = new Label();
                    _waveDataList_Label.Text = "Wave Data List";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_waveDataList_Label);
                }
                return _waveDataList_Label;
            }
        }

        /// <summary>
        /// Disposes the container only when called from Dispose() rather than from a finalizer,
        /// then lets the base class dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets scaling by font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
