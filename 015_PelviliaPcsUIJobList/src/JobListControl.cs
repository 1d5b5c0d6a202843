/*
 * Shows the print jobs held by the shared JobElementListManager as rows of a details list view,
 * one row per job, with each row's Tag pointing to its PrintJobElement. The control subscribes to
 * the manager's add and remove events when it is built and unsubscribes when it is disposed, so
 * rows are created and deleted only in answer to those events. Each add, remove or refresh is
 * wrapped in a MethodInvoker and queued through StaticHelper.BeginInvoke_Custom. Per-job
 * Event_NeedRefresh handlers rewrite a row's text in place. Row selection is written back to the
 * manager's SelectedJobElement, and double clicks are passed on as Event_DoubleClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomListView;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.JobList
{
    public partial class JobListControl : UserControl
    {
        #region 私有变量
        /// <summary>
        /// Backing field for JobListView; it stays null until the property getter first builds the
        /// view.
        /// </summary>
        private ListViewEx _jobListView;
        #endregion

        public JobListControl()
        {
            InitializeComponent();
            // Runs after the designer setup; Initialize_Layout, called at its end, is the first
            // access to JobListView and so builds the list view and its columns.
            Initialize();
        }

        private void Initialize()
        {
            // Uses the shared application font; the list view takes the same font when it is
            // built.
            this.Font = GlobalOption.Instance.Font;
            this.BackColor = Color.Transparent;

            this.Load += JobListControl_Load;
            this.Disposed += JobListControl_Disposed;

            // The manager is a singleton, so these subscriptions keep a reference to this control
            // until the Disposed handler removes them.
            JobElementListManager.Instance.Event_RemoveElement += Instance_Event_RemoveElement;
            JobElementListManager.Instance.Event_AddElement += Instance_Event_AddElement;

            Initialize_Layout();
        }

        #region 生命周期相关
        /// <summary>
        /// Detaches from the singleton's events so the manager no longer calls into a disposed
        /// control.
        /// </summary>
        private void JobListControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= JobListControl_Load;
            this.Disposed -= JobListControl_Disposed;

            JobElementListManager.Instance.Event_RemoveElement -= Instance_Event_RemoveElement;
            JobElementListManager.Instance.Event_AddElement -= Instance_Event_AddElement;

        }

        private void JobListControl_Load(object sender, EventArgs e)
        {
            // The config load happens on Load rather than in the constructor, so the control
            // already exists when add events raised during loading queue their row inserts onto
            // it.
            JobElementListManager.Instance.LoadAllElement_FromConfigFile();
        }
        #endregion

        #region 绑定需要使用的 JobElementListManager 中的事件
        private void Instance_Event_RemoveElement(object sender, PrintJobElementArgs e)
        {
            // The refresh handler is unhooked before the row goes, so later changes to a removed
            // job no longer reach this list.
            PrintJobElement element = e.PrintJobElement;
            element.Event_NeedRefresh -= element_Event_NeedRefresh;
            RemoveJobElementFromListView_UIThread(element);
        }

        private void Instance_Event_AddElement(object sender, PrintJobElementArgs e)
        {
            PrintJobElement element = e.PrintJobElement;
            // The refresh handler is hooked first, so any change to the job after this point
            // rewrites its row once the queued insert has run.
            element.Event_NeedRefresh += element_Event_NeedRefresh;
            AddJobElement2ListView_UIThread(element);
        }
        #endregion

        private void Initialize_Layout()
        {
            // The list view fills the whole control.
            this.JobListView.Dock = DockStyle.Fill;
            this.Controls.Add(this.JobListView);
        }

        #region 当前选择的任务改变后执行的动作

        private void _jobListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With MultiSelect off, WinForms can raise this once for the deselection and again for
            // the new selection, so the manager may briefly receive null before the new job.
            Call_SelectedItemChanged();
        }
        private void Call_SelectedItemChanged()
        {
            PrintJobElement curSelectedPrintJobElement = GetCurSelected_PrintJobElement();
            JobElementListManager.Instance.SelectedJobElement = curSelectedPrintJobElement;
        }

        /// <summary>
        /// Returns the Tag of the first selected row that holds a PrintJobElement, or null when
        /// nothing is selected; MultiSelect is off, so at most one row qualifies.
        /// </summary>
        private PrintJobElement GetCurSelected_PrintJobElement()
        {
            PrintJobElement selected = null;
            foreach (ListViewItem item in this.JobListView.SelectedItems)
            {
                selected = item.Tag as PrintJobElement;
                if (selected != null)
                {
                    break;
                }
            }
            return selected;
        }
        #endregion

        #region 初始化 JobListView 的子项

        /// <summary>
        /// 任务尺寸
        /// </summary>
        /// <returns></returns>
        private string JobInfo_Size(PrintJobElement element)
        {
            string result = string.Empty;
            float width = 0;
            float height = 0;
            SRegionConfig pgi = element.RegionConfig;
            // When the job's region config is enabled, the region's size replaces the job's full
            // size. Both are stored in millimetres, converted to the current length unit and
            // printed with two decimals, e.g. a width of 8.5 and a height of 11 in the current
            // unit give "8.50 x 11.00".
            if (pgi.enable)
            {
                width = LengthUnitHelper.Millimeter_2_CurrentUnitValue(pgi.width_mm);
                height = LengthUnitHelper.Millimeter_2_CurrentUnitValue(pgi.height_mm);
            }
            else
            {
                width = LengthUnitHelper.Millimeter_2_CurrentUnitValue(element.JobInfo_Width_mm);
                height = LengthUnitHelper.Millimeter_2_CurrentUnitValue(element.JobInfo_Height_mm);
            }
            result += width.ToString("0.00") + " x " + height.ToString("0.00");
            return result;
        }

        /// <summary>
        /// Builds the list view on first access and returns the same instance afterwards; the event
        /// hookups sit inside the null check, so they are made only once. The twelve columns added
        /// here must stay in the same order as the twelve strings from GetSubItemStringArray,
        /// because rows are filled by position.
        /// </summary>
        public ListViewEx JobListView
        {
            get
            {
                if (_jobListView == null)
                {
                    _jobListView = new ListViewEx();
                    _jobListView.Font = GlobalOption.Instance.Font;
                    _jobListView.SelectedRowBackColor = Color.LightGreen;
                    _jobListView.BackColor = SystemColors.Control;

                    _jobListView.View = View.Details;
                    _jobListView.Scrollable = true;
                    _jobListView.FullRowSelect = true;
                    // Single selection keeps GetCurSelected_PrintJobElement down to at most one
                    // candidate row.
                    _jobListView.MultiSelect = false;
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LoaclStringId_JobTitle), 300);
                    // The length-unit abbreviation in this header is read once, when the view is
                    // built.
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LoaclStringId_JobSize) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")", 140);
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(dpi)", 140);
                    _jobListView.Columns.Add("Pass", 80);
                    // One list is reused for each compound header: it is cleared, filled with the
                    // localized parts, and joined by LanguageResource.StringConnect.
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LoaclStringId_JobPrintTimes));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy));
                    _jobListView.Columns.Add(LanguageResource.StringConnect(strList), 100);

                    strList.Clear();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalStringId_FactorC));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy));
                    _jobListView.Columns.Add(LanguageResource.StringConnect(strList) + "(X)", 80);
                    strList.Clear();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalStringId_FactorC));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy));
                    _jobListView.Columns.Add(LanguageResource.StringConnect(strList) + "(Y)", 80);

                    strList.Clear();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LoaclStringId_ContentsPart));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LoaclStringId_JobPrintTimes));
                    // This column is filled with "Y" or "N" from the region config's enable flag
                    // (eighth string in GetSubItemStringArray).
                    _jobListView.Columns.Add(LanguageResource.StringConnect(strList), 80);
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Status), 80);
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bit_Depth), 80);
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File_Path), 400);
                    _jobListView.Columns.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalStringId_IsPrint), 80);

                    _jobListView.SelectedIndexChanged += _jobListView_SelectedIndexChanged;
                    _jobListView.DoubleClick += _jobListView_DoubleClick;
                }
                return _jobListView;
            }
        }

        /// <summary>
        /// Raised for a double click anywhere on the list; the sender is this control and the
        /// arguments are empty, so no row is passed along.
        /// </summary>
        public event EventHandler Event_DoubleClick;
        private void Invoke_Event_DoubleClick()
        {
            if (Event_DoubleClick != null)
            {
                Event_DoubleClick(this, EventArgs.Empty);
            }
        }
        private void _jobListView_DoubleClick(object sender, EventArgs e)
        {
            Invoke_Event_DoubleClick();
        }

        #endregion

        #region 从 JobListView 控件中添加或者删除任务列表项

        /// <summary>
        /// 某任务从列表中删除了
        /// </summary>
        /// <param name="element"></param>
        private void RemoveJobElementFromListView_UIThread(PrintJobElement element)
        {
            // The lambda captures the element, and the removal is queued through
            // BeginInvoke_Custom with this control as the target.
            MethodInvoker doer = new MethodInvoker(
                () =>
                {
                    RemoveJobElementFromListView(element);
                }
            );
            StaticHelper.BeginInvoke_Custom(this, doer);
        }

        /// <summary>
        /// Finds the first row whose Tag compares equal to the element with ==; if no row matches,
        /// nothing is removed.
        /// </summary>
        private void RemoveJobElementFromListView(PrintJobElement element)
        {
            ListViewItem targetItem = null;
            foreach (ListViewItem item in this.JobListView.Items)
            {
                if ((item.Tag as PrintJobElement) == element)
                {
                    targetItem = item;
                    break;
                }
            }
            if (targetItem != null)
            {
                this.JobListView.RemoveItem(targetItem);
            }
        }

        /// <summary>
        /// 有新任务添加到任务列表后执行的动作
        /// </summary>
        /// <param name="element"></param>
        private void AddJobElement2ListView_UIThread(PrintJobElement element)
        {
            // New rows are always added unselected, so adding a job never changes the manager's
            // selected job.
            MethodInvoker doer = new MethodInvoker(
                () =>
                {
                    AddJobElement2ListView(element, false);
                }
            );
            StaticHelper.BeginInvoke_Custom(this, doer);
        }

        private void AddJobElement2ListView(PrintJobElement element, bool selected)
        {
            // A null element is ignored, so no row without a job is ever created.
            if (element == null)
            {
                return;
            }
            ListViewItem item = new ListViewItem(GetSubItemStringArray(element));
            item.Selected = selected;
            // The Tag is how removal, refresh and selection later find the job behind a row.
            item.Tag = element;
            this.JobListView.Items.Add(item);
        }

        private string JobInfo_Resolution(PrintJobElement element)
        {
            string result = string.Empty;
            // For example, XResolution 720 and YResolution 1440 give "720 x 1440".
            result += element.XResolution + " x " + element.YResolution;
            return result;
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="element"></param>
        private void RefreshListViewItem_UIThread(PrintJobElement element)
        {
            // Same queuing as add and remove; the captured element decides which row is rewritten.
            MethodInvoker doer = new MethodInvoker(
                () =>
                {
                    RefreshListViewItem(element);
                }
            );
            StaticHelper.BeginInvoke_Custom(this, doer);
        }

        private void RefreshListViewItem(PrintJobElement element)
        {
            ListViewItem target = null;
            // The scan does not stop at a match, so if several rows held the same job the last one
            // would be refreshed; with no match, target stays null and the call below does
            // nothing.
            foreach (ListViewItem item in this.JobListView.Items)
            {
                if (element == (item.Tag as PrintJobElement))
                {
                    target = item;
                }
            }
            RefreshListViewItem(target);
        }


        /// <summary>
        /// Rewrites the existing sub-items instead of replacing the row, so the row keeps its
        /// position and selection; the row was built from the same string array, so it has one
        /// sub-item for each entry.
        /// </summary>
        private void RefreshListViewItem(ListViewItem item)
        {
            if (item == null)
            {
                return;
            }
            PrintJobElement element = item.Tag as PrintJobElement;
            string[] contents = GetSubItemStringArray(element);
            for (int i = 0; i < contents.Length; i++)
            {
                item.SubItems[i].Text = contents[i];
            }
        }

        /// <summary>
        /// The order of these strings must match the column order set in JobListView.
        /// </summary>
        private string[] GetSubItemStringArray(PrintJobElement element)
        {
            SCopyConfig cgi = element.CopyConfig;
            SRegionConfig pgi = element.RegionConfig;
            return new string[] { element.Title, 
                        JobInfo_Size(element),                                                  //尺寸
                        JobInfo_Resolution(element),                                            //分辨率
                        element.PassNum.ToString(),
                        element.PrintTimes.ToString(),
                        cgi.xCopyCount.ToString(),
                        cgi.yCopyCount.ToString(),
                        pgi.enable ? "Y" : "N",
                        element.Status ,
                        element.BitsPerPixel.ToString(),
                        element.FileFullPath,
                        element.IsPrinted ?"Y":"N",
                        };
        }

        /// <summary>
        /// 某元素的信息变化后执行此回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void element_Event_NeedRefresh(object sender, EventArgs e)
        {
            // The sender is the job that changed; its row refresh is queued like the other row
            // updates.
            PrintJobElement element = sender as PrintJobElement;
            RefreshListViewItem_UIThread(element);
        }
        #endregion

    }
}
