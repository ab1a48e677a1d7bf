/*
 * Declares the fields for the main form's controls and a small cleanup helper, as one part of the
 * partial Form1 class. The fields cover tab pages, check boxes, radio buttons, numeric spinners,
 * text boxes, lists, trees, dialogs, a timer and a notification-area icon. There are also two
 * pairs of public sort integers and three fields whose types come from teldatec.Controls. Nothing
 * is created or wired up here, so each control field stays null and each integer stays zero until
 * it is assigned. DisposeComponents releases the shared component container when one exists.
 */
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Xml.Xsl;


namespace teldatec
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is the only public control field here, so code outside the form can read and
		/// replace it directly, and making it private would break any such caller. Its type comes
		/// from teldatec.Controls rather than System.Windows.Forms, so its checking behaviour is
		/// whatever that type defines, not the stock TreeView's.
		/// </summary>
		public teldatec.Controls.TriStateTreeView	treeViewFolders3;

		/// <summary>
		/// The order of these declarations has no effect on where controls appear, how they are
		/// layered or how Tab moves through them. Those come only from each control's own
		/// properties and from the order it is added to a parent's Controls collection.
		/// </summary>
		private System.Windows.Forms.TabPage		tabSelectionsWizard;
		/// <summary>
		/// Windows Forms makes radio buttons that share one parent container mutually exclusive. If
		/// these three share a parent, checking any one clears the other two, so at most one reads
		/// Checked as true.
		/// </summary>
		private System.Windows.Forms.RadioButton	radioButtonDefaultSelections;
		private System.Windows.Forms.Label			label7;
		/// <summary>
		/// Checked is a plain bool here unless ThreeState is turned on. With ThreeState, CheckState
		/// can also be Indeterminate, and Checked then returns true for both Checked and
		/// Indeterminate, so code that must tell them apart has to read CheckState.
		/// </summary>
		private System.Windows.Forms.CheckBox		checkBoxEasyDesktop;
		private System.Windows.Forms.RadioButton	radioButtonEasySelections;
		private System.Windows.Forms.CheckBox		checkBoxEasyMusic;
		private System.Windows.Forms.CheckBox		checkBoxEasyDocuments;
		private System.Windows.Forms.CheckBox		checkBoxEasyVideos;
		private System.Windows.Forms.CheckBox		checkBoxEasyPictures;
		private System.Windows.Forms.CheckBox		checkBoxEasyShares;
		private System.Windows.Forms.CheckBox		checkBoxEasyMappedDrives;
		private System.Windows.Forms.RadioButton	radioButtonNoSelections;
		private System.Windows.Forms.CheckBox		checkBoxEasyOutlook;
		private System.Windows.Forms.Label			label55;

		private System.Windows.Forms.TabPage		tabSettingsWizard;

 		private System.Windows.Forms.TextBox		textBoxEasyEmail;
		private System.Windows.Forms.Label			label136;
		private System.Windows.Forms.CheckBox		checkBoxEasySSPause;
		/// <summary>
		/// Every NumericUpDown exposes Value as a decimal held between its Minimum and Maximum.
		/// Text typed outside that range is clamped when the control validates, while assigning an
		/// out-of-range Value in code throws ArgumentOutOfRangeException. Code that reads these
		/// spinners must convert from decimal, for example (int)numericUpDownEasySSHr.Value.
		/// </summary>
		private System.Windows.Forms.NumericUpDown	numericUpDownEasySSPauseMn;
		private System.Windows.Forms.Label			label105;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasySSPauseHr;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasyMFPauseMn;
		private System.Windows.Forms.Label			label106;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasyMFPauseHr;
		private System.Windows.Forms.Label			label127;
		private System.Windows.Forms.Label			label128;
		private System.Windows.Forms.CheckBox		checkBoxEasyMFPause;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasySSMn;
		private System.Windows.Forms.Label			label129;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasySSHr;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasyMFMn;
		private System.Windows.Forms.Label			label130;
		private System.Windows.Forms.NumericUpDown	numericUpDownEasyMFHr;
		private System.Windows.Forms.Label			label131;
		private System.Windows.Forms.Label			label132;
		private System.Windows.Forms.CheckBox		checkBoxEasyMF;
		private System.Windows.Forms.Label			label133;
		private System.Windows.Forms.Label			label134;
		private System.Windows.Forms.Label			label56;
		private System.Windows.Forms.Label			label138;
		private System.Windows.Forms.Label			label137;
		private System.Windows.Forms.Button			buttonEasyLocalBackups;
		private System.Windows.Forms.TextBox		textBoxEasyLocalBackups;
		private System.Windows.Forms.CheckBox		checkBoxEasyLocalBackups;
		private System.Windows.Forms.Label			label139;
		private System.Windows.Forms.CheckBox		checkBoxEasyEmail;
		private System.Windows.Forms.CheckBox		checkBoxEasySS;
		private System.Windows.Forms.Button			buttonDone;
		private System.Windows.Forms.Label			label135;
		private System.Windows.Forms.NumericUpDown	numericUpDownRetentionRegister;
		private System.Windows.Forms.Label			label140;
		private System.Windows.Forms.Label			label94;
		private System.Windows.Forms.Button			button3;
		private teldatec.Controls.TriStateTreeNode	vp;

		/// <summary>
		/// These fields are public, so other classes can read or set the sort state, and they start
		/// at zero until assigned. sortcolumnB and sortorderB form a second, independent pair, so
		/// changing one pair never alters the other.
		/// </summary>
		public int sortcolumn;
		public int sortorder;
		public int sortcolumnB;
		public int sortorderB;
		/// <summary>
		/// A TabControl shows only its selected TabPage at a time. Controls on the other pages
		/// still exist and keep their values while hidden, so they can be read and changed from
		/// code whichever page is showing.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabSettings;
		private System.Windows.Forms.TabPage tabBackup;
		private System.Windows.Forms.TabPage tabHelp;
		private System.Windows.Forms.TabPage tabAccount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textAccount;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Like every NumericUpDown, this yields a decimal, so using it as a port number needs an
		/// explicit conversion such as (int)numericTCPport.Value. Its Minimum and Maximum are the
		/// only bounds the control itself enforces.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericTCPport;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textHost;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Masking typed characters depends on the PasswordChar or UseSystemPasswordChar property
		/// of the control. The Text property still returns the characters unmasked.
		/// </summary>
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.TextBox textPassword2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonMainLeft;
		private System.Windows.Forms.Button buttonMainRight;
		/// <summary>
		/// Each FolderBrowserDialog instance keeps its own SelectedPath between ShowDialog calls.
		/// Because these dialogs are separate objects, the folder last chosen in one does not carry
		/// over into another.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserCache;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserLogs;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDBs;
		/// <summary>
		/// A NotifyIcon stays in the notification area while Visible is true. If it is not hidden
		/// or disposed when the form closes, its icon can linger there until the pointer passes
		/// over it.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.NumericUpDown numericUpDown5;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.NumericUpDown numericUpDown6;
		private System.Windows.Forms.NumericUpDown numericUpDown7;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.NumericUpDown numericUpDown8;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.NumericUpDown numericUpDown9;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.NumericUpDown numericUpDown10;
		private System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// DateTimePicker.Value must lie between MinDate and MaxDate, and assigning a date outside
		/// that range throws ArgumentOutOfRangeException. This holds for every DateTimePicker
		/// declared here.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.NumericUpDown numericUpDown11;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.NumericUpDown numericUpDown12;
		private System.Windows.Forms.NumericUpDown numericUpDown13;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.NumericUpDown numericUpDown14;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.NumericUpDown numericUpDown15;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.NumericUpDown numericUpDown16;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.CheckBox checkBox13;
		private System.Windows.Forms.CheckBox checkBox14;
		private System.Windows.Forms.CheckBox checkBox15;
		private System.Windows.Forms.CheckBox checkBox16;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Button buttonValidateCredentials;
		private System.Windows.Forms.TextBox textLocalPassword2;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.TextBox textLocalPassword;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.TextBox textLocalUser;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Button buttonDB;
		private System.Windows.Forms.TextBox textDBFolder;
		private System.Windows.Forms.Button buttonLogsFolder;
		private System.Windows.Forms.TextBox textLogsFolder;
		private System.Windows.Forms.TextBox textBackupFolder;
		private System.Windows.Forms.Button buttonCache;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tabLicense;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserRestore;
		private System.Windows.Forms.OpenFileDialog openFileRestoreDB;
		/// <summary>
		/// This second TabControl owns its own TabPages collection. tabPage1 and tabPage2 here are
		/// distinct objects from tabPage0 and tabPage3 further down, despite the similar names.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlBackup;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.TextBox textEncryption2;
		private System.Windows.Forms.TextBox textEncryption;
		private System.Windows.Forms.Label labelBand;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.NumericUpDown numericUpload;
		private System.Windows.Forms.Button buttonBandwidthTest;
		private System.Windows.Forms.Label labelBandwidth;
		private System.Windows.Forms.Label labelActualBandwidth;
		private System.Windows.Forms.TextBox textBackupSelections;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserBAdd;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserBIgnore;
		private System.Windows.Forms.Button buttonTestBefore;
		private System.Windows.Forms.TextBox textBoxCmdAfter;
		private System.Windows.Forms.TextBox textBoxCmdBefore;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Button buttonValidateHostCredentials;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.TabPage tabLogs;
		/// <summary>
		/// ListBox.Items holds plain objects and displays each one's ToString(). Adding many
		/// entries one at a time repaints after each, unless the additions are wrapped in
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxLogs;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.TabPage tabStatus;
		private System.Windows.Forms.Label labelMemory;
		/// <summary>
		/// ProgressBar.Value must stay within Minimum and Maximum. With the default range of 0 to
		/// 100, assigning 101 or -1 throws ArgumentOutOfRangeException, so a percentage computed
		/// from byte or file counts has to be clamped before it is set.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBarKBytes;
		private System.Windows.Forms.ProgressBar progressBarAllFiles;
		private System.Windows.Forms.Label labelTotalKBStatus;
		private System.Windows.Forms.Label labelTotalFileStatus;
		private System.Windows.Forms.Label labelErrors;
		private System.Windows.Forms.Label labelStartTime;
		private System.Windows.Forms.Label labelCurFileName;
		private System.Windows.Forms.Label labelIO;
		private System.Windows.Forms.Label labelCPU;
		/// <summary>
		/// The name is fully qualified because both System.Windows.Forms and System.Threading are
		/// imported and each defines a Timer, which would make the bare name ambiguous. This Timer
		/// raises Tick on the UI thread, so its handler can update labels and progress bars
		/// directly. No Tick fires while that thread is busy.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.TextBox textBoxLicense;
		private System.Windows.Forms.TabPage tabStorage;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxStorage;
		private System.Windows.Forms.TextBox textEmailLogs;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.TextBox textEmailAlerts;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.Button buttonUpdateSelections;
		private System.Windows.Forms.Label labelSelectionTotals;
		private System.Windows.Forms.Label label19;
		/// <summary>
		/// The same parent-container rule applies to this pair: if they share a parent, selecting
		/// one clears the other.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonSystemAccount;
		private System.Windows.Forms.RadioButton radioButtonUserAccount;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.CheckBox checkBoxBackupEncryption;
		private System.Windows.Forms.Label labelElapsedTime;
		private System.Windows.Forms.Label labelThroughput;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label labelService;
		private System.Windows.Forms.TabPage tabRestore2;
		private System.Windows.Forms.Label labelRestoreSummary;
		/// <summary>
		/// A user dragging a VScrollBar can only reach Maximum - LargeChange + 1, not Maximum
		/// itself. For example, with Maximum 100 and LargeChange 10 the highest value reachable by
		/// dragging is 91, although code may still set Value up to 100.
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBarRestore;
		/// <summary>
		/// In Details view a ListView shows one column per ColumnHeader in its Columns collection.
		/// Each item's SubItems line up with those columns by index, so adding, removing or
		/// reordering a header shifts which sub-item appears under it.
		/// </summary>
		private System.Windows.Forms.ListView listRestore;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TreeView treeViewRestore;
		private System.Windows.Forms.ListBox listBoxRestoreDBs;
		private System.Windows.Forms.Button buttonRetrieveBackupHistories;
		private System.Windows.Forms.Button buttonRestoreLocation;
		private System.Windows.Forms.TextBox textRestoreFolder;
		/// <summary>
		/// The parent-container rule holds here too, so at most one of radioNewLocation and
		/// radioOriginal can be checked when they share a parent.
		/// </summary>
		private System.Windows.Forms.RadioButton radioNewLocation;
		private System.Windows.Forms.RadioButton radioOriginal;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label labelETA;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label labelAvg;
		private System.Windows.Forms.Label labelStatus1;
		private System.Windows.Forms.TabPage tabRegister;
		private System.Windows.Forms.TextBox techEmail;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.TextBox techPhone;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.TextBox techCompany;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.TextBox techLast;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.TextBox techFirst;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.TextBox hostPass2;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.TextBox hostPass1;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.TextBox hostAccount;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.TextBox ekey2;
		private System.Windows.Forms.TextBox ekey1;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.TextBox billEmail;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.TextBox billPhone;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.TextBox billCompany;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.TextBox billLast;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.TextBox billFirst;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label72;
		/// <summary>
		/// ComboBox.SelectedIndex is -1 and SelectedItem is null while nothing is selected. Reading
		/// either before a choice is made needs that case handled.
		/// </summary>
		private System.Windows.Forms.ComboBox hostType;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.CheckBox techEqualsBill;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox checkBoxLicense;
		private System.Windows.Forms.CheckBox checkBoxEKey;
		private System.Windows.Forms.Label labelHelpURL;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.NumericUpDown numericUpDownRetention;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.CheckBox checkBoxExpert;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox comboBoxPriority;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown numericUpDownDelay;
		/// <summary>
		/// These two radio buttons follow the same rule: if they share a parent, checking one
		/// clears the other.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonContinuous;
		private System.Windows.Forms.RadioButton radioButtonScheduled;
		private System.Windows.Forms.NumericUpDown numericSaturdayMin;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.NumericUpDown numericSaturdayHr;
		private System.Windows.Forms.NumericUpDown numericMondayMin;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown numericMondayHr;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.DateTimePicker dateTimeWait;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox checkSaturday;
		private System.Windows.Forms.CheckBox checkMonday;
		private System.Windows.Forms.Label labelSaturday;
		private System.Windows.Forms.Label labelMonday;
		private System.Windows.Forms.CheckBox pauseMonday;
		private System.Windows.Forms.CheckBox pauseSaturday;
		private System.Windows.Forms.NumericUpDown pauseSaturdayMin;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.NumericUpDown pauseSaturdayHr;
		private System.Windows.Forms.NumericUpDown pauseMondayMin;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.NumericUpDown pauseMondayHr;
		private System.Windows.Forms.Label label102;
		private System.Windows.Forms.Label label103;
		private System.Windows.Forms.Label label104;
		/// <summary>
		/// An ImageList supplies images by index or key to any TreeView or ListView whose
		/// image-list property points at it. Reordering its images changes which picture every
		/// index refers to.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label111;
		private System.Windows.Forms.Label label110;
		private System.Windows.Forms.Label label109;
		private System.Windows.Forms.Label label108;
		private System.Windows.Forms.Label label107;
		private System.Windows.Forms.Label label121;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.Label label119;
		private System.Windows.Forms.TabPage tabNNW;
		private System.Windows.Forms.Button buttonNNWInstalled;
		private System.Windows.Forms.TextBox textNNWSelections;
		private System.Windows.Forms.TextBox textNNWINI;
		private System.Windows.Forms.Label label124;
		private System.Windows.Forms.Label label123;
		private System.Windows.Forms.Label labelNNWUSER;
		private System.Windows.Forms.Label label125;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserPlugins;
		private System.Windows.Forms.TabPage tabPage0;
		/// <summary>
		/// This ListView has its own column headers, columnHeader10 to columnHeader12, separate
		/// from the three used by listRestore. Changing one view's columns does not touch the
		/// other's.
		/// </summary>
		private System.Windows.Forms.ListView listViewFiles;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.TreeView treeViewFolders;
		/// <summary>
		/// The same reachable-range rule applies to this scroll bar: dragging stops at Maximum -
		/// LargeChange + 1.
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBarFiles;
		private System.Windows.Forms.Label labelFolderList;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label labelSelectionTotals1;
		private System.Windows.Forms.CheckBox checkBoxSQL1;
		private System.Windows.Forms.TextBox textBoxSQLPassword2;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBoxSQLPassword;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox textBoxSQLUser;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.TextBox textBoxPluginFolder;
		private System.Windows.Forms.Label label126;
		private System.Windows.Forms.Button buttonValidateSQL;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox checkBoxShutdown;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label labelDestination;
		private System.Windows.Forms.ComboBox comboBoxDest;
		private System.Windows.Forms.CheckBox experimentalBox;
		private System.Windows.Forms.Label labelVSS;
		/// <summary>
		/// This is another radio pair under the shared-parent rule, so at most one of radioVSSFull
		/// and radioVSSCopy reads Checked when they sit in one container.
		/// </summary>
		private System.Windows.Forms.RadioButton radioVSSFull;
		private System.Windows.Forms.RadioButton radioVSSCopy;
		private System.Windows.Forms.TextBox vaultBox;
		private System.Windows.Forms.CheckBox dolocal;
		private System.Windows.Forms.Button vaultButton;
		/// <summary>
		/// Holds the non-visual components that were created with this container as their owner.
		/// Disposing the container disposes each of them. The field stays null until assigned,
		/// which the check in DisposeComponents allows for.
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Kept as a field, so code can reach this node directly instead of searching a tree's
		/// Nodes collection for it. It is null until assigned.
		/// </summary>
		private teldatec.Controls.TriStateTreeNode sqlNode;

		/// <summary>
		/// Disposes only what the components container holds and leaves the field itself unchanged.
		/// A second call therefore passes the same, already disposed container to Dispose again.
		/// </summary>
		private void DisposeComponents()
		{
			// When no container has been assigned, this returns without doing anything, so calling
			// it while components is still null does not throw NullReferenceException.
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
