using System;
using System.Windows.Forms;

namespace teldatec
{
    public partial class nnwform : Form
    {
        private void buttonMainLeft_Click(object sender, EventArgs e)
        {
        }

        private void buttonMainRight_Click(object sender, EventArgs e)
        {
        }

        private void lisNNWSets_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }
    }
}
