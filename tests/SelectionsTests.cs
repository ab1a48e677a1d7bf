/*
 * Checks the tri-state folder tree on the Backup page against the selections text box. Browse
 * loads a list into textBackupSelections and switches to the browser sub-tab, which rebuilds the
 * tree from it. Node walks that tree from its first root by path segments, expanding each level so
 * its children load. Tests check ticks, grey parents, the list written back, the totals label and
 * the file list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using teldatec.Controls;
using Xunit;

namespace teldatec.Tests
{
    public class SelectionsTests : Harness
    {
        private TriStateTreeNode Node(string path)
        {
            TreeNode node = Get<TriStateTreeView>("treeViewFolders3").Nodes[0];
            // Empty segments from a leading or doubled slash are skipped, so the walk starts with
            // the first named folder under the root node.
            foreach (string name in path.Split('/').Where(part => part.Length != 0))
            {
                // Expanding first is needed because children are read on expand, and First throws
                // if a name is not found.
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(child => child.Text == name);
            }
            return (TriStateTreeNode)node;
        }

        private string[] Selections()
        {
            // Blank lines are dropped, so a trailing newline does not count as a selection.
            return Get<TextBox>("textBackupSelections").Lines.Where(line => line.Length != 0).ToArray();
        }

        /// <summary>
        /// Leaves the Selections sub-tab for the browser, which is rebuilt from the list.
        /// </summary>
        private void Browse(params string[] selections)
        {
            Start("textHost=h");
            Select("Backup");
            Get<TextBox>("textBackupSelections").Lines = selections;
            Get<TabControl>("tabControlBackup").SelectedIndex = 1;
            // DoEvents lets work queued by the tab change finish before the test reads the tree.
            Application.DoEvents();
        }

        [Fact]
        public void BrowserShowsTheListAndCheckingAFolderListsIt()
        {
            Directory.CreateDirectory(Path.Combine(dir, "a", "a1"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            File.WriteAllText(Path.Combine(dir, "a", "x.txt"), "12345");
            Browse(Path.Combine(dir, "b"));
            Assert.True(Node(dir + "/b").Checked);
            // A parent with only some children checked is shown grey instead of checked.
            Assert.True(Node(dir).isGrey);
            Node(dir + "/a").Checked = true;
            // Checking a folder appends it after the existing entries and checks its subfolders
            // too.
            Assert.Equal(new[] { dir + "/b", dir + "/a" }, Selections());
            Assert.True(Node(dir + "/a/a1").Checked);
            Assert.Equal("2 folder(s) selected", Get<Label>("labelSelectionTotals1").Text);
            Get<TriStateTreeView>("treeViewFolders3").SelectedNode = Node(dir + "/a");
            ListViewItem file = Get<ListView>("listViewFiles").Items[0];
            Assert.Equal("x.txt", file.Text);
            // x.txt holds 5 bytes. The columns are name, last write time as yyyy-MM-dd HH:mm, and
            // size.
            Assert.Equal("5", file.SubItems[2].Text);
            Assert.Equal(File.GetLastWriteTime(Path.Combine(dir, "a", "x.txt")).ToString("yyyy-MM-dd HH:mm"), file.SubItems[1].Text);
            Node(dir + "/a").Checked = false;
            Assert.Equal(new[] { dir + "/b" }, Selections());
            Assert.False(Node(dir + "/a/a1").Checked);
        }

        [Fact]
        public void UncheckingAChildGreysTheParentAndListsTheCheckedSiblings()
        {
            foreach (string child in new[] { "c1", "c2", "c3" })
            {
                Directory.CreateDirectory(Path.Combine(dir, "p", child));
            }
            Browse(Path.Combine(dir, "p"));
            Node(dir + "/p/c2").Checked = false;
            // Unchecking one child of a listed folder replaces that folder with its still-checked
            // siblings, and the parent turns grey.
            Assert.Equal(new[] { dir + "/p/c1", dir + "/p/c3" }, Selections());
            Assert.False(Node(dir + "/p").Checked);
            Assert.True(Node(dir + "/p").isGrey);
        }

        [Fact]
        public void AFolderThatCannotBeReadCannotBeChecked()
        {
            Directory.CreateDirectory(Path.Combine(dir, "gone", "inner"));
            Browse();
            TriStateTreeNode gone = Node(dir + "/gone");
            // The folder is deleted after its node exists, so expanding it fails. The node then
            // hides its checkbox, refuses a tick and adds no selection.
            Directory.Delete(Path.Combine(dir, "gone"), true);
            gone.Expand();
            Assert.False(gone.CheckboxVisible);
            gone.Checked = true;
            Assert.False(gone.Checked);
            Assert.Empty(Selections());
        }
    }
}
