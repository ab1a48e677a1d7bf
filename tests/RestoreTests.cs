/*
 * Builds SQLite history databases through the native sqlite3 library and checks how the Restore
 * page lists them. History creates a database from the history.sql schema beside the tests, then
 * adds the given rows. OpenDocs stores two histories, picks the first and selects the docs folder
 * node. Tests read the file list column by column, raise column clicks, move the scroll bar, and
 * copy histories in from a local backup folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace teldatec.Tests
{
    public class RestoreTests : Harness
    {
        /// <summary>
        /// Return codes from these calls are ignored, so a failure shows up later as a missing or
        /// empty history.
        /// </summary>
        [DllImport("sqlite3")]
        private static extern int sqlite3_open(string filename, out IntPtr db);

        [DllImport("sqlite3")]
        private static extern int sqlite3_exec(IntPtr db, string sql, IntPtr callback, IntPtr arg, IntPtr error);

        [DllImport("sqlite3")]
        private static extern int sqlite3_close(IntPtr db);

        /// <summary>
        /// A history with the schema the program ships, holding the given rows.
        /// </summary>
        private void History(string file, params string[] rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            IntPtr db;
            sqlite3_open(file, out db);
            sqlite3_exec(db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "history.sql")), IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            foreach (string row in rows)
            {
                // Each row is spliced in as the values of one files row, in the order folder,
                // name, time, size.
                sqlite3_exec(db, "INSERT INTO files VALUES (" + row + ")", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
            sqlite3_close(db);
        }

        private string[] Column(int index)
        {
            // Reads one sub-item of every row shown: 0 is the name, 1 the time, 2 the size.
            return Get<ListView>("listRestore").Items.Cast<ListViewItem>().Select(item => item.SubItems[index].Text).ToArray();
        }

        private void ClickColumn(int column)
        {
            // OnColumnClick is protected, so reflection invokes it to raise ColumnClick as a
            // header click would.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<ListView>("listRestore"), new object[] { new ColumnClickEventArgs(column) });
        }

        private void OpenDocs()
        {
            string histories = Path.Combine(dir, "histories");
            // Two rows share one folder and the third sits in its parent, so the summary counts 2
            // in the folder and 3 in the history.
            History(Path.Combine(histories, "monday.db"), "'/home/ada/docs', 'b.txt', '2026-01-02 10:00:00', 300", "'/home/ada/docs', 'a.txt', '2026-01-03 11:00:00', 20", "'/home/ada', 'c.txt', '2026-01-01 09:00:00', 1");
            // This history has the schema but no rows, and selecting it must empty the tree.
            History(Path.Combine(histories, "tuesday.db"));
            Start("textDBFolder=" + histories);
            Select("Restore");
            Get<ListBox>("listBoxRestoreDBs").SelectedIndex = 0;
            TreeView tree = Get<TreeView>("treeViewRestore");
            // Three levels down is the node whose Tag is the docs folder.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
        }

        [Fact]
        public void PickingAHistoryShowsItsFoldersAndFiles()
        {
            OpenDocs();
            Assert.Equal(new[] { "monday.db", "tuesday.db" }, Get<ListBox>("listBoxRestoreDBs").Items.Cast<string>().ToArray());
            Assert.Equal("/home/ada/docs", Get<TreeView>("treeViewRestore").SelectedNode.Tag);
            // By default the later-dated a.txt comes before b.txt, with times and sizes following
            // the same order.
            Assert.Equal(new[] { "a.txt", "b.txt" }, Column(0));
            Assert.Equal(new[] { "2026-01-03 11:00:00", "2026-01-02 10:00:00" }, Column(1));
            Assert.Equal(new[] { "20", "300" }, Column(2));
            Assert.Equal("2 file(s) in this folder, 3 in the history", Get<Label>("labelRestoreSummary").Text);
            Get<ListBox>("listBoxRestoreDBs").SelectedIndex = 1;
            Assert.Empty(Get<TreeView>("treeViewRestore").Nodes);
        }

        [Fact]
        public void ColumnClicksFlipTheOrderAndScrollingMovesTheFirstRow()
        {
            OpenDocs();
            // The first click on the size column sorts 300 before 20, and the second click turns
            // the order back.
            ClickColumn(2);
            Assert.Equal(new[] { "300", "20" }, Column(2));
            ClickColumn(2);
            Assert.Equal(new[] { "20", "300" }, Column(2));
            // A value of 1 makes the second row the first shown, leaving only 300 in view.
            Get<VScrollBar>("vScrollBarRestore").Value = 1;
            Assert.Equal(new[] { "300" }, Column(2));
            Get<ListBox>("listBoxRestoreDBs").SelectedIndex = 1;
            ClickColumn(2);
            // After switching to the empty history, a column click leaves sortcolumn and sortorder
            // both at 0.
            Assert.Equal(new[] { 0, 0 }, new[] { form.sortcolumn, form.sortorder });
        }

        [Fact]
        public void AMissingHistoriesFolderGivesAnEmptyList()
        {
            Start("textDBFolder=" + Path.Combine(dir, "none"));
            Select("Restore");
            Assert.Empty(Get<ListBox>("listBoxRestoreDBs").Items);
        }

        [Fact]
        public void RetrievingCopiesTheHistoriesOfTheLocalBackupFolder()
        {
            History(Path.Combine(dir, "vault", "kept.db"));
            Start("textDBFolder=" + Path.Combine(dir, "histories"));
            Select("Restore");
            // With vaultBox empty the button only shows a prompt titled Retrieve backup histories.
            // Once the box is set, kept.db is copied into the histories folder and listed.
            Assert.Equal(new[] { "Retrieve backup histories" }, Answer("OK", () => Get<Button>("buttonRetrieveBackupHistories").PerformClick()));
            Get<TextBox>("vaultBox").Text = Path.Combine(dir, "vault");
            Get<Button>("buttonRetrieveBackupHistories").PerformClick();
            Assert.True(File.Exists(Path.Combine(dir, "histories", "kept.db")));
            Assert.Equal(new[] { "kept.db" }, Get<ListBox>("listBoxRestoreDBs").Items.Cast<string>().ToArray());
        }
    }
}
