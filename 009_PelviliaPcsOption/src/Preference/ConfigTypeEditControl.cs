/*
 * Edits the list of configuration type names held by GlobalConfigDLL. A list box of the supported
 * names fills the centre, and a column of Add, Delete, Move Up and Move Down buttons sits on the
 * right. Each button acts on the DLL directly, passing the selected entry's name, and then
 * rebuilds the list box from the DLL; the list box is never edited in place. Operation_Index
 * guards the delete and move actions against an empty list or a missing selection. Broken rules,
 * such as adding a name that already exists or deleting the current type, are raised as
 * CustomApplicationException and shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Common.Tools;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
namespace Pelvilia.Pcs.Option.Preference
{
    public class ConfigTypeEditControl: UserControl
    {
        #region 界面层
        private ILog _log;
        private ListBox _configTypeNameList_Control;
        private UserControl _button_Control;
        private Button _operationButton_MoveUp;
        private Button _operationButton_MoveDown;
        private Button _operationButton_Delete;
        private Button _button_Edit;
        private Button _button_Add;

        #endregion
        private System.ComponentModel.IContainer components;

        #region 类

        public ConfigTypeEditControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The logger is created on first use. Its name is the full name of the type that declares
        /// this getter, found by reflection, so it stays ConfigTypeEditControl even in a subclass.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string strClassFULLName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log =LogManager.GetLogger(strClassFULLName); 
                }
                return _log;
            }
        }
        #endregion

        #region 组件层
        private void Initialize()
        {
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // The Center region takes the list box and the Right region takes the button column.
            // Reading the two properties creates them, and the list box fills from the DLL at that
            // moment.
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(4, 4);
            layout.SetMargins(4, 4, 4, 4);
            new BorderData(ConfigTypeNameList_Control, BorderLayoutPosition.Center).Layout = layout;
            new BorderData(this.Button_Control,BorderLayoutPosition.Right).Layout = layout;
            this.Size = layout.PreferredContainerSize;
        }
        //1	configTypeNameList_Control	ListBox	 			True		
        public ListBox ConfigTypeNameList_Control
        {
            get
            {
                if (_configTypeNameList_Control == null)
                {
                    _configTypeNameList_Control = new ListBox();
                    // Gives the list box its starting size before the layout measures it for the
                    // centre region.
                    _configTypeNameList_Control.Size = new Size(400, 300);
                    Reload_ConfigTypeNameList_2_UI(_configTypeNameList_Control);
                }
                return _configTypeNameList_Control;
            }
        }
        /// <summary>
        /// Clears the list and refills it from GlobalConfigDLL in index order. Clear also drops the
        /// current selection, so after any action that reloads, no entry stays selected.
        /// </summary>
        private void Reload_ConfigTypeNameList_2_UI(ListBox configTypeNameList_Control)
        {
            configTypeNameList_Control.Items.Clear();
            int nCount = GlobalConfigDLL.ConfigType_Support_Count_Get();
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                string item_Text = GlobalConfigDLL.ConfigType_Support_Name_Get(nIndex);
                configTypeNameList_Control.Items.Add(item_Text);
            }
        }

        public UserControl Button_Control
        {
            get
            {
                if (_button_Control == null)
                {
                    _button_Control = new UserControl();

                    // A single column stacks the buttons from top to bottom in the order they are
                    // added: Add, Delete, Move Up, Move Down.
                    GridLayout layout = new GridLayout(_button_Control,1);
                    layout.SetSpacing(4, 4);
                    new GridData(Button_Add, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(this.OperationButton_Delete, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;

                    new GridData(this.OperationButton_MoveUp, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(OperationButton_MoveDown, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    _button_Control.Size = layout.PreferredContainerSize;
                }
                return _button_Control;
            }
        }

        //4	operationButton_MoveUp	Button	Move Up	0,3	box.bnt.60x24	True	上移  
       public Button OperationButton_MoveUp
       {
           get
           {
               if (_operationButton_MoveUp == null)
               {
                   _operationButton_MoveUp = new System.Windows.Forms.Button();
                   //上移
                   _operationButton_MoveUp.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up);
                   GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_MoveUp);
                   _operationButton_MoveUp.Click += new EventHandler(_operationButton_MoveUp_Click);
               }
               return _operationButton_MoveUp;
           }
       }

        private void _operationButton_MoveUp_Click(object sender, EventArgs e)
        {
            // Index 0 has nothing above it, and -1 means there is no selection, so in either case
            // the method returns without calling the DLL.
            if (Operation_Index <= 0)
            {
                return;
            }
            // The DLL receives the selected name, not its index, and does the reordering itself.
            // The reload then shows the new order.
            GlobalConfigDLL.ConfigType_Support_Name_MoveUp(ConfigTypeNameList_Control.SelectedItem as string);
            Reload_ConfigTypeNameList_2_UI(ConfigTypeNameList_Control);
        }


        //5	operationButton_MoveDown	Button	Move Down	0,4	box.bnt.60x24	True	下移
        public Button OperationButton_MoveDown
        {
            get
            {
                if (_operationButton_MoveDown == null)
                {
                    _operationButton_MoveDown = new System.Windows.Forms.Button();
                    //下移
                    _operationButton_MoveDown.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_MoveDown);
                    _operationButton_MoveDown.Click += new EventHandler(_operationButton_MoveDown_Click);
                }
                return _operationButton_MoveDown;
            }
        }

        private void _operationButton_MoveDown_Click(object sender, EventArgs e)
        {
            // Example with three items: Count - 1 is 2, so selecting the last item (index 2) or
            // nothing (-1) returns; indices 0 and 1 can move down.
            if (Operation_Index >= ConfigTypeNameList_Control.Items.Count - 1 || Operation_Index < 0)
            {
                return;
            }
            GlobalConfigDLL.ConfigType_Support_Name_MoveDown(ConfigTypeNameList_Control.SelectedItem as string);
            Reload_ConfigTypeNameList_2_UI(ConfigTypeNameList_Control);
        }


        //6	operationButton_Delete	Button	Delete	0,5	box.bnt.60x24	True	删除
        public Button OperationButton_Delete
        {
            get
            {
                if (_operationButton_Delete == null)
                {
                    _operationButton_Delete = new System.Windows.Forms.Button();
                    //删除
                    _operationButton_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_operationButton_Delete);
                    _operationButton_Delete.Click += new EventHandler(_operationButton_Delete_Click);
                }
                return _operationButton_Delete;
            }
        }

        private void _operationButton_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                 // Delete_SelectedItem throws before anything changes when the entry is the
                 // current type. The reload is then skipped and only the message box appears.
                 Delete_SelectedItem();
                 Reload_ConfigTypeNameList_2_UI(ConfigTypeNameList_Control);
            }
            catch (CustomApplicationException customApplicationException)
            {
                MessageBox.Show(this, customApplicationException.Message, "Tip");
            }
        }
        private void Delete_SelectedItem()
        {
            // With no selection this returns quietly, and the caller still reloads the unchanged
            // list.
            if (Operation_Index < 0)
            {
                return;
            }
            string waitedDeleteItem = ConfigTypeNameList_Control.SelectedItem as string;
            string currentConfigType = GlobalConfigDLL.ConfigType_Current_Name_Get();
            // The type currently in use cannot be removed. The message is joined from the
            // localized Delete and Default strings.
            if (waitedDeleteItem == currentConfigType)
            {
                throw new CustomApplicationException(LanguageResource.StringConnect(new List<string>(2)
                { 
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Default)
                }));
            }
            // Removal is by name; the caller reloads the list afterwards to show the result.
            GlobalConfigDLL.ConfigType_Support_Name_Remove(waitedDeleteItem);

        }

        //9	button_Edit	Button	Edit	0,7	box.bnt.60x24	True	编辑 
        public Button Button_Edit
        {
            get
            {
                if (_button_Edit == null)
                {
                    _button_Edit = new System.Windows.Forms.Button();
                    _button_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Content);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Edit);
                    _button_Edit.Click += new System.EventHandler(this._button_Edit_Click);
                }
                return _button_Edit;
            }
        }

        private void _button_Edit_Click(object sender, EventArgs e)
        {
            Edit_OneParam();
        }

        private void Edit_OneParam()
        {
            if (Operation_Index < 0)
            {
                return;
            }
        }

        /// <summary>
        /// 操作失败，返回-1
        /// </summary>
        private int Operation_Index
        {
            get
            {
                // SelectedIndices[0] is the first selected position; with the list box's default
                // single selection, it is the selected entry. Example: with four items and the
                // third selected the result is 2, while an empty list or no selection gives -1.
                if (ConfigTypeNameList_Control.Items.Count > 0 
                    && ConfigTypeNameList_Control.SelectedIndices.Count>0)
                {
                    return ConfigTypeNameList_Control.SelectedIndices[0];
                }
                else
                {
                    return -1;
                }
            }
        }
        //8	button_Add	Button	Add	0,6	box.bnt.60x24	True	添加 
        public Button Button_Add
        {
            get
            {
                if (_button_Add == null)
                {
                    _button_Add = new System.Windows.Forms.Button();
                    _button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Add);
                    _button_Add.Click += new EventHandler(_button_Add_Click);
                }
                return _button_Add;
            }
        }
        private void _button_Add_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog even when the duplicate check throws, before
                // the catch shows the message. Cancelling the dialog changes nothing.
                using (Form_AddMemo memoForm = new Form_AddMemo())
                {
                    if (memoForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new name is the dialog's memo text, passed unchanged to both the
                        // existence check and the add.
                        string newItem = memoForm.AddMemoControl.Memo_Control.Text;

                        // An existing name is refused, and the throw skips both the add and the
                        // reload.
                        if (GlobalConfigDLL.ConfigType_Support_Name_Exist(newItem))
                        {
                            //不能添加已经存在的配置类型
                            throw new CustomApplicationException(LanguageResource.StringConnect(new List<string>(3)
                                { 
                                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ConfigType),
                                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type),
                                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Already)
                                }));
                        }
                        GlobalConfigDLL.ConfigType_Support_Name_Add(newItem);
                        Reload_ConfigTypeNameList_2_UI(ConfigTypeNameList_Control);
                    }
                }

            }
            catch (CustomApplicationException customApplicationException)
            {
                MessageBox.Show(this, customApplicationException.Message, "Tip");
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then leaves the rest of disposal to UserControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto-scaling. The
        /// constructor runs this before Initialize builds the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
