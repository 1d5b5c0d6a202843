/*
 * Builds the Help drop-down for the main menu strip. Each item is created on first read of its
 * property and cached in a backing field, so the Click handler is attached once. Reading MenuHelp
 * builds the parent item and pulls in the about, print-area statistics, print history and
 * authorization items. Captions come from the localized string resource lookup, and two of them
 * join a pair of resource strings. Each Click handler opens a dialog owned by the shared main form
 * held in MainFormParam.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using xyDataType = Pelvilia.Pcs.DataType;
using xyOption = Pelvilia.Pcs.DataType.Option;
using xyUI_Main = Pelvilia.Pcs.UI.Main;

namespace Pelvilia.Pcs.UI.Main.Menu
{
    public class Menu_Help
    {
        private log4net.ILog _log = null;
        /// <summary>
        /// Creates the logger on first read, named after the declaring type found through
        /// reflection, and returns the same instance afterwards.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string moduleTag = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(moduleTag);
                }
                return _log;
            }
        }


         /// <summary>
        ///  帮助菜单
        /// </summary>
         private ToolStripMenuItem _menuHelp;
         public ToolStripMenuItem MenuHelp
         {
             get
             {
                 // Returning the cached item prevents a second build. A rebuild would create a new
                 // parent and add the same cached child items to it again.
                 if (_menuHelp != null)
                 {
                     return _menuHelp;
                 }
                 _menuHelp = new ToolStripMenuItem();
                 _menuHelp.Text = xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Help);
                 // The order of these Add calls is the top-to-bottom order the user sees in the
                 // drop-down.
                 _menuHelp.DropDownItems.Add(MenuAbout);
                 _menuHelp.DropDownItems.Add(MenuPrintAreaStatisic);
                 _menuHelp.DropDownItems.Add(MenuPrintHistory);
                 _menuHelp.DropDownItems.Add(MenuAuthorization);
                 return _menuHelp;
             }
         }

         /// <summary>
         /// 升级软件
         /// </summary>
         private ToolStripMenuItem _menuUpdateSoftware;
         private ToolStripMenuItem MenuUpdateSoftware
         {
             get
             {
                 if (_menuUpdateSoftware == null)
                 {
                     _menuUpdateSoftware = new ToolStripMenuItem();
                     // The caption is two localized strings passed together to StringConnect
                     // rather than a single resource entry.
                     List<string> strResource = new List<string>();
                     strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Common_UpdateSoftwareFrom));
                     strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Software));
                     _menuUpdateSoftware.Text = xyDataType.Option.Language.LanguageResource.StringConnect(strResource);
                     _menuUpdateSoftware.Click += new System.EventHandler(menuUpdateSoftware_Click);
                 }
                 return _menuUpdateSoftware;
             }
         }
         /// <summary>
         /// Only selects and checks an update file and records its path; nothing in this method
         /// applies the update itself.
         /// </summary>
         private void menuUpdateSoftware_Click(System.Object sender, System.EventArgs e)
         {
             OpenFileDialog updateImageFileDialog = new OpenFileDialog();
             updateImageFileDialog.Multiselect = false;
             updateImageFileDialog.Title = "Select the software update file";
             DialogResult diaRet = updateImageFileDialog.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
             // Both OK and Yes count as confirmation; Cancel or closing the dialog leaves without
             // storing anything.
             if (diaRet != DialogResult.OK && diaRet != DialogResult.Yes)
             {
                 return;
             }
             // The format check runs before the path is stored, so a file that fails it is never
             // recorded as the update source.
             if (!Pelvilia.Common.DataCompress.FolderPacketProcessor.IsMatchFileFormat(updateImageFileDialog.FileName))
             {
                 MessageBox.Show(xyDataType.Param.MainFormParam.MainForm, "Update File Format Error.", "Update Software");
                 return;
             }
             // The path is kept on the shared processor instance, and then the user is shown the
             // restart prompt on the UI thread.
             xyDataType.Tools.UpdateSoftwareProcessor.Instance.SrcFile = updateImageFileDialog.FileName;
             xyDataType.Tools.StaticHelper_Pcs.MessageBox_RestartApplication_UIThread(xyDataType.Param.MainFormParam.MainForm);
             return;
         }

         /// <summary>
         /// 机器授权
         /// </summary>
         private ToolStripMenuItem _menuAuthorization;
         private ToolStripMenuItem MenuAuthorization
         {
             get
             {
                 if (_menuAuthorization == null)
                 {
                     _menuAuthorization = new ToolStripMenuItem();
                     _menuAuthorization.Text = xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Authorization);
                     _menuAuthorization.Click += new System.EventHandler(_menuAuthorization_Click);
                 }
                 return _menuAuthorization;
             }
         }
         private void _menuAuthorization_Click(System.Object sender, System.EventArgs e)
         {
             // The using block disposes the form as soon as the modal ShowDialog call returns.
             using (Tools.AuthorizationForm authorizationForm = new Tools.AuthorizationForm())
             {
                 // Passing the main form as owner keeps the dialog modal to it and shown above it.
                 authorizationForm.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
             }
             return;
         }

         /// <summary>
         /// 打印区域统计
         /// </summary>
         private ToolStripMenuItem _menuPrintAreaStatisic;
         private ToolStripMenuItem MenuPrintAreaStatisic
         {
             get
             {
                 if (_menuPrintAreaStatisic == null)
                 {
                     _menuPrintAreaStatisic = new ToolStripMenuItem();
                     _menuPrintAreaStatisic.Text = xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Print_Area_Statistics);
                     _menuPrintAreaStatisic.Click += new System.EventHandler(_menuPrintAreaStatisic_Click);
                 }
                 return _menuPrintAreaStatisic;
             }
         }
         private void _menuPrintAreaStatisic_Click(System.Object sender, System.EventArgs e)
         {
             // Same modal, owned and disposed pattern as the other Help items, here hosting the
             // print-area statistics form.
             using (Tools.PrintAreaStatisticsControlForm form = new Tools.PrintAreaStatisticsControlForm())
             {
                 form.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
             }
             return;
         }

         /// <summary>
         /// 打印历史
         /// </summary>
         private ToolStripMenuItem _menuPrintHistory;
         private ToolStripMenuItem MenuPrintHistory
         {
             get
             {
                 if (_menuPrintHistory == null)
                 {
                     _menuPrintHistory = new ToolStripMenuItem();
                     List<string> strResource = new List<string>();
                     // Builds the caption from the print history and print log strings; the Click
                     // handler rebuilds the same text for the dialog title.
                     strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Menu_PrintHistory));
                     strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Menu_PrintLog));
                     _menuPrintHistory.Text = xyDataType.Option.Language.LanguageResource.StringConnect(strResource);
                     _menuPrintHistory.Click += new System.EventHandler(_menuPrintHistory_Click);
                 }
                 return _menuPrintHistory;
             }
         }
         private void _menuPrintHistory_Click(System.Object sender, System.EventArgs e)
         {
             List<string> strResource = new List<string>();
             strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Menu_PrintHistory));
             strResource.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Menu_PrintLog));
             // A fresh history control is created for each opening and is hosted inside the
             // generic OK form.
             using (UI.Common.Tools.OneSubControlForm_WithOK form = new UI.Common.Tools.OneSubControlForm_WithOK(
                 xyDataType.Option.Language.LanguageResource.StringConnect(strResource),
                 new UI.Main.Tools.PrintJobHistoryControl()))
             {
                 // Unlike the defaults of this wrapper form, the history window can be resized and
                 // maximized but not minimized.
                 form.MinimizeBox = false; form.MaximizeBox = true; form.FormBorderStyle = FormBorderStyle.Sizable;
                 form.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
             }
             return;
         }

         /// <summary>
         /// 关于菜单
         /// </summary>
         private ToolStripMenuItem _menuAbout;
         private ToolStripMenuItem MenuAbout
         {
             get
             {
                 if (_menuAbout == null)
                 {
                     _menuAbout = new ToolStripMenuItem();
                     _menuAbout.Text = xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.About);
                     _menuAbout.Click += new System.EventHandler(_menuAbout_Click);
                 }
                 return _menuAbout;
             }
         }
         private void _menuAbout_Click(System.Object sender, System.EventArgs e)
         {
             // Failures while building or showing the about form are caught and shown as a message
             // box instead of leaving the event handler; they are not logged here.
             try
             {
                 using(Tools.AboutForm aboutForm = new Tools.AboutForm())
                 {
                     aboutForm.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
                 }
             }
             catch (System.Exception ex)
             {
                 MessageBox.Show(xyDataType.Param.MainFormParam.MainForm, ex.Message, "Tip");
             }
             return;
         }
    }
}
