using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rows of the restore list shown at a time, as many as it has room for; the scroll bar's
        /// value is the first.
        /// </summary>
        private const int restorePageSize = 16;

        /// <summary>
        /// Runs a query on the open history with the values bound to its parameters, in order;
        /// returns each row's columns as text.
        /// </summary>
        private unsafe List<string[]> restoreQuery(string sql, params object[] values)
        {
            List<string[]> rows = new List<string[]>();
            IntPtr stmt;
            if (Module1.sqlite3_prepare_v2(Module1.restoredb, Encoding.UTF8.GetBytes(sql + "\0"), -1, out stmt, IntPtr.Zero) != 0)
            {
                return rows;
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is string)
                {
                    byte[] text = Encoding.UTF8.GetBytes((string)values[i]);
                    Module1.sqlite3_bind_text(stmt, i + 1, text, text.Length, new IntPtr(-1));
                }
                else
                {
                    Module1.sqlite3_bind_int64(stmt, i + 1, Convert.ToInt64(values[i]));
                }
            }
            // 100 is SQLITE_ROW.
            while (Module1.sqlite3_step(stmt) == 100)
            {
                string[] row = new string[Module1.sqlite3_column_count(stmt)];
                for (int i = 0; i < row.Length; i++)
                {
                    IntPtr text = Module1.sqlite3_column_text(stmt, i);
                    row[i] = text == IntPtr.Zero ? "" : new string((sbyte*)text, 0, Module1.sqlite3_column_bytes(stmt, i), Encoding.UTF8);
                }
                rows.Add(row);
            }
            Module1.sqlite3_finalize(stmt);
            return rows;
        }

        /// <summary>
        /// Lists the backup histories (*.db) in the histories folder; none when it is missing.
        /// </summary>
        private void listBoxRestoreDBsPopulate()
        {
            listBoxRestoreDBs.Items.Clear();
            if (!Directory.Exists(textDBFolder.Text))
            {
                return;
            }
            string[] histories = Directory.GetFiles(textDBFolder.Text, "*.db");
            Array.Sort(histories, StringComparer.Ordinal);
            foreach (string history in histories)
            {
                listBoxRestoreDBs.Items.Add(Path.GetFileName(history));
            }
        }

        /// <summary>
        /// Opens the picked history in place of the one before and shows its folders as a tree.
        /// </summary>
        private unsafe void listBoxRestoreDBs_SelectedIndexChanged(object sender, EventArgs e)
        {
            Module1.unloadRestoreDB();
            treeViewRestore.Nodes.Clear();
            listRestore.Items.Clear();
            if (listBoxRestoreDBs.SelectedItem == null)
            {
                return;
            }
            sqlite3* db;
            // 1 is SQLITE_OPEN_READONLY.
            Module1.sqlite3_open_v2(Encoding.UTF8.GetBytes(Path.Combine(textDBFolder.Text, (string)listBoxRestoreDBs.SelectedItem) + "\0"), &db, 1, IntPtr.Zero);
            Module1.restoredb = db;
            char[] separators = { '/', '\\' };
            foreach (string[] row in restoreQuery("SELECT DISTINCT folder FROM files ORDER BY folder"))
            {
                // One node for each folder on the way down, keyed and tagged by its path.
                TreeNodeCollection nodes = treeViewRestore.Nodes;
                string folder = row[0];
                for (int end = 1; end <= folder.Length; end++)
                {
                    if (end < folder.Length && Array.IndexOf(separators, folder[end]) < 0)
                    {
                        continue;
                    }
                    string path = folder.Substring(0, end);
                    TreeNode node = nodes[path];
                    if (node == null)
                    {
                        string name = path.Substring(path.Length > 1 ? path.LastIndexOfAny(separators, path.Length - 2) + 1 : 0);
                        node = nodes.Add(path, name);
                        node.Tag = path;
                    }
                    nodes = node.Nodes;
                }
            }
            labelRestoreSummary.Text = "";
        }

        /// <summary>
        /// Fills the restore list with one page of the selected folder's files, from the scroll
        /// bar's value on, in the order of the clicked column. Mode 1 is a new folder: the
        /// list starts at its top.
        /// </summary>
        private unsafe void treeViewRestore_Load(object sender, int mode)
        {
            if (Module1.restoredb == null || treeViewRestore.SelectedNode == null)
            {
                return;
            }
            string folder = (string)treeViewRestore.SelectedNode.Tag;
            // The counts change only with the folder, not with the page or the order.
            if (mode == 1)
            {
                int count = int.Parse(restoreQuery("SELECT COUNT(*) FROM files WHERE folder = ?", folder)[0][0]);
                int total = int.Parse(restoreQuery("SELECT COUNT(*) FROM files")[0][0]);
                labelRestoreSummary.Text = count + " file(s) in this folder, " + total + " in the history";
                listRestore.Items.Clear();
                vScrollBarRestore.Maximum = Math.Max(0, count - 1);
                vScrollBarRestore.LargeChange = restorePageSize;
                vScrollBarRestore.Value = 0;
            }
            string[] columns = { "name", "modified", "size" };
            string order = columns[Math.Max(0, Math.Min(2, sortcolumn))] + (sortorder == 0 ? " ASC" : " DESC");
            listRestore.BeginUpdate();
            listRestore.Items.Clear();
            foreach (string[] row in restoreQuery("SELECT name, modified, size FROM files WHERE folder = ? ORDER BY " + order + ", name LIMIT ? OFFSET ?", folder, restorePageSize, vScrollBarRestore.Value))
            {
                listRestore.Items.Add(new ListViewItem(row));
            }
            listRestore.EndUpdate();
        }

        /// <summary>
        /// Copies the histories kept in the local backup folder into the histories folder and
        /// lists them.
        /// </summary>
        private void retrieveBackupHistories()
        {
            if (vaultBox.Text.Length == 0 || !Directory.Exists(vaultBox.Text) || textDBFolder.Text.Length == 0)
            {
                MessageBox.Show("Set the local backup folder and the histories folder under Local Settings first.", "Retrieve backup histories", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Directory.CreateDirectory(textDBFolder.Text);
            foreach (string history in Directory.GetFiles(vaultBox.Text, "*.db"))
            {
                File.Copy(history, Path.Combine(textDBFolder.Text, Path.GetFileName(history)), true);
            }
            listBoxRestoreDBsPopulate();
        }
    }
}
