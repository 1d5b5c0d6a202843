/*
 * Builds a Windows Forms panel for editing the named entries of the Manual clean type and the
 * ordered operation list kept under each entry, saving every change through GlobalConfigDLL in the
 * config file given to the constructor. Child controls are created lazily by their property
 * getters, and Initialize_Layout is what first reads those properties, so the file path must be
 * set before it runs. The upper list holds entry name keys, and selecting one refills the lower
 * list with that entry's operations, each shown as a type name and the operation's text. Most
 * changes write to the config store first and then rebuild the affected list from it, restoring a
 * selection clamped to the new row count; a rename instead patches the matching row's text in
 * place. The Execute button hands the selected entry and operation indices to PWCControllerDLL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.Tools;

using Pelvilia.Pcs.UI.SelectImageRegion;
using Pelvilia.Common.UI.Layout;

using System.Drawing;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Pcs.UI.Common.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	/// <summary>
	/// PWC的Clean的配置
	/// </summary>
	public class GeneralOperationConfigToolControl : UserControl
	{
		#region log
		/// <summary>
		/// Backing field for the logger, created on first use by the log property.
		/// </summary>
		private log4net.ILog _log;
		private log4net.ILog log
		{
			get
			{
				if (_log == null)
				{
					// GetCurrentMethod here returns this getter, so DeclaringType is this control
					// class and the logger is named after its full type name.
					string declaringType = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = log4net.LogManager.GetLogger(declaringType);
				}

				return _log;
			}
		}
		#endregion log

		#region 界面组件
		/// <summary>
		/// Panel that holds the entry list view and the entry button stack; the list view is added
		/// first and set to fill both ways, while the button stack is centered horizontally and
		/// aligned to the top.
		/// </summary>
		public UserControl PwcConfigCleanType_Sub_List_Control
		{
			get
			{
				if (this._pwcConfigCleanType_Sub_List_Control == null)
				{
					this._pwcConfigCleanType_Sub_List_Control = new UserControl();
					GridLayout gridLayout = new GridLayout(this._pwcConfigCleanType_Sub_List_Control, 2);
					gridLayout.SetSpacing(4, 4);

					{
						GridData gridData = new GridData(this.PwcConfigCleanType_Sub_ListView, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonControl_SubClean, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top);
						gridData.Layout = gridLayout;
					}

					// The size is read only after both children are registered, so the preferred
					// size accounts for both of them.
					this._pwcConfigCleanType_Sub_List_Control.Size = gridLayout.PreferredContainerSize;
				}

				return this._pwcConfigCleanType_Sub_List_Control;
			}
		}

		/// <summary>
		/// 子类型的Button
		/// </summary>
		public UserControl ButtonControl_SubClean
		{
			get
			{
				// Stacks the entry buttons in the order Add, Edit, Delete, Move Up, Move Down,
				// Copy; reading each button property here is what creates that button and hooks up
				// its click handler.
				if (this._buttonControl_SubClean == null)
				{
					this._buttonControl_SubClean = new UserControl();
					GridLayout gridLayout = new GridLayout(this._buttonControl_SubClean, 1);
					gridLayout.SetSpacing(4, 4);

					{
						GridData gridData = new GridData(this.ButtonAdd_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonEdit_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonDelete_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonMoveUp_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonMoveDown_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					{
						GridData gridData = new GridData(this.ButtonCopy_SubClean, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}

					this._buttonControl_SubClean.Size = gridLayout.PreferredContainerSize;
				}

				return this._buttonControl_SubClean;
			}
		}
		/// <summary>
		/// Copy Button
		/// </summary>
		public Button ButtonCopy_SubClean
		{
			get
			{
				if (this._buttonCopy_SubClean == null)
				{
					this._buttonCopy_SubClean = new Button();
					// The label comes from the localized string table, and
					// SetFont_AdjustControlSize is called only after the text is set, so any
					// sizing it does sees the final label.
					this._buttonCopy_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonCopy_SubClean);
					this._buttonCopy_SubClean.Click += new EventHandler(_buttonCopy_SubClean_Click);
				}

				return this._buttonCopy_SubClean;
			}
		}
		/// <summary>
		/// Copies the selected entry into the clean type chosen in Form_CopyCleanParam.
		/// </summary>
		private void _buttonCopy_SubClean_Click(object sender, EventArgs e)
		{
			int index = CleanParam_Index;
			if (index < 0)
			{
				return;
			}

			// (EPWCConfigCleanType)0 stands for "no choice": it stays 0 when the dialog is
			// cancelled, and in that case nothing is copied.
			EPWCConfigCleanType copyCleanType = (EPWCConfigCleanType)0;
			using (Form_CopyCleanParam form = new Form_CopyCleanParam())
			{
				// The dialog opens with the current clean type already chosen.
				form.CopyCleanParamControl.CleanType = this.CleanType;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					copyCleanType = form.CopyCleanParamControl.CleanType;
				}
			}

			if (copyCleanType != (EPWCConfigCleanType)0)
			{
				// The copy is made from the entry at index into copyCleanType; reloading with the
				// same index keeps the source row selected.
				GlobalConfigDLL.GeneralConfigTool_CleanParam_Copy(this.OperationConfigFileFullPath, this.CleanType, index, copyCleanType);
				this.PwcConfigCleanType_Sub_ListView_Reload(index);
			}
		}
		/// <summary>
		/// 后移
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
					this._buttonMoveDown_SubClean.Click += new EventHandler(_buttonMoveDown_SubClean_Click);
				}

				return this._buttonMoveDown_SubClean;
			}
		}
		void _buttonMoveDown_SubClean_Click(object sender, EventArgs e)
		{
			this.SubClean_MoveDown();
		}
		private void SubClean_MoveDown()
		{
			int index = CleanParam_Index;
			// Nothing moves when no entry is selected or the last one is. With 3 entries, index 2
			// fails the check because 2 >= 2, while index 1 moves and the reload selects row 2, so
			// the highlight follows the moved entry.
			if (index < 0 || index >= PwcConfigCleanType_Sub_ListView.Items.Count - 1)
			{
				return;
			}

			// The store finds the entry by its name key here rather than by its index.
			GlobalConfigDLL.GeneralConfigTool_CleanParam_MoveDown(this.OperationConfigFileFullPath, CleanType, this.SubClean_NameKey);
			PwcConfigCleanType_Sub_ListView_Reload(index + 1);
		}
		/// <summary>
		/// 前移
		/// </summary>
		public Button ButtonMoveUp_SubClean
		{
			get
			{
				if (this._buttonMoveUp_SubClean == null)
				{
					this._buttonMoveUp_SubClean = new Button();
					this._buttonMoveUp_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonMoveUp_SubClean);
					this._buttonMoveUp_SubClean.Click += new EventHandler(_buttonMoveUp_SubClean_Click);
				}

				return this._buttonMoveUp_SubClean;
			}
		}
		void _buttonMoveUp_SubClean_Click(object sender, EventArgs e)
		{
			this.SubClean_MoveUp();
		}
		private void SubClean_MoveUp()
		{
			int index = CleanParam_Index;
			// Row 0 cannot move up, and -1 means nothing is selected. From index 2, the entry
			// moves and the reload selects row 1.
			if (index <= 0)
			{
				return;
			}

			GlobalConfigDLL.GeneralConfigTool_CleanParam_MoveUp(this.OperationConfigFileFullPath, CleanType, this.SubClean_NameKey);
			PwcConfigCleanType_Sub_ListView_Reload(index - 1);
		}

		/// <summary>
		/// 子Clean类 - Delete
		/// </summary>
		public Button ButtonDelete_SubClean
		{
			get
			{
				if (this._buttonDelete_SubClean == null)
				{
					this._buttonDelete_SubClean = new Button();
					this._buttonDelete_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonDelete_SubClean);
					this._buttonDelete_SubClean.Click += new EventHandler(_buttonDelete_SubClean_Click);
				}

				return this._buttonDelete_SubClean;
			}
		}
		void _buttonDelete_SubClean_Click(object sender, EventArgs e)
		{
			this.SubClean_Delete();
		}
		private void SubClean_Delete()
		{
			int index = this.CleanParam_Index;
			if (index < 0)
			{
				return;
			}

			// Removes the entry by index. Reloading with the same index selects the entry that
			// moved into the gap, or the new last one: with 3 entries, deleting index 2 leaves 2,
			// and the clamp in the reload selects row 1.
			GlobalConfigDLL.GeneralConfigTool_CleanParam_Remove(OperationConfigFileFullPath, CleanType, index);

			this.PwcConfigCleanType_Sub_ListView_Reload(index);
		}

		/// <summary>
		/// 子Clean类 - Edit
		/// </summary>
		public Button ButtonEdit_SubClean
		{
			get
			{
				if (this._buttonEdit_SubClean == null)
				{
					this._buttonEdit_SubClean = new Button();
					this._buttonEdit_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonEdit_SubClean);
					this._buttonEdit_SubClean.Click += new EventHandler(_buttonEdit_SubClean_Click);
				}

				return this._buttonEdit_SubClean;
			}
		}
		void _buttonEdit_SubClean_Click(object sender, EventArgs e)
		{
			// Only CustomApplicationException is turned into a message box here; other exception
			// types propagate to the caller.
			try
			{
				this.SubClean_Edit();
			}
			catch (CustomApplicationException ex)
			{
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}
		private void SubClean_Edit()
		{
			int index = this.CleanParam_Index;
			if (index < 0)
			{
				return;
			}

			// The old key is captured before the dialog opens so the row showing that text can be
			// renamed afterwards.
			String oldKey = this.SubClean_NameKey;

			// 输入新的名称
			using (Form_AddMemo form = new Form_AddMemo())
			{
				// The rename dialog opens prefilled with the current key.
				form.AddMemoControl.Memo_Control.Text = oldKey;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					String newKey = form.AddMemoControl.Memo_Control.Text;

					// A key already stored for this clean type is rejected with a message, and
					// neither the store nor the list changes.
					if (GlobalConfigDLL.GeneralConfigTool_CleanParam_Exist(this.OperationConfigFileFullPath, CleanType, newKey))
					{
						String strMessage = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eExistCommand_P2);
						MessageBox.Show(this, strMessage, @"Tip");
						return;
					}

					// The store is renamed by the selected key, and the row text is then patched
					// in place rather than reloaded, so the selection and the operation list stay
					// as they are.
					GlobalConfigDLL.GeneralConfigTool_NameKey_Update(this.OperationConfigFileFullPath, CleanType, this.SubClean_NameKey, newKey);

					this.PwcConfigCleanType_Sub_ListView_Refresh(oldKey, newKey);
				}
			}
		}
		/// <summary>
		/// 子Clean类 - Add
		/// </summary>
		public Button ButtonAdd_SubClean
		{
			get
			{
				if (this._buttonAdd_SubClean == null)
				{
					this._buttonAdd_SubClean = new Button();
					this._buttonAdd_SubClean.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._buttonAdd_SubClean);
					this._buttonAdd_SubClean.Click += new EventHandler(ButtonAdd_SubClean_Click);
				}

				return this._buttonAdd_SubClean;
			}
		}
		void ButtonAdd_SubClean_Click(object sender, EventArgs e)
		{
			try
			{
				this.SubClean_Add();
			}
			catch (CustomApplicationException ex)
			{
				log.Error(ex);
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}
		private void SubClean_Add()
		{
			// 输入新的名称
			using (Form_AddMemo form = new Form_AddMemo())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					String newKey = form.AddMemoControl.Memo_Control.Text;

					// Duplicate keys are refused before anything is written, which keeps the entry
					// names in the list unique.
					if (GlobalConfigDLL.GeneralConfigTool_CleanParam_Exist(this.OperationConfigFileFullPath, CleanType, newKey))
					{
						String strMessage = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eExistCommand_P2);
						MessageBox.Show(this, strMessage, @"Tip");
						return;
					}

					GlobalConfigDLL.GeneralConfigTool_CleanParam_Add(this.OperationConfigFileFullPath, CleanType, newKey);

					// The reload selects the last row. With 2 entries before the add, count is 3
					// and row 2 is selected.
					int count = GlobalConfigDLL.GeneralConfigTool_CleanParam_Count(this.OperationConfigFileFullPath, CleanType);
					PwcConfigCleanType_Sub_ListView_Reload(count - 1);
				}
			}
		}
		/// <summary>
		/// 更新子Clean Type
		/// </summary>
		private void PwcConfigCleanType_Sub_ListView_Reload(int selectedIndex_CleanParam)
		{
			// Unlike Update_CleanSubType, this method leaves the SelectedIndexChanged handler
			// attached, so the selection change made below also refills the operation list through
			// that handler.
			this.PwcConfigCleanType_Sub_ListView.Items.Clear();

			int count = GlobalConfigDLL.GeneralConfigTool_CleanParam_Count(OperationConfigFileFullPath, CleanType);
			for (int i = 0; i < count; ++i)
			{
				String nameKey = GlobalConfigDLL.GeneralConfigTool_NameKey_Get(this.OperationConfigFileFullPath, this.CleanType, i);
				this.PwcConfigCleanType_Sub_ListView.Items.Add(nameKey);
			}

			if (this.PwcConfigCleanType_Sub_ListView.Items.Count > 0)
			{
				// The requested row is clamped into 0..Count-1: -1 becomes 0, and 5 with 3 rows
				// becomes 2.
				selectedIndex_CleanParam = Math.Max(0, selectedIndex_CleanParam);
				selectedIndex_CleanParam = Math.Min(selectedIndex_CleanParam, this.PwcConfigCleanType_Sub_ListView.Items.Count - 1);
				this.PwcConfigCleanType_Sub_ListView.Items[selectedIndex_CleanParam].Selected = true;
			}

			// Queues an operation-list refresh starting at row 0 for whichever entry is now
			// selected.
			Update_OperationList_UIThread(0);
		}

		private void PwcConfigCleanType_Sub_ListView_Refresh(String nameKey_Old, String nameKey_New)
		{
			// Only the first row whose text equals the old key is renamed. Add and Edit reject
			// existing keys, so at most one row is expected to match.
			foreach (ListViewItem i in this.PwcConfigCleanType_Sub_ListView.Items)
			{
				if (nameKey_Old == i.Text)
				{
					i.Text = nameKey_New;
					break;
				}
			}
		}

		/// <summary>
		/// CleanOperation_List
		/// </summary>
		public UserControl OperationList_Control
		{
			// Border layout: the caption label on top, the operation list view in the center and
			// the operation button column on the right.
			get
			{
				if (this._operationList_Control == null)
				{
					this._operationList_Control = new UserControl();

					BorderLayout borderLayout = new BorderLayout(this._operationList_Control);
					borderLayout.SetSpacing(4, 4);

					{
						BorderData borderData = new BorderData(this.CleanOperation_Label, BorderLayoutPosition.Top);
						borderData.Layout = borderLayout;
					}
					{
						BorderData borderData = new BorderData(this.CleanOperation_ListView, BorderLayoutPosition.Center);
						borderData.Layout = borderLayout;
					}
					{
						BorderData borderData = new BorderData(this.OperationButton_Control, BorderLayoutPosition.Right);
						borderData.Layout = borderLayout;
					}

					this._operationList_Control.Size = borderLayout.PreferredContainerSize;
				}

				return this._operationList_Control;
			}
		}

		public ListViewEx CleanOperation_ListView
		{
			get
			{
				if (this._cleanOpertation_ListView == null)
				{
					this._cleanOpertation_ListView = new ListViewEx();
					// Two detail columns are added below: the operation type name (100 wide) and
					// the operation's text (340 wide).
					this._cleanOpertation_ListView.Size = new Size(700, 300);
					this._cleanOpertation_ListView.Font = GlobalOption.Instance.Font;
					this._cleanOpertation_ListView.BackColor = SystemColors.Control;
					this._cleanOpertation_ListView.SelectedRowBackColor = Color.LightGreen;
					this._cleanOpertation_ListView.View = System.Windows.Forms.View.Details;
					this._cleanOpertation_ListView.Scrollable = true;
					this._cleanOpertation_ListView.MultiSelect = false;
					this._cleanOpertation_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type), 100);
					this._cleanOpertation_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Content), 340);
					this._cleanOpertation_ListView.DoubleClick += new EventHandler(_cleanOpertation_ListView_DoubleClick);

					// The field is assigned before this call, so Update_OperationList reading this
					// property gets the new list view instead of recursing. With no entry selected
					// yet, the list is simply left empty.
					this.Update_OperationList(0);
				}

				return this._cleanOpertation_ListView;
			}
		}
		void _cleanOpertation_ListView_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking an operation opens the same edit path as the Edit button, including
			// its exception handling.
			this._operationButton_Edit_Click(sender, e);
		}
		public UserControl OperationButton_Control
		{
			get
			{
				if (this._operationButton_Control == null)
				{
					// Add, Edit, Delete, Move Up, Move Down and Copy are centered vertically in
					// their cells. Execute is added last and aligned to the bottom, with its own
					// vertical flag set.
					this._operationButton_Control = new UserControl();
					GridLayout gridLayout = new GridLayout(this._operationButton_Control, 1);
					gridLayout.SetSpacing(4, 4);

					#region Buttons
					{
						GridData gridData = new GridData(this.OperationButton_Add, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_Edit, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_Delete, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_MoveUp, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_MoveDown, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_Copy, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
						gridData.Layout = gridLayout;
					}
					{
						GridData gridData = new GridData(this.OperationButton_Execute, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Bottom, false, true);
						gridData.Layout = gridLayout;
					}
					#endregion Buttons

					this._operationButton_Control.Size = gridLayout.PreferredContainerSize;
				}

				return this._operationButton_Control;
			}
		}

		/// <summary>
		/// 执行Operation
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
					this._operationButton_Execute.Click += new EventHandler(_operationButton_Execute_Click);
				}

				return this._operationButton_Execute;
			}
		}
		void _operationButton_Execute_Click(object sender, EventArgs e)
		{
			// A CustomApplicationException from the run is shown as a message without being
			// logged, unlike the Add, Copy and Edit handlers.
			try
			{
				this.Operation_Execute();
			}
			catch (CustomApplicationException ex)
			{
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}

		private int CleanParam_Index
		{
			// Index of the selected entry row, or -1 when the list is empty or nothing is
			// selected. MultiSelect is off, so at most one index is selected. Every
			// operation-level store call passes this value as the entry index.
			get
			{
				if (this.PwcConfigCleanType_Sub_ListView.Items.Count > 0 &&
					this.PwcConfigCleanType_Sub_ListView.SelectedIndices.Count > 0)
				{
					return this.PwcConfigCleanType_Sub_ListView.SelectedIndices[0];
				}

				return -1;
			}
		}

		private int CleanParam_Count
		{
			get
			{
				return this.PwcConfigCleanType_Sub_ListView.Items.Count;
			}
		}

		/// <summary>
		/// 操作个数
		/// </summary>
		private int Operation_Count
		{
			// Counts rows in the view, not in the store; the operation MoveDown handler uses this
			// count as its upper bound.
			get
			{
				return this.CleanOperation_ListView.Items.Count;
			}
		}
		/// <summary>
		/// 当前选中的Operation序号
		/// </summary>
		private int Operation_Index
		{
			// Index of the selected operation row, or -1 when there are no rows or none is
			// selected.
			get
			{
				if (this.CleanOperation_ListView.Items.Count > 0 &&
					this.CleanOperation_ListView.SelectedIndices.Count > 0)
				{
					return this.CleanOperation_ListView.SelectedIndices[0];
				}
				return -1;
			}
		}

		private void Operation_Execute()
		{
			int operationIndex = this.Operation_Index;
			if (operationIndex >= 0)
			{
				// Runs only when an operation row is selected, passing the config path, clean
				// type, entry index and operation index. The remaining arguments are fixed as
				// written, with 300 * 1000 evaluated to 300000 and cast to UInt32.
				PWCControllerDLL.SingleOperation_ByIndex_2(false, IntPtr.Zero, (UInt32)(300 * 1000), true, this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex);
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
					this._operationButton_Add.Click += new EventHandler(_operationButton_Add_Click);
				}

				return this._operationButton_Add;
			}
		}
		void _operationButton_Add_Click(object sender, EventArgs e)
		{
			try
			{
				// Adding an operation needs a selected entry; without one, the click does nothing.
				if (String.IsNullOrEmpty(this.SubClean_NameKey))
				{
					return;
				}

				this.Operation_Add();
			}
			catch (CustomApplicationException ex)
			{
				log.Error(ex);
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}
		private void Operation_Add()
		{
			// (EPWCOperationType)0 means no type was chosen, either because the dialog was
			// cancelled or because it returned 0; in both cases nothing is added.
			EPWCOperationType selectedOperationType = (EPWCOperationType)0;
			using (SelectGeneralOperationTypeForm form = new SelectGeneralOperationTypeForm(this.OperationConfigFileFullPath))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					selectedOperationType = form.SelectGeneralOperationTypeControl.PwcOperationType;
				}
			}
			if (selectedOperationType == (EPWCOperationType)0)
			{
				return;
			}

			// The parameter form opens for the chosen type and is shown without an owner, unlike
			// the type-selection dialog.
			using (PwcOperationForm form = new PwcOperationForm(selectedOperationType))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					PWCSubOperationParam o = form.PWCSubOperationParam;

					// The new operation is stored under the selected entry, and the refresh
					// selects the last row: with 4 operations before the add, count is 5 and row 4
					// is selected.
					GlobalConfigDLL.GeneralConfigTool_OperationParam_Add(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, o);
					int count = GlobalConfigDLL.GeneralConfigTool_OperationParam_Count(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index);
					this.Update_OperationList_UIThread(count - 1);
				}
			}
		}

		/// <summary>
		///  Move Up
		/// </summary>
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
		void _operationButton_MoveUp_Click(object sender, EventArgs e)
		{
			int operationIndex = this.Operation_Index;
			// Row 0 cannot move up, and -1 means nothing is selected. From row 3, the operation
			// moves and row 2 is reselected.
			if (operationIndex <= 0)
			{
				return;
			}

			GlobalConfigDLL.GeneralConfigTool_OperationParam_MoveUp(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex);
			this.Update_OperationList_UIThread(operationIndex - 1);
		}

		/// <summary>
		///  Copy
		/// </summary>
		public Button OperationButton_Copy
		{
			get
			{
				if (this._operationButton_Copy == null)
				{
					this._operationButton_Copy = new Button();
					this._operationButton_Copy.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._operationButton_Copy);
					this._operationButton_Copy.Click += new EventHandler(_operationButton_Copy_Click);
				}

				return this._operationButton_Copy;
			}
		}
		void _operationButton_Copy_Click(object sender, EventArgs e)
		{
			try
			{
				this.CleanParam_Copy();
			}
			catch (CustomApplicationException ex)
			{
				log.Error(ex);
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}
		private void CleanParam_Copy()
		{
			int operationIndex = this.Operation_Index;
			if (operationIndex < 0)
			{
				return;
			}

			int count = GlobalConfigDLL.GeneralConfigTool_OperationParam_Count(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index);

			PWCSubOperationParam o = null;
			// If the read fails, a CustomApplicationException is thrown; the Copy handler catches
			// it, logs it and shows the message.
			if (!GlobalConfigDLL.GeneralConfigTool_OperationParam_Get(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex, ref o))
			{
				throw new CustomApplicationException(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eExistCommand_P2));
			}

			// The fetched parameters are added as a new operation through the same call that Add
			// uses, and the refresh selects the last row.
			GlobalConfigDLL.GeneralConfigTool_OperationParam_Add(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, o);
			int count2 = GlobalConfigDLL.GeneralConfigTool_OperationParam_Count(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index);

			this.Update_OperationList_UIThread(count2 - 1);
		}

		/// <summary>
		/// Move Down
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
					this._operationButton_MoveDown.Click += new EventHandler(_operationButton_MoveDown_Click);
				}

				return this._operationButton_MoveDown;
			}
		}
		void _operationButton_MoveDown_Click(object sender, EventArgs e)
		{
			int operationIndex = this.Operation_Index;
			// Skips when nothing is selected or the last row is selected. With 4 rows, row 3 stops
			// because 3 >= 3, while row 2 moves and row 3 is reselected.
			if (operationIndex < 0 || operationIndex >= this.Operation_Count - 1)
			{
				return;
			}

			GlobalConfigDLL.GeneralConfigTool_OperationParam_MoveDown(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex);
			this.Update_OperationList_UIThread(operationIndex + 1);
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
					this._operationButton_Delete.Click += new EventHandler(_operationButton_Delete_Click);
				}

				return this._operationButton_Delete;
			}
		}
		void _operationButton_Delete_Click(object sender, EventArgs e)
		{
			int operationIndex = this.Operation_Index;
			if (operationIndex < 0)
			{
				return;
			}

			GlobalConfigDLL.GeneralConfigTool_OperationParam_Remove(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex);
			// The same index is reselected and clamped in Update_OperationList, so deleting row 3
			// of 4 selects row 2.
			this.Update_OperationList_UIThread(operationIndex);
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
					this._operationButton_Edit.Click += new EventHandler(_operationButton_Edit_Click);
				}

				return this._operationButton_Edit;
			}
		}
		void _operationButton_Edit_Click(object sender, EventArgs e)
		{
			try
			{
				this.Edit_OneOperation();
			}
			catch (CustomApplicationException ex)
			{
				log.Error(ex);
				MessageBox.Show(this, ex.Message, @"Tip");
			}
		}
		private void Edit_OneOperation()
		{
			int operationIndex = this.Operation_Index;
			if (operationIndex < 0)
			{
				return;
			}

			PWCSubOperationParam o = null;
			// A failed read throws, and nothing is edited in that case.
			if (!GlobalConfigDLL.GeneralConfigTool_OperationParam_Get(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex, ref o))
			{
				throw new CustomApplicationException(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eExistCommand_P2));
			}

			// The form is seeded with the stored parameters. On OK, its result replaces the
			// operation at the same index, and that row is reselected.
			using (PwcOperationForm form = new PwcOperationForm(o))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					o = form.PWCSubOperationParam;
					GlobalConfigDLL.GeneralConfigTool_OperationParam_Set(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, operationIndex, o);
					this.Update_OperationList_UIThread(operationIndex);
				}
			}
		}

		public Label CleanOperation_Label
		{
			get
			{
				if (this._cleanOperation_Label == null)
				{
					this._cleanOperation_Label = new Label();
					this._cleanOperation_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eCollection_P1);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._cleanOperation_Label);
				}

				return this._cleanOperation_Label;
			}
		}

		public ListViewEx PwcConfigCleanType_Sub_ListView
		{
			get
			{
				if (this._pwcConfigCleanType_Sub_ListView == null)
				{
					this._pwcConfigCleanType_Sub_ListView = new ListViewEx();
					// A single detail column lists the entry name keys.
					this._pwcConfigCleanType_Sub_ListView.Size = new Size(70, 200);
					this._pwcConfigCleanType_Sub_ListView.Font = GlobalOption.Instance.Font;
					this._pwcConfigCleanType_Sub_ListView.BackColor = SystemColors.Control;
					this._pwcConfigCleanType_Sub_ListView.SelectedRowBackColor = Color.LightGreen;
					this._pwcConfigCleanType_Sub_ListView.View = System.Windows.Forms.View.Details;
					this._pwcConfigCleanType_Sub_ListView.Scrollable = true;
					this._pwcConfigCleanType_Sub_ListView.MultiSelect = false;
					this._pwcConfigCleanType_Sub_ListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type), 100);
					this._pwcConfigCleanType_Sub_ListView.DoubleClick += new EventHandler(_pwcConfigCleanType_Sub_ListView_DoubleClick);
					// The field is already assigned, so Update_CleanSubType reading this property
					// returns this list view rather than recursing.
					this.Update_CleanSubType(this.CleanType);
				}

				return this._pwcConfigCleanType_Sub_ListView;
			}
		}
		void _pwcConfigCleanType_Sub_ListView_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking an entry opens the rename dialog directly, the same as Edit but
			// without the Edit button's try/catch.
			this.SubClean_Edit();
		}

		private void Update_CleanSubType(EPWCConfigCleanType type)
		{
			// The handler is detached while the items are cleared and refilled, so no operation
			// refresh runs for each change. Removing it before adding it back keeps exactly one
			// subscription.
			this.PwcConfigCleanType_Sub_ListView.SelectedIndexChanged -= new EventHandler(PwcConfigCleanType_Sub_ListView_SelectedIndexChanged);
			this.PwcConfigCleanType_Sub_ListView.Items.Clear();

			int count = GlobalConfigDLL.GeneralConfigTool_CleanParam_Count(OperationConfigFileFullPath, type);
			for (int i = 0; i < count; ++i)
			{
				String nameKey = GlobalConfigDLL.GeneralConfigTool_NameKey_Get(this.OperationConfigFileFullPath, type, i);
				this.PwcConfigCleanType_Sub_ListView.Items.Add(nameKey);
			}

			this.PwcConfigCleanType_Sub_ListView.SelectedIndexChanged += new EventHandler(PwcConfigCleanType_Sub_ListView_SelectedIndexChanged);

			// Nothing is selected after the refill, so this queued refresh finds no entry key and
			// leaves the operation list empty.
			Update_OperationList_UIThread(0);
		}
		private void Update_OperationList_UIThread(int previousSelectedIndex)
		{
			// Update_OperationList is wrapped in a MethodInvoker and passed, together with this
			// control, to StaticHelper.BeginInvoke_Custom instead of being called directly. Every
			// store-changing handler refreshes the list through this method.
			MethodInvoker mi = delegate()
			{
				this.Update_OperationList(previousSelectedIndex);
			};
			StaticHelper.BeginInvoke_Custom(this, mi);
		}
		private void Update_OperationList(int previousSelectedIndex)
		{
			this.CleanOperation_ListView.Items.Clear();

			// With no selected entry there is nothing to show, so the view is left empty.
			if (String.IsNullOrEmpty(this.SubClean_NameKey))
			{
				return;
			}

			int count = GlobalConfigDLL.GeneralConfigTool_OperationParam_Count(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index);
			for (int i = 0; i < count; ++i)
			{
				PWCSubOperationParam o = null;
				GlobalConfigDLL.GeneralConfigTool_OperationParam_Get(this.OperationConfigFileFullPath, CleanType, this.CleanParam_Index, i, ref o);

				// Each row shows the type name from StaticHelper_Pcs.Enum2String_PWCOperationType
				// followed by the parameters' ToString text.
				ListViewItem viewItem = new ListViewItem(new List<string>()
				{
					StaticHelper_Pcs.Enum2String_PWCOperationType(o.Type),
					o.ToString(),
				}.ToArray());
				this.CleanOperation_ListView.Items.Add(viewItem);
			}

			if (this.CleanOperation_ListView.Items.Count > 0)
			{
				// Clamps the requested row into 0..count-1, where count equals the number of rows
				// just added: -1 becomes 0, and 4 with 3 rows becomes 2.
				previousSelectedIndex = Math.Max(previousSelectedIndex, 0);// 可能无效
				previousSelectedIndex = Math.Min(previousSelectedIndex, count - 1);// 可能无效

				this.CleanOperation_ListView.Items[previousSelectedIndex].Selected = true;
				this.CleanOperation_ListView.Items[previousSelectedIndex].EnsureVisible();
			}
		}

		void PwcConfigCleanType_Sub_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing another entry rebuilds its operation list and selects the first operation.
			this.Update_OperationList(0);
		}

		public Label PwcConfigCleanType_Sub_Label
		{
			get
			{
				if (this._pwcConfigCleanType_Sub_Label == null)
				{
					this._pwcConfigCleanType_Sub_Label = new Label();
					this._pwcConfigCleanType_Sub_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eSetType_P2);
					GlobalOption.Instance.SetFont_AdjustControlSize(this._pwcConfigCleanType_Sub_Label);
				}

				return this._pwcConfigCleanType_Sub_Label;
			}
		}

		/// <summary>
		/// This is fixed to Manual, so every config call on this panel reads and writes only this
		/// clean type.
		/// </summary>
		private EPWCConfigCleanType CleanType
		{
			get
			{
				return EPWCConfigCleanType.Manual;
			}
		}
		private String SubClean_NameKey
		{
			get
			{
				// Text of the selected entry row, or null when none is selected. The operation
				// code treats null or empty as "no entry selected".
				String nameKey = null;
				if (this.PwcConfigCleanType_Sub_ListView.SelectedItems.Count > 0)
				{
					nameKey = this.PwcConfigCleanType_Sub_ListView.SelectedItems[0].Text;
				}

				return nameKey;
			}
		}
		#endregion 界面组件

		#region 字段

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
		/// <summary>
		/// Config file path passed to every GlobalConfigDLL call and to the PWCControllerDLL run.
		/// </summary>
		private String _operationConfigFileFullPath;
		private System.ComponentModel.IContainer components;
		#endregion 字段

		#region 属性
		public String OperationConfigFileFullPath
		{
			get
			{
				return this._operationConfigFileFullPath;
			}
			// Assigning a new path does not rebuild either list; it takes effect on the next store
			// call.
			set
			{
				this._operationConfigFileFullPath = value;
			}
		}
		#endregion 属性

		#region 构造函数
		/// <summary>
		/// The path is assigned before Initialize because building the layout creates the list
		/// views, and the entry list reads the config file as it is created.
		/// </summary>
		public GeneralOperationConfigToolControl(String operationConfigFileFullPath)
		{
			this.InitializeComponent();

			this.OperationConfigFileFullPath = operationConfigFileFullPath;
			this.Initialize();
		}
		#endregion 构造函数

		#region 界面初始化
		/// <summary>
		/// 界面组件的初始化 -
		/// </summary>
		private void Initialize()
		{
			this.Font = GlobalOption.Instance.Font;

			this.Initialize_Layout();
		}

		/// <summary>
		/// 初始化存放Layout布局
		/// </summary>
		private void Initialize_Layout()
		{
			// Both panels are added to fill and take spare space, the entry panel first and the
			// operation panel after it. Reading these two properties is what creates every child
			// control.
			GridLayout gridLayout = new GridLayout(this, 2, false);
			gridLayout.SetSpacing(4, 4);
			gridLayout.SetMargins(8, 8, 8, 8);

			{
				GridData gridData = new GridData(this.PwcConfigCleanType_Sub_List_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true, 2, 1);
				gridData.Layout = gridLayout;
			}

			{
				GridData gridData = new GridData(this.OperationList_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true, 2, 1);
				gridData.Layout = gridLayout;
			}

			this.Size = gridLayout.PreferredContainerSize;
		}
		#endregion 界面初始化

		protected override void Dispose(bool disposing)
		{
			// Disposes the component container created in InitializeComponent before the base
			// control is disposed.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the component container that Dispose releases and sets font-based auto scaling.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
