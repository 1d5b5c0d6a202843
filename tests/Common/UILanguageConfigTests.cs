/*
 * Checks that the language menu built from a Nini XML config file shows the languages and the
 * current choice stored in the file. Clicking another language must raise LanguageRegionChanged,
 * move the check mark and write the choice back, so that a second UILanguageConfig on the same
 * file starts with it. The file is written under a unique temp name and deleted in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nini.Config;
using Pelvilia.Common.Localize;
using Xunit;

namespace Pelvilia.Tests.Common
{
    public class UILanguageConfigTests
    {
        [Fact]
        public void AChosenLanguageIsStoredAndANewInstanceReadsItBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "ui_language_" + Guid.NewGuid().ToString("N") + ".xml");
            // The language file as the program ships it: the languages offered and the current one.
            var source = new XmlConfigSource(path);
            source.Configs["All_Language_Region"].Set("English", "en-US");
            source.Configs["All_Language_Region"].Set("Japanese", "ja-JP");
            source.Configs["Current_Language_Region"].Set("Current_Language_Region_Value", "en-US");
            source.Save();
            try
            {
                var config = new UILanguageConfig(path);
                // The menu items are expected in the order the languages were set in the section,
                // English then Japanese, with the current one checked.
                var items = config.ToolStripMenuItemList.Cast<ToolStripMenuItem>().ToList();
                Assert.Equal(new[] { "English", "Japanese" }, items.Select(i => i.Text));
                Assert.True(items[0].Checked);
                string changedTo = null;
                config.LanguageRegionChanged += (s, e) => changedTo = e.LanguageRegionStringValue;

                // PerformClick goes through the item's own click handling, as a user's click
                // would.
                items[1].PerformClick();

                Assert.Equal("ja-JP", changedTo);
                Assert.False(items[0].Checked);
                // Reading back through a new instance checks that the click changed the stored
                // choice, not only the first instance's menu.
                var again = new UILanguageConfig(path);
                Assert.Equal("ja-JP", again.CurrentLanguageRegionValue);
                Assert.True(again.ToolStripMenuItemList.Cast<ToolStripMenuItem>().Single(i => i.Text == "Japanese").Checked);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
