/*
 * Drives the Logs, Storage and Backup pages of the real form through the harness. Settings lines
 * point the folders into the test's own directory. The tests check list order, folder counts, and
 * the message boxes and log file that testing the before-command produces.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace teldatec.Tests
{
    public class LogsStorageTests : Harness
    {
        [Fact]
        public void LogsAreListedNewestFirstAndADoubleClickShowsOne()
        {
            string logs = Path.Combine(dir, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "old.log"), "old run");
            // Dating old.log a day back fixes the newest-first order, whatever order the files
            // were written in.
            File.SetLastWriteTime(Path.Combine(logs, "old.log"), System.DateTime.Now.AddDays(-1));
            File.WriteAllText(Path.Combine(logs, "new.log"), "new run");
            Start("textLogsFolder=" + logs);
            Select("Logs");
            ListBox list = Get<ListBox>("listBoxLogs");
            Assert.Equal(new[] { "new.log", "old.log" }, list.Items.Cast<string>().ToArray());
            list.SelectedIndex = 1;
            // OnDoubleClick is protected, so it is invoked by reflection to raise the list's
            // DoubleClick with old.log selected.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            // The last open window is taken as the one the double click opened, and it must hold
            // exactly one text box.
            TextBox shown = Application.OpenForms.Cast<Form>().Last().Controls.OfType<TextBox>().Single();
            Assert.Equal("old run", shown.Text);
            Assert.True(shown.ReadOnly);
            shown.FindForm().Close();
        }

        [Fact]
        public void AMissingLogsFolderGivesAnEmptyList()
        {
            Start("textLogsFolder=" + Path.Combine(dir, "none"));
            Select("Logs");
            Assert.Empty(Get<ListBox>("listBoxLogs").Items);
        }

        [Fact]
        public void StorageCountsEachFolderAndUpdateRefreshes()
        {
            string cache = Path.Combine(dir, "cache");
            Directory.CreateDirectory(Path.Combine(cache, "sub"));
            // 4 bytes in the top folder plus 2 in sub give the expected 2 files and 6 bytes, so
            // the count takes in subfolders.
            File.WriteAllText(Path.Combine(cache, "a"), "1234");
            File.WriteAllText(Path.Combine(cache, "sub", "b"), "12");
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            Start("textBackupFolder=" + cache, "textLogsFolder=" + Path.Combine(dir, "empty"));
            Select("Storage");
            string[] lines = Get<TextBox>("textBoxStorage").Lines;
            Assert.Equal("Cache folder: " + cache, lines[0]);
            Assert.StartsWith("    2 file(s), 6 bytes used, ", lines[1]);
            Assert.StartsWith("    0 file(s), 0 bytes used, ", lines[3]);
            Assert.Equal("Histories folder: (not set)", lines[4]);
            File.WriteAllText(Path.Combine(cache, "c"), "1");
            // Adding c, one byte, and pressing buttonMainLeft must raise the first count to 3
            // files and 7 bytes.
            Get<Button>("buttonMainLeft").PerformClick();
            Assert.StartsWith("    3 file(s), 7 bytes used, ", Get<TextBox>("textBoxStorage").Lines[1]);
        }

        private string[] TestCommand(string command)
        {
            Get<TextBox>("textBoxCmdBefore").Text = command;
            // The command is entered and buttonMainLeft is pressed before the test button. The
            // last case below skips that press.
            Get<Button>("buttonMainLeft").PerformClick();
            return Answer("OK", () => Get<Button>("buttonTestBefore").PerformClick());
        }

        [Fact]
        public void TestingTheBeforeCommandRunsTheSavedOneAndLogsIt()
        {
            string logs = Path.Combine(dir, "logs");
            Start("textLogsFolder=" + logs);
            Select("Backup");
            Get<TabControl>("tabControlBackup").SelectedIndex = 3;
            string made = Path.Combine(dir, "made");
            Assert.Equal(new[] { "Test command(s) returned." }, TestCommand("echo ok > \"" + made + "\""));
            // Trim allows for the line break and spacing that echo leaves.
            Assert.Equal("ok", File.ReadAllText(made).Trim());
            Assert.Equal(new[] { "Test command(s) failed." }, TestCommand("exit 3"));
            // Calling the engine directly gives 3, the exit code of the last saved command.
            Assert.Equal(3, Module1.engine_testbefore(0));
            Assert.Equal(new[] { "Test command(s)" }, TestCommand(""));
            Get<TextBox>("textBoxCmdBefore").Text = "exit 0";
            Get<TextBox>("textBackupSelections").Text = "/changed";
            // Here the edits are not followed by a press of buttonMainLeft, and a Warning box
            // comes before the result box.
            Assert.Equal(new[] { "Warning", "Test command(s) returned." }, Answer("OK", () => Get<Button>("buttonTestBefore").PerformClick()));
            // The test never creates the logs folder, so the runs must create it and leave a
            // single file there. Its second line records the failing command and its code.
            string[] log = File.ReadAllLines(Directory.GetFiles(logs).Single());
            Assert.Equal(5, log.Length);
            Assert.EndsWith("exit 3 returned 3", log[1]);
        }
    }
}
