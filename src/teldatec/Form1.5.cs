using System;
using System.Windows.Forms;
using teldatec.Controls;

namespace teldatec
{
    public partial class Form1 : Form
    {
        private void updateStorage(int update)
        {
        }

        private void listBoxLogsPopulate()
        {
        }

        private void loadLog()
        {
        }

    }
}
