/*
 * Tests the shareuser dialog that collects the local account used for shares, both through the
 * wizard and on its own. The constructor sets USERNAME, USERDOMAIN and COMPUTERNAME so the account
 * is predictable. A matching, non-empty password pair is accepted and handed to Local Settings,
 * while an empty or mismatched pair raises a Credentials prompt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace teldatec.Tests
{
    public class ShareUserTests : Harness
    {
        public ShareUserTests()
        {
            Environment.SetEnvironmentVariable("USERNAME", "backupuser");
            Environment.SetEnvironmentVariable("USERDOMAIN", "HOST");
            Environment.SetEnvironmentVariable("COMPUTERNAME", "HOST");
        }

        [Fact]
        public void WizardAsksForTheShareAccountAndHandsItToLocalSettings()
        {
            Start();
            Get<RadioButton>("radioButtonEasySelections").Checked = true;
            // Choosing shares makes Done open shareuser before saving, and the handler fills both
            // password boxes and presses OK.
            Get<CheckBox>("checkBoxEasyShares").Checked = true;
            Get<Button>("buttonMainRight").PerformClick();
            WhenShown(open =>
            {
                if (!(open is shareuser))
                {
                    return false;
                }
                open.Controls["textLocalPassword"].Text = "pw";
                open.Controls["textLocalPassword2"].Text = "pw";
                Click(open, "OK");
                return true;
            }, () => Get<Button>("buttonDone").PerformClick());
            // OK sets shareuser_ok to 1, the user name is taken from USERNAME, and the password
            // reaches the ini.
            Assert.Equal(1, Module1.shareuser_ok);
            Assert.Equal("backupuser", Get<TextBox>("textLocalUser").Text);
            Assert.Contains("textLocalPassword=pw", File.ReadAllLines(Module1.iniPath));
        }

        [Fact]
        public void MismatchedOrEmptyPasswordsAreRefused()
        {
            using (shareuser dialog = new shareuser())
            {
                dialog.Show();
                // Empty passwords, then a mismatch on Test credentials and on OK, each give one
                // Credentials prompt. The dialog stays open and shareuser_ok stays 0.
                Assert.Equal(new[] { "Credentials" }, Answer("OK", () => Click(dialog, "OK")));
                dialog.Controls["textLocalPassword"].Text = "one";
                dialog.Controls["textLocalPassword2"].Text = "two";
                Assert.Equal(new[] { "Credentials" }, Answer("OK", () => Click(dialog, "Test credentials")));
                Assert.Equal(new[] { "Credentials" }, Answer("OK", () => Click(dialog, "OK")));
                Assert.True(dialog.Visible);
                Assert.Equal(0, Module1.shareuser_ok);
            }
        }
    }
}
