using System;
using System.Windows.Forms;

namespace teldatec
{
    public partial class shareuser : Form
    {
        private void buttonValidateCredentials_Click(object sender, EventArgs e)
        {
        }

        private void buttonMainLeft_Click(object sender, EventArgs e)
        {
        }

        private void shareuser_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
