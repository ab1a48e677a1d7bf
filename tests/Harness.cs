/*
 * Base for the form tests: each instance gets its own temporary folder and settings file, and
 * Start builds and shows Form1 on it. Helpers find controls, pick tabs, and answer the dialogs an
 * action opens by polling open windows with a timer while the action runs. Dispose closes the
 * form, releases the settings and deletes the folder. Tests run one at a time because Module1's
 * settings path and flags are static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace teldatec.Tests
{
    /// <summary>
    /// Opens the program's window on a settings file of the test's own, in a folder of its own.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "teldatec-test-" + Guid.NewGuid().ToString("N"));
        protected Form1 form;

        protected Harness()
        {
            Directory.CreateDirectory(dir);
            Module1.iniPath = Path.Combine(dir, "teldatec.ini");
        }

        protected void Start(params string[] settings)
        {
            if (settings.Length != 0)
            {
                File.WriteAllLines(Module1.iniPath, settings);
            }
            // Module1's flags are static, so they are set again before each form is built instead
            // of being carried over from an earlier test.
            Module1.saveNeeded = Module1.newPass = Module1.newEKey = -1;
            Module1.installMode = 0;
            form = new Form1();
            form.Show();
            // Lets the messages queued by showing the form run before the test touches it.
            Application.DoEvents();
        }

        protected T Get<T>(string name) where T : Control
        {
            // Searches all nested controls. A name with no match throws here rather than giving
            // null.
            return (T)form.Controls.Find(name, true)[0];
        }

        protected TabControl Tabs
        {
            get { return Get<TabControl>("tabControlMain"); }
        }

        protected void Select(string caption)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page.Text == caption)
                {
                    Tabs.SelectedTab = page;
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action, handing each window it opens to act until act takes one.
        /// </summary>
        protected static void WhenShown(Func<Form, bool> act, Action action)
        {
            // A Windows Forms timer ticks on the UI thread, so its ticks run only while the action
            // pumps messages, for example inside a modal dialog's loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // ToArray takes a snapshot because act may close windows while the list is walked.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (act(open))
                    {
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
        }

        protected static void Click(Control window, string button)
        {
            foreach (Control control in window.Controls)
            {
                if (control is Button && control.Text == button)
                {
                    ((Button)control).PerformClick();
                }
            }
        }

        /// <summary>
        /// Runs the action, pressing the given button of each message box it shows; returns
        /// their captions.
        /// </summary>
        protected static string[] Answer(string button, Action action)
        {
            List<Form> boxes = new List<Form>();
            WhenShown(open =>
            {
                // The boxes list keeps a box that is still open at the next tick from being
                // clicked twice. Returning false keeps the timer running for later boxes.
                if (open.GetType().Name.Contains("MessageBox") && !boxes.Contains(open))
                {
                    boxes.Add(open);
                    Click(open, button);
                }
                return false;
            }, action);
            return boxes.Select(box => box.Text).ToArray();
        }

        public void Dispose()
        {
            if (form != null)
            {
                Module1.saveNeeded = Module1.newPass = Module1.newEKey = 0;
                form.Close();
                form.Dispose();
            }
            // The settings are released before the folder holding them is deleted.
            Module1.releaseINI();
            Directory.Delete(dir, true);
        }
    }
}
