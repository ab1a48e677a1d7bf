/*
 * A dialog that takes a local user name and a password typed twice. The password check gates both
 * the test logon and OK. OK records its acceptance in the shared Module1.shareuser_ok flag, and
 * the closing handler reads that flag to pass the name and password to the Form1 that opened the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace teldatec
{
    public partial class shareuser : Form
    {
        /// <summary>
        /// Both password boxes must hold the same password, and it must not be empty.
        /// </summary>
        private bool passwordsAgree()
        {
            string problem = null;
            // An empty first box is reported before any mismatch, so two empty boxes give "Please
            // enter the password."
            if (textLocalPassword.Text.Length == 0)
            {
                problem = "Please enter the password.";
            }
            else if (textLocalPassword.Text != textLocalPassword2.Text)
            {
                problem = "The two passwords do not match.";
            }
            if (problem != null)
            {
                MessageBox.Show(problem, "Credentials", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // False only after a message has been shown, so callers just return without a further
            // prompt.
            return problem == null;
        }

        private void buttonValidateCredentials_Click(object sender, EventArgs e)
        {
            if (!passwordsAgree())
            {
                return;
            }
            // The logon result is only shown to the user; nothing is stored or passed on here.
            if (WindowsLogon.LogonUser(textLocalUser.Text, textLocalPassword.Text))
            {
                MessageBox.Show("The user name and password were accepted.", "Credentials", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("The user name and password were refused.", "Credentials", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonMainLeft_Click(object sender, EventArgs e)
        {
            if (passwordsAgree())
            {
                // This handler sets the flag only when the passwords agree; shareuser_FormClosed
                // reads it to decide whether to pass the credentials on.
                Module1.shareuser_ok = 1;
                Close();
            }
        }

        /// <summary>
        /// Accepted credentials go to the Local Settings page of the window that opened the
        /// dialog.
        /// </summary>
        private void shareuser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without a Form1 owner the cast gives null, and the credentials go nowhere.
            Form1 owner = Owner as Form1;
            if (Module1.shareuser_ok == 1 && owner != null)
            {
                owner.setLocalAccount(textLocalUser.Text, textLocalPassword.Text);
            }
        }
    }
}
