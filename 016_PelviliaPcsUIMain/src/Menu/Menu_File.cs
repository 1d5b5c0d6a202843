/*
 * Builds the File menu for the main window and forwards its clicks to shared job actions. Each
 * menu item is created once on first access, cached in its backing field and given its click
 * handler at that moment, so later reads return the same object. MenuFile collects the items into
 * a drop-down with separators, while MenuFile_Tools offers only Exit. Add, remove, print and
 * cancel all call the ToolbarCollection singleton, so the menu and the toolbar act the same way.
 * The ink quantity item opens a modal statistics dialog for the selected job.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.UI.Common.Tools.InkQuantity;
using Pelvilia.Pcs.UI.Main.Toolbar;
using log4net;

namespace Pelvilia.Pcs.UI.Main.Menu
{
    public class Menu_File
    {
        private ILog _log;
        /// <summary>
        /// Created on first use and named after the declaring type found by reflection, which is
        /// Menu_File, so its log lines are grouped under this class.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string clsName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(clsName);
                }
                return _log;
            }
        }

        private ToolStripMenuItem _menuFile;
        /// <summary>
        /// Items appear in this order: add, remove, ink quantity, print, cancel and exit, with
        /// separators between the groups. Each child getter caches its own item, so reading this
        /// property again neither rebuilds the items nor attaches their handlers twice.
        /// </summary>
        public ToolStripMenuItem MenuFile
        {
            get
            {
                if (_menuFile != null)
                {
                    return _menuFile;
                }
                _menuFile = new ToolStripMenuItem();
                _menuFile.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File);
                _menuFile.DropDownItems.Add(MenuAddJob);
                _menuFile.DropDownItems.Add(MenuRemoveJob);
                _menuFile.DropDownItems.Add(new ToolStripSeparator());
                _menuFile.DropDownItems.Add(MenuCalculateInkQuantity);
                _menuFile.DropDownItems.Add(new ToolStripSeparator());
                _menuFile.DropDownItems.Add(MenuPrintJob);
                _menuFile.DropDownItems.Add(MenuCancelJob);
                _menuFile.DropDownItems.Add(new ToolStripSeparator());
                _menuFile.DropDownItems.Add(MenuExit);
                return _menuFile;
            }
        }

        private ToolStripMenuItem _menuFile_Tools;
        /// <summary>
        /// A smaller File menu that holds only Exit. It reuses the same cached Exit item and the
        /// same localized caption as MenuFile.
        /// </summary>
        public ToolStripMenuItem MenuFile_Tools
        {
            get
            {
                if (_menuFile_Tools != null)
                {
                    return _menuFile_Tools;
                }
                _menuFile_Tools = new ToolStripMenuItem();
                _menuFile_Tools.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File);
                _menuFile_Tools.DropDownItems.Add(MenuExit);
                return _menuFile_Tools;
            }
        }

        #region Calculate Ink Quantity
        private ToolStripMenuItem _menuCalculateInkQuantity;
        private ToolStripMenuItem MenuCalculateInkQuantity
        {
            get
            {
                if (_menuCalculateInkQuantity == null)
                {
                    _menuCalculateInkQuantity = new ToolStripMenuItem();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sid_CalcurateInkQuantity));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Board));
                    // The caption is made from two localized words joined by StringConnect instead
                    // of a single resource string.
                    _menuCalculateInkQuantity.Text = LanguageResource.StringConnect(strList);
                    // The handler is attached inside the null check, so it is subscribed only
                    // once.
                    _menuCalculateInkQuantity.Click += _menuCalculateInkQuantity_Click;
                }
                return _menuCalculateInkQuantity;
            }
        }
        void _menuCalculateInkQuantity_Click(object sender, EventArgs e)
        {
            // Without a selected job no dialog opens and the user sees a plain literal message.
            if (JobElementListManager.Instance.SelectedJobElement == null)
            {
                MessageBox.Show(MainFormParam.MainForm, "Please select one job at first.", "Tip");
                return;
            }
            try
            {
                // The dialog is given the file path of the selected job. The using block disposes
                // the form after ShowDialog returns, because a modal form is not disposed when it
                // closes.
                using (Form_InkQuantityStatistic frm = new Form_InkQuantityStatistic(JobElementListManager.Instance.SelectedJobElement.FileFullPath))
                {
                    frm.ShowDialog(MainFormParam.MainForm);
                }
            }
            catch (Exception ex)
            {
                // An error from building or showing the dialog is logged and swallowed, so the
                // menu stays usable, but the user is shown nothing.
                log.Error(ex);
            }
        }
        #endregion
        
        private ToolStripMenuItem _menuRemoveJob;
        private ToolStripMenuItem MenuRemoveJob
        {
            get
            {
                if (_menuRemoveJob == null)
                {
                    _menuRemoveJob = new ToolStripMenuItem();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Remove));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job));
                    _menuRemoveJob.Text = LanguageResource.StringConnect(strList);
                    _menuRemoveJob.Click += _menuRemoveJob_Click;
                }
                return _menuRemoveJob;
            }
        }
        void _menuRemoveJob_Click(object sender, EventArgs e)
        {
            // Removal is delegated to the toolbar singleton, so the menu has no job logic of its
            // own.
            ToolbarCollection.Instance.RemoveJob();
        }

        private ToolStripMenuItem _menuExit;
        private ToolStripMenuItem MenuExit
        {
            get
            {
                if (_menuExit == null)
                {
                    _menuExit = new ToolStripMenuItem();
                    _menuExit.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Exit);
                    _menuExit.Click += _menuExit_Click;
                }
                return _menuExit;
            }
        }
        void _menuExit_Click(object sender, EventArgs e)
        {
            // Closes the main form instead of ending the process directly, so the form's normal
            // closing events still run.
            MainFormParam.MainForm.Close();
        }

        private ToolStripMenuItem _menuCancelJob;
        private ToolStripMenuItem MenuCancelJob
        {
            get
            {
                if (_menuCancelJob == null)
                {
                    _menuCancelJob = new ToolStripMenuItem();
                    _menuCancelJob.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                    _menuCancelJob.Click += _menuCancelJob_Click;
                }
                return _menuCancelJob;
            }
        }
        void _menuCancelJob_Click(object sender, EventArgs e)
        {
            // Cancel is the only job action here that logs its click before delegating.
            log.Info("menuCancelJob_Click");
            ToolbarCollection.Instance.CancelJob();
        }

        private ToolStripMenuItem _menuPrintJob;
        private ToolStripMenuItem MenuPrintJob
        {
            get
            {
                if (_menuPrintJob == null)
                {
                    _menuPrintJob = new ToolStripMenuItem();
                    _menuPrintJob.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);
                    _menuPrintJob.Click += _menuPrintJob_Click;
                }
                return _menuPrintJob;
            }
        }
        void _menuPrintJob_Click(object sender, EventArgs e)
        {
            // Printing, like adding and removing, goes through the toolbar singleton, so any rule
            // the toolbar applies before printing also applies here.
            ToolbarCollection.Instance.PrintJob();
        }

        private ToolStripMenuItem _menuAddJob;
        private ToolStripMenuItem MenuAddJob
        {
            get
            {
                if (_menuAddJob == null)
                {
                    _menuAddJob = new ToolStripMenuItem();
                    _menuAddJob.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);
                    _menuAddJob.Click += menuAddJob_Click;
                }
                return _menuAddJob;
            }
        }
        private void menuAddJob_Click(object sender, EventArgs e)
        {
            ToolbarCollection.Instance.AddJob();
        }
    }
}
