using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shows, for each folder the settings name, its path, file count, bytes used and the
        /// free space of the drive it is on.
        /// </summary>
        private void updateStorage(int update)
        {
            List<string> lines = new List<string>();
            string[] names = { "Cache folder", "Logs folder", "Histories folder", "Local backups" };
            TextBox[] folders = { textBackupFolder, textLogsFolder, textDBFolder, vaultBox };
            for (int i = 0; i < folders.Length; i++)
            {
                string path = folders[i].Text.Trim();
                lines.Add(names[i] + ": " + (path.Length == 0 ? "(not set)" : path));
                if (path.Length == 0)
                {
                    continue;
                }
                long files = 0;
                long bytes = 0;
                if (Directory.Exists(path))
                {
                    foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    {
                        files++;
                        bytes += new FileInfo(file).Length;
                    }
                }
                // The drive is the one whose root is the longest start of the full path.
                string full = Path.GetFullPath(path);
                DriveInfo drive = null;
                foreach (DriveInfo candidate in DriveInfo.GetDrives())
                {
                    if (candidate.IsReady && full.StartsWith(candidate.RootDirectory.FullName, StringComparison.Ordinal) && (drive == null || candidate.RootDirectory.FullName.Length > drive.RootDirectory.FullName.Length))
                    {
                        drive = candidate;
                    }
                }
                lines.Add("    " + files + " file(s), " + bytes + " bytes used, " + (drive == null ? 0 : drive.AvailableFreeSpace) + " bytes free on " + (drive == null ? "?" : drive.Name));
            }
            textBoxStorage.Lines = lines.ToArray();
        }

        /// <summary>
        /// Lists the log files of the logs folder, newest first; none when it is missing.
        /// </summary>
        private void listBoxLogsPopulate()
        {
            listBoxLogs.Items.Clear();
            if (!Directory.Exists(textLogsFolder.Text))
            {
                return;
            }
            FileInfo[] logs = new DirectoryInfo(textLogsFolder.Text).GetFiles("*.log");
            Array.Sort(logs, (a, b) => b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc));
            foreach (FileInfo log in logs)
            {
                listBoxLogs.Items.Add(log.Name);
            }
        }

        /// <summary>
        /// Shows the chosen log file's text in a plain read-only window.
        /// </summary>
        private void loadLog()
        {
            if (listBoxLogs.SelectedItem == null)
            {
                return;
            }
            string path = Path.Combine(textLogsFolder.Text, (string)listBoxLogs.SelectedItem);
            Form window = new Form();
            window.Text = path;
            window.Size = new System.Drawing.Size(640, 480);
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Text = File.ReadAllText(path).Replace("\r\n", "\n").Replace("\n", "\r\n");
            window.Controls.Add(text);
            window.Show(this);
        }
    }
}
