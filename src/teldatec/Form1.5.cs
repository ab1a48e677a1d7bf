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

    }
}
