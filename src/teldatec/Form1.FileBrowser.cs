using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using teldatec.Controls;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The selection list: the folders of textBackupSelections, one a line.
        /// </summary>
        private List<string> selectionLines()
        {
            List<string> lines = new List<string>();
            foreach (string line in textBackupSelections.Lines)
            {
                if (line.Trim().Length != 0)
                {
                    lines.Add(line.Trim());
                }
            }
            return lines;
        }

        /// <summary>
        /// True when path is folder or lies below it.
        /// </summary>
        private static bool isUnder(string path, string folder)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            return path == folder || path.StartsWith(folder.EndsWith(separator) ? folder : folder + separator, StringComparison.Ordinal);
        }

        /// <summary>
        /// A folder is checked when the selection lines name it or a folder above it, and grey
        /// when they name only folders below it.
        /// </summary>
        private static CheckState selectionState(string path, List<string> lines)
        {
            CheckState state = CheckState.Unchecked;
            foreach (string line in lines)
            {
                if (isUnder(path, line))
                {
                    return CheckState.Checked;
                }
                if (isUnder(line, path))
                {
                    state = CheckState.Indeterminate;
                }
            }
            return state;
        }

        /// <summary>
        /// Copies the selection list into Module1.selections (reload) and shows its count in
        /// the two totals labels (totals). The first argument, -1 at every call, is not used.
        /// </summary>
        private unsafe void reloadSelectionList(int select, int reload, int totals)
        {
            if (reload != 0)
            {
                byte[] text = Encoding.UTF8.GetBytes(textBackupSelections.Text);
                Module1.releaseTextSelections();
                Module1.selections = Module1.localalloc((ulong)text.Length + 1ul);
                if (Module1.selections != null)
                {
                    Marshal.Copy(text, 0, (IntPtr)Module1.selections, text.Length);
                }
            }
            if (totals != 0)
            {
                labelSelectionTotals.Text = selectionLines().Count + " folder(s) selected";
                labelSelectionTotals1.Text = labelSelectionTotals.Text;
            }
        }

        /// <summary>
        /// Rebuilds the browser: one node per ready drive, with its first folder loaded so it
        /// can be expanded.
        /// </summary>
        private unsafe void initFileBrowser()
        {
            Module1.treeViewFolders_loading = 1;
            treeViewFolders3.Nodes.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady)
                {
                    TriStateTreeNode root = new TriStateTreeNode(drive.Name);
                    root.Tag = drive.RootDirectory.FullName;
                    treeViewFolders3.Nodes.Add(root);
                    fixed (char* name = drive.RootDirectory.FullName)
                    {
                        reloadFileBrowserChildFolders(root, name, 1, 0);
                    }
                }
            }
            Module1.treeViewFolders_loading = 0;
        }

        /// <summary>
        /// Adds the folders in parentName that parentNode lacks, or only the first with
        /// justone; each new one takes its state from the selection list. With recurse_depth
        /// above 0 each gets its first folder too. A folder that cannot be read cannot be
        /// checked.
        /// </summary>
        private unsafe void reloadFileBrowserChildFoldersRecurse(TriStateTreeNode parentNode, char* parentName, int justone, int recurse_depth)
        {
            DirectoryInfo[] folders;
            try
            {
                folders = new DirectoryInfo(new string(parentName)).GetDirectories();
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                setNodeStateUncheckable(parentNode, Color.Gray);
                return;
            }
            Array.Sort(folders, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            List<string> lines = selectionLines();
            foreach (DirectoryInfo folder in folders)
            {
                if (Module1.skip_symlinks != 0 && (folder.Attributes & FileAttributes.ReparsePoint) != 0)
                {
                    continue;
                }
                TriStateTreeNode node = null;
                foreach (TriStateTreeNode child in parentNode.Nodes)
                {
                    if ((string)child.Tag == folder.FullName)
                    {
                        node = child;
                    }
                }
                if (node == null)
                {
                    node = new TriStateTreeNode(folder.Name);
                    node.Tag = folder.FullName;
                    parentNode.Nodes.Add(node);
                    node.SetCheckedState(selectionState(folder.FullName, lines));
                }
                if (recurse_depth > 0)
                {
                    fixed (char* name = folder.FullName)
                    {
                        reloadFileBrowserChildFoldersRecurse(node, name, 1, recurse_depth - 1);
                    }
                }
                if (justone != 0)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Sets every loaded folder's state from the selection list, then lists the selected
        /// folder's files.
        /// </summary>
        private void reloadFileBrowser()
        {
            Module1.treeViewFolders_loading = 1;
            List<string> lines = selectionLines();
            Stack<TreeNode> nodes = new Stack<TreeNode>();
            foreach (TreeNode root in treeViewFolders3.Nodes)
            {
                nodes.Push(root);
            }
            while (nodes.Count != 0)
            {
                TriStateTreeNode node = (TriStateTreeNode)nodes.Pop();
                node.SetCheckedState(selectionState((string)node.Tag, lines));
                foreach (TreeNode child in node.Nodes)
                {
                    nodes.Push(child);
                }
            }
            Module1.treeViewFolders_loading = 0;
            listFolderFiles();
        }

        /// <summary>
        /// Lists the selected folder's files with their date and size.
        /// </summary>
        private void listFolderFiles()
        {
            FileInfo[] files = new FileInfo[0];
            try
            {
                if (treeViewFolders3.SelectedNode != null)
                {
                    files = new DirectoryInfo((string)treeViewFolders3.SelectedNode.Tag).GetFiles();
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
            }
            showFiles(files);
        }

        /// <summary>
        /// Shows the files in the file list by name, with their date and size.
        /// </summary>
        private void showFiles(FileInfo[] files)
        {
            Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            listViewFiles.Items.Clear();
            foreach (FileInfo file in files)
            {
                listViewFiles.Items.Add(new ListViewItem(new string[] { file.Name, file.LastWriteTime.ToString("yyyy-MM-dd HH:mm"), file.Length.ToString() }));
            }
        }

        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            listFolderFiles();
        }

        /// <summary>
        /// Checking a folder checks its subtree and puts it in the list in place of the folders
        /// below it. Unchecking it unchecks its subtree and takes it out of the list; where a
        /// folder above it was listed, that line is replaced by the folders beside the way down
        /// that are still checked. The folders above take their grey state from the list.
        /// </summary>
        private void treeViewFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (Module1.treeViewFolders_loading != 0)
            {
                return;
            }
            Module1.treeViewFolders_loading = 1;
            TriStateTreeNode node = (TriStateTreeNode)e.Node;
            string path = (string)node.Tag;
            List<string> lines = selectionLines();
            lines.RemoveAll(line => isUnder(line, path));
            node.isGrey = false;
            setFolderChildren(node, node.Checked);
            if (node.Checked)
            {
                lines.Add(path);
            }
            for (TreeNode above = node.Parent; !node.Checked && above != null; above = above.Parent)
            {
                if (lines.Remove((string)above.Tag))
                {
                    for (TreeNode step = node; step != above; step = step.Parent)
                    {
                        foreach (TreeNode beside in step.Parent.Nodes)
                        {
                            if (beside != step && beside.Checked)
                            {
                                lines.Add((string)beside.Tag);
                            }
                        }
                    }
                    break;
                }
            }
            textBackupSelections.Lines = lines.ToArray();
            for (TreeNode above = node.Parent; above != null; above = above.Parent)
            {
                ((TriStateTreeNode)above).SetCheckedState(selectionState((string)above.Tag, lines));
            }
            Module1.treeViewFolders_loading = 0;
            reloadSelectionList(-1, 1, 1);
        }

        /// <summary>
        /// Lists the files of a shadow-copy writer, by name.
        /// </summary>
        private unsafe void reloadVSSFileListBrowserSorted(int update, char* writerName)
        {
            showFiles(ShadowCopyWriters.Files(new string(writerName)));
        }
    }
}
