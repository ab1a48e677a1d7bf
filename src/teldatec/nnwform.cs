/*
 * A dialog that lists the files in the folder of the INI path taken from the owner form, with
 * checkboxes for choosing among them. Loading reads the path and the already chosen names from
 * controls looked up on the owner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using System.Drawing;

namespace teldatec
{
    public partial class nnwform : Form
    {
        private Button buttonMainRight;

        private Button buttonMainLeft;

        private Label label1;

        private ListView lisNNWSets;

        private ColumnHeader name;

        private ColumnHeader date;

        private ColumnHeader size;

        private IContainer components;

        /// <summary>
        /// Designer layout: two buttons, a label loaded from resources, and a three-column checkbox
        /// list in details view.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(nnwform));
            buttonMainRight = new Button();
            buttonMainLeft = new Button();
            label1 = new Label();
            lisNNWSets = new ListView();
            name = new ColumnHeader();
            date = new ColumnHeader();
            size = new ColumnHeader();
            SuspendLayout();
            buttonMainRight.Location = new Point(337, 229);
            buttonMainRight.Name = "buttonMainRight";
            buttonMainRight.Size = new Size(87, 23);
            buttonMainRight.TabIndex = 32;
            buttonMainRight.Text = "Cancel";
            buttonMainRight.UseVisualStyleBackColor = true;
            buttonMainRight.Click += new EventHandler(buttonMainRight_Click);
            buttonMainLeft.Location = new Point(235, 229);
            buttonMainLeft.Name = "buttonMainLeft";
            buttonMainLeft.Size = new Size(96, 23);
            buttonMainLeft.TabIndex = 31;
            buttonMainLeft.Text = "OK";
            buttonMainLeft.UseVisualStyleBackColor = true;
            buttonMainLeft.Click += new EventHandler(buttonMainLeft_Click);
            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(405, 39);
            label1.TabIndex = 33;
            label1.Text = resources.GetString("label1.Text");
            lisNNWSets.CheckBoxes = true;
            lisNNWSets.Columns.AddRange(new ColumnHeader[3] { name, date, size });
            lisNNWSets.FullRowSelect = true;
            lisNNWSets.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lisNNWSets.Location = new Point(12, 61);
            lisNNWSets.MultiSelect = false;
            lisNNWSets.Name = "lisNNWSets";
            lisNNWSets.Size = new Size(409, 162);
            lisNNWSets.TabIndex = 34;
            lisNNWSets.UseCompatibleStateImageBehavior = false;
            lisNNWSets.View = View.Details;
            lisNNWSets.ItemChecked += new ItemCheckedEventHandler(lisNNWSets_ItemChecked);
            lisNNWSets.SelectedIndexChanged += new EventHandler(lisNNWSets_SelectedIndexChanged);
            name.Text = "Name";
            name.Width = 177;
            date.Text = "Created";
            date.Width = 164;
            size.Text = "File size";
            size.Width = 64;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(435, 261);
            base.Controls.Add(lisNNWSets);
            base.Controls.Add(label1);
            base.Controls.Add(buttonMainRight);
            base.Controls.Add(buttonMainLeft);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "nnwform";
            base.Text = "nnwform";
            base.Load += new EventHandler(nnwform_Load);
            base.FormClosed += new FormClosedEventHandler(nnwform_FormClosed);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lists the data-set files beside the plug-in's INI file, ticking those already
        /// chosen. Without the INI file the list stays empty.
        /// </summary>
        private void nnwform_Load(object sender, EventArgs e)
        {
            // Setting Checked below raises ItemChecked; this flag is 1 for the whole fill and back
            // to 0 afterwards.
            Module1.nnw_initializing = 1;
            lisNNWSets.Items.Clear();
            // With no owner the path is "", which File.Exists rejects.
            string ini = Owner == null ? "" : ownerBox("textNNWINI").Text.Trim();
            if (File.Exists(ini))
            {
                List<string> chosen = new List<string>(ownerBox("textNNWSelections").Lines);
                // GetFiles returns only the top level of the folder, not subfolders.
                FileInfo[] sets = new FileInfo(ini).Directory.GetFiles();
                // Ordinal order compares character codes, so "Zeta" sorts before "alpha".
                Array.Sort(sets, (a, b) => string.CompareOrdinal(a.Name, b.Name));
                foreach (FileInfo set in sets)
                {
                    // The INI file itself is left out; the full-path match is exact and
                    // case-sensitive.
                    if (set.FullName != Path.GetFullPath(ini))
                    {
                        ListViewItem item = lisNNWSets.Items.Add(new ListViewItem(new string[] { set.Name, set.CreationTime.ToString("yyyy-MM-dd HH:mm"), set.Length.ToString() }));
                        // A file is ticked only when a selection line equals its name exactly,
                        // including case and spaces.
                        item.Checked = chosen.Contains(set.Name);
                    }
                }
            }
            Module1.nnw_initializing = 0;
        }

        private void nnwform_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void lisNNWSets_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components are disposed only on the disposing path, and the finally block still disposes
        /// the base form if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
