/*
 * Connects the main window's controls to shared flags in Module1. Edits to most settings fields
 * set Module1.saveNeeded, and password or key fields set Module1.newPass or Module1.newEKey; each
 * flag is left alone while it holds -1. Tab changes relabel the two shared buttons, buttonMainLeft
 * and buttonMainRight, and reload the backup selection list, file browser, restore list, storage
 * view or log list. setCursorWait keeps a nesting count, so paired true/false calls around slow
 * work show the wait cursor until the outermost pair ends. The folder-tree helpers walk
 * TriStateTreeNode subtrees recursively, and checkbox handlers enable, mirror or clear dependent
 * fields.
 */
using teldatec.Controls;
using Microsoft.VisualC;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Counts nested wait requests. Each true call adds one and shows the wait cursor, and each
        /// false call subtracts one without going below zero. The default cursor comes back only
        /// when the count reaches zero. Example: true, true, false leaves the count at 1 with the
        /// wait cursor still showing; one more false brings it to 0 and restores the default.
        /// </summary>
        private unsafe void setCursorWait([MarshalAs(UnmanagedType.U1)] bool wait)
        {
            // Bit 1 of Module1.waitCursorGuard marks that the counter has been set up, so Module1.waitCursorCount is
            // zeroed only on the first call.
            if ((Module1.waitCursorGuard & 1) == 0)
            {
                // The setup mark is set before the counter is zeroed, so a second call skips the
                // zeroing once it has succeeded.
                Module1.waitCursorGuard |= 1u;
                try
                {
                    Module1.waitCursorCount = 0;
                }
                catch
                {
                    // 4294967294u has every bit set except bit 1. It clears only the setup mark,
                    // so the next call tries the zeroing again, and then the exception is
                    // rethrown.
                    Module1.waitCursorGuard &= 4294967294u;
                    throw;
                }
            }
            if (wait)
            {
                Module1.waitCursorCount++;
                Cursor.Current = Cursors.WaitCursor;
                return;
            }
            // A false call with no matching true leaves the count at zero instead of making it
            // negative, so the next true/false pair still balances.
            if (Module1.waitCursorCount > 0)
            {
                Module1.waitCursorCount--;
            }
            // Only the outermost release restores the default cursor. Inner releases keep the wait
            // cursor showing.
            if (Module1.waitCursorCount == 0)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hides the node's checkbox and recolours it. setFolderChildren skips nodes whose
        /// ForeColor is DarkRed, Gray, DarkViolet or DarkGreen, so passing one of those colours
        /// also keeps bulk checks off this node and its subtree.
        /// </summary>
        private void setNodeStateUncheckable(TriStateTreeNode tn, Color color)
        {
            tn.ForeColor = color;
            tn.CheckboxVisible = false;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void textBackupFolder_TextChanged(object sender, EventArgs e)
        {
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listView1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
        }

        private void radioNewLocation_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioOriginal_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonCache_Click_1(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the text box as it was. Only OK copies the chosen path.
            if (folderBrowserCache.ShowDialog() == DialogResult.OK)
            {
                textBackupFolder.Text = folderBrowserCache.SelectedPath;
            }
        }

        private void buttonLogsFolder_Click_1(object sender, EventArgs e)
        {
            if (folderBrowserLogs.ShowDialog() == DialogResult.OK)
            {
                textLogsFolder.Text = folderBrowserLogs.SelectedPath;
            }
        }

        private void buttonDB_Click_1(object sender, EventArgs e)
        {
            if (folderBrowserDBs.ShowDialog() == DialogResult.OK)
            {
                textDBFolder.Text = folderBrowserDBs.SelectedPath;
            }
        }

        private void buttonRestoreLocation_Click(object sender, EventArgs e)
        {
            if (folderBrowserRestore.ShowDialog() == DialogResult.OK)
            {
                textRestoreFolder.Text = folderBrowserRestore.SelectedPath;
            }
        }

        private void buttonBFolder_Click_1(object sender, EventArgs e)
        {
        }

        private void treeViewRestore_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The second argument is 1 here, while column sorting and scrolling reload the restore
            // view with 0.
            treeViewRestore.SelectedNode = e.Node;
            treeViewRestore_Load(sender, 1);
        }

        private void listRestore_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listRestore_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // An empty list resets sorting to column 0 and order 0 and reloads nothing.
            if (listRestore.Items.Count == 0)
            {
                sortcolumn = 0;
                sortorder = 0;
            }
            else
            {
                sortcolumn = e.Column;
                // sortorder flips between 0 and 1 on every click, even when a different column is
                // clicked. Example: order 0, click column 2 gives sortcolumn 2 and order 1; then
                // clicking column 3 gives sortcolumn 3 and order 0.
                sortorder = ((sortorder == 0) ? 1 : 0);
                treeViewRestore_Load(sender, 0);
            }
        }

        private void buttonRetrieveBackupHistories_Click(object sender, EventArgs e)
        {
            // This true is paired with the false after the retrieval, so the count returns to its
            // earlier value.
            setCursorWait(wait: true);
            retrieveBackupHistories();
            setCursorWait(wait: false);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void BackupTabSelectionChanging(object sender, TabControlCancelEventArgs e)
        {
            // When the backup tab control's index is 0, the selection list, file browser init and
            // browser reload run first. Every path then sets Save / Backup now and reloads the
            // selection list again, so index 0 reloads the list twice.
            int selectedIndex = tabControlBackup.SelectedIndex;
            if (selectedIndex == 0)
            {
                reloadSelectionList(-1, 1, 1);
                initFileBrowser();
                reloadFileBrowser();
            }
            buttonMainLeft.Text = "Save";
            buttonMainRight.Text = "Backup now";
            reloadSelectionList(-1, 1, 1);
        }

        private void RestoreTabSelectionChanging(object sender, TabControlCancelEventArgs e)
        {
            // Restore sub-tab changes label the left button Close, whereas
            // MainTabSelectionChanging gives the Restore tab Save.
            buttonMainLeft.Text = "Close";
            buttonMainRight.Text = "Restore now";
        }

        private void MainTabSelectionChanging(object sender, TabControlCancelEventArgs e)
        {
            // Both labels are chosen by exact comparison of the selected main tab's text with
            // fixed titles. A title matching none of them keeps the previous labels.
            int backupSubTab = tabControlBackup.SelectedIndex;
            buttonMainLeft.Visible = true;
            // In install mode the left button is made visible and nothing else changes.
            if (Module1.installMode != 0)
            {
                return;
            }
            if (tabControlMain.SelectedTab.Text.CompareTo("Monitor") == 0)
            {
                // Only selecting Monitor touches timer1, and it sets Enabled to true.
                timer1.Enabled = true;
                buttonMainLeft.Text = "Stop";
                buttonMainRight.Text = "Backup now";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Remote Settings") == 0)
            {
                buttonMainLeft.Text = "Save";
                buttonMainRight.Text = "Close";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Backup") == 0)
            {
                // backupSubTab was read on entry. The Backup tab offers Backup now only while its
                // first sub-tab is selected, and Close otherwise.
                if (backupSubTab == 0)
                {
                    buttonMainLeft.Text = "Save";
                    buttonMainRight.Text = "Backup now";
                }
                else
                {
                    buttonMainLeft.Text = "Save";
                    buttonMainRight.Text = "Close";
                }
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Restore") == 0)
            {
                buttonMainLeft.Text = "Save";
                buttonMainRight.Text = "Restore now";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Local Settings") == 0)
            {
                buttonMainLeft.Text = "Save";
                buttonMainRight.Text = "Close";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Storage") == 0)
            {
                buttonMainLeft.Text = "Update";
                buttonMainLeft.Visible = true;
                buttonMainRight.Text = "Close";
                // Selecting Storage refreshes the storage view every time, not only on the first
                // visit.
                updateStorage(0);
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("Logs") == 0)
            {
                buttonMainLeft.Text = "Save";
                buttonMainRight.Text = "Close";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("About") == 0)
            {
                buttonMainLeft.Text = "OK";
                buttonMainRight.Text = "Close";
            }
            else if (tabControlMain.SelectedTab.Text.CompareTo("License") == 0)
            {
                buttonMainLeft.Text = "OK";
                buttonMainRight.Text = "Close";
            }
        }

        private void textLocalUser_TextChanged(object sender, EventArgs e)
        {
            // A value of -1 is never overwritten, so while it holds -1 these edits do not mark
            // settings as unsaved. Any other value becomes 1.
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void vScrollBarRestore_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling redraws the restore list only when it already has items, with the same 0
            // argument that column sorting uses.
            if (listRestore.Items.Count != 0)
            {
                treeViewRestore_Load(sender, 0);
            }
        }

        private unsafe void checkChildren(TreeNode parent, [MarshalAs(UnmanagedType.U1)] bool @checked)
        {
        }

        private void treeViewRestore_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Every check attempt expands the node first, and this handler never sets e.Cancel, so
            // the check always goes ahead.
            e.Node.Expand();
        }

        private void buttonTestBefore_Click(object sender, EventArgs e)
        {
            // If settings are unsaved, Cancel aborts without running the test, and OK saves and
            // then continues.
            if (saveSettingsNeeded() != 0)
            {
                if (MessageBox.Show("Click OK to save all settings before proceeding!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                saveSettings();
            }
            // A message appears only when Module1.engine_testbefore(1) returns 0. Any other result
            // returns with no message from this handler.
            if (Module1.engine_testbefore(1) == 0)
            {
                MessageBox.Show("Test of commands returned without indicating an error.  Please verify results are what you expect.", "Test command(s) returned.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void tabAccount_Click(object sender, EventArgs e)
        {
        }

        private void textRestoreFolder_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        /// <summary>
        /// Comparator with a pair of void pointers. Each pointer is read as a 64-bit value that is
        /// handed to Module1.wcscmp, and the sign of that result orders the two entries.
        /// </summary>
        private static unsafe int cmpdaynms(void* a, void* b)
        {
            return Module1.wcscmp(*(long*)a, *(long*)b);
        }

        private void listBoxLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tabLogs_Enter(object sender, EventArgs e)
        {
            // The log list is refilled each time the tab is entered.
            listBoxLogsPopulate();
        }

        private void buttonViewLog_Click(object sender, EventArgs e)
        {
            // The button and a double-click on the list both go through loadLog, so both open a
            // log the same way.
            loadLog();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void tabControlRestore_Enter(object sender, EventArgs e)
        {
            // The restore database list is rebuilt under the wait cursor. tabControlMain_Enter
            // does the same when the Restore tab is current.
            setCursorWait(wait: true);
            listBoxRestoreDBsPopulate();
            setCursorWait(wait: false);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is never cancelled here. Cancel in the prompt only skips saving, and the
            // window closes either way.
            if (saveSettingsNeeded() != 0 && MessageBox.Show("Click OK to Save all settings and exit or Cancel to exit without saving!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                saveSettings();
            }
        }

        private void listBoxLogs_DoubleClick(object sender, EventArgs e)
        {
            loadLog();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
        }

        private void label22_Click(object sender, EventArgs e)
        {
        }

        private void label60_Click(object sender, EventArgs e)
        {
        }

        private void tabStatus_Click(object sender, EventArgs e)
        {
        }

        private void label17_Click(object sender, EventArgs e)
        {
        }

        private void textEncryption_TextChanged(object sender, EventArgs e)
        {
            // Both encryption key boxes set Module1.newEKey instead of saveNeeded, with the same
            // -1 exemption, so key edits are tracked apart from other settings.
            if (Module1.newEKey != -1)
            {
                Module1.newEKey = 1;
            }
        }

        private void textEncryption2_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newEKey != -1)
            {
                Module1.newEKey = 1;
            }
        }

        private void textPassword_TextChanged(object sender, EventArgs e)
        {
            // The local, remote and SQL password boxes all share Module1.newPass, so editing any
            // of them sets the same flag.
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void textPassword2_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void textLocalPassword_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void textLocalPassword2_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void textBackupSelections_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void numericMondayHr_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void numericMondayMin_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void numericSaturdayHr_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void numericSaturdayMin_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void radioNewLocation_CheckedChanged_1(object sender, EventArgs e)
        {
            // The restore folder box and its browse button can be used only while the new-location
            // option is checked. Toggling the option also counts as an unsaved change.
            if (radioNewLocation.Checked)
            {
                textRestoreFolder.Enabled = true;
                buttonRestoreLocation.Enabled = true;
            }
            else
            {
                textRestoreFolder.Enabled = false;
                buttonRestoreLocation.Enabled = false;
            }
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textBackupFolder_TextChanged_1(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textLogsFolder_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textDBFolder_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textEmailAlerts_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textEmailLogs_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void tabControlMain_Enter(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedTab.Text.CompareTo("Restore") == 0)
            {
                setCursorWait(wait: true);
                listBoxRestoreDBsPopulate();
                setCursorWait(wait: false);
            }
        }

        private void textBoxSQLUser_TextChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void textBoxSQLPassword_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void textBoxSQLPassword2_TextChanged(object sender, EventArgs e)
        {
            if (Module1.newPass != -1)
            {
                Module1.newPass = 1;
            }
        }

        private void labelThroughput_Click(object sender, EventArgs e)
        {
        }

        private void tabControlMain_Leave(object sender, EventArgs e)
        {
        }

        private void label85_Click(object sender, EventArgs e)
        {
        }

        private void labelFileName_Click(object sender, EventArgs e)
        {
        }

        private void label11_Click(object sender, EventArgs e)
        {
        }

        private void label67_Click(object sender, EventArgs e)
        {
        }

        private void treeViewRestore_AfterCollapse(object sender, TreeViewEventArgs e)
        {
        }

        private void treeViewRestore_AfterExpand(object sender, TreeViewEventArgs e)
        {
        }

        private void panelStatus_Paint(object sender, PaintEventArgs e)
        {
        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {
        }

        private void techEqualsBill_CheckedChanged(object sender, EventArgs e)
        {
            // While checked, the technical contact fields are locked and copied from the billing
            // fields, and the bill*_TextChanged handlers keep copying later edits. Unchecking
            // unlocks the fields but keeps the copied text.
            if (techEqualsBill.Checked)
            {
                techFirst.Enabled = false;
                techLast.Enabled = false;
                techCompany.Enabled = false;
                techPhone.Enabled = false;
                techEmail.Enabled = false;
                techFirst.Text = billFirst.Text;
                techLast.Text = billLast.Text;
                techCompany.Text = billCompany.Text;
                techPhone.Text = billPhone.Text;
                techEmail.Text = billEmail.Text;
            }
            else
            {
                techFirst.Enabled = true;
                techLast.Enabled = true;
                techCompany.Enabled = true;
                techPhone.Enabled = true;
                techEmail.Enabled = true;
            }
        }

        private void billFirst_TextChanged(object sender, EventArgs e)
        {
            // A billing edit is copied to its technical field only while techEqualsBill is
            // checked.
            if (techEqualsBill.Checked)
            {
                techFirst.Text = billFirst.Text;
            }
        }

        private void billLast_TextChanged(object sender, EventArgs e)
        {
            if (techEqualsBill.Checked)
            {
                techLast.Text = billLast.Text;
            }
        }

        private void billCompany_TextChanged(object sender, EventArgs e)
        {
            if (techEqualsBill.Checked)
            {
                techCompany.Text = billCompany.Text;
            }
        }

        private void billPhone_TextChanged(object sender, EventArgs e)
        {
            if (techEqualsBill.Checked)
            {
                techPhone.Text = billPhone.Text;
            }
        }

        private void billEmail_TextChanged(object sender, EventArgs e)
        {
            if (techEqualsBill.Checked)
            {
                techEmail.Text = billEmail.Text;
            }
        }

        private void hostAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // char.IsLetterOrDigit accepts Unicode letters and digits as well as ASCII ones.
            // Control characters such as Backspace pass so the box can still be edited.
            bool allowed = (char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar));
            if (!allowed)
            {
                // Setting Handled drops the keystroke before it reaches the text box.
                e.Handled = true;
            }
        }

        private void form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both double and single quote keystrokes are dropped, and every other key passes
            // through unchanged.
            if (e.KeyChar.Equals('"'))
            {
                e.Handled = true;
            }
            if (e.KeyChar.Equals('\''))
            {
                e.Handled = true;
            }
        }

        private void hostPass1_TextChanged(object sender, EventArgs e)
        {
            // With checkBoxEKey checked, the first encryption key box follows the first host
            // password as it is typed.
            if (checkBoxEKey.Checked)
            {
                ekey1.Text = hostPass1.Text;
            }
        }

        private void checkBoxEKey_CheckedChanged(object sender, EventArgs e)
        {
            // Checking locks both key boxes and fills them from the host password boxes.
            // Unchecking unlocks and empties them, so a separate key has to be typed.
            if (checkBoxEKey.Checked)
            {
                ekey1.Enabled = false;
                ekey2.Enabled = false;
                ekey1.Text = hostPass1.Text;
                ekey2.Text = hostPass2.Text;
                return;
            }
            ekey1.Enabled = true;
            ekey2.Enabled = true;
            ekey1.Text = "";
            ekey2.Text = "";
        }

        private void hostPass2_TextChanged(object sender, EventArgs e)
        {
            if (checkBoxEKey.Checked)
            {
                ekey2.Text = hostPass2.Text;
            }
        }

        private void checkBoxExpert_CheckedChanged(object sender, EventArgs e)
        {
            // The first tab is selected before pages are inserted or removed at positions 1, 2 and
            // 4.
            tabControlMain.SelectedIndex = 0;
            if (Module1.installMode != 0)
            {
                return;
            }
            if (checkBoxExpert.Checked)
            {
                // Insert positions count the pages already added. Example: [A, B, C] becomes [A,
                // tabAccount, B, C], then [A, tabAccount, tabBackup, B, C], then [A, tabAccount,
                // tabBackup, B, tabSettings, C]. Insert at 4 needs at least two other pages to be
                // present.
                tabControlMain.TabPages.Insert(1, tabAccount);
                tabControlMain.TabPages.Insert(2, tabBackup);
                tabControlMain.TabPages.Insert(4, tabSettings);
            }
            else
            {
                tabControlMain.TabPages.Remove(tabAccount);
                tabControlMain.TabPages.Remove(tabBackup);
                tabControlMain.TabPages.Remove(tabSettings);
            }
        }

        private void numericMondayHr_ValueChanged_1(object sender, EventArgs e)
        {
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {
        }

        private void pauseMondayHr_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void pauseMondayMin_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void pauseSaturdayMin_ValueChanged(object sender, EventArgs e)
        {
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
        }

        private void hostType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hosting type index 1 locks every billing and technical contact field and the mirror
            // checkbox. Any other index unlocks all of them.
            if (hostType.SelectedIndex == 1)
            {
                billFirst.Enabled = false;
                billLast.Enabled = false;
                billCompany.Enabled = false;
                billPhone.Enabled = false;
                billEmail.Enabled = false;
                techEqualsBill.Enabled = false;
                techFirst.Enabled = false;
                techLast.Enabled = false;
                techCompany.Enabled = false;
                techPhone.Enabled = false;
                techEmail.Enabled = false;
                return;
            }
            billFirst.Enabled = true;
            billLast.Enabled = true;
            billCompany.Enabled = true;
            billPhone.Enabled = true;
            billEmail.Enabled = true;
            techEqualsBill.Enabled = true;
            techFirst.Enabled = true;
            techLast.Enabled = true;
            techCompany.Enabled = true;
            techPhone.Enabled = true;
            techEmail.Enabled = true;
        }

        private void buttonSelectionRemove_Click(object sender, EventArgs e)
        {
        }

        private void buttonSelectionAdd_Click(object sender, EventArgs e)
        {
        }

        private void listBoxInclude_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listViewBackupSelections_DoubleClick(object sender, EventArgs e)
        {
        }

        private void listViewBackupExclusions_DoubleClick(object sender, EventArgs e)
        {
        }

        private void listViewBackupSelections_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }

        private void tabControlBackup_Enter(object sender, EventArgs e)
        {
            // Entering the backup tab control reloads the selection list with the same -1, 1, 1
            // arguments as the tab selection handler.
            reloadSelectionList(-1, 1, 1);
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void label98_Click(object sender, EventArgs e)
        {
        }

        private void tabPage5_Click(object sender, EventArgs e)
        {
        }

        private void label127_Click(object sender, EventArgs e)
        {
        }

        private void tabControlBackup_Selected(object sender, TabControlEventArgs e)
        {
        }

        /// <summary>
        /// Unchecks every descendant, depth first. The loading flag is set on entry, nested calls
        /// included, and gets back its entry value on return.
        /// </summary>
        private void clearBrowserChildFolders(TriStateTreeNode node)
        {
            TriStateTreeNode child = null;
            int loading = Module1.treeViewFolders_loading;
            Module1.treeViewFolders_loading = 1;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                child = (TriStateTreeNode)node.Nodes[i];
                // A child's subtree is cleared before the child itself is unchecked, so unchecking
                // runs from the leaves upward.
                if (child.Nodes.Count != 0)
                {
                    clearBrowserChildFolders(child);
                }
                child.Checked = false;
                // ChangeChildState is passed Unchecked as well as setting Checked, so the node's
                // three-state value is reset as well as its checkbox.
                child.ChangeChildState(CheckState.Unchecked);
            }
            Module1.treeViewFolders_loading = loading;
        }

        private unsafe void reloadFileBrowserChildFolders(TriStateTreeNode parentNode, char* parentName, int justone, int recurse_depth)
        {
            // Passes every argument unchanged to reloadFileBrowserChildFoldersRecurse.
            reloadFileBrowserChildFoldersRecurse(parentNode, parentName, justone, recurse_depth);
        }

        private unsafe int simpleExceptionFilter(uint code, _EXCEPTION_POINTERS* ep, char* a, char* b)
        {
            return 1;
        }

        /// <summary>
        /// Loads the folders of the expanded folder, each with its first folder so that it can
        /// be expanded in turn. The loading flag gets back its value on entry, as a check can
        /// expand a folder.
        /// </summary>
        private unsafe void treeViewFolders_AfterExpand(object sender, TreeViewEventArgs e)
        {
            int loading = Module1.treeViewFolders_loading;
            Module1.treeViewFolders_loading = 1;
            // The node's Tag must be a string holding the folder name. fixed pins it so its
            // characters can be passed as a char*, and a null Tag gives a null pointer.
            fixed (char* name = (string)e.Node.Tag)
            {
                reloadFileBrowserChildFolders((TriStateTreeNode)e.Node, name, 0, 1);
            }
            Module1.treeViewFolders_loading = loading;
        }

        private unsafe void reloadVSSFileListBrowser(int update, char* writerName)
        {
            // Passes both arguments unchanged to reloadVSSFileListBrowserSorted.
            reloadVSSFileListBrowserSorted(update, writerName);
        }

        private void setFolderChildren(TriStateTreeNode n, [MarshalAs(UnmanagedType.U1)] bool v)
        {
            for (int i = 0; i < n.Nodes.Count; i++)
            {
                // A node with one of the four marker colours is skipped together with its whole
                // subtree, because the recursion happens only inside this test. Example: under a
                // DarkRed folder, even ordinary-coloured children keep their state.
                if (n.Nodes[i].ForeColor != Color.DarkRed && n.Nodes[i].ForeColor != Color.Gray && n.Nodes[i].ForeColor != Color.DarkViolet && n.Nodes[i].ForeColor != Color.DarkGreen)
                {
                    n.Nodes[i].Checked = v;
                    if (n.Nodes[i].Nodes.Count != 0)
                    {
                        setFolderChildren((TriStateTreeNode)n.Nodes[i], v);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the grey flag and sets Unchecked on the node and all its descendants. Unlike
        /// clearBrowserChildFolders, it leaves Module1.treeViewFolders_loading as the caller set it
        /// while the check events from child.Checked = false run.
        /// </summary>
        private void unGreyFolderChildren(TriStateTreeNode n)
        {
            TriStateTreeNode child = null;
            n.isGrey = false;
            n.SetCheckedState(CheckState.Unchecked);
            for (int i = 0; i < n.Nodes.Count; i++)
            {
                child = (TriStateTreeNode)n.Nodes[i];
                if (child.Nodes.Count != 0)
                {
                    unGreyFolderChildren(child);
                }
                child.isGrey = false;
                child.Checked = false;
                child.SetCheckedState(CheckState.Unchecked);
            }
        }

        private void treeViewFolders_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Checking a folder node first makes it the selected node of treeViewFolders3.
            treeViewFolders3.SelectedNode = e.Node;
        }

        private void checkBoxSQL1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the SQL option is marked as an unsaved change in either direction.
            if (Module1.saveNeeded != -1)
            {
                Module1.saveNeeded = 1;
            }
            if (checkBoxSQL1.Checked)
            {
                textBoxSQLUser.Enabled = true;
                textBoxSQLPassword.Enabled = true;
                textBoxSQLPassword2.Enabled = true;
                return;
            }
            // Unchecking clears only the user name. The password boxes keep their text but are
            // disabled.
            textBoxSQLUser.Clear();
            textBoxSQLUser.Enabled = false;
            textBoxSQLPassword.Enabled = false;
            textBoxSQLPassword2.Enabled = false;
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            // This reuses the folderBrowserDBs dialog instance, so it opens at the last path
            // picked through that dialog, including for the database folder.
            if (folderBrowserDBs.ShowDialog() == DialogResult.OK)
            {
                textBoxPluginFolder.Text = folderBrowserDBs.SelectedPath;
            }
        }

        private void treeViewFolders_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapsing a folder also selects it in treeViewFolders3, just as checking does.
            treeViewFolders3.SelectedNode = e.Node;
        }

        private void vaultButton_Click(object sender, EventArgs e)
        {
            // Shares folderBrowserCache with the backup folder button, so both pickers start from
            // the same last path.
            if (folderBrowserCache.ShowDialog() == DialogResult.OK)
            {
                vaultBox.Text = folderBrowserCache.SelectedPath;
            }
        }

        private void radioButtonEasySelections_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing easy selections resets the four shortcut boxes: Desktop and Documents on,
            // mapped drives and shares off. Leaving it unchecks and locks all four.
            if (radioButtonEasySelections.Checked)
            {
                checkBoxEasyMappedDrives.Checked = false;
                checkBoxEasyMappedDrives.Enabled = true;
                checkBoxEasyShares.Checked = false;
                checkBoxEasyShares.Enabled = true;
                checkBoxEasyDesktop.Checked = true;
                checkBoxEasyDesktop.Enabled = true;
                // Setting checkBoxEasyDocuments here raises its CheckedChanged when the value
                // changes. If checkBoxEasyDocuments_CheckedChanged handles that event, the
                // Outlook, Music, Pictures and Videos boxes follow.
                checkBoxEasyDocuments.Checked = true;
                checkBoxEasyDocuments.Enabled = true;
                return;
            }
            checkBoxEasyMappedDrives.Checked = false;
            checkBoxEasyMappedDrives.Enabled = false;
            checkBoxEasyShares.Checked = false;
            checkBoxEasyShares.Enabled = false;
            checkBoxEasyDesktop.Checked = false;
            checkBoxEasyDesktop.Enabled = false;
            checkBoxEasyDocuments.Checked = false;
            checkBoxEasyDocuments.Enabled = false;
        }

        private void checkBoxEasyDocuments_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEasyDocuments.Checked)
            {
                // Documents turns its four sub-options on and unlocks them. Turning Documents off
                // unchecks and locks them.
                checkBoxEasyOutlook.Checked = true;
                checkBoxEasyOutlook.Enabled = true;
                checkBoxEasyMusic.Checked = true;
                checkBoxEasyMusic.Enabled = true;
                checkBoxEasyPictures.Checked = true;
                checkBoxEasyPictures.Enabled = true;
                checkBoxEasyVideos.Checked = true;
                checkBoxEasyVideos.Enabled = true;
                return;
            }
            checkBoxEasyOutlook.Checked = false;
            checkBoxEasyOutlook.Enabled = false;
            checkBoxEasyMusic.Checked = false;
            checkBoxEasyMusic.Enabled = false;
            checkBoxEasyPictures.Checked = false;
            checkBoxEasyPictures.Enabled = false;
            checkBoxEasyVideos.Checked = false;
            checkBoxEasyVideos.Enabled = false;
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxEasyMF_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEasyMF.Checked)
            {
                numericUpDownEasyMFHr.Enabled = true;
                numericUpDownEasyMFMn.Enabled = true;
                checkBoxEasyMFPause.Enabled = true;
            }
            else
            {
                numericUpDownEasyMFHr.Enabled = false;
                numericUpDownEasyMFMn.Enabled = false;
                // Unchecking the pause box as well as disabling it means its own handler also
                // disables the pause time boxes.
                checkBoxEasyMFPause.Checked = false;
                checkBoxEasyMFPause.Enabled = false;
            }
            // At least one of the weekday and weekend schedules stays on. If both end up
            // unchecked, MF is checked again. Example: MF off and SS on; unchecking SS disables
            // SS's controls and then checks MF.
            if (!checkBoxEasyMF.Checked && !checkBoxEasySS.Checked)
            {
                checkBoxEasyMF.Checked = true;
            }
        }

        private void checkBoxEasySS_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEasySS.Checked)
            {
                numericUpDownEasySSHr.Enabled = true;
                numericUpDownEasySSMn.Enabled = true;
                checkBoxEasySSPause.Enabled = true;
            }
            else
            {
                numericUpDownEasySSHr.Enabled = false;
                numericUpDownEasySSMn.Enabled = false;
                checkBoxEasySSPause.Checked = false;
                checkBoxEasySSPause.Enabled = false;
            }
            // Same rule as the MF handler: if neither schedule is checked, MF is turned back on,
            // never SS.
            if (!checkBoxEasyMF.Checked && !checkBoxEasySS.Checked)
            {
                checkBoxEasyMF.Checked = true;
            }
        }

        private void checkBoxEasyMFPause_CheckedChanged(object sender, EventArgs e)
        {
            // The pause time boxes can be used only while their pause checkbox is checked. The
            // stored times are kept when they are disabled.
            if (checkBoxEasyMFPause.Checked)
            {
                numericUpDownEasyMFPauseHr.Enabled = true;
                numericUpDownEasyMFPauseMn.Enabled = true;
            }
            else
            {
                numericUpDownEasyMFPauseHr.Enabled = false;
                numericUpDownEasyMFPauseMn.Enabled = false;
            }
        }

        private void checkBoxEasySSPause_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the weekday pause handler for the weekend pause time boxes.
            if (checkBoxEasySSPause.Checked)
            {
                numericUpDownEasySSPauseHr.Enabled = true;
                numericUpDownEasySSPauseMn.Enabled = true;
            }
            else
            {
                numericUpDownEasySSPauseHr.Enabled = false;
                numericUpDownEasySSPauseMn.Enabled = false;
            }
        }

        private void checkBoxEasyLocalBackups_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEasyLocalBackups.Checked)
            {
                buttonEasyLocalBackups.Enabled = true;
                textBoxEasyLocalBackups.Enabled = true;
                return;
            }
            buttonEasyLocalBackups.Enabled = false;
            textBoxEasyLocalBackups.Enabled = false;
            // Turning local backups off also clears the path, so it has to be chosen again when
            // the option is turned back on.
            textBoxEasyLocalBackups.Clear();
        }
    }
}
