/*
 * Runs the job list view and its right-click menu through one shared manager reached by Instance.
 * Reading JobListControl builds the control on first use and attaches the menu from
 * ContextMenuManager, which creates the menu and hooks each item's Click handler. It also
 * subscribes to the menu's Opening event and the list's double-click. Each time the menu opens,
 * the Can_ checks read the selected job from JobElementListManager, the printer status and the
 * print queue thread status, then enable or disable the items. The click handlers act on the
 * selected job through PrintQueueManager or JobElementListManager without repeating those checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
//
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;
using Pelvilia.Pcs.UI.JobList;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.UI.Config;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;
using System.Reflection;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType;
namespace Pelvilia.Pcs.UI.Main.Tools
{
    public class JobListControlManager
    {
        #region 字段
        static ILog _log = null;
        static JobListControlManager _instance = null;
        #endregion 字段

        #region 属性
        /// <summary>
        /// Built on first read. The method running here is this getter, so DeclaringType is this
        /// class and the logger is named after its full type name.
        /// </summary>
        static ILog log
        {
            get
            {
                if (_log == null)
                {
                    string threadName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(threadName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Creates the shared manager on first read and returns that same object afterwards. The
        /// control and menu wiring happen later, when JobListControl is first read.
        /// </summary>
        static public JobListControlManager Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new JobListControlManager();
                }
                return _instance;
            }
        }      
        JobListControl _jobListControl = null;
        /// <summary>
        /// Creation runs once. This getter also reads ContextMenuManager, so the menu and its Click
        /// wiring exist before the list can show it. The Opening handler refreshes the items every
        /// time the menu is about to appear, so their enabled states follow the current selection
        /// and printer state, not the state when the control was built.
        /// </summary>
        public JobListControl JobListControl
        {
            get
            {
                if (null == _jobListControl)
                {
                    _jobListControl = new JobListControl();
                    _jobListControl.ContextMenuStrip = ContextMenuManager.ContextMenuStrip;
                    ContextMenuManager.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
                    _jobListControl.Event_DoubleClick += _jobListControl_Event_DoubleClick;
                }
                return _jobListControl;
            }
        }

        /// <summary>
        /// 当前任务是否可以删除
        /// </summary>
        private bool Can_RemoveCurrentJob()
        {
            // Only a selected job whose JobPrintingType is Idle can be removed. No selection
            // gives false.
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            if (null == job || JobPrintingType.Idle != job.JobPrintingType )
                return false;
            return true;
        }

        /// <summary>
        /// 全部任务是否可以删除
        /// </summary>
        private bool Can_RemoveAllJob()
        {
            // The checks run in order. While printing, nothing can be removed. A selected job that
            // is not Idle also blocks removal, but having no selection is allowed. An empty
            // list gives false.
            if (PrinterStatusDLL.PrinterStatus_IsPrinting())
            {
                return false;
            }
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            if (null != job && JobPrintingType.Idle != job.JobPrintingType)
            {
                return false;
            }
            if (JobElementListManager.Instance.GetAllJobElementCount() <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 是否可以打印
        /// </summary>
        private bool Can_PrintCurrentJob()
        {
            // Printing needs a selected Idle job, a printer status of Printing or Ready, and a
            // print queue thread that is not running (Start).
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            if (null == job || JobPrintingType.Idle != job.JobPrintingType)
            {
                return false;
            }
            EPrinterStatus ps = PrinterStatusDLL.PrinterStatus_Get();
            // Example: Ready passes this check, while Offline, or any status other than Printing
            // and Ready, leaves the print item disabled.
            if ((EPrinterStatus.Printing != ps) &&
                (EPrinterStatus.Ready != ps))
            {
                return false;
            }
            if (CustomThreadStatus.Start == PrintQueueManager.Instance.PrintQueueThreadStatus)
            {//已经在打印了
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否可以取消当前正在打印的任务
        /// </summary>
        private bool Can_CancelCurrentJob()
        {
            // Cancelling needs a selected job that is not Idle, and the print queue thread
            // status must be exactly Start, the running state in which a stop can be asked.
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            if (null == job || JobPrintingType.Idle == job.JobPrintingType)
            {
                return false;
            }

            if (CustomThreadStatus.Start != PrintQueueManager.Instance.PrintQueueThreadStatus)
            {
                return false;
            }
            return true;
        }

        #region ContextMenuManager

        /// <summary>
        /// Runs before the menu is shown. Each item gets its own check. Property needs only a
        /// selection, in any printing state, so the properties of a job that is printing can still
        /// be opened.
        /// </summary>
        void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuManager.Menu_Print.Enabled = Can_PrintCurrentJob();
            ContextMenuManager.Menu_CancelCurrentJob.Enabled = Can_CancelCurrentJob();
            ContextMenuManager.Menu_RemoveCurrentJob.Enabled = Can_RemoveCurrentJob();
            ContextMenuManager.Menu_RemoveAllJob.Enabled = Can_RemoveAllJob();
            {
                ContextMenuManager.Menu_Property.Enabled = (null!=JobElementListManager.Instance.SelectedJobElement);
            }
        }
        /// <summary>
        /// Filled once by ContextMenuManager and not replaced afterwards, so each Click handler is
        /// attached a single time.
        /// </summary>
        JobListControlContextMenuStripManager _contextMenuManager = null;

        public JobListControlContextMenuStripManager ContextMenuManager
        {
            get
            {
                if (null == _contextMenuManager)
                {
                    _contextMenuManager = new JobListControlContextMenuStripManager();
                    _contextMenuManager.Menu_RemoveAllJob.Click += new System.EventHandler(Menu_RemoveAllJob_Click);
                    _contextMenuManager.Menu_RemoveCurrentJob.Click += new System.EventHandler(Menu_RemoveCurrentJob_Click);
                    _contextMenuManager.Menu_Print.Click += new System.EventHandler(Menu_Print_Click);
                    _contextMenuManager.Menu_CancelCurrentJob.Click += new System.EventHandler(Menu_CancelCurrentJob_Click);
                    _contextMenuManager.Menu_Property.Click += new System.EventHandler(Menu_Property_Click);
                }
                return _contextMenuManager;
            }
        }
        /// <summary>
        /// Opens the property dialog modally, owned by the list control, and disposes it on close.
        /// It does not check the selection itself; the Opening handler keeps this item disabled
        /// when nothing is selected.
        /// </summary>
        void Menu_Property_Click(object sender, EventArgs e)
        {
            using (JobPropertyForm frm = new JobPropertyForm())
            {
                frm.ShowDialog(_jobListControl);
            }
        }

        /// <summary>
        /// 双击
        /// </summary>
        void _jobListControl_Event_DoubleClick(object sender, EventArgs e)
        {
            // A double-click can come with no selected job, so unlike the menu path this checks
            // for one before opening the same property dialog.
            if (null == JobElementListManager.Instance.SelectedJobElement)
            {
                return;
            }
            using (JobPropertyForm frm = new JobPropertyForm())
            {
                frm.ShowDialog(_jobListControl);
            }
        }

        /// <summary>
        /// 询问用户是否继续操作
        /// </summary>
        private bool Confirm_CancelJob()
        {
            string strTip1 = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
            string strTip2 = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job);
            // The two localized words for Cancel and Job are joined by StringConnect and shown
            // with a question mark. Only OK returns true, so pressing Cancel or closing the box
            // aborts.
            string strTip = LanguageResource.StringConnect(new List<string>() { strTip1, strTip2 });
            if (System.Windows.Forms.MessageBox.Show(strTip + "?", "Tip", System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 立即取消当前任务
        /// </summary>
        void Menu_CancelCurrentJob_Click(object sender, System.EventArgs e)
        {
            // The job is read after the dialog closes, so the cancel goes to whatever job is
            // selected at that moment.
            if (!Confirm_CancelJob())
                return;
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            PrintQueueManager.Instance.CancelJob(job);
        }

        /// <summary>
        /// 打印任务；-
        /// </summary>
        void Menu_Print_Click(object sender, System.EventArgs e)
        {
            // When the printer option asks for it, the height measuring form runs first, owned by
            // the main form. Any result other than OK stops here and nothing is handed to the
            // queue.
            if (GlobalConfigDLL.DPOption_PrinterCommonInfo_Get().measureHeight_BeforePrint)
            {
                using (MeasureHeightForm frm = new MeasureHeightForm(true))
                {
                    if (DialogResult.OK != frm.ShowDialog(MainFormParam.MainForm))
                    {
                        return;
                    }
                }
            }
            // The job is handed to the print queue. A CustomApplicationException is shown to the
            // user as a message, and any other exception is not caught here.
            try
            {
                PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
                PrintQueueManager.Instance.PrintJob_Tail(job);
            }
            catch (CustomApplicationException ex)
            {
                MessageBox.Show(MainFormParam.MainForm, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// 删除当前任务 - 
        /// </summary>
        void Menu_RemoveCurrentJob_Click(object sender, System.EventArgs e)
        {
            PrintJobElement job = JobElementListManager.Instance.SelectedJobElement;
            // This relies on the menu having disabled the item unless a Idle job is selected.
            JobElementListManager.Instance.RemoveJobElement(job);
        }

        /// <summary>
        /// 删除全部任务 - 
        /// </summary>
        void Menu_RemoveAllJob_Click(object sender, System.EventArgs e)
        {
            // No confirmation is asked. The Opening handler is what disables this item while
            // printing, while a selected job is not Idle, or when the list is empty.
            JobElementListManager.Instance.RemoveAllJobElement();
        }
        #endregion ContextMenuManager
        #endregion 属性

        #region 构造函数
        public JobListControlManager()
        {
        }
        #endregion 构造函数

        #region 方法

        #endregion 方法
    }
}
