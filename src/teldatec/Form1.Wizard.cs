/*
 * Event handlers for the setup wizard on the main form. The email check box controls whether its
 * address box can be used. A folder dialog fills in the local backup path. Switching tabs
 * rearranges the shared Back, Next and Done buttons based on the selected tab's caption.
 */
using System;
using System.Windows.Forms;

namespace teldatec
{
    public partial class Form1 : Form
    {
		private void checkBoxEasyEmail_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking also clears the address, so a disabled box never keeps old text.
			if (checkBoxEasyEmail.Checked) 
			{textBoxEasyEmail.Enabled = true;} 
			else 
			{textBoxEasyEmail.Enabled = false; textBoxEasyEmail.Clear();}
		}

        private void buttonEasyLocalBackups_Click(object sender, EventArgs e)
        {
            // Only an OK result copies the path; cancelling leaves the earlier text as it was.
            if (folderBrowserCache.ShowDialog() == DialogResult.OK)
            {
                textBoxEasyLocalBackups.Text = folderBrowserCache.SelectedPath;
            }
        }

        private void tabControlMain_Selected(object sender, TabControlEventArgs e)
        {
            // These are hidden on every tab change, before the caption checks. A tab whose caption
            // matches neither string keeps the navigation buttons as they were.
            checkBoxExpert.Visible = false;
        	labelStatus1.Visible = false;
            // The match is on the visible caption text, so renaming a tab changes which branch
            // runs.
            if(tabControlMain.SelectedTab.Text.CompareTo("Selections Wizard") == 0)
            {		
            	// Back is hidden and disabled on the first wizard page, while Next is shown.
            	buttonMainLeft.Text = "Back";
                buttonMainLeft.Visible = false;
                buttonMainLeft.Enabled = false;
                buttonMainRight.Text = "Next";
                buttonMainRight.Enabled = true;
                buttonMainRight.Visible = true;
                
                buttonDone.Visible = false;
            }

            else if (tabControlMain.SelectedTab.Text.CompareTo("Settings Wizard") == 0)
            {
            	// On the settings page, Back and Next are replaced by Done.
            	buttonMainRight.Visible = false;
                buttonMainRight.Enabled = false;
                buttonMainLeft.Enabled = false;
                buttonMainLeft.Visible = false;
                buttonDone.Enabled = true;
                buttonDone.Visible = true;
            }
        }
    }
}
