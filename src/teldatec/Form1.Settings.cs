/*
 * Keeps the inputs on the settings pages in step with the Module1.ini dictionary, and finishes the
 * first-run wizard. settingsInputs walks the four settings pages to find their inputs.
 * loadSettings and saveSettings use that list, together with settingValue, to read and write each
 * value under the control's Name. saveSettings refuses to write while any paired password or key
 * entries differ; once it has written, it clears Module1's three change flags. The wizard's Done
 * button copies the wizard's choices into the normal inputs, saves, leaves install mode and calls
 * showTabs to swap the pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The inputs of the settings pages, which the settings file holds under their names.
        /// </summary>
        private List<Control> settingsInputs()
        {
            List<Control> inputs = new List<Control>();
            // The stack gives a depth-first walk. Any control that is not one of the five input
            // kinds is treated as a container and its children are searched, so inputs inside
            // group boxes and panels are found. An input's own children are never searched.
            Stack<Control> parents = new Stack<Control>(new Control[] { tabAccount, tabBackup, tabSettings, tabRegister });
            while (parents.Count != 0)
            {
                foreach (Control control in parents.Pop().Controls)
                {
                    if (control is TextBox || control is NumericUpDown || control is CheckBox || control is RadioButton || control is ComboBox)
                    {
                        inputs.Add(control);
                    }
                    else
                    {
                        parents.Push(control);
                    }
                }
            }
            return inputs;
        }

        /// <summary>
        /// Turns an input into its stored text. Check and radio boxes become "1" or "0". Spin boxes
        /// use the invariant culture, so the decimal point is the same in any locale. Combo boxes
        /// store the selected index, which is -1 when nothing is chosen. Everything else stores its
        /// Text. loadSettings reads these same forms back.
        /// </summary>
        private static string settingValue(Control input)
        {
            if (input is CheckBox)
            {
                return ((CheckBox)input).Checked ? "1" : "0";
            }
            if (input is RadioButton)
            {
                return ((RadioButton)input).Checked ? "1" : "0";
            }
            if (input is NumericUpDown)
            {
                return ((NumericUpDown)input).Value.ToString(CultureInfo.InvariantCulture);
            }
            if (input is ComboBox)
            {
                return ((ComboBox)input).SelectedIndex.ToString(CultureInfo.InvariantCulture);
            }
            return input.Text;
        }

        /// <summary>
        /// Copies the loaded settings into their inputs; an input the file does not name keeps
        /// its value.
        /// </summary>
        private void loadSettings()
        {
            foreach (Control input in settingsInputs())
            {
                string value;
                // An input the dictionary does not name keeps the value it already has.
                if (!Module1.ini.TryGetValue(input.Name, out value))
                {
                    continue;
                }
                if (input is CheckBox)
                {
                    ((CheckBox)input).Checked = value == "1";
                }
                else if (input is RadioButton)
                {
                    ((RadioButton)input).Checked = value == "1";
                }
                else if (input is NumericUpDown)
                {
                    NumericUpDown spin = (NumericUpDown)input;
                    decimal number;
                    // A value that does not parse leaves the spin box unchanged. A parsed value is
                    // clamped to the box's range, since NumericUpDown throws when Value is set
                    // outside it: 30 with Maximum 23 becomes 23.
                    if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                    {
                        spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, number));
                    }
                }
                else if (input is ComboBox)
                {
                    ComboBox combo = (ComboBox)input;
                    int index;
                    // An index at or past the item count is skipped, leaving the current
                    // selection.
                    if (int.TryParse(value, out index) && index < combo.Items.Count)
                    {
                        combo.SelectedIndex = index;
                    }
                }
                else
                {
                    // Line breaks read back as "\n" become "\r\n", the form a multiline TextBox
                    // shows as line breaks.
                    input.Text = value.Replace("\n", "\r\n");
                }
            }
        }

        /// <summary>
        /// Returns 1 when any of the three change flags is 1, else 0. saveSettings clears all
        /// three.
        /// </summary>
        private int saveSettingsNeeded()
        {
            return (Module1.saveNeeded == 1 || Module1.newPass == 1 || Module1.newEKey == 1) ? 1 : 0;
        }

        /// <summary>
        /// Writes every setting to the settings file and clears the change flags. Nothing is
        /// written while the two entries of a password or key differ.
        /// </summary>
        private void saveSettings()
        {
            // Six pairs, each entry followed by its confirmation; names[i / 2] names the pair at
            // i. For example, i = 6 is textBoxSQLPassword and textBoxSQLPassword2, and names[3] is
            // "SQL password".
            TextBox[] pairs = { textPassword, textPassword2, textLocalPassword, textLocalPassword2, textEncryption, textEncryption2, textBoxSQLPassword, textBoxSQLPassword2, hostPass1, hostPass2, ekey1, ekey2 };
            string[] names = { "remote password", "network share password", "encryption key", "SQL password", "account password", "account encryption key" };
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (pairs[i].Text != pairs[i + 1].Text)
                {
                    MessageBox.Show("The two entries of the " + names[i / 2] + " do not match. Nothing was saved.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Every input is written under its Name, including both entries of each pair.
            foreach (Control input in settingsInputs())
            {
                Module1.ini[input.Name] = settingValue(input);
            }
            Module1.writeINI();
            // The flags are cleared only after writeINI returns, so if it throws they stay set.
            Module1.saveNeeded = 0;
            Module1.newPass = 0;
            Module1.newEKey = 0;
        }

        /// <summary>
        /// The two main buttons act on their caption, which the selected page sets.
        /// </summary>
        private void buttonMain_Click(object sender, EventArgs e)
        {
            // The caption is compared exactly; a caption not listed here does nothing.
            switch (((Button)sender).Text)
            {
                case "Save":
                    saveSettings();
                    break;
                case "Close":
                case "OK":
                    Close();
                    break;
                case "Update":
                    updateStorage(1);
                    break;
                case "Next":
                    tabControlMain.SelectedTab = tabSettingsWizard;
                    break;
            }
        }

        /// <summary>
        /// Shows the two wizard pages in install mode, else the normal pages (those of expert
        /// mode only when it is on). The new pages go in before the old ones come out, so a page
        /// is selected throughout.
        /// </summary>
        private void showTabs()
        {
            TabPage[] pages = Module1.installMode != 0 ? new TabPage[] { tabSelectionsWizard, tabSettingsWizard } : new TabPage[] { tabStatus, tabAccount, tabBackup, tabRestore2, tabSettings, tabStorage, tabLogs, tabHelp, tabLicense, tabRegister };
            List<TabPage> old = new List<TabPage>();
            foreach (TabPage page in tabControlMain.TabPages)
            {
                old.Add(page);
            }
            foreach (TabPage page in pages)
            {
                // Account, Backup and Settings are added only in expert mode. Every other page in
                // the chosen set, including both wizard pages, is always added.
                if (checkBoxExpert.Checked || (page != tabAccount && page != tabBackup && page != tabSettings))
                {
                    tabControlMain.TabPages.Add(page);
                }
            }
            // pages[0] (Selections Wizard or Status) is always added, so it can be selected before
            // the old pages are removed.
            tabControlMain.SelectedTab = pages[0];
            foreach (TabPage page in old)
            {
                tabControlMain.TabPages.Remove(page);
            }
        }

        /// <summary>
        /// The folders the wizard's choices stand for, one a line: the usual ones by default or
        /// those ticked, and the root of each network drive for shares and mapped drives.
        /// </summary>
        private string wizardSelections()
        {
            List<string> folders = new List<string>();
            bool usual = radioButtonDefaultSelections.Checked;
            // paths and boxes are paired by index. GetFolderPath can return an empty string, and
            // such a folder is skipped. Contains keeps a folder out if two entries resolve to the
            // same path.
            string[] paths = { Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook"), Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), Environment.GetFolderPath(Environment.SpecialFolder.MyVideos) };
            CheckBox[] boxes = { checkBoxEasyDesktop, checkBoxEasyDocuments, checkBoxEasyOutlook, checkBoxEasyMusic, checkBoxEasyPictures, checkBoxEasyVideos };
            for (int i = 0; i < paths.Length; i++)
            {
                if ((usual || boxes[i].Checked) && paths[i].Length != 0 && !folders.Contains(paths[i]))
                {
                    folders.Add(paths[i]);
                }
            }
            // Either box adds the root of every network drive; other drive types are never added.
            if (checkBoxEasyShares.Checked || checkBoxEasyMappedDrives.Checked)
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.Network)
                    {
                        folders.Add(drive.RootDirectory.FullName);
                    }
                }
            }
            // The lines are joined with "\r\n" so a multiline TextBox shows one folder per line.
            return string.Join("\r\n", folders.ToArray());
        }

        private void buttonNNWInstalled_Click(object sender, EventArgs e)
        {
            // The dialog finds textNNWSelections through its Owner, so it must be shown with this
            // form as owner. The using block disposes it once it closes.
            using (nnwform dialog = new nnwform())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Takes the network-share account that the shareuser dialog accepted.
        /// </summary>
        internal void setLocalAccount(string user, string password)
        {
            // Both entries are set to the same password, so saveSettings' pair check passes for
            // the network share password.
            textLocalUser.Text = user;
            textLocalPassword.Text = password;
            textLocalPassword2.Text = password;
        }

        /// <summary>
        /// Ends the wizard: the account for network shares is asked first when they are
        /// chosen, the choices go into the settings they stand for, the settings are saved and
        /// the normal pages shown.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so an account handed to setLocalAccount while it is open is
            // already in the inputs when saveSettings runs below.
            if (checkBoxEasyShares.Checked || checkBoxEasyMappedDrives.Checked)
            {
                using (shareuser dialog = new shareuser())
                {
                    dialog.ShowDialog(this);
                }
            }
            // The wizard's MF schedule fields go into Monday's inputs and its SS fields into
            // Saturday's. No other day is set here.
            checkMonday.Checked = checkBoxEasyMF.Checked;
            numericMondayHr.Value = numericUpDownEasyMFHr.Value;
            numericMondayMin.Value = numericUpDownEasyMFMn.Value;
            pauseMonday.Checked = checkBoxEasyMFPause.Checked;
            pauseMondayHr.Value = numericUpDownEasyMFPauseHr.Value;
            pauseMondayMin.Value = numericUpDownEasyMFPauseMn.Value;
            checkSaturday.Checked = checkBoxEasySS.Checked;
            numericSaturdayHr.Value = numericUpDownEasySSHr.Value;
            numericSaturdayMin.Value = numericUpDownEasySSMn.Value;
            pauseSaturday.Checked = checkBoxEasySSPause.Checked;
            pauseSaturdayHr.Value = numericUpDownEasySSPauseHr.Value;
            pauseSaturdayMin.Value = numericUpDownEasySSPauseMn.Value;
            dolocal.Checked = checkBoxEasyLocalBackups.Checked;
            vaultBox.Text = textBoxEasyLocalBackups.Text;
            textEmailAlerts.Text = textBoxEasyEmail.Text;
            numericUpDownRetention.Value = numericUpDownRetentionRegister.Value;
            // The folder list from wizardSelections replaces the backup selections.
            textBackupSelections.Text = wizardSelections();
            // Saving comes after every copy above, so the wizard's choices are written to the
            // settings file.
            saveSettings();
            Module1.installMode = 0;
            buttonDone.Visible = false;
            // The chained assignment enables both main buttons and makes the right one visible.
            buttonMainLeft.Enabled = buttonMainRight.Enabled = buttonMainRight.Visible = true;
            // installMode is cleared first, so showTabs picks the normal pages instead of the
            // wizard ones.
            showTabs();
        }
    }
}
