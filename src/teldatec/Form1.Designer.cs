using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using teldatec.Controls;

namespace teldatec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the window, then loads the settings. Without a settings file the program is
        /// in install mode and only the two wizard pages are shown.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            if (Module1.loadINI() == 0)
            {
                Module1.installMode = 1;
            }
            loadSettings();
            Module1.saveNeeded = 0;
            Module1.newPass = 0;
            Module1.newEKey = 0;
            if (Module1.installMode != 0)
            {
                showTabs();
                tabControlMain_Selected(tabControlMain, null);
            }
            else
            {
                MainTabSelectionChanging(tabControlMain, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeComponents();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Names, captions and places one control on its parent. A width of 0 sizes the control
        /// to its text; a null text leaves the control's own.
        /// </summary>
        private static T Place<T>(Control parent, T control, string name, string text, int x, int y, int width) where T : Control
        {
            control.Name = name;
            if (text != null)
            {
                control.Text = text;
            }
            control.Location = new Point(x, y);
            if (width > 0)
            {
                control.Width = width;
            }
            else
            {
                control.AutoSize = true;
            }
            parent.Controls.Add(control);
            return control;
        }

        private static TabPage Page(TabControl parent, string name, string text)
        {
            TabPage page = new TabPage(text);
            page.Name = name;
            page.UseVisualStyleBackColor = true;
            if (parent != null)
            {
                parent.TabPages.Add(page);
            }
            return page;
        }

        private static NumericUpDown Spin(Control parent, string name, int x, int y, int maximum, int value)
        {
            NumericUpDown spin = Place(parent, new NumericUpDown(), name, null, x, y, 48);
            spin.Maximum = maximum;
            spin.Value = value;
            return spin;
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            tabControlMain = Place(this, new TabControl(), "tabControlMain", null, 8, 8, 624);
            tabControlMain.Height = 440;
            tabStatus = Page(tabControlMain, "tabStatus", "Monitor");
            tabAccount = Page(tabControlMain, "tabAccount", "Remote Settings");
            tabBackup = Page(tabControlMain, "tabBackup", "Backup");
            tabRestore2 = Page(tabControlMain, "tabRestore2", "Restore");
            tabSettings = Page(tabControlMain, "tabSettings", "Local Settings");
            tabStorage = Page(tabControlMain, "tabStorage", "Storage");
            tabLogs = Page(tabControlMain, "tabLogs", "Logs");
            tabHelp = Page(tabControlMain, "tabHelp", "About");
            tabLicense = Page(tabControlMain, "tabLicense", "License");
            tabRegister = Page(tabControlMain, "tabRegister", "Register");
            tabSelectionsWizard = Page(null, "tabSelectionsWizard", "Selections Wizard");
            tabSettingsWizard = Page(null, "tabSettingsWizard", "Settings Wizard");

            buttonMainLeft = Place(this, new Button(), "buttonMainLeft", "Save", 424, 456, 96);
            buttonMainRight = Place(this, new Button(), "buttonMainRight", "Close", 528, 456, 96);
            buttonDone = Place(this, new Button(), "buttonDone", "Done", 528, 456, 96);
            buttonDone.Visible = false;
            checkBoxExpert = Place(this, new CheckBox(), "checkBoxExpert", "Expert mode", 12, 458, 0);
            checkBoxExpert.Checked = Module1.expertmode != 0;
            labelStatus1 = Place(this, new Label(), "labelStatus1", "", 130, 461, 0);
            timer1 = new Timer(components);
            notifyIcon1 = new NotifyIcon(components);
            imageList1 = new ImageList(components);
            imageList2 = new ImageList(components);
            folderBrowserCache = new FolderBrowserDialog();
            folderBrowserLogs = new FolderBrowserDialog();
            folderBrowserDBs = new FolderBrowserDialog();
            folderBrowserRestore = new FolderBrowserDialog();
            folderBrowserPlugins = new FolderBrowserDialog();
            folderBrowserBAdd = new FolderBrowserDialog();
            folderBrowserBIgnore = new FolderBrowserDialog();
            openFileRestoreDB = new OpenFileDialog();

            // Monitor
            panelStatus = Place(tabStatus, new Panel(), "panelStatus", null, 6, 6, 600);
            panelStatus.Height = 120;
            label11 = Place(panelStatus, new Label(), "label11", "Status:", 6, 10, 0);
            labelStatus = Place(panelStatus, new Label(), "labelStatus", "", 120, 10, 460);
            labelFileName = Place(panelStatus, new Label(), "labelFileName", "Current file:", 6, 40, 0);
            labelCurFileName = Place(panelStatus, new Label(), "labelCurFileName", "", 120, 40, 460);
            label67 = Place(panelStatus, new Label(), "label67", "Throughput:", 6, 70, 0);
            labelThroughput = Place(panelStatus, new Label(), "labelThroughput", "", 120, 70, 460);

            // Remote Settings
            label1 = Place(tabAccount, new Label(), "label1", "Host:", 12, 19, 0);
            textHost = Place(tabAccount, new TextBox(), "textHost", null, 180, 16, 240);
            label2 = Place(tabAccount, new Label(), "label2", "Port:", 12, 47, 0);
            numericTCPport = Spin(tabAccount, "numericTCPport", 180, 44, 65535, 0);
            numericTCPport.Width = 72;
            label3 = Place(tabAccount, new Label(), "label3", "Account:", 12, 75, 0);
            textAccount = Place(tabAccount, new TextBox(), "textAccount", null, 180, 72, 240);
            label4 = Place(tabAccount, new Label(), "label4", "Password:", 12, 103, 0);
            textPassword = Place(tabAccount, new TextBox(), "textPassword", null, 180, 100, 240);
            label5 = Place(tabAccount, new Label(), "label5", "Confirm password:", 12, 131, 0);
            textPassword2 = Place(tabAccount, new TextBox(), "textPassword2", null, 180, 128, 240);
            checkBoxBackupEncryption = Place(tabAccount, new CheckBox(), "checkBoxBackupEncryption", "Encrypt backups", 12, 160, 0);
            label77 = Place(tabAccount, new Label(), "label77", "Encryption key:", 12, 191, 0);
            textEncryption = Place(tabAccount, new TextBox(), "textEncryption", null, 180, 188, 240);
            label28 = Place(tabAccount, new Label(), "label28", "Confirm encryption key:", 12, 219, 0);
            textEncryption2 = Place(tabAccount, new TextBox(), "textEncryption2", null, 180, 216, 240);
            textPassword.UseSystemPasswordChar = textPassword2.UseSystemPasswordChar = true;
            textEncryption.UseSystemPasswordChar = textEncryption2.UseSystemPasswordChar = true;

            // Backup: selections, browser, schedule, options and plug-ins
            tabControlBackup = Place(tabBackup, new TabControl(), "tabControlBackup", null, 4, 4, 606);
            tabControlBackup.Height = 404;
            tabPage1 = Page(tabControlBackup, "tabPage1", "Selections");
            tabPage0 = Page(tabControlBackup, "tabPage0", "Browse");
            tabPage2 = Page(tabControlBackup, "tabPage2", "Schedule");
            tabPage3 = Page(tabControlBackup, "tabPage3", "Options");
            tabNNW = Page(tabControlBackup, "tabNNW", "Plug-ins");
            label14 = Place(tabPage1, new Label(), "label14", "Folders to back up, one a line:", 8, 8, 0);
            textBackupSelections = Place(tabPage1, new TextBox(), "textBackupSelections", null, 8, 28, 580);
            textBackupSelections.Multiline = true;
            textBackupSelections.ScrollBars = ScrollBars.Both;
            textBackupSelections.Height = 310;
            labelSelectionTotals = Place(tabPage1, new Label(), "labelSelectionTotals", "", 8, 346, 0);
            labelFolderList = Place(tabPage0, new Label(), "labelFolderList", "Folders:", 8, 8, 0);
            treeViewFolders3 = Place(tabPage0, new TriStateTreeView(), "treeViewFolders3", null, 8, 28, 260);
            treeViewFolders3.Height = 310;
            listViewFiles = Place(tabPage0, new ListView(), "listViewFiles", null, 276, 28, 312);
            listViewFiles.Height = 310;
            listViewFiles.View = View.Details;
            columnHeader10 = listViewFiles.Columns.Add("Name", 130);
            columnHeader11 = listViewFiles.Columns.Add("Date", 110);
            columnHeader12 = listViewFiles.Columns.Add("Size", 60);
            labelSelectionTotals1 = Place(tabPage0, new Label(), "labelSelectionTotals1", "", 8, 346, 0);

            labelMonday = Place(tabPage2, new Label(), "labelMonday", "Monday to Friday", 12, 12, 0);
            checkMonday = Place(tabPage2, new CheckBox(), "checkMonday", "Back up at", 12, 36, 0);
            numericMondayHr = Spin(tabPage2, "numericMondayHr", 140, 36, 23, 20);
            label27 = Place(tabPage2, new Label(), "label27", ":", 190, 39, 0);
            numericMondayMin = Spin(tabPage2, "numericMondayMin", 202, 36, 59, 0);
            pauseMonday = Place(tabPage2, new CheckBox(), "pauseMonday", "Pause at", 12, 64, 0);
            pauseMondayHr = Spin(tabPage2, "pauseMondayHr", 140, 64, 23, 7);
            label101 = Place(tabPage2, new Label(), "label101", ":", 190, 67, 0);
            pauseMondayMin = Spin(tabPage2, "pauseMondayMin", 202, 64, 59, 0);
            labelSaturday = Place(tabPage2, new Label(), "labelSaturday", "Saturday and Sunday", 12, 104, 0);
            checkSaturday = Place(tabPage2, new CheckBox(), "checkSaturday", "Back up at", 12, 128, 0);
            numericSaturdayHr = Spin(tabPage2, "numericSaturdayHr", 140, 128, 23, 20);
            label58 = Place(tabPage2, new Label(), "label58", ":", 190, 131, 0);
            numericSaturdayMin = Spin(tabPage2, "numericSaturdayMin", 202, 128, 59, 0);
            pauseSaturday = Place(tabPage2, new CheckBox(), "pauseSaturday", "Pause at", 12, 156, 0);
            pauseSaturdayHr = Spin(tabPage2, "pauseSaturdayHr", 140, 156, 23, 7);
            label100 = Place(tabPage2, new Label(), "label100", ":", 190, 159, 0);
            pauseSaturdayMin = Spin(tabPage2, "pauseSaturdayMin", 202, 156, 59, 0);

            label83 = Place(tabPage3, new Label(), "label83", "Command before backup:", 12, 15, 0);
            textBoxCmdBefore = Place(tabPage3, new TextBox(), "textBoxCmdBefore", null, 180, 12, 300);
            buttonTestBefore = Place(tabPage3, new Button(), "buttonTestBefore", "Test", 488, 11, 80);
            label84 = Place(tabPage3, new Label(), "label84", "Command after backup:", 12, 43, 0);
            textBoxCmdAfter = Place(tabPage3, new TextBox(), "textBoxCmdAfter", null, 180, 40, 300);
            checkBoxSQL1 = Place(tabPage3, new CheckBox(), "checkBoxSQL1", "Back up SQL Server databases", 12, 76, 0);
            label66 = Place(tabPage3, new Label(), "label66", "SQL user:", 12, 107, 0);
            textBoxSQLUser = Place(tabPage3, new TextBox(), "textBoxSQLUser", null, 180, 104, 200);
            label24 = Place(tabPage3, new Label(), "label24", "SQL password:", 12, 135, 0);
            textBoxSQLPassword = Place(tabPage3, new TextBox(), "textBoxSQLPassword", null, 180, 132, 200);
            label22 = Place(tabPage3, new Label(), "label22", "Confirm SQL password:", 12, 163, 0);
            textBoxSQLPassword2 = Place(tabPage3, new TextBox(), "textBoxSQLPassword2", null, 180, 160, 200);
            textBoxSQLPassword.UseSystemPasswordChar = textBoxSQLPassword2.UseSystemPasswordChar = true;
            textBoxSQLUser.Enabled = textBoxSQLPassword.Enabled = textBoxSQLPassword2.Enabled = false;

            label126 = Place(tabNNW, new Label(), "label126", "Plug-in folder:", 12, 15, 0);
            textBoxPluginFolder = Place(tabNNW, new TextBox(), "textBoxPluginFolder", null, 180, 12, 300);
            button6 = Place(tabNNW, new Button(), "button6", "Browse...", 488, 11, 80);
            label123 = Place(tabNNW, new Label(), "label123", "Plug-in INI file:", 12, 43, 0);
            textNNWINI = Place(tabNNW, new TextBox(), "textNNWINI", null, 180, 40, 300);
            buttonNNWInstalled = Place(tabNNW, new Button(), "buttonNNWInstalled", "Data sets...", 488, 39, 80);
            label124 = Place(tabNNW, new Label(), "label124", "Data sets to back up:", 12, 71, 0);
            textNNWSelections = Place(tabNNW, new TextBox(), "textNNWSelections", null, 180, 68, 300);
            textNNWSelections.Multiline = true;
            textNNWSelections.Height = 120;

            // Restore
            label63 = Place(tabRestore2, new Label(), "label63", "Backup histories:", 8, 8, 0);
            listBoxRestoreDBs = Place(tabRestore2, new ListBox(), "listBoxRestoreDBs", null, 8, 28, 180);
            listBoxRestoreDBs.Height = 120;
            buttonRetrieveBackupHistories = Place(tabRestore2, new Button(), "buttonRetrieveBackupHistories", "Retrieve backup histories", 8, 152, 180);
            treeViewRestore = Place(tabRestore2, new TreeView(), "treeViewRestore", null, 8, 184, 180);
            treeViewRestore.Height = 170;
            listRestore = Place(tabRestore2, new ListView(), "listRestore", null, 196, 28, 392);
            listRestore.Height = 300;
            listRestore.View = View.Details;
            listRestore.FullRowSelect = true;
            columnHeader1 = listRestore.Columns.Add("Name", 160);
            columnHeader2 = listRestore.Columns.Add("Date", 130);
            columnHeader3 = listRestore.Columns.Add("Size", 70);
            vScrollBarRestore = Place(tabRestore2, new VScrollBar(), "vScrollBarRestore", null, 590, 28, 17);
            vScrollBarRestore.Height = 300;
            labelRestoreSummary = Place(tabRestore2, new Label(), "labelRestoreSummary", "", 196, 8, 0);
            radioOriginal = Place(tabRestore2, new RadioButton(), "radioOriginal", "Restore to the original location", 196, 334, 0);
            radioOriginal.Checked = true;
            radioNewLocation = Place(tabRestore2, new RadioButton(), "radioNewLocation", "Restore to:", 196, 360, 0);
            textRestoreFolder = Place(tabRestore2, new TextBox(), "textRestoreFolder", null, 300, 359, 200);
            buttonRestoreLocation = Place(tabRestore2, new Button(), "buttonRestoreLocation", "Browse...", 508, 358, 80);
            textRestoreFolder.Enabled = buttonRestoreLocation.Enabled = false;

            // Local Settings
            label8 = Place(tabSettings, new Label(), "label8", "Cache folder:", 12, 15, 0);
            textBackupFolder = Place(tabSettings, new TextBox(), "textBackupFolder", null, 180, 12, 300);
            buttonCache = Place(tabSettings, new Button(), "buttonCache", "Browse...", 488, 11, 80);
            label9 = Place(tabSettings, new Label(), "label9", "Logs folder:", 12, 43, 0);
            textLogsFolder = Place(tabSettings, new TextBox(), "textLogsFolder", null, 180, 40, 300);
            buttonLogsFolder = Place(tabSettings, new Button(), "buttonLogsFolder", "Browse...", 488, 39, 80);
            label10 = Place(tabSettings, new Label(), "label10", "Histories folder:", 12, 71, 0);
            textDBFolder = Place(tabSettings, new TextBox(), "textDBFolder", null, 180, 68, 300);
            buttonDB = Place(tabSettings, new Button(), "buttonDB", "Browse...", 488, 67, 80);
            dolocal = Place(tabSettings, new CheckBox(), "dolocal", "Local backups in:", 12, 98, 0);
            vaultBox = Place(tabSettings, new TextBox(), "vaultBox", null, 180, 96, 300);
            vaultButton = Place(tabSettings, new Button(), "vaultButton", "Browse...", 488, 95, 80);
            label75 = Place(tabSettings, new Label(), "label75", "Keep versions for (days):", 12, 127, 0);
            numericUpDownRetention = Spin(tabSettings, "numericUpDownRetention", 180, 124, 3650, 30);
            label17 = Place(tabSettings, new Label(), "label17", "Priority:", 12, 155, 0);
            comboBoxPriority = Place(tabSettings, new ComboBox(), "comboBoxPriority", null, 180, 152, 120);
            comboBoxPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPriority.Items.AddRange(new object[] { "Low", "Normal", "High" });
            comboBoxPriority.SelectedIndex = 1;
            label64 = Place(tabSettings, new Label(), "label64", "E-mail alerts to:", 12, 183, 0);
            textEmailAlerts = Place(tabSettings, new TextBox(), "textEmailAlerts", null, 180, 180, 300);
            label65 = Place(tabSettings, new Label(), "label65", "E-mail logs to:", 12, 211, 0);
            textEmailLogs = Place(tabSettings, new TextBox(), "textEmailLogs", null, 180, 208, 300);
            label59 = Place(tabSettings, new Label(), "label59", "Network share user:", 12, 243, 0);
            textLocalUser = Place(tabSettings, new TextBox(), "textLocalUser", null, 180, 240, 160);
            label60 = Place(tabSettings, new Label(), "label60", "example: user -or- user@domain", 348, 243, 0);
            label62 = Place(tabSettings, new Label(), "label62", "Password:", 12, 271, 0);
            textLocalPassword = Place(tabSettings, new TextBox(), "textLocalPassword", null, 180, 268, 160);
            label61 = Place(tabSettings, new Label(), "label61", "Confirm password:", 12, 299, 0);
            textLocalPassword2 = Place(tabSettings, new TextBox(), "textLocalPassword2", null, 180, 296, 160);
            textLocalPassword.UseSystemPasswordChar = textLocalPassword2.UseSystemPasswordChar = true;

            // Storage, Logs, About, License
            label13 = Place(tabStorage, new Label(), "label13", "Storage used:", 8, 8, 0);
            textBoxStorage = Place(tabStorage, new TextBox(), "textBoxStorage", null, 8, 28, 600);
            textBoxStorage.Multiline = true;
            textBoxStorage.ReadOnly = true;
            textBoxStorage.Height = 370;
            label86 = Place(tabLogs, new Label(), "label86", "Log files (double-click to view):", 8, 8, 0);
            listBoxLogs = Place(tabLogs, new ListBox(), "listBoxLogs", null, 8, 28, 600);
            listBoxLogs.Height = 370;
            labelVersion = Place(tabHelp, new Label(), "labelVersion", "Version " + Application.ProductVersion, 12, 12, 0);
            label98 = Place(tabHelp, new Label(), "label98", "Expert mode shows the Remote Settings, Backup and Local Settings pages.", 12, 40, 0);
            textBoxLicense = Place(tabLicense, new TextBox(), "textBoxLicense", null, 8, 8, 600);
            textBoxLicense.Multiline = true;
            textBoxLicense.ReadOnly = true;
            textBoxLicense.Height = 390;

            // Register
            label99 = Place(tabRegister, new Label(), "label99", "Account type:", 12, 11, 0);
            hostType = Place(tabRegister, new ComboBox(), "hostType", null, 130, 8, 160);
            hostType.DropDownStyle = ComboBoxStyle.DropDownList;
            hostType.Items.AddRange(new object[] { "New account", "Existing account" });
            hostType.SelectedIndex = 0;
            label71 = Place(tabRegister, new Label(), "label71", "Account:", 12, 39, 0);
            hostAccount = Place(tabRegister, new TextBox(), "hostAccount", null, 130, 36, 160);
            label70 = Place(tabRegister, new Label(), "label70", "Password:", 12, 67, 0);
            hostPass1 = Place(tabRegister, new TextBox(), "hostPass1", null, 130, 64, 160);
            label69 = Place(tabRegister, new Label(), "label69", "Confirm password:", 12, 95, 0);
            hostPass2 = Place(tabRegister, new TextBox(), "hostPass2", null, 130, 92, 160);
            checkBoxEKey = Place(tabRegister, new CheckBox(), "checkBoxEKey", "Use the password as encryption key", 310, 38, 0);
            label88 = Place(tabRegister, new Label(), "label88", "Encryption key:", 310, 67, 0);
            ekey1 = Place(tabRegister, new TextBox(), "ekey1", null, 440, 64, 160);
            label89 = Place(tabRegister, new Label(), "label89", "Confirm key:", 310, 95, 0);
            ekey2 = Place(tabRegister, new TextBox(), "ekey2", null, 440, 92, 160);
            hostPass1.UseSystemPasswordChar = hostPass2.UseSystemPasswordChar = true;
            ekey1.UseSystemPasswordChar = ekey2.UseSystemPasswordChar = true;
            label90 = Place(tabRegister, new Label(), "label90", "Billing contact", 12, 130, 0);
            label72 = Place(tabRegister, new Label(), "label72", "Technical contact", 310, 130, 0);
            techEqualsBill = Place(tabRegister, new CheckBox(), "techEqualsBill", "Same as billing", 440, 126, 0);
            label97 = Place(tabRegister, new Label(), "label97", "First name:", 12, 157, 0);
            billFirst = Place(tabRegister, new TextBox(), "billFirst", null, 130, 154, 160);
            label96 = Place(tabRegister, new Label(), "label96", "Last name:", 12, 185, 0);
            billLast = Place(tabRegister, new TextBox(), "billLast", null, 130, 182, 160);
            label95 = Place(tabRegister, new Label(), "label95", "Company:", 12, 213, 0);
            billCompany = Place(tabRegister, new TextBox(), "billCompany", null, 130, 210, 160);
            label92 = Place(tabRegister, new Label(), "label92", "Phone:", 12, 241, 0);
            billPhone = Place(tabRegister, new TextBox(), "billPhone", null, 130, 238, 160);
            label91 = Place(tabRegister, new Label(), "label91", "E-mail:", 12, 269, 0);
            billEmail = Place(tabRegister, new TextBox(), "billEmail", null, 130, 266, 160);
            label73 = Place(tabRegister, new Label(), "label73", "First name:", 310, 157, 0);
            techFirst = Place(tabRegister, new TextBox(), "techFirst", null, 440, 154, 160);
            label74 = Place(tabRegister, new Label(), "label74", "Last name:", 310, 185, 0);
            techLast = Place(tabRegister, new TextBox(), "techLast", null, 440, 182, 160);
            label76 = Place(tabRegister, new Label(), "label76", "Company:", 310, 213, 0);
            techCompany = Place(tabRegister, new TextBox(), "techCompany", null, 440, 210, 160);
            label78 = Place(tabRegister, new Label(), "label78", "Phone:", 310, 241, 0);
            techPhone = Place(tabRegister, new TextBox(), "techPhone", null, 440, 238, 160);
            label80 = Place(tabRegister, new Label(), "label80", "E-mail:", 310, 269, 0);
            techEmail = Place(tabRegister, new TextBox(), "techEmail", null, 440, 266, 160);
            checkBoxLicense = Place(tabRegister, new CheckBox(), "checkBoxLicense", "I accept the license", 12, 300, 0);

            // Selections Wizard
            label7 = Place(tabSelectionsWizard, new Label(), "label7", "Choose what to back up.", 12, 12, 0);
            radioButtonDefaultSelections = Place(tabSelectionsWizard, new RadioButton(), "radioButtonDefaultSelections", "The usual folders (Desktop, Documents, Outlook, Music, Pictures, Videos)", 12, 40, 0);
            radioButtonDefaultSelections.Checked = true;
            radioButtonEasySelections = Place(tabSelectionsWizard, new RadioButton(), "radioButtonEasySelections", "Let me choose:", 12, 66, 0);
            checkBoxEasyDesktop = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyDesktop", "Desktop", 40, 92, 0);
            checkBoxEasyDocuments = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyDocuments", "Documents", 40, 118, 0);
            checkBoxEasyOutlook = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyOutlook", "Outlook", 70, 144, 0);
            checkBoxEasyMusic = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyMusic", "Music", 70, 170, 0);
            checkBoxEasyPictures = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyPictures", "Pictures", 70, 196, 0);
            checkBoxEasyVideos = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyVideos", "Videos", 70, 222, 0);
            checkBoxEasyShares = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyShares", "Network shares", 40, 248, 0);
            checkBoxEasyMappedDrives = Place(tabSelectionsWizard, new CheckBox(), "checkBoxEasyMappedDrives", "Mapped drives", 40, 274, 0);
            radioButtonNoSelections = Place(tabSelectionsWizard, new RadioButton(), "radioButtonNoSelections", "Nothing for now", 12, 300, 0);
            label55 = Place(tabSelectionsWizard, new Label(), "label55", "The selections can be changed later on the Backup page.", 12, 336, 0);
            foreach (CheckBox easy in new CheckBox[] { checkBoxEasyDesktop, checkBoxEasyDocuments, checkBoxEasyOutlook, checkBoxEasyMusic, checkBoxEasyPictures, checkBoxEasyVideos, checkBoxEasyShares, checkBoxEasyMappedDrives })
            {
                easy.Enabled = false;
            }

            // Settings Wizard
            label127 = Place(tabSettingsWizard, new Label(), "label127", "Choose when to back up.", 12, 12, 0);
            checkBoxEasyMF = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasyMF", "Monday to Friday at", 12, 40, 0);
            checkBoxEasyMF.Checked = true;
            numericUpDownEasyMFHr = Spin(tabSettingsWizard, "numericUpDownEasyMFHr", 180, 40, 23, 20);
            label130 = Place(tabSettingsWizard, new Label(), "label130", ":", 230, 43, 0);
            numericUpDownEasyMFMn = Spin(tabSettingsWizard, "numericUpDownEasyMFMn", 242, 40, 59, 0);
            checkBoxEasyMFPause = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasyMFPause", "pause at", 310, 40, 0);
            numericUpDownEasyMFPauseHr = Spin(tabSettingsWizard, "numericUpDownEasyMFPauseHr", 400, 40, 23, 7);
            label106 = Place(tabSettingsWizard, new Label(), "label106", ":", 450, 43, 0);
            numericUpDownEasyMFPauseMn = Spin(tabSettingsWizard, "numericUpDownEasyMFPauseMn", 462, 40, 59, 0);
            checkBoxEasySS = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasySS", "Saturday and Sunday at", 12, 70, 0);
            numericUpDownEasySSHr = Spin(tabSettingsWizard, "numericUpDownEasySSHr", 180, 70, 23, 20);
            label129 = Place(tabSettingsWizard, new Label(), "label129", ":", 230, 73, 0);
            numericUpDownEasySSMn = Spin(tabSettingsWizard, "numericUpDownEasySSMn", 242, 70, 59, 0);
            checkBoxEasySSPause = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasySSPause", "pause at", 310, 70, 0);
            numericUpDownEasySSPauseHr = Spin(tabSettingsWizard, "numericUpDownEasySSPauseHr", 400, 70, 23, 7);
            label105 = Place(tabSettingsWizard, new Label(), "label105", ":", 450, 73, 0);
            numericUpDownEasySSPauseMn = Spin(tabSettingsWizard, "numericUpDownEasySSPauseMn", 462, 70, 59, 0);
            numericUpDownEasyMFPauseHr.Enabled = numericUpDownEasyMFPauseMn.Enabled = false;
            numericUpDownEasySSHr.Enabled = numericUpDownEasySSMn.Enabled = checkBoxEasySSPause.Enabled = false;
            numericUpDownEasySSPauseHr.Enabled = numericUpDownEasySSPauseMn.Enabled = false;
            checkBoxEasyLocalBackups = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasyLocalBackups", "Local backups in:", 12, 110, 0);
            textBoxEasyLocalBackups = Place(tabSettingsWizard, new TextBox(), "textBoxEasyLocalBackups", null, 180, 108, 300);
            buttonEasyLocalBackups = Place(tabSettingsWizard, new Button(), "buttonEasyLocalBackups", "Browse...", 488, 107, 80);
            textBoxEasyLocalBackups.Enabled = buttonEasyLocalBackups.Enabled = false;
            checkBoxEasyEmail = Place(tabSettingsWizard, new CheckBox(), "checkBoxEasyEmail", "E-mail alerts to:", 12, 140, 0);
            textBoxEasyEmail = Place(tabSettingsWizard, new TextBox(), "textBoxEasyEmail", null, 180, 138, 300);
            textBoxEasyEmail.Enabled = false;
            label135 = Place(tabSettingsWizard, new Label(), "label135", "Keep versions for (days):", 12, 173, 0);
            numericUpDownRetentionRegister = Spin(tabSettingsWizard, "numericUpDownRetentionRegister", 180, 170, 3650, 30);

            // Handlers
            Load += new EventHandler(Form1_Load);
            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            buttonMainLeft.Click += new EventHandler(buttonMain_Click);
            buttonMainRight.Click += new EventHandler(buttonMain_Click);
            buttonDone.Click += new EventHandler(buttonDone_Click);
            tabControlMain.Selecting += new TabControlCancelEventHandler(MainTabSelectionChanging);
            tabControlMain.Selected += new TabControlEventHandler(tabControlMain_Selected);
            tabControlMain.Enter += new EventHandler(tabControlMain_Enter);
            tabControlMain.Leave += new EventHandler(tabControlMain_Leave);
            tabControlBackup.Deselecting += new TabControlCancelEventHandler(BackupTabSelectionChanging);
            tabControlBackup.Selected += new TabControlEventHandler(tabControlBackup_Selected);
            tabControlBackup.Enter += new EventHandler(tabControlBackup_Enter);
            tabStatus.Click += new EventHandler(tabStatus_Click);
            tabAccount.Click += new EventHandler(tabAccount_Click);
            tabPage1.Click += new EventHandler(tabPage1_Click);
            tabPage3.Click += new EventHandler(tabPage3_Click);
            tabLogs.Enter += new EventHandler(tabLogs_Enter);
            tabRestore2.Enter += new EventHandler(tabControlRestore_Enter);
            panelStatus.Paint += new PaintEventHandler(panelStatus_Paint);
            label11.Click += new EventHandler(label11_Click);
            label17.Click += new EventHandler(label17_Click);
            label22.Click += new EventHandler(label22_Click);
            label60.Click += new EventHandler(label60_Click);
            label67.Click += new EventHandler(label67_Click);
            label98.Click += new EventHandler(label98_Click);
            label127.Click += new EventHandler(label127_Click);
            labelFileName.Click += new EventHandler(labelFileName_Click);
            labelThroughput.Click += new EventHandler(labelThroughput_Click);
            textPassword.TextChanged += new EventHandler(textPassword_TextChanged);
            textPassword2.TextChanged += new EventHandler(textPassword2_TextChanged);
            textEncryption.TextChanged += new EventHandler(textEncryption_TextChanged);
            textEncryption2.TextChanged += new EventHandler(textEncryption2_TextChanged);
            textBackupSelections.TextChanged += new EventHandler(textBackupSelections_TextChanged);
            treeViewFolders3.AfterExpand += new TreeViewEventHandler(treeViewFolders_AfterExpand);
            treeViewFolders3.AfterCollapse += new TreeViewEventHandler(treeViewFolders_AfterCollapse);
            treeViewFolders3.BeforeCheck += new TreeViewCancelEventHandler(treeViewFolders_BeforeCheck);
            treeViewFolders3.AfterCheck += new TreeViewEventHandler(treeViewFolders_AfterCheck);
            treeViewFolders3.AfterSelect += new TreeViewEventHandler(treeViewFolders_AfterSelect);
            numericMondayHr.ValueChanged += new EventHandler(numericMondayHr_ValueChanged);
            numericMondayHr.ValueChanged += new EventHandler(numericMondayHr_ValueChanged_1);
            numericMondayMin.ValueChanged += new EventHandler(numericMondayMin_ValueChanged);
            numericSaturdayHr.ValueChanged += new EventHandler(numericSaturdayHr_ValueChanged);
            numericSaturdayMin.ValueChanged += new EventHandler(numericSaturdayMin_ValueChanged);
            pauseMondayHr.ValueChanged += new EventHandler(pauseMondayHr_ValueChanged);
            pauseMondayMin.ValueChanged += new EventHandler(pauseMondayMin_ValueChanged);
            pauseSaturdayMin.ValueChanged += new EventHandler(pauseSaturdayMin_ValueChanged);
            buttonTestBefore.Click += new EventHandler(buttonTestBefore_Click);
            checkBoxSQL1.CheckedChanged += new EventHandler(checkBoxSQL1_CheckedChanged);
            textBoxSQLUser.TextChanged += new EventHandler(textBoxSQLUser_TextChanged);
            textBoxSQLPassword.TextChanged += new EventHandler(textBoxSQLPassword_TextChanged);
            textBoxSQLPassword2.TextChanged += new EventHandler(textBoxSQLPassword2_TextChanged);
            button6.Click += new EventHandler(Button6_Click);
            buttonNNWInstalled.Click += new EventHandler(buttonNNWInstalled_Click);
            listBoxRestoreDBs.SelectedIndexChanged += new EventHandler(listBoxRestoreDBs_SelectedIndexChanged);
            buttonRetrieveBackupHistories.Click += new EventHandler(buttonRetrieveBackupHistories_Click);
            treeViewRestore.AfterSelect += new TreeViewEventHandler(treeViewRestore_AfterSelect);
            treeViewRestore.BeforeCheck += new TreeViewCancelEventHandler(treeViewRestore_BeforeCheck);
            treeViewRestore.AfterCollapse += new TreeViewEventHandler(treeViewRestore_AfterCollapse);
            treeViewRestore.AfterExpand += new TreeViewEventHandler(treeViewRestore_AfterExpand);
            listRestore.SelectedIndexChanged += new EventHandler(listRestore_SelectedIndexChanged);
            listRestore.ColumnClick += new ColumnClickEventHandler(listRestore_ColumnClick);
            vScrollBarRestore.ValueChanged += new EventHandler(vScrollBarRestore_ValueChanged);
            radioOriginal.CheckedChanged += new EventHandler(radioOriginal_CheckedChanged);
            radioNewLocation.CheckedChanged += new EventHandler(radioNewLocation_CheckedChanged);
            radioNewLocation.CheckedChanged += new EventHandler(radioNewLocation_CheckedChanged_1);
            textRestoreFolder.TextChanged += new EventHandler(textRestoreFolder_TextChanged);
            buttonRestoreLocation.Click += new EventHandler(buttonRestoreLocation_Click);
            textBackupFolder.TextChanged += new EventHandler(textBackupFolder_TextChanged);
            textBackupFolder.TextChanged += new EventHandler(textBackupFolder_TextChanged_1);
            buttonCache.Click += new EventHandler(buttonCache_Click_1);
            textLogsFolder.TextChanged += new EventHandler(textLogsFolder_TextChanged);
            buttonLogsFolder.Click += new EventHandler(buttonLogsFolder_Click_1);
            textDBFolder.TextChanged += new EventHandler(textDBFolder_TextChanged);
            buttonDB.Click += new EventHandler(buttonDB_Click_1);
            vaultButton.Click += new EventHandler(vaultButton_Click);
            textEmailAlerts.TextChanged += new EventHandler(textEmailAlerts_TextChanged);
            textEmailLogs.TextChanged += new EventHandler(textEmailLogs_TextChanged);
            textLocalUser.TextChanged += new EventHandler(textLocalUser_TextChanged);
            textLocalPassword.TextChanged += new EventHandler(textLocalPassword_TextChanged);
            textLocalPassword2.TextChanged += new EventHandler(textLocalPassword2_TextChanged);
            listBoxLogs.SelectedIndexChanged += new EventHandler(listBoxLogs_SelectedIndexChanged);
            listBoxLogs.DoubleClick += new EventHandler(listBoxLogs_DoubleClick);
            hostType.SelectedIndexChanged += new EventHandler(hostType_SelectedIndexChanged);
            hostAccount.KeyPress += new KeyPressEventHandler(hostAccount_KeyPress);
            hostPass1.TextChanged += new EventHandler(hostPass1_TextChanged);
            hostPass2.TextChanged += new EventHandler(hostPass2_TextChanged);
            checkBoxEKey.CheckedChanged += new EventHandler(checkBoxEKey_CheckedChanged);
            techEqualsBill.CheckedChanged += new EventHandler(techEqualsBill_CheckedChanged);
            billFirst.TextChanged += new EventHandler(billFirst_TextChanged);
            billLast.TextChanged += new EventHandler(billLast_TextChanged);
            billCompany.TextChanged += new EventHandler(billCompany_TextChanged);
            billPhone.TextChanged += new EventHandler(billPhone_TextChanged);
            billEmail.TextChanged += new EventHandler(billEmail_TextChanged);
            foreach (TextBox contact in new TextBox[] { billFirst, billLast, billCompany, billPhone, billEmail, techFirst, techLast, techCompany, techPhone, techEmail })
            {
                contact.KeyPress += new KeyPressEventHandler(form_KeyPress);
            }
            checkBoxExpert.CheckedChanged += new EventHandler(checkBoxExpert_CheckedChanged);
            radioButtonEasySelections.CheckedChanged += new EventHandler(radioButtonEasySelections_CheckedChanged);
            checkBoxEasyDocuments.CheckedChanged += new EventHandler(checkBoxEasyDocuments_CheckedChanged);
            checkBoxEasyMF.CheckedChanged += new EventHandler(checkBoxEasyMF_CheckedChanged);
            checkBoxEasySS.CheckedChanged += new EventHandler(checkBoxEasySS_CheckedChanged);
            checkBoxEasyMFPause.CheckedChanged += new EventHandler(checkBoxEasyMFPause_CheckedChanged);
            checkBoxEasySSPause.CheckedChanged += new EventHandler(checkBoxEasySSPause_CheckedChanged);
            checkBoxEasyLocalBackups.CheckedChanged += new EventHandler(checkBoxEasyLocalBackups_CheckedChanged);
            checkBoxEasyEmail.CheckedChanged += new EventHandler(checkBoxEasyEmail_CheckedChanged);
            buttonEasyLocalBackups.Click += new EventHandler(buttonEasyLocalBackups_Click);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 490);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Form1";
            Text = "Backup";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
