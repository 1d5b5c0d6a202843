/*
 * Edits the global list of ink tank parameters, each pairing a colour code with an ink sensor
 * index, through a list view and five buttons. On Load the control reads the array from
 * GlobalConfigDLL into InkTankParamWrapperList and fills the list view. Add, Edit, Delete and the
 * two move buttons change that list in memory. InkTankParamWrapperList_Save then writes the whole
 * list back as one array and rebuilds the view through StaticHelper.BeginInvoke_Custom, passing
 * the row to select afterwards. The selected row, read through Operation_Index, is the only input
 * the buttons take, and adding and editing go through the InkSensorConfigForm_Single dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Global.InkSensor
{
    /// <summary>
    /// Child controls and the list are built lazily by their properties on first access, so the
    /// layout code is what actually creates them.
    /// </summary>
    public class InkSensorConfigControl : UserControl
    {
        private UserControl _button_Control;
        private Button _operationButton_MoveDown;
        private Button _operationButton_MoveUp;
        private Button _operationButton_Delete;
        private Button _button_Edit;
        private Button _button_Add;
        private Label _colorList_Label;
        private ListViewEx _inkColorSensor_ListView;
        private List<InkTankParamWrapper> _inkTankParamWrapperList;
        private System.ComponentModel.IContainer components = null;

        #region Construction

        /// <summary>
        /// InitializeComponent runs first so the container exists before Initialize builds the
        /// layout and attaches the Load handler.
        /// </summary>
        public InkSensorConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Reading the ink tank list is deferred to Load, so constructing the control does not
            // read the stored configuration.
            this.Load += new EventHandler(InkSensorConfigControl_Load);

            Initialize_Layout();
        }

        #region Event Handler
        
        void InkSensorConfigControl_Load(object sender, EventArgs e)
        {
            // Loads first and then fills the view asking for row 0; with an empty list the view
            // stays empty and nothing is selected.
            InkTankParamWrapperList_Load();
            Update_InkColorSensor_ListView(0);
        }
        
        #endregion
        #region Layout

        private void Initialize_Layout()
        {
            // Label on top, list view filling the centre, button column on the right; reading
            // these properties here is what creates the controls.
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(4, 4);

            new BorderData(this.ColorList_Label, BorderLayoutPosition.Top).Layout = layout;
            new BorderData(this.InkColorSensor_ListView, BorderLayoutPosition.Center).Layout = layout;
            new BorderData(this.Button_Control, BorderLayoutPosition.Right).Layout = layout;

            this.Size = layout.PreferredContainerSize;

        }

        #endregion 

        #endregion

        /// <summary>
        /// Built once: a one-column grid stacks Add, Edit, Delete, Move Up and Move Down from top
        /// to bottom, and creating it also creates all five buttons.
        /// </summary>
        public UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();

                    GridLayout layout = new GridLayout(_button_Control, 1);
                    layout.SetSpacing(4, 4);

                    new GridData(Button_Add, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(Button_Edit, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(OperationButton_Delete, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(OperationButton_MoveUp, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(OperationButton_MoveDown, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

                    _button_Control.Size = layout.PreferredContainerSize;
                }

                return _button_Control;
            }
        }

        /// <summary>
        /// Like the other buttons, it is created on first access with localized text and the global
        /// font, and its Click handler is attached only once because creation happens only while
        /// the field is null.
        /// </summary>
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
        /// Moves the selected entry one place later. The guard rejects no selection (-1) and the
        /// last row, where Count - 1 is the highest index. With three entries and row 1 selected,
        /// the entry is removed at 1 and reinserted at 2, and row 2 is selected after the refresh.
        /// </summary>
        void _operationButton_MoveDown_Click(object sender, EventArgs e)
        {
            if (Operation_Index >= this.InkTankParamWrapperList.Count - 1 || Operation_Index < 0)
            {
                return;
            }

            // Swap
            InkTankParamWrapper tmp = this.InkTankParamWrapperList[Operation_Index];
            this.InkTankParamWrapperList.RemoveAt(Operation_Index);
            this.InkTankParamWrapperList.Insert(Operation_Index + 1, tmp);

            // Operation_Index reads the list view, which is not rebuilt until the queued refresh,
            // so here it still gives the original row and + 1 is the entry's new place.
            InkTankParamWrapperList_Save(Operation_Index + 1);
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
        /// Mirror of move down: the guard rejects no selection (-1) and the first row; with row 2
        /// selected the entry ends at index 1 and that row is selected after the refresh.
        /// </summary>
        void _operationButton_MoveUp_Click(object sender, EventArgs e)
        {
            if (Operation_Index <= 0)
            {
                return;
            }

            // Swap
            InkTankParamWrapper tmp = this.InkTankParamWrapperList[Operation_Index];
            this.InkTankParamWrapperList.RemoveAt(Operation_Index);
            this.InkTankParamWrapperList.Insert(Operation_Index - 1, tmp);

            InkTankParamWrapperList_Save(Operation_Index - 1);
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
        /// Removes the selected entry and asks the refresh to select the same index, which
        /// Update_InkColorSensor_ListView clamps: deleting row 2 of three leaves two entries and
        /// selects row 1, and deleting the only entry leaves an empty view.
        /// </summary>
        void _operationButton_Delete_Click(object sender, EventArgs e)
        {
            if (Operation_Index < 0)
            {
                return;
            }

            this.InkTankParamWrapperList.RemoveAt(Operation_Index);
            InkTankParamWrapperList_Save(Operation_Index);
        }

        public Button Button_Edit
        {
            get
            {
                if (this._button_Edit == null)
                {
                    this._button_Edit = new Button();
                    this._button_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._button_Edit);

                    this._button_Edit.Click += new EventHandler(this._button_Edit_Click);
                }

                return this._button_Edit;
            }
        }

        void _button_Edit_Click(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        /// <summary>
        /// Shared by the Edit button and a double-click on the list. The dialog is prefilled with
        /// the selected entry; only on OK is the entry replaced and the list saved, so closing the
        /// dialog any other way changes nothing.
        /// </summary>
        void Edit_OneParam()
        {
            if (Operation_Index < 0)
            {
                return;
            }

            using (InkSensorConfigForm_Single form = new InkSensorConfigForm_Single())
            {
                form.InkTankParam = this.InkTankParamWrapperList[Operation_Index].InkTankParam;
                
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.InkTankParamWrapperList[Operation_Index].InkTankParam = form.InkTankParam;
                    InkTankParamWrapperList_Save(Operation_Index);
                }
            }
        }

        /// <summary>
        /// Returns -1 when the view has no rows or nothing is selected, otherwise the first
        /// selected index; with MultiSelect off there is at most one. It indexes the list view, so
        /// it matches InkTankParamWrapperList only while the view mirrors the list row for row.
        /// </summary>
        int Operation_Index { get { return this.InkColorSensor_ListView.Items.Count <= 0 || this.InkColorSensor_ListView.SelectedIndices.Count <= 0 ? -1 : this.InkColorSensor_ListView.SelectedIndices[0]; } }

        public Button Button_Add
        {
            get
            {
                if (this._button_Add == null)
                {
                    this._button_Add = new Button();
                    this._button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._button_Add);

                    this._button_Add.Click += new EventHandler(this._button_Add_Click);
                }

                return this._button_Add;
            }
        }

        /// <summary>
        /// Opens an empty dialog; on OK the new entry is appended and, after saving, the last row
        /// is selected. With nothing chosen in the dialog the entry gets sensor index -1 and colour
        /// K.
        /// </summary>
        void _button_Add_Click(object sender, EventArgs e)
        {
            using (InkSensorConfigForm_Single form = new InkSensorConfigForm_Single())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    InkTankParamWrapper param = new InkTankParamWrapper();
                    param.InkTankParam = form.InkTankParam;
                    this.InkTankParamWrapperList.Add(param);

                    InkTankParamWrapperList_Save(this.InkTankParamWrapperList.Count - 1);
                }
            }
        }

        public Label ColorList_Label
        {
            get
            {
                if (this._colorList_Label == null)
                {
                    this._colorList_Label = new Label();
                    this._colorList_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._colorList_Label);
                }

                return this._colorList_Label;
            }
        }

        /// <summary>
        /// Single selection in details view with two columns, colour code and sensor number, filled
        /// by Update_InkColorSensor_ListView.
        /// </summary>
        public ListViewEx InkColorSensor_ListView
        {
            get
            {
                if (this._inkColorSensor_ListView == null)
                {
                    this._inkColorSensor_ListView = new ListViewEx();
                    this._inkColorSensor_ListView.Size = new Size(700, 300);
                    this._inkColorSensor_ListView.Font = GlobalOption.Instance.Font;
                    this._inkColorSensor_ListView.BackColor = SystemColors.Control;
                    this._inkColorSensor_ListView.SelectedRowBackColor = Color.LightGreen;
                    this._inkColorSensor_ListView.View = View.Details;
                    this._inkColorSensor_ListView.Scrollable = true;
                    this._inkColorSensor_ListView.MultiSelect = false;
                    this._inkColorSensor_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color), 100);
                    this._inkColorSensor_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eText_InkSensor_InkSensorSerialIndex), 340);

                    // Double-click runs the same edit path as the Edit button.
                    this._inkColorSensor_ListView.DoubleClick += new EventHandler(_cleanOpertation_ListView_DoubleClick);
                }

                return this._inkColorSensor_ListView;
            }
        }

        void _cleanOpertation_ListView_DoubleClick(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        /// <summary>
        /// Every save goes through here, handing the rebuild to StaticHelper.BeginInvoke_Custom
        /// with this control rather than calling Update_InkColorSensor_ListView directly.
        /// </summary>
        void Update_InkColorSensor_ListView_UIThread(int previousSelectedIndex)
        {
            MethodInvoker method = new MethodInvoker(() =>
                {
                    Update_InkColorSensor_ListView(previousSelectedIndex);
                });
            StaticHelper.BeginInvoke_Custom(this, method);
        }

        /// <summary>
        /// Rebuilds every row from InkTankParamWrapperList in list order, so view row n is list
        /// entry n; an empty list leaves the view cleared with nothing selected.
        /// </summary>
        void Update_InkColorSensor_ListView(int previousSelectedIndex)
        {
            this.InkColorSensor_ListView.Items.Clear();
            if (this.InkTankParamWrapperList.Count <= 0)
            {
                return;
            }

            foreach (InkTankParamWrapper param in this.InkTankParamWrapperList)
            {
                List<String> strPropertyList = new List<string>();
                strPropertyList.Add(param.InkTankParam.colorCode.ToString());
                // The stored index is zero-based and shown one-based: sensorIndex 0 appears as 1,
                // matching the choices in the dialog.
                strPropertyList.Add((param.InkTankParam.sensorIndex + 1).ToString());

                ListViewItem item = new ListViewItem(strPropertyList.ToArray());
                this.InkColorSensor_ListView.Items.Add(item);
            }

            if (this.InkColorSensor_ListView.Items.Count > 0)
            {
                // Clamps the requested row into range: -1 becomes 0 and, with four entries, 7
                // becomes 3; that row is then selected and scrolled into view.
                previousSelectedIndex = Math.Max(previousSelectedIndex, 0);
                previousSelectedIndex = Math.Min(previousSelectedIndex, this.InkTankParamWrapperList.Count - 1);
                
                this.InkColorSensor_ListView.Items[previousSelectedIndex].Selected = true;
                this.InkColorSensor_ListView.Items[previousSelectedIndex].EnsureVisible();
            }
        }

        /// <summary>
        /// Clears before checking the result, so a null or empty array from GlobalConfigDLL leaves
        /// an empty list instead of earlier entries. Each element gets its own wrapper, in array
        /// order.
        /// </summary>
        void InkTankParamWrapperList_Load()
        {
            SInkTankParam[] paramArray = GlobalConfigDLL.InkSensor_SubTank_InkTankParamList_Get();
            this.InkTankParamWrapperList.Clear();
            if (paramArray == null || paramArray.Length == 0)
            {
                return;
            }

            foreach (SInkTankParam param in paramArray)
            {
                InkTankParamWrapper wrapper = new InkTankParamWrapper();
                wrapper.InkTankParam = param;
                this.InkTankParamWrapperList.Add(wrapper);
            }
        }

        /// <summary>
        /// Writes the whole list in its current order as one array, so reordering is stored as well
        /// as content; itemIndex only chooses the row to select after the refresh.
        /// </summary>
        void InkTankParamWrapperList_Save(int itemIndex)
        {
            List<SInkTankParam> paramList = new List<SInkTankParam>();
            foreach (InkTankParamWrapper wrapper in this.InkTankParamWrapperList)
            {
                paramList.Add(wrapper.InkTankParam);
            }
            GlobalConfigDLL.InkSensor_SubTank_InkTankParamList_Set(paramList.ToArray());
            Update_InkColorSensor_ListView_UIThread(itemIndex);
        }

        /// <summary>
        /// Created on first access, so callers never see null.
        /// </summary>
        public List<InkTankParamWrapper> InkTankParamWrapperList
        {
            get
            {
                if (this._inkTankParamWrapperList == null)
                {
                    this._inkTankParamWrapperList = new List<InkTankParamWrapper>();
                }

                return this._inkTankParamWrapperList;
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
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
