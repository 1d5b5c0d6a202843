/*
 * Builds the Maintain drop-down from calibration, a separator, advanced settings, head parameters
 * and spit parameters, each created lazily and cached. The settings items open modal dialogs that
 * are disposed when they close. Calibration opens a modeless form centred over the main form. The
 * calibration item is disabled until that form is disposed, so this menu cannot open a second one
 * meanwhile. Head-setting errors are logged and shown to the user; calibration errors are only
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using xyOption = Pelvilia.Pcs.DataType.Option;
using xyDataType = Pelvilia.Pcs.DataType;
using xyUI_Common = Pelvilia.Pcs.UI.Common;
using xyUI = Pelvilia.Pcs.UI;

namespace Pelvilia.Pcs.UI.Main.Menu
{
    public class Menu_Maintain
    {
        private log4net.ILog _log = null;
        /// <summary>
        /// Lazily creates the logger named after the declaring type found through reflection and
        /// reuses it.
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
        /// 功能菜单
        /// </summary>
        private ToolStripMenuItem _menuMaintain;
        public ToolStripMenuItem MenuMaintain
        {
            get
            {
                // The cached item is returned so that the separator and child items are added only
                // once.
                if (_menuMaintain != null)
                {
                    return _menuMaintain;
                }
                _menuMaintain = new ToolStripMenuItem();
                _menuMaintain.Text = xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Maintain);
                _menuMaintain.DropDownItems.Add(MenuItem_Calibration);
                // A new separator is created here, but the early return above ensures this line
                // runs only once.
                _menuMaintain.DropDownItems.Add(new ToolStripSeparator());
                _menuMaintain.DropDownItems.Add(this.MenuItem_AdvanceSetting);
                _menuMaintain.DropDownItems.Add(MenuItem_HeadSetting);
                _menuMaintain.DropDownItems.Add(MenuItem_SpitSetting);
                return _menuMaintain;
            }
        }

        private ToolStripMenuItem _menuItem_SpitSetting;
        private ToolStripMenuItem MenuItem_SpitSetting
        {
            get
            {
                if (_menuItem_SpitSetting == null)
                {
                    List<string> stringList = new List<string>();
                    stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Spit));
                    stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Parameter));
                    // The caption joins the spit and parameter strings; the handler below rebuilds
                    // the same text as the dialog title.
                    _menuItem_SpitSetting = new ToolStripMenuItem(xyDataType.Option.Language.LanguageResource.StringConnect(stringList));
                    _menuItem_SpitSetting.Click += new System.EventHandler(_menuItem_SpitSetting_Click);
                }
                return _menuItem_SpitSetting;
            }
        }
        private void _menuItem_SpitSetting_Click(System.Object sender, System.EventArgs e)
        {
            List<string> stringList = new List<string>();
            stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Spit));
            stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Parameter));
            // Each opening hosts a newly created spit parameter control inside the generic OK
            // form, which the using block disposes.
            using (UI.Common.Tools.OneSubControlForm_WithOK dlg = new Common.Tools.OneSubControlForm_WithOK(
                    xyDataType.Option.Language.LanguageResource.StringConnect(stringList),
                    new UI.Config.PWC.Tools.SpitParamSettingControl()))
            {
                dlg.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
            }
            return;
        }

        private ToolStripMenuItem _menuItem_HeadSetting;
        private ToolStripMenuItem MenuItem_HeadSetting
        {
            get
            {
                if (_menuItem_HeadSetting == null)
                {
                    List<string> stringList = new List<string>();
                    stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Head));
                    stringList.Add(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Parameter));
                    _menuItem_HeadSetting = new ToolStripMenuItem(xyDataType.Option.Language.LanguageResource.StringConnect(stringList));
                    _menuItem_HeadSetting.Click += new System.EventHandler(_menuItem_HeadSetting_Click);
                }
                return _menuItem_HeadSetting;
            }
        }
        private void _menuItem_HeadSetting_Click(System.Object sender, System.EventArgs e)
        {
            // Errors from creating or showing the head settings form are written to the log and
            // then shown to the user.
            try
            {
                using (UI.HeadSetting.HeadSettingForm dlg = new UI.HeadSetting.HeadSettingForm())
                {
                    dlg.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(xyDataType.Param.MainFormParam.MainForm, ex.Message, "Tip");
            }
            return;
        }

        private ToolStripMenuItem _menuItem_AdvanceSetting;
        private ToolStripMenuItem MenuItem_AdvanceSetting
        {
            get
            {
                if (_menuItem_AdvanceSetting == null)
                {
                    _menuItem_AdvanceSetting = new ToolStripMenuItem(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Advanced_Setting));
                    _menuItem_AdvanceSetting.Click += new System.EventHandler(_menuItem_AdvanceSetting_Click);
                }
                return _menuItem_AdvanceSetting;
            }
        }
        private void _menuItem_AdvanceSetting_Click(System.Object sender, System.EventArgs e)
        {
            // Opened modally and owned by the main form; the using block disposes it on close.
            using (xyUI.Config.AdvancedSettingForm dlg = new UI.Config.AdvancedSettingForm())
            {
                dlg.ShowDialog(xyDataType.Param.MainFormParam.MainForm);
            }
            return;
        }
        /// <summary>
        /// 机头校准
        /// </summary>
        private ToolStripMenuItem _menuItem_Calibration;
        private ToolStripMenuItem MenuItem_Calibration
        {
            get
            {
                if (_menuItem_Calibration == null)
                {
                    _menuItem_Calibration = new ToolStripMenuItem(xyDataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(xyOption.Language.EStringResourceId.Common_HeadCalibration));
                    _menuItem_Calibration.Click += new System.EventHandler(_menuItem_Calibration_Click);
                }
                return _menuItem_Calibration;
            }
        }
        private void _menuItem_Calibration_Click(System.Object sender, System.EventArgs e)
        {
              try
              {
                  Pelvilia.Pcs.UI.Calibration.CalibrationForm form = new UI.Calibration.CalibrationForm();
                  // Centres the form over the main form and clamps to zero, using integer
                  // division. Example: main X=100, width 1000, form width 600 gives
                  // 100+(1000-600)/2=300. Main X=0, width 400, form width 600 gives -100, which is
                  // clamped to 0.
                  form.Location = new Point(Math.Max(0, (Pelvilia.Pcs.DataType.Param.MainFormParam.MainForm.Location.X + (Pelvilia.Pcs.DataType.Param.MainFormParam.MainForm.Width - form.Width) / 2)),
                      Math.Max(0, (Pelvilia.Pcs.DataType.Param.MainFormParam.MainForm.Location.Y + (Pelvilia.Pcs.DataType.Param.MainFormParam.MainForm.Height - form.Height) / 2)));
                  // The Disposed handler is attached before Show so that the menu item is
                  // re-enabled however the form goes away.
                  form.Disposed += new System.EventHandler(CalibrationForm_Disposed);
                  form.Show(xyDataType.Param.MainFormParam.MainForm);
                  // The item is disabled only after Show succeeds; if creation or Show throws, it
                  // stays enabled.
                  MenuItem_Calibration.Enabled = false;
              }
              catch (Exception ex)
              {
                  // Errors are only logged here, with no message box, unlike the head-setting
                  // handler.
                  log.Error(ex);
              }
            return;
        }
        /// <summary>
        /// Closing a modeless form disposes it, so this runs when the calibration window closes and
        /// allows it to be opened again.
        /// </summary>
        private void CalibrationForm_Disposed(object sender, System.EventArgs e)
        {
            MenuItem_Calibration.Enabled = true;
        }
    }
}
