/*
 * Builds the localized Option menu and runs its actions: preferences, and copying the main PC's
 * assembly settings to or from a file or the main board. Every menu item is created on its first
 * access and then cached, so the two public menus share the same item instances and click
 * handlers. File import and export run on the UI thread. Board transfers run on a worker thread
 * while a modal progress form blocks the UI, and the worker sends its result messages back through
 * BeginInvoke_Custom. Both board transfers pass through the same temporary Config.dat under the
 * application's startup folder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.ConfigFile;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.Option.Preference;
using Pelvilia.Pcs.UI.Common.Tools;

namespace Pelvilia.Pcs.UI.Main.Menu
{
    public class Menu_Option
    {
        private ILog _log;
        /// <summary>
        /// Creates the logger on first use. GetCurrentMethod here is the property getter, so
        /// DeclaringType is this class and the logger is named after it.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string declaringType = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(declaringType);
                }
                else
                {
                }
                return _log;
            }
        }

        private ToolStripMenuItem _menuOption;
        /// <summary>
        /// Builds the drop-down once: import from file, export to file, a separator, import from
        /// board, a separator, then Preference. Later reads return the same cached item.
        /// </summary>
        public ToolStripMenuItem MenuOption
        {
            get
            {
                if (_menuOption == null)
                {
                    _menuOption = new ToolStripMenuItem();
                    _menuOption.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Option);

                    _menuOption.DropDownItems.Add(MenuItem_SettingImport_FromFile);
                    _menuOption.DropDownItems.Add(MenuItem_SettingExport_ToFile);
                    _menuOption.DropDownItems.Add(new ToolStripSeparator());
                    _menuOption.DropDownItems.Add(MenuItem_SettingImport_FromBoard);
                    _menuOption.DropDownItems.Add(new ToolStripSeparator());
                    _menuOption.DropDownItems.Add(MenuItem_Preference);
                }
                else
                {
                }
                return _menuOption;
            }
        }
        /// <summary>
        /// Uses the same cached item instances and handlers as MenuOption. It adds the
        /// export-to-board item, which MenuOption leaves out.
        /// </summary>
        public ToolStripMenuItem MenuOption_Tools
        {
            get
            {
                if (_menuOption_Tools == null)
                {
                    _menuOption_Tools = new ToolStripMenuItem();
                    _menuOption_Tools.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Option);

                    _menuOption_Tools.DropDownItems.Add(MenuItem_SettingImport_FromFile);
                    _menuOption_Tools.DropDownItems.Add(MenuItem_SettingExport_ToFile);
                    _menuOption_Tools.DropDownItems.Add(new ToolStripSeparator());
                    _menuOption_Tools.DropDownItems.Add(MenuItem_SettingImport_FromBoard);
                    _menuOption_Tools.DropDownItems.Add(MenuItem_SettingExport_ToBoard);
                    _menuOption_Tools.DropDownItems.Add(new ToolStripSeparator());
                    _menuOption_Tools.DropDownItems.Add(MenuItem_Preference);
                }
                else
                {
                }
                return _menuOption_Tools;
            }
        }
        private ToolStripMenuItem _menuOption_Tools;

        #region Preference
        private ToolStripMenuItem MenuItem_Preference
        {
            get
            {
                if (_menuItem_Preference == null)
                {
                    _menuItem_Preference = new ToolStripMenuItem(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Preference));
                    _menuItem_Preference.Click += new EventHandler(menuPreference_Click);
                }
                else
                {
                }
                return _menuItem_Preference;
            }
        }
        /// <summary>
        /// ShowDialog blocks until the preference form closes, so IsDataChanged is read only after
        /// the user is done. A restart prompt is shown only when something changed. The using block
        /// disposes the form, but the control object stays readable afterwards.
        /// </summary>
        private void menuPreference_Click(object sender, EventArgs e)
        {
            PreferenceControl control = new PreferenceControl();
            using (OneSubControlForm frm = new OneSubControlForm(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Preference), control))
            {
                frm.ShowDialog(MainFormParam.MainForm);
                if (control.IsDataChanged)
                {
                    StaticHelper_Pcs.MessageBox_RestartApplication_UIThread(MainFormParam.MainForm);
                }
                else
                {
                }
            }
        }
        private ToolStripMenuItem _menuItem_Preference;
        #endregion

        #region Setting Export(To File)
        /// <summary>
        /// The caption is the joined phrase from Export, Setting, To, File, followed by a bracketed
        /// direction built from Main_PC, Assembly_Data, "→", File. The text is StringConnect(part1)
        /// + "(" + StringConnect(part2) + ")".
        /// </summary>
        private ToolStripMenuItem MenuItem_SettingExport_ToFile
        {
            get
            {
                if (_menuItem_SettingExport_ToFile == null)
                {
                    _menuItem_SettingExport_ToFile = new ToolStripMenuItem();
                    List<string> lstString_1 = new List<string>();
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Export));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.To));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File));
                    List<string> lstString_2 = new List<string>();
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_PC));
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Assembly_Data));
                    lstString_2.Add("→");
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File));
                    _menuItem_SettingExport_ToFile.Text = LanguageResource.StringConnect(lstString_1) + "(" + LanguageResource.StringConnect(lstString_2) + ")";
                    _menuItem_SettingExport_ToFile.Click += new EventHandler(menuSettingExport_ToFile_Click);
                }
                else
                {
                }
                return _menuItem_SettingExport_ToFile;
            }
        }
        /// <summary>
        /// There is no try here, so an exception from SettingExport reaches the WinForms
        /// thread-exception handling instead of this method.
        /// </summary>
        private void menuSettingExport_ToFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            // Only .Dat files are offered, and the suggested name is PCS.
            fileDialog.Filter = "Setting File(*.Dat)|*.Dat";
            fileDialog.FileName = "PCS";
            DialogResult result = fileDialog.ShowDialog(MainFormParam.MainForm);
            // Both OK and Yes count as acceptance. Any other result, such as Cancel, does nothing.
            if (result == DialogResult.Yes || result == DialogResult.OK)
            {
                SettingImportExport importExport = new SettingImportExport();
                // Passes true here, while the export to the board passes false for the same
                // method.
                importExport.SettingExport(fileDialog.FileName, true);
                string message = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Success);
                MessageBox.Show(MainFormParam.MainForm, message, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
            }
        }
        private ToolStripMenuItem _menuItem_SettingExport_ToFile;
        #endregion

        #region Setting Import(From Board)
        /// <summary>
        /// The caption reads Load Setting From Main_Board, with the direction Main_Board → Main_PC
        /// Assembly_Data in brackets.
        /// </summary>
        private ToolStripMenuItem MenuItem_SettingImport_FromBoard
        {
            get
            {
                if (_menuItem_SettingImport_FromBoard == null)
                {
                    _menuItem_SettingImport_FromBoard = new ToolStripMenuItem();

                    List<string> lstString_1 = new List<string>();
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Load));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.From));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board));

                    List<string> lstString_2 = new List<string>();
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board));
                    lstString_2.Add("→");
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_PC));
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Assembly_Data));
                    _menuItem_SettingImport_FromBoard.Text = LanguageResource.StringConnect(lstString_1) + "(" + LanguageResource.StringConnect(lstString_2) + ")";
                    _menuItem_SettingImport_FromBoard.Click += new EventHandler(_menuItem_SettingImport_FromBoard_Click);
                }
                else
                {
                }
                return _menuItem_SettingImport_FromBoard;
            }
        }
        /// <summary>
        /// The UI thread blocks in the progress form's ShowDialog while the board read runs.
        /// </summary>
        private void _menuItem_SettingImport_FromBoard_Click(object sender, EventArgs e)
        {
            ShowProgress_WhileWorking(SettingImport_FromBoard);
        }
        /// <summary>
        /// Shows the modal progress form while the work runs on a worker thread, started once the
        /// form is shown. The worker closes the form when the work ends, on success or failure,
        /// through its DialogResult, which also ends the dialog while the worker's message box is
        /// open over it (Close does not under Mono).
        /// </summary>
        private void ShowProgress_WhileWorking(System.Threading.ThreadStart work)
        {
            // The using block disposes the progress form once ShowDialog returns, which happens
            // only after the worker has set DialogResult.
            using (GeneralProgressForm progressForm = new GeneralProgressForm(false, true))
            {
                // The worker runs work() and then marshals the close onto the form's thread,
                // because a control must not be touched from another thread. The close step is
                // reached only if work() returns normally, and both work methods passed in here
                // catch Exception themselves.
                System.Threading.Thread thread = new System.Threading.Thread(() => { work(); StaticHelper.BeginInvoke_Custom(progressForm, new MethodInvoker(() => progressForm.DialogResult = DialogResult.OK)); });
                // Starting the thread in Shown means the form's handle already exists when the
                // worker calls BeginInvoke on it. Otherwise a fast worker could try to close a
                // form that has not been created yet.
                progressForm.Shown += delegate { thread.Start(); };
                // Owned by the main form and modal, so the user cannot start a second transfer
                // while one is running.
                progressForm.ShowDialog(MainFormParam.MainForm);
            }
        }
        /// <summary>
        /// Runs on the worker thread. It reads the board's configuration into a temporary file and
        /// then imports that file. A failed read shows the failure message and stops before the
        /// import, so an old or partial temp file is not loaded.
        /// </summary>
        private void SettingImport_FromBoard()
        {
            try
            {
                // The same temporary path is used by SettingExport_ToBoard, so the two transfers
                // overwrite each other's file.
                string fileName = System.IO.Path.Combine(Application.StartupPath, "AssemblyData\\Temp\\Config.dat");
                if (Command_CommonDLL.ConfigData_Read_2_File(fileName, 30000, IntPtr.Zero) == false)
                {
                    StaticHelper_Pcs.MessageBox_Failure_UIThread(MainFormParam.MainForm);
                    return;
                }
                SettingImportExport importExport = new SettingImportExport();
                importExport.SettingImport(fileName);
                // The restart prompt is posted to the main form's thread, not shown on the worker.
                // The progress form closes independently once this method returns.
                MethodInvoker method = delegate () { StaticHelper_Pcs.MessageBox_RestartApplication_UIThread(MainFormParam.MainForm); };
                StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, method);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        private ToolStripMenuItem _menuItem_SettingImport_FromBoard;
        #endregion

        #region Setting Export(To Board)
        /// <summary>
        /// The caption reads Export Setting To Main_Board, with the direction Main_PC Assembly_Data
        /// → Main_Board in brackets.
        /// </summary>
        private ToolStripMenuItem MenuItem_SettingExport_ToBoard
        {
            get
            {
                if (_menuItem_SettingExport_ToBoard == null)
                {
                    List<string> lstString_1 = new List<string>();
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Export));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.To));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board));
                    List<string> lstString_2 = new List<string>();
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_PC));
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Assembly_Data));
                    lstString_2.Add("→");
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board));
                    _menuItem_SettingExport_ToBoard = new ToolStripMenuItem();
                    _menuItem_SettingExport_ToBoard.Text = LanguageResource.StringConnect(lstString_1) + "(" + LanguageResource.StringConnect(lstString_2) + ")";
                    _menuItem_SettingExport_ToBoard.Click += new EventHandler(_menuItem_SettingExport_ToBoard_Click);
                }
                else
                {
                }
                return _menuItem_SettingExport_ToBoard;
            }
        }
        /// <summary>
        /// The try only covers starting the thread and showing the progress form; exceptions inside
        /// SettingExport_ToBoard occur on the worker thread and are caught there.
        /// </summary>
        private void _menuItem_SettingExport_ToBoard_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowProgress_WhileWorking blocks here until the worker closes the progress form.
                ShowProgress_WhileWorking(SettingExport_ToBoard);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(MainFormParam.MainForm, ex.Message, "Tip");
            }
        }
        /// <summary>
        /// Runs on the worker thread. It exports the settings to the temporary file, reads the
        /// whole file into memory and sends the bytes to the board. The success message is posted
        /// to the UI thread only when the write returns true.
        /// </summary>
        private void SettingExport_ToBoard()
        {
            try
            {
                string fileName = System.IO.Path.Combine(Application.StartupPath, "AssemblyData\\Temp\\Config.dat");
                SettingImportExport importExport = new SettingImportExport();
                // Passes false, unlike the export to a user-chosen file, which passes true.
                importExport.SettingExport(fileName, false);

                byte[] fileBytes = System.IO.File.ReadAllBytes(fileName);
                if (Command_CommonDLL.ConfigData_Write(fileBytes, 10000, IntPtr.Zero) == false)
                {
                    // A false write returns with no message to the user. The progress form still
                    // closes, because the method returns normally.
                    return;
                }
                MethodInvoker method = delegate ()
                {
                    string message = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Success);
                    MessageBox.Show(MainFormParam.MainForm, message, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                };
                StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, method);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                StaticHelper_Pcs.MessageBox_Failure_UIThread(MainFormParam.MainForm);
            }
        }
        private ToolStripMenuItem _menuItem_SettingExport_ToBoard;
        #endregion

        #region Setting Import(From File)
        private ToolStripMenuItem MenuItem_SettingImport_FromFile
        {
            get
            {
                if (_menuItem_SettingImport_FromFile == null)
                {
                    _menuItem_SettingImport_FromFile = new ToolStripMenuItem();
                    List<string> lstString_1 = new List<string>();
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Load));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.From));
                    lstString_1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File));

                    List<string> lstString_2 = new List<string>();
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File));
                    lstString_2.Add("→");
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_PC));
                    lstString_2.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Assembly_Data));
                    _menuItem_SettingImport_FromFile.Text = LanguageResource.StringConnect(lstString_1) + "(" + LanguageResource.StringConnect(lstString_2) + ")";
                    _menuItem_SettingImport_FromFile.Click += new EventHandler(menuSettingImport_FromFile_Click);
                }
                else
                {
                }
                return _menuItem_SettingImport_FromFile;
            }
        }
        /// <summary>
        /// Runs entirely on the UI thread, with no progress form. After a successful import, the
        /// user is asked to restart the application.
        /// </summary>
        private void menuSettingImport_FromFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Setting File(*.Dat)|*.Dat";
                // Only one file can be chosen. The dialog filter and default name match the export
                // dialog, so a file exported there is listed here.
                fileDialog.Multiselect = false;
                fileDialog.FileName = "PCS";
                DialogResult result = fileDialog.ShowDialog(MainFormParam.MainForm);
                if (result == DialogResult.Yes || result == DialogResult.OK)
                {
                    SettingImportExport importExport = new SettingImportExport();
                    importExport.SettingImport(fileDialog.FileName);
                    StaticHelper_Pcs.MessageBox_RestartApplication_UIThread(MainFormParam.MainForm);
                }
            }
            catch (CustomApplicationException ex)
            {
                MessageBox.Show(MainFormParam.MainForm, ex.Message, "Tip");
            }
        }
        private ToolStripMenuItem _menuItem_SettingImport_FromFile;
        #endregion
    }
}
