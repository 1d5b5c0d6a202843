/*
 * Builds and caches a localized right-click menu for a job list, with a print item, a cancel item,
 * two remove items and a property item, split into three groups by separators. Each item is
 * created on first read and the same instance is returned afterwards, so callers that attach click
 * handlers through the public properties reach the items shown in the strip. Reading
 * ContextMenuStrip first creates all five items, because its getter reads each item property. No
 * handlers are attached here.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    public class JobListControlContextMenuStripManager
    {
        #region ProPerty

        private log4net.ILog _log = null;

        /// <summary>
        /// Created on first read; GetCurrentMethod inside this getter has this class as its
        /// declaring type, so the logger is named after the full class name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string methodName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(methodName);
                }
                return _log;
            }
        }

        private ContextMenuStrip _ContextMenuStrip = null;

        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                if (_ContextMenuStrip == null)
                {
                    _ContextMenuStrip = new ContextMenuStrip();
                    // The font is read only once, when the strip is first built; a later change to
                    // the global font does not reach the cached strip.
                    _ContextMenuStrip.Font = Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.Font;
                    // The order of these Add calls is the order shown on screen: print and cancel,
                    // then the two remove items, then property.
                    _ContextMenuStrip.Items.Add(Menu_Print);
                    _ContextMenuStrip.Items.Add(Menu_CancelCurrentJob);

                    _ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    _ContextMenuStrip.Items.Add(Menu_RemoveCurrentJob);
                    _ContextMenuStrip.Items.Add(Menu_RemoveAllJob);

                    _ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    _ContextMenuStrip.Items.Add(Menu_Property);
                }
                return _ContextMenuStrip;
            }
            // Setting null makes the next read build a new strip around the same cached items;
            // adding an item to a new strip removes it from its previous owner.
            set { _ContextMenuStrip = value; }
        }

        private ToolStripMenuItem _menu_Print = null;

        public ToolStripMenuItem Menu_Print
        {
            get
            {
                if (_menu_Print == null)
                {
                    _menu_Print = new ToolStripMenuItem();
                    // Like every label here, the text is looked up once at creation, so a language
                    // change after first access is not reflected.
                    _menu_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eId_Menu_PrintRemedy);
                }
                return _menu_Print;
            }
        }


        private ToolStripMenuItem _menu_CancelCurrentJob = null;

        public ToolStripMenuItem Menu_CancelCurrentJob
        {
            get
            {
                if (_menu_CancelCurrentJob == null)
                {
                    _menu_CancelCurrentJob = new ToolStripMenuItem();
                    _menu_CancelCurrentJob.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                }
                return _menu_CancelCurrentJob;
            }
        }

        private ToolStripMenuItem _menu_RemoveCurrentJob = null;

        public ToolStripMenuItem Menu_RemoveCurrentJob
        {
            get
            {
                if (_menu_RemoveCurrentJob == null)
                {
                    _menu_RemoveCurrentJob = new ToolStripMenuItem();
                    // The label joins the localized "Remove" and "Job" words through StringConnect
                    // instead of using a single resource.
                    _menu_RemoveCurrentJob.Text = LanguageResource.StringConnect(new List<string>() {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Remove),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job)});
                }
                return _menu_RemoveCurrentJob;
            }
        }

        private ToolStripMenuItem _menu_RemoveAllJob = null;

        public ToolStripMenuItem Menu_RemoveAllJob
        {
            get
            {
                if (_menu_RemoveAllJob == null)
                {
                    _menu_RemoveAllJob = new ToolStripMenuItem();
                    // Uses the same "Remove" word as the single-job item, differing only in the
                    // second word.
                    _menu_RemoveAllJob.Text = LanguageResource.StringConnect(new List<string>() {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Remove),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eId_Menu_AllJob)});
                }
                return _menu_RemoveAllJob;
            }
        }

        private ToolStripMenuItem _menu_Property = null;

        public ToolStripMenuItem Menu_Property
        {
            get
            {
                if (_menu_Property == null)
                {
                    _menu_Property = new ToolStripMenuItem();
                    _menu_Property.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Property);
                }
                return _menu_Property;
            }
        }

        #endregion
    }
}
