using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace teldatec
{
    public partial class nnwform : Form
    {
        /// <summary>
        /// Set when a data set is ticked or unticked after the list was filled.
        /// </summary>
        private bool changed;

        public nnwform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A text box of the plug-in page of the window that opened the dialog.
        /// </summary>
        private TextBox ownerBox(string name)
        {
            return (TextBox)Owner.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// OK: the ticked data sets become the plug-in page's selections, one a line; a changed
        /// choice marks the settings unsaved.
        /// </summary>
        private void buttonMainLeft_Click(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                List<string> names = new List<string>();
                foreach (ListViewItem item in lisNNWSets.CheckedItems)
                {
                    names.Add(item.Text);
                }
                ownerBox("textNNWSelections").Lines = names.ToArray();
                if (changed && Module1.saveNeeded != -1)
                {
                    Module1.saveNeeded = 1;
                }
            }
            Close();
        }

        private void buttonMainRight_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lisNNWSets_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (Module1.nnw_initializing == 0)
            {
                changed = true;
            }
        }
    }
}
