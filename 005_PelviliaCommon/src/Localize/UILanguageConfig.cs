/*
 * Builds a language-selection menu from an XML config file read with Nini and keeps the file's
 * current language-region setting in step with the user's choice. Each key in the
 * All_Language_Region section becomes one menu item, with the key as its text and the key's value
 * in Tag. The item whose value equals Current_Language_Region_Value starts checked. Clicking an
 * item writes its value to the file, moves the check mark to that item and raises
 * LanguageRegionChanged. CurrentLanguageRegionValue opens the file on every read and write, so the
 * value is never held in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using log4net;
using Nini.Config;

namespace Pelvilia.Common.Localize
{
    public class UILanguageConfig
    {
        //============================================================
        #region Fields

        // Log
        private ILog log;



        /// <summary>
        /// Built once on first access and then reused, so keys added to the file later do not
        /// appear as menu items.
        /// </summary>
        private IList _toolStripMenuItemList;


        private string _configFileFullPath;

        /// <summary>
        /// Section and key names that the config XML must contain.
        /// </summary>
        private class ConstString
        {
            public const string All_Language_Region = "All_Language_Region";
            public const string Current_Language_Region = "Current_Language_Region";
            public const string Current_Language_Region_Value = "Current_Language_Region_Value";
        }

        #endregion

        //============================================================
        #region Constructors

        public UILanguageConfig(string configFileFullPath)
        {
            Initialize_logger();
            // The constructor only stores the path; the file is not opened until the menu list or
            // the current value is first read.
            ConfigFileFullPath = configFileFullPath;
        }

        #endregion

        //============================================================
        #region Private Functions - Initialize

        private void Initialize_logger()
        {
            var callSource = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();

            log = LogManager.GetLogger(callSource);
        }

        #endregion

        //============================================================
        #region Public Properties - ToolStripMenuItemList

        public IList ToolStripMenuItemList
        {
            get
            {
                if (_toolStripMenuItemList == null)
                {
                    _toolStripMenuItemList = CreateToolStripMenuItemList();
                }
                return _toolStripMenuItemList;
            }
        }

        /// <summary>
        /// CreateToolStripMenuItemList
        /// </summary>
        /// <returns></returns>
        private IList CreateToolStripMenuItemList()
        {
            // Read once before the loop, so the file is parsed a single time for the comparison
            // instead of once for every item.
            var currentLanguageRegionValue_AtReadConfigfFile = this.CurrentLanguageRegionValue;

            ArrayList toolStripMenuItemList = new ArrayList();


            IConfigSource configSource = new XmlConfigSource(this.ConfigFileFullPath);
            var configAllLanguageRegion = configSource.Configs[UILanguageConfig.ConstString.All_Language_Region];


            foreach (string keyString in configAllLanguageRegion.GetKeys())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(keyString);
                toolStripMenuItemList.Add(tsmi);
                tsmi.Click += new EventHandler(tsmi_Click);

                // For example, a key "English" with the value "en-US" produces the menu text
                // "English" and the Tag "en-US", and the item is checked when the file's current
                // value is "en-US".
                tsmi.Tag = configAllLanguageRegion.GetString(keyString);
                //region 값을 가지게 한다.
                tsmi.Checked = (tsmi.Tag.ToString() == currentLanguageRegionValue_AtReadConfigfFile);
            }

            return toolStripMenuItemList;
        }

        #endregion

        //============================================================
        #region Public Event - LanguageRegionChanged

        void tsmi_Click(object sender, EventArgs e)
        {
            var toolStripMenuItem = sender as ToolStripMenuItem;

            // The value is saved before the event is raised, so handlers that read
            // CurrentLanguageRegionValue already see the new value.
            this.CurrentLanguageRegionValue = toolStripMenuItem.Tag.ToString();

            // Runs over the cached list, which already exists because the clicked item came from
            // it.
            SetToolStripMenuItemChecked(toolStripMenuItem);

            // The sender passed on is the clicked menu item, not this object.
            Invoke_LanguageRegionChanged(sender, new LanguageRegionChangedEventArgs(toolStripMenuItem.Tag.ToString()));
        }

        public event EventHandler<LanguageRegionChangedEventArgs> LanguageRegionChanged;
        private void Invoke_LanguageRegionChanged(object sender, LanguageRegionChangedEventArgs e)
        {
            // With no subscribers the click still saves the value and updates the check marks.
            if (LanguageRegionChanged == null) { return; }

            LanguageRegionChanged(sender, e);
        }

        #endregion



        public string CurrentLanguageRegionValue
        {
            get
            {
                // Parses the file again on every read, so changes made to the file by other code
                // are picked up.
                IConfigSource configSource = new XmlConfigSource(this.ConfigFileFullPath);
                var iConfig = configSource.Configs[UILanguageConfig.ConstString.Current_Language_Region];

                return iConfig.GetString(UILanguageConfig.ConstString.Current_Language_Region_Value);
            }
            set
            {
                XmlConfigSource configSource = new XmlConfigSource(this.ConfigFileFullPath);
                var iConfig = configSource.Configs[UILanguageConfig.ConstString.Current_Language_Region];

                iConfig.Set(UILanguageConfig.ConstString.Current_Language_Region_Value, value);

                // Writes the whole config back to ConfigFileFullPath, so the file must be
                // writable.
                configSource.Save();
            }
        }

        private void SetToolStripMenuItemChecked(ToolStripMenuItem p_tsmi)
        {
            foreach (ToolStripMenuItem tsmi in this.ToolStripMenuItemList)
            {
                // Compares references, so only the clicked item stays checked, even when two keys
                // share the same value.
                tsmi.Checked = (p_tsmi == tsmi);
            }
        }

        private string ConfigFileFullPath
        {
            get { return _configFileFullPath; }
            set
            {
                if (_configFileFullPath != value)
                {
                    _configFileFullPath = value;
                }
            }
        }
    }
}
