/*
 * Builds the main window's Tools menu from lazily created items. Each item is made the first time
 * its property is read, labeled with localized strings joined by LanguageResource.StringConnect,
 * and given a click handler. Most handlers open a modal dialog owned by MainFormParam.MainForm,
 * and the others start a printer operation through the DLL wrappers. MenuTools adds the items in a
 * fixed order and includes some of them only under conditions that it checks once, when it builds
 * the menu. Each time the drop-down opens, the enabled state of the firmware-update and
 * auto-media-position items is set again from the live printer status and sensor configuration.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using DLLWrap = Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Main.Tools;
using Pelvilia.Pcs.UI.Common.FWUpdate;
using Pelvilia.Pcs.UI.Common.FAQ;
using Pelvilia.Pcs.UI.Config.PWC;
using Pelvilia.Common.Tools;

#endregion Using

namespace Pelvilia.Pcs.UI.Main.Menu
{
    /// <summary>
    /// Every item is held in a private field, so repeated reads of a property return the same
    /// instance and its Click handler is attached only once, when the item is created.
    /// </summary>
    public class Menu_Tool
    {
        #region Menu工具

        /// <summary>
        /// Stays null until MenuTools is first read. After that the drop-down list is fixed, so
        /// conditional items reflect the configuration and files present at that first read.
        /// </summary>
        private ToolStripMenuItem _menuTools;

        public ToolStripMenuItem MenuTools
        {
            get
            {
                // All configuration reads and file checks below run only on this first build, not
                // each time the menu is shown.
                if (_menuTools == null)
                {
                    _menuTools = new ToolStripMenuItem();
                    _menuTools.Text = DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Tool);
                    // Subscribing here makes _menuTools_DropDownOpening refresh the enabled states
                    // on every opening rather than once at build time.
                    _menuTools.DropDownOpening += new System.EventHandler(_menuTools_DropDownOpening);
                    _menuTools.DropDownItems.Add(this.MenuItem_MotionTest);
                    _menuTools.DropDownItems.Add(this.MenuItem_PeripheralTest);
                    // The head-protect item is added only when the head-protect parameters report
                    // a moisturizing device. A later change to that setting does not add or remove
                    // the item, because the menu is not rebuilt.
                    if (DLLWrap.GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
                    {
                        _menuTools.DropDownItems.Add(this.Menu_HeadProtectSetting);
                    }
                    _menuTools.DropDownItems.Add(new ToolStripSeparator());
                    _menuTools.DropDownItems.Add(this.Menu_UpdateFirmware);
                    // The Style-1 measure file must exist when the menu is built. Its separator is
                    // added inside the same branch, so no extra separator appears when the file is
                    // absent.
                    if (File.Exists(StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1))
                    {
                        _menuTools.DropDownItems.Add(new ToolStripSeparator());
                        _menuTools.DropDownItems.Add(this.MenuItem_MeasureHeight_Style_1);
                    }
                    _menuTools.DropDownItems.Add(new ToolStripSeparator());
                    // FAQ is added last, after its own separator, and opens a submenu rather than
                    // a dialog.
                    _menuTools.DropDownItems.Add(Menu_FAQ);
                }
                return _menuTools;
            }
        }
        #region HeadProtectSetting
        private ToolStripMenuItem _menu_HeadProtectSetting = null;

        public ToolStripMenuItem Menu_HeadProtectSetting
        {
            get
            {
                if (_menu_HeadProtectSetting == null)
                {
                    _menu_HeadProtectSetting = new ToolStripMenuItem();
                    // The label joins three localized parts. The click handler builds the same
                    // three parts again as the dialog title, so a change to one list should be
                    // mirrored in the other.
                    List<string> strs = new List<string>();
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.MenuTool_HeadMaintenance));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_HeadSpeedKeepParam));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_HeadMaintenanceParam));
                    _menu_HeadProtectSetting.Text = LanguageResource.StringConnect(strs);
                    _menu_HeadProtectSetting.Click += new System.EventHandler(_menu_HeadProtectSetting_Click);
                }
                return _menu_HeadProtectSetting;
            }
        }

        private void _menu_HeadProtectSetting_Click(object sender, System.EventArgs e)
        {
            // Rebuilt on each click instead of reusing the menu text, so the title comes from the
            // string resources at the moment the dialog opens.
            List<string> nameOfFormList = new List<string>();
            nameOfFormList.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.MenuTool_HeadMaintenance));
            nameOfFormList.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_HeadSpeedKeepParam));
            nameOfFormList.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_HeadMaintenanceParam));
            // OneSubControlForm hosts a new HeadProtectConfigControl. The using block disposes the
            // form, and with it the hosted control, once the modal dialog closes.
            using (OneSubControlForm form = new OneSubControlForm(LanguageResource.StringConnect(nameOfFormList), new HeadProtectConfigControl()))
            {
                form.ShowDialog(MainFormParam.MainForm);
            }
        }
        #endregion HeadProtectSetting

        #region FAQ
        private ToolStripMenuItem _menu_FAQ;

        public ToolStripMenuItem Menu_FAQ
        {
            get
            {
                if (_menu_FAQ == null)
                {
                    _menu_FAQ = new ToolStripMenuItem();
                    // The caption is a literal and is not taken from the string resources, unlike
                    // the other items.
                    _menu_FAQ.Text = "FAQ";
                    // The FAQ submenu currently holds one entry, and further entries would be
                    // added here.
                    _menu_FAQ.DropDownItems.Add(FaqItem_1_InkTray);
                }
                return _menu_FAQ;
            }
        }

        private ToolStripMenuItem _faqItem_1_InkTray;
        public ToolStripMenuItem FaqItem_1_InkTray
        {
            get
            {
                if (_faqItem_1_InkTray == null)
                {
                    _faqItem_1_InkTray = new ToolStripMenuItem();
                    List<string> strs = new List<string>();
                    // The literal "1." is joined in front of the localized ink tray title as its
                    // number in the FAQ list.
                    strs.Add("1.");
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.mainFAQ_InktTary));
                    _faqItem_1_InkTray.Text =LanguageResource.StringConnect(strs);
                    _faqItem_1_InkTray.Click += new System.EventHandler(_faqItem_1_InkTray_Click);
                }
                return _faqItem_1_InkTray;
            }
        }

        private void _faqItem_1_InkTray_Click(object sender, System.EventArgs e)
        {
            // The dialog is modal over the main form and is disposed when it closes.
            using (Form_FAQ_InkTray dialog = new Form_FAQ_InkTray())
            {
                dialog.ShowDialog(MainFormParam.MainForm);
            }
        }

        #endregion FAQ

        #region 测量高度(Style-1)

        /// <summary>
        /// Only created when MenuTools finds the Style-1 file, so this item does not exist in menus
        /// built without it.
        /// </summary>
        private ToolStripMenuItem _menuItem_MeasureHeight_Style_1 = null;
        public ToolStripMenuItem MenuItem_MeasureHeight_Style_1
        {
            get
            {
                if (_menuItem_MeasureHeight_Style_1 == null)
                {
                    _menuItem_MeasureHeight_Style_1 = new ToolStripMenuItem();
                    List<string> strs = new List<string>();
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_MeasureHeight));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.CommonA_Style_1));
                    _menuItem_MeasureHeight_Style_1.Text = LanguageResource.StringConnect(strs);
                    // The handler passes the file path straight through, so the operation reads
                    // the file as it is at click time, not at menu build time.
                    _menuItem_MeasureHeight_Style_1.Click += new System.EventHandler(menuItem_MeasureHeight_Style_1_Click);
                }
                return _menuItem_MeasureHeight_Style_1;
            }
        }

        private void menuItem_MeasureHeight_Style_1_Click(object sender, System.EventArgs e)
        {
            // Starts the measurement as an operation that reads the Style-1 file, with the printer
            // status given as Measure_Height while it runs.
            PWCControllerDLL.MultipleOperation_3(
                true,
                IntPtr.Zero,
                0xffffffff,
                true,
                StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1,
                EPrinterStatus.Measure_Height);
        }

        #endregion 测量高度(Style-1)

        #region 自动设定介质位置
        /// <summary>
        /// Created either by this property or by the DropDownOpening handler, which reads
        /// MenuItem_AutoSetMediaPosition to set Enabled.
        /// </summary>
        private ToolStripMenuItem _menuItem_AutoSetMediaPosition = null;
        public ToolStripMenuItem MenuItem_AutoSetMediaPosition
        {
            get
            {
                if (_menuItem_AutoSetMediaPosition == null)
                {
                    _menuItem_AutoSetMediaPosition = new ToolStripMenuItem();
                    List<string> strs = new List<string>();
                    // The label is joined from four localized parts in the order shown.
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Adjust));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_MediaOverlapSensorSignal));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.CommonA_AA));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height));
                    _menuItem_AutoSetMediaPosition.Text = LanguageResource.StringConnect(strs);
                    _menuItem_AutoSetMediaPosition.Click += new System.EventHandler(_menuItem_AutoSetMediaPosition_Click);
                }
                return _menuItem_AutoSetMediaPosition;
            }
        }

        private void _menuItem_AutoSetMediaPosition_Click(object sender, System.EventArgs e)
        {
            MoveRelative_XDLL.AutoSetOrigin_X(true, IntPtr.Zero, 60000, true);
        }
        #endregion 自动设定介质位置


        #region 固件升级updateFW

        void _menuTools_DropDownOpening(object sender, System.EventArgs e)
        {
            // The status is queried from PrinterStatusDLL on each opening, before either Enabled
            // assignment.
            EPrinterStatus sta = PrinterStatusDLL.PrinterStatus_Get();
            // Firmware update is allowed only while the printer reports Ready or
            // NoneHeadBoard; any other status, including printing, disables it. The check
            // runs on every opening, so it follows the live status instead of the status at build
            // time.
            this.Menu_UpdateFirmware.Enabled = sta == EPrinterStatus.Ready || sta == EPrinterStatus.NoneHeadBoard;
            // The item is enabled only when the auto-media-position sensor configuration has a
            // trigger type other than None. Reading the property here creates the item if it did
            // not yet exist.
            this.MenuItem_AutoSetMediaPosition.Enabled = DLLWrap.GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType != ESensorTriggerType.None;
        }

        private ToolStripMenuItem _menu_UpdateFirmware = null;

        public ToolStripMenuItem Menu_UpdateFirmware
        {
            get
            {
                if (_menu_UpdateFirmware == null)
                {
                    _menu_UpdateFirmware = new ToolStripMenuItem();
                    List<string> strs = new List<string>();
                    // The label joins the firmware-update text with the software-configuration
                    // text.
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.mainUpdateFW));
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config_Software));
                    _menu_UpdateFirmware.Text = LanguageResource.StringConnect(strs);
                    _menu_UpdateFirmware.Click += new System.EventHandler(menuUpdateFirmware_Click);
                }
                return _menu_UpdateFirmware;
            }
        }

        #endregion 固件升级

        #region 软键盘

        private void menuSoftKeyboard_Click(object sender, System.EventArgs e)
        {
            // The path is resolved under Application.StartupPath as AssemblyData\App\osk.exe, so
            // it does not depend on the current working directory.
            string EXEPath = Path.Combine(Application.StartupPath, "AssemblyData\\App");
            EXEPath = Path.Combine(EXEPath, "osk.exe");
            // When the file is missing the click does nothing and shows no message. Process.Start
            // returns without waiting for the program to exit.
            if (File.Exists(EXEPath))
            {
                Process.Start(EXEPath);
            }
        }

        #endregion 软键盘

        #region 固件升级

        private void menuUpdateFirmware_Click(object sender, System.EventArgs e)
        {
            // FWUpdateForm runs modally over the main form. The enabled check made on opening does
            // not run again here, so the status may have changed between opening the menu and
            // clicking.
            using (FWUpdateForm dialog = new FWUpdateForm())
            {
                dialog.ShowDialog(MainFormParam.MainForm);
            }
    }

        #endregion 固件升级

        #region 外围设备测试

        private ToolStripMenuItem _menuItem_PeripheralTest;
        public ToolStripMenuItem MenuItem_PeripheralTest
        {
            get
            {
                if (_menuItem_PeripheralTest == null)
                {
                    _menuItem_PeripheralTest = new ToolStripMenuItem();
                    // The localized title is followed by a literal "...", which is not part of the
                    // string resource.
                    _menuItem_PeripheralTest.Text = DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Peripheral_Tester) + "...";
                    _menuItem_PeripheralTest.Click += new System.EventHandler(menuItem_PeripheralTest_Click);
                }
                return _menuItem_PeripheralTest;
            }
        }

        private void menuItem_PeripheralTest_Click(object sender, System.EventArgs e)
        {
            // The tester form is disposed as soon as its modal dialog closes.
            using (PeripheralTesterForm dialog = new PeripheralTesterForm())
            {
                dialog.ShowDialog(MainFormParam.MainForm);
            }
        }

        #endregion 外围设备测试

        #region 运动测试

        private ToolStripMenuItem _menuItem_MotionTest;
        public ToolStripMenuItem MenuItem_MotionTest
        {
            get
            {
                if (_menuItem_MotionTest == null)
                {
                    _menuItem_MotionTest = new ToolStripMenuItem();
                    List<string> strs = new List<string>();
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.mainMotionTest));
                    // The eye-protection note is joined into the label, so the warning is visible
                    // before the motion tester is opened.
                    strs.Add(DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Common_EyeProtectedOperationNote));
                    _menuItem_MotionTest.Text = LanguageResource.StringConnect(strs);
                    _menuItem_MotionTest.Click += new System.EventHandler(menuMotionTest_Click);
                }
                return _menuItem_MotionTest;
            }
        }

        private void menuMotionTest_Click(object sender, System.EventArgs e)
        {
            // The form is named with its full namespace because that namespace is not in the using
            // list.
            using (Pelvilia.Pcs.UI.Motion.MotionTesterForm dialog =
                new Pelvilia.Pcs.UI.Motion.MotionTesterForm())
            {
                dialog.ShowDialog(MainFormParam.MainForm);
            }
        }

        #endregion 运动测试

        #endregion Menu工具
    }
}
