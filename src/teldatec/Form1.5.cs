using System;
using System.Windows.Forms;
using teldatec.Controls;

namespace teldatec
{
    public partial class Form1 : Form
    {
        private void treeViewRestore_Load(object sender, int mode)
        {
        }

        private void retrieveBackupHistories()
        {
        }

        private void reloadSelectionList(int a, int b, int c)
        {
        }

        private void initFileBrowser()
        {
        }

        private void reloadFileBrowser()
        {
        }

        private void updateStorage(int update)
        {
        }

        private void listBoxLogsPopulate()
        {
        }

        private void loadLog()
        {
        }

        private void listBoxRestoreDBsPopulate()
        {
        }

        private unsafe void reloadFileBrowserChildFoldersRecurse(TriStateTreeNode parentNode, char* parentName, int justone, int recurse_depth)
        {
        }

        private unsafe void reloadVSSFileListBrowserSorted(int update, char* writerName)
        {
        }
    }
}
