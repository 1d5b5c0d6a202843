/*
 * Builds a Test menu whose items call native DLL wrappers with fixed arguments or open diagnostic
 * and utility forms over the main form. The menu is created on first access and cached, and
 * MenuTest attaches ten items in a fixed order. Handlers that open forms either block with
 * ShowDialog inside using blocks or open modeless windows owned by the main form.
 */
using Pelvilia.Pcs.BoardMemoryOperate.Password.Big;
using Pelvilia.Pcs.BoardMemoryOperate.Password.Oem;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.UI.Config.ConfigFileVersion;
using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.UI.Main.Tools;
using System;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Main.Menu
{
    public class Menu_Test
    {
        private ToolStripMenuItem _menuTest;
        /// <summary>
        /// Each item is wired to its handler as it is built. The first item and the
        /// DLLParent_TestFunc item both end up calling DLLParentDLL.TestFunc(1).
        /// </summary>
        public ToolStripMenuItem MenuTest
        {
            get
            {
                if (_menuTest == null)
                {
                    _menuTest = new ToolStripMenuItem("Test");
                    ToolStripMenuItem subMenuItem = new ToolStripMenuItem("测试_1");
                    subMenuItem.Click += new EventHandler(menuTest_1_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("测试_2");
                    subMenuItem.Click += new EventHandler(menuTest_2_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("测试_3");
                    subMenuItem.Click += new EventHandler(menuTest_3_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("DLLParent_TestFunc");
                    subMenuItem.Click += new EventHandler(menuTest_DLLParent_TestFunc_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("DataProcessInterface_TestFunc");
                    subMenuItem.Click += new EventHandler(menuTest_DataProcessInterface_TestFunc_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("Create Rip File");
                    subMenuItem.Click += new EventHandler(menuTest_CreateRipFile_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("Config File Version");
                    subMenuItem.Click += new EventHandler(menuTest_ConfigFileVersion_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("Convert File Encoding");
                    subMenuItem.Click += new EventHandler(menuTest_ConvertFileEncoding_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("Thread Status Monitor");
                    subMenuItem.Click += new EventHandler(menuTest_ThreadStatusMonitor_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);

                    subMenuItem = new ToolStripMenuItem("Output_UserId_EncryptValue");
                    subMenuItem.Click += new EventHandler(menuTest_Output_UserId_EncryptValue_Click);
                    _menuTest.DropDownItems.Add(subMenuItem);
                }
                else
                {
                }
                return _menuTest;
            }
        }

        private void menuTest_Output_UserId_EncryptValue_Click(object sender, EventArgs e)
        {
            BoardInfoDLL.Output_UserId_EncryptValue();
        }

        private void menuTest_DataProcessInterface_TestFunc_Click(object sender, EventArgs e)
        {
            DataProcessInterfaceDLL.TestFunc(1);
        }

        private void menuTest_DLLParent_TestFunc_Click(object sender, EventArgs e)
        {
            DLLParentDLL.TestFunc(1);
        }

        private void menuTest_CreateRipFile_Click(object sender, EventArgs e)
        {
            // The input path is a fixed absolute path. No file dialog or existence check happens
            // before the call.
            DataProcessInterfaceDLL.CreateRipFile(@"I:\Test.prn");
        }

        /// <summary>
        /// The form is modeless and owned by the main form, so it stays above the main form while
        /// the user keeps working. Closing a form opened with Show disposes it.
        /// </summary>
        private void menuTest_ThreadStatusMonitor_Click(object sender, EventArgs e)
        {
            CustomThreadStatusForm frm = new CustomThreadStatusForm();
            frm.Show(MainFormParam.MainForm);
        }
        /// <summary>
        /// ShowDialog blocks until the form closes, and the using block then disposes it. A form
        /// shown modally is not disposed by closing alone.
        /// </summary>
        private void menuTest_ConvertFileEncoding_Click(object sender, EventArgs e)
        {
            using (Form_ConvertFileEncoding frm = new Form_ConvertFileEncoding())
            {
                frm.ShowDialog(MainFormParam.MainForm);
            }
        }
        private void menuTest_ConfigFileVersion_Click(object sender, EventArgs e)
        {
            using (FileVersionForm frm = new FileVersionForm())
            {
                frm.ShowDialog(MainFormParam.MainForm);
            }
        }
        /// <summary>
        /// ShowInTaskbar is false, so the window appears only as an owned child of the main form
        /// and gets no taskbar entry of its own.
        /// </summary>
        private void menuPasswordBig_Click(object sender, EventArgs e)
        {
            Form frm = new PasswordBigForm();
            frm.ShowInTaskbar = false;
            frm.Show(MainFormParam.MainForm);
        }

        private void menuPasswordOem_Click(object sender, EventArgs e)
        {
            Form frm = new PasswordOemForm();
            frm.ShowInTaskbar = false;
            frm.Show(MainFormParam.MainForm);
        }

        /// <summary>
        /// Unlike the password forms, this window keeps the default taskbar setting.
        /// </summary>
        private void menuAssistTool_Click(object sender, EventArgs e)
        {
            Form frm = new AssistToolsForm();
            frm.Show(MainFormParam.MainForm);
        }
        /// <summary>
        /// The three numbered test items call the same DLL function, differing only by the integer
        /// argument 1, 2 or 3.
        /// </summary>
        private void menuTest_1_Click(object sender, EventArgs e)
        {
            DLLParentDLL.TestFunc(1);
        }

        private void menuTest_2_Click(object sender, EventArgs e)
        {
            DLLParentDLL.TestFunc(2);
        }

        private void menuTest_3_Click(object sender, EventArgs e)
        {
            DLLParentDLL.TestFunc(3);
        }

    }
}
