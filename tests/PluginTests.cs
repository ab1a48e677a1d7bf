/*
 * Tests the dialog that lists a plug-in's data sets and writes the ticked ones into
 * textNNWSelections. PluginIni builds a plugin folder holding an ini and three small files.
 * DataSets opens the nnwform dialog from the Backup page, hands its list to a callback and closes
 * it with the named button. Tests then check rows, ticks, the selections box and saveNeeded.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace teldatec.Tests
{
    public class PluginTests : Harness
    {
        /// <summary>
        /// Opens the data-set dialog from the plug-in page, lets act work on its list, then
        /// presses the button.
        /// </summary>
        private void DataSets(System.Action<ListView> act, string button)
        {
            Select("Backup");
            // Index 4 is the plug-in sub-tab that holds buttonNNWInstalled.
            Get<TabControl>("tabControlBackup").SelectedIndex = 4;
            WhenShown(open =>
            {
                // The main form is ignored, so only the nnwform instance is acted on.
                if (!(open is nnwform))
                {
                    return false;
                }
                act((ListView)open.Controls["lisNNWSets"]);
                Click(open, button);
                return true;
            }, () => Get<Button>("buttonNNWInstalled").PerformClick());
        }

        private string PluginIni()
        {
            string plugin = Path.Combine(dir, "plugin");
            Directory.CreateDirectory(plugin);
            // The ini holds only a section header, while the three .dat files beside it are the
            // rows the tests expect.
            File.WriteAllText(Path.Combine(plugin, "plugin.ini"), "[sets]");
            foreach (string set in new[] { "a.dat", "b.dat", "c.dat" })
            {
                // Each file holds its own name, so a.dat is 5 bytes, the size expected in the
                // third column.
                File.WriteAllText(Path.Combine(plugin, set), set);
            }
            return Path.Combine(plugin, "plugin.ini");
        }

        [Fact]
        public void TickedDataSetsBecomeThePluginSelections()
        {
            Start("textNNWINI=" + PluginIni());
            string[][] rows = null;
            DataSets(list =>
            {
                // The columns read are name, creation time as yyyy-MM-dd HH:mm, and size.
                rows = list.Items.Cast<ListViewItem>().Select(item => new[] { item.Text, item.SubItems[1].Text, item.SubItems[2].Text }).ToArray();
                list.Items[0].Checked = true;
                list.Items[2].Checked = true;
            }, "OK");
            Assert.Equal(new[] { "a.dat", "b.dat", "c.dat" }, rows.Select(row => row[0]).ToArray());
            Assert.Equal(File.GetCreationTime(Path.Combine(dir, "plugin", "a.dat")).ToString("yyyy-MM-dd HH:mm"), rows[0][1]);
            Assert.Equal("5", rows[0][2]);
            // Ticking rows 0 and 2 and pressing OK gives one selection per line in list order, and
            // marks the settings unsaved.
            Assert.Equal(new[] { "a.dat", "c.dat" }, Get<TextBox>("textNNWSelections").Lines);
            Assert.Equal(1, Module1.saveNeeded);
        }

        [Fact]
        public void ChosenSetsComeTickedAndCancelChangesNothing()
        {
            Start("textNNWINI=" + PluginIni(), "textNNWSelections=b.dat");
            bool[] ticked = null;
            DataSets(list =>
            {
                ticked = list.Items.Cast<ListViewItem>().Select(item => item.Checked).ToArray();
                list.Items[0].Checked = true;
            }, "Cancel");
            // The stored b.dat arrives ticked. Cancel throws away the extra tick on a.dat and
            // leaves saveNeeded at 0.
            Assert.Equal(new[] { false, true, false }, ticked);
            Assert.Equal("b.dat", Get<TextBox>("textNNWSelections").Text);
            Assert.Equal(0, Module1.saveNeeded);
        }

        [Fact]
        public void AMissingIniGivesAnEmptyList()
        {
            Start("textNNWINI=" + Path.Combine(dir, "none.ini"));
            // Starting at -1 makes the test fail if the callback never ran, since the expected
            // count is 0.
            int count = -1;
            DataSets(list => count = list.Items.Count, "OK");
            Assert.Equal(0, count);
        }
    }
}
