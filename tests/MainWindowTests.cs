/*
 * Drives the main settings window through its own controls and checks what reaches the ini file
 * and Module1's shared fields. Each test calls Start, with or without ini lines, then types,
 * clicks or picks tabs, and reads results back from controls or from Module1.iniPath. TabCaptions
 * compares the whole page set, which differs between wizard, normal and expert mode. Module1
 * fields such as installMode, saveNeeded and newPass change as controls change, so assertions read
 * them right after the step that should set them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace teldatec.Tests
{
    public class MainWindowTests : Harness
    {
        /// <summary>
        /// Keeps tab order, so an assertion fails both when a page is missing and when pages are
        /// reordered.
        /// </summary>
        private string[] TabCaptions()
        {
            return Tabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        [Fact]
        public void FirstStartRunsTheWizardAndDoneSavesItsChoices()
        {
            // With no ini lines the window is expected in install mode, installMode 1, showing
            // only the two wizard pages.
            Start();
            Assert.Equal(1, Module1.installMode);
            Assert.Equal(new[] { "Selections Wizard", "Settings Wizard" }, TabCaptions());
            Assert.Equal("Next", Get<Button>("buttonMainRight").Text);
            Get<Button>("buttonMainRight").PerformClick();
            Assert.Equal("Settings Wizard", Tabs.SelectedTab.Text);
            // Hour 21 and minute 15 are expected to come back as Monday's backup time, with
            // checkMonday=1 also written.
            Get<NumericUpDown>("numericUpDownEasyMFHr").Value = 21;
            Get<NumericUpDown>("numericUpDownEasyMFMn").Value = 15;
            Get<Button>("buttonDone").PerformClick();
            string[] ini = File.ReadAllLines(Module1.iniPath);
            Assert.Contains("checkMonday=1", ini);
            Assert.Contains("numericMondayHr=21", ini);
            Assert.Contains("numericMondayMin=15", ini);
            // 21 is the length of "textBackupSelections=", so Substring keeps only the value.
            // Entries in it are split on the two characters backslash and n, not on a line break;
            // 0 here is StringSplitOptions.None.
            string selections = ini.First(line => line.StartsWith("textBackupSelections=")).Substring(21);
            Assert.Contains(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic), selections.Split(new[] { "\\n" }, 0));
            // Done also leaves install mode, which swaps the two wizard pages for the full set of
            // ten starting with Monitor.
            Assert.Equal(0, Module1.installMode);
            Assert.Equal("Monitor", TabCaptions()[0]);
            Assert.Equal(10, TabCaptions().Length);
        }

        [Fact]
        public void SettingsAreLoadedAndSaveWritesTheHostName()
        {
            // The stored selections use the literal backslash-n separator. The text box is
            // expected to show real line breaks, and saving is checked to write the same separator
            // back.
            Start("textHost=backup.example", "numericTCPport=8443", "textBackupSelections=/a\\n/b");
            Assert.Equal("backup.example", Get<TextBox>("textHost").Text);
            Assert.Equal(8443, Get<NumericUpDown>("numericTCPport").Value);
            Assert.Equal("/a\r\n/b", Get<TextBox>("textBackupSelections").Text);
            // Filling controls from the ini must not count as a user change, so saveNeeded stays 0
            // after Start.
            Assert.Equal(0, Module1.saveNeeded);
            Select("Remote Settings");
            Get<TextBox>("textHost").Text = "other.example";
            // On Remote Settings the left main button is captioned Save, and clicking it writes
            // the ini.
            Assert.Equal("Save", Get<Button>("buttonMainLeft").Text);
            Get<Button>("buttonMainLeft").PerformClick();
            Assert.Contains("textHost=other.example", File.ReadAllLines(Module1.iniPath));
            Assert.Contains("textBackupSelections=/a\\n/b", File.ReadAllLines(Module1.iniPath));
        }

        [Fact]
        public void SaveRefusesWhileAPasswordPairDiffers()
        {
            Start("textHost=h");
            // A typed password sets newPass to 1. A different value in the second box should make
            // Save stop with a warning.
            Get<TextBox>("textPassword").Text = "one";
            Assert.Equal(1, Module1.newPass);
            Get<TextBox>("textPassword2").Text = "two";
            Select("Remote Settings");
            Assert.Equal(new[] { "Warning" }, Answer("OK", () => Get<Button>("buttonMainLeft").PerformClick()));
            // The ini still holds only its starting line, so the refused save wrote nothing.
            Assert.Equal(new[] { "textHost=h" }, File.ReadAllLines(Module1.iniPath));
            Assert.Equal(1, Module1.newPass);
            Get<TextBox>("textPassword2").Text = "one";
            // Once both boxes match, no prompt is expected, newPass drops back to 0 and the
            // password is written.
            Assert.Empty(Answer("OK", () => Get<Button>("buttonMainLeft").PerformClick()));
            Assert.Equal(0, Module1.newPass);
            Assert.Contains("textPassword=one", File.ReadAllLines(Module1.iniPath));
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksAndSaves()
        {
            Start("textHost=h");
            Get<TextBox>("textLocalUser").Text = "someone";
            Assert.Equal(1, Module1.saveNeeded);
            // Closing while saveNeeded is 1 should raise one Warning prompt, and answering OK
            // saves before the window closes.
            Assert.Equal(new[] { "Warning" }, Answer("OK", () => form.Close()));
            Assert.Contains("textLocalUser=someone", File.ReadAllLines(Module1.iniPath));
        }

        [Fact]
        public void CancellingAFolderBrowserKeepsTheFolder()
        {
            Start("textHost=h", "textBackupFolder=/cache", "textLogsFolder=/logs", "textDBFolder=/dbs", "vaultBox=/vault");
            Get<TextBox>("textBoxPluginFolder").Text = "/plugins";
            // Picking the new restore location and the plug-in sub-tab brings the restore folder
            // button and button6 into use.
            Get<RadioButton>("radioNewLocation").Checked = true;
            Get<TextBox>("textRestoreFolder").Text = "/restore";
            Get<TabControl>("tabControlBackup").SelectedTab = (TabPage)Get<Control>("tabNNW");
            // Reset after the setup edits, so the final check sees only changes made while the
            // browsers were open.
            Module1.saveNeeded = 0;
            // Each row is a tab caption followed by the browse buttons on that page.
            string[][] pages = { new[] { "Local Settings", "buttonCache", "buttonLogsFolder", "buttonDB", "vaultButton" }, new[] { "Backup", "button6" }, new[] { "Restore", "buttonRestoreLocation" } };
            foreach (string[] page in pages)
            {
                Select(page[0]);
                foreach (string button in page.Skip(1))
                {
                    // The handler ignores the main window and presses Cancel on the folder dialog
                    // that the button opens.
                    WhenShown(open =>
                    {
                        if (open == form)
                        {
                            return false;
                        }
                        Click(open, "Cancel");
                        return true;
                    }, () => Get<Button>(button).PerformClick());
                }
            }
            string[] boxes = { "textBackupFolder", "textLogsFolder", "textDBFolder", "vaultBox", "textBoxPluginFolder", "textRestoreFolder" };
            // Every box must still hold its starting path after Cancel, and saveNeeded must stay
            // 0.
            Assert.Equal(new[] { "/cache", "/logs", "/dbs", "/vault", "/plugins", "/restore" }, boxes.Select(box => Get<TextBox>(box).Text));
            Assert.Equal(0, Module1.saveNeeded);
        }

        [Fact]
        public void ExpertModeRemovesAndRestoresItsPages()
        {
            Start("textHost=h");
            // Expert mode starts checked. Unchecking removes Remote Settings, Backup and Local
            // Settings, and checking again puts them back in their former places.
            Assert.True(Get<CheckBox>("checkBoxExpert").Checked);
            Get<CheckBox>("checkBoxExpert").Checked = false;
            Assert.Equal(new[] { "Monitor", "Restore", "Storage", "Logs", "About", "License", "Register" }, TabCaptions());
            Get<CheckBox>("checkBoxExpert").Checked = true;
            Assert.Equal(new[] { "Monitor", "Remote Settings", "Backup", "Restore", "Local Settings", "Storage", "Logs", "About", "License", "Register" }, TabCaptions());
        }

        [Fact]
        public void EachPageSetsTheMainButtonCaptions()
        {
            Start("textHost=h");
            // On Monitor the left button reads Stop, and each page tested below relabels one or
            // both main buttons.
            Assert.Equal("Stop", Get<Button>("buttonMainLeft").Text);
            Select("Storage");
            Assert.Equal(new[] { "Update", "Close" }, new[] { Get<Button>("buttonMainLeft").Text, Get<Button>("buttonMainRight").Text });
            Select("About");
            Assert.Equal(new[] { "OK", "Close" }, new[] { Get<Button>("buttonMainLeft").Text, Get<Button>("buttonMainRight").Text });
            Select("Restore");
            Assert.Equal("Restore now", Get<Button>("buttonMainRight").Text);
        }

        [Fact]
        public void WizardWithNothingChosenLeavesTheSelectionsEmpty()
        {
            Start();
            // No selections, with checkBoxEasySS on and checkBoxEasyMF off, should give an empty
            // selections value, Monday off, Saturday on, and the local backup folder stored as
            // vaultBox with dolocal=1.
            Get<RadioButton>("radioButtonNoSelections").Checked = true;
            Get<CheckBox>("checkBoxEasySS").Checked = true;
            Get<CheckBox>("checkBoxEasyMF").Checked = false;
            Get<CheckBox>("checkBoxEasyLocalBackups").Checked = true;
            Get<TextBox>("textBoxEasyLocalBackups").Text = "/vault";
            Get<Button>("buttonMainRight").PerformClick();
            Get<Button>("buttonDone").PerformClick();
            string[] ini = File.ReadAllLines(Module1.iniPath);
            Assert.Contains("textBackupSelections=", ini);
            Assert.Contains("checkMonday=0", ini);
            Assert.Contains("checkSaturday=1", ini);
            Assert.Contains("dolocal=1", ini);
            Assert.Contains("vaultBox=/vault", ini);
        }

        [Fact]
        public void RegisterPageRules()
        {
            Start("textHost=h");
            Select("Register");
            // Index 1 of hostType disables the billing and technical contact fields, and index 0
            // enables them again.
            Get<ComboBox>("hostType").SelectedIndex = 1;
            Assert.False(Get<TextBox>("billFirst").Enabled);
            Assert.False(Get<TextBox>("techEmail").Enabled);
            Get<ComboBox>("hostType").SelectedIndex = 0;
            // With techEqualsBill checked, billing entries are copied into the matching technical
            // boxes, which are disabled.
            Get<CheckBox>("techEqualsBill").Checked = true;
            Get<TextBox>("billFirst").Text = "Ada";
            Assert.Equal("Ada", Get<TextBox>("techFirst").Text);
            Assert.False(Get<TextBox>("techFirst").Enabled);
            Get<TextBox>("hostPass1").Text = "secret";
            // Checking checkBoxEKey copies hostPass1 into ekey1, and unchecking clears it.
            Get<CheckBox>("checkBoxEKey").Checked = true;
            Assert.Equal("secret", Get<TextBox>("ekey1").Text);
            Get<CheckBox>("checkBoxEKey").Checked = false;
            Assert.Equal("", Get<TextBox>("ekey1").Text);
        }
    }
}
