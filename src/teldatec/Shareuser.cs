/*
 * Dialog that asks for a user name and password so network shares can be backed up. The
 * constructor builds the controls and resets Module1.shareuser_ok to 0. It then fills in the user
 * box from the session's environment variables, replacing the "Administrator" text set during
 * layout. InitializeComponent connects the test and OK buttons and the close event to handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace teldatec
{
    public partial class shareuser : Form
    {
        private Label label20;
        private Button buttonValidateCredentials;
        private TextBox textLocalPassword2;
        private Label label61;
        private TextBox textLocalPassword;
        private Label label62;
        private Label label60;
        private TextBox textLocalUser;
        private Button buttonMainLeft;
        private Label label1;
        private System.ComponentModel.Container components;

        public shareuser()
        {
            InitializeComponent();

            // This is reset each time the dialog is constructed, so a value from an earlier
            // instance does not carry over.
            Module1.shareuser_ok = 0;
            string LocalUser;
            string LUSER;
            string Computer;
            string userDomain;
            this.Text = "Username and password required to backup network shares!";
            LUSER = Environment.GetEnvironmentVariable("USERNAME");
            userDomain = Environment.GetEnvironmentVariable("USERDOMAIN");
            Computer = Environment.GetEnvironmentVariable("COMPUTERNAME");

            // When USERDOMAIN equals COMPUTERNAME, the bare user name is shown. Otherwise the name
            // is combined as user@domain, for example user in domain CORP becomes user@CORP,
            // matching the format shown in label60.
            if (userDomain.Equals(Computer))
            {
                textLocalUser.Text = LUSER;
            }
            else
            {
                LocalUser = LUSER + "@" + userDomain;
                textLocalUser.Text = LocalUser;
            }
        }

        /// <summary>
        /// The component container is released only on an explicit Dispose, when disposing is true,
        /// and not from the finaliser path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets each control's position, size, tab order and text, and reads label20's text and the
        /// window icon from the form's resources. Layout is suspended while the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(shareuser));
            label20 = new Label();
            buttonValidateCredentials = new Button();
            textLocalPassword2 = new TextBox();
            label61 = new Label();
            textLocalPassword = new TextBox();
            label62 = new Label();
            label60 = new Label();
            textLocalUser = new TextBox();
            buttonMainLeft = new Button();
            label1 = new Label();
            this.SuspendLayout();

            label20.AutoSize = true;
            label20.Location = new Point(12, 9);
            label20.Name = "label20";
            label20.Size = new Size(448, 52);
            label20.TabIndex = 46;
            label20.Text = resources.GetString("label20.Text");

            buttonValidateCredentials.Location = new Point(293, 97);
            buttonValidateCredentials.Name = "buttonValidateCredentials";
            buttonValidateCredentials.Size = new Size(98, 23);
            buttonValidateCredentials.TabIndex = 45;
            buttonValidateCredentials.Text = "Test credentials";
            buttonValidateCredentials.UseVisualStyleBackColor = true;
            buttonValidateCredentials.Click += new EventHandler(buttonValidateCredentials_Click);

            textLocalPassword2.Location = new Point(119, 125);
            textLocalPassword2.MaxLength = 128;
            textLocalPassword2.Name = "textLocalPassword2";
            textLocalPassword2.Size = new Size(162, 20);
            textLocalPassword2.TabIndex = 44;
            textLocalPassword2.UseSystemPasswordChar = true;

            label61.AutoSize = true;
            label61.Location = new Point(12, 128);
            label61.Name = "label61";
            label61.Size = new Size(93, 13);
            label61.TabIndex = 43;
            label61.Text = "Confirm password:";

            textLocalPassword.Location = new Point(119, 99);
            textLocalPassword.MaxLength = 128;
            textLocalPassword.Name = "textLocalPassword";
            textLocalPassword.Size = new Size(162, 20);
            textLocalPassword.TabIndex = 42;
            textLocalPassword.UseSystemPasswordChar = true;

            label62.AutoSize = true;
            label62.Location = new Point(12, 102);
            label62.Name = "label62";
            label62.Size = new Size(56, 13);
            label62.TabIndex = 41;
            label62.Text = "Password:";

            label60.AutoSize = true;
            label60.Location = new Point(290, 76);
            label60.Name = "label60";
            label60.Size = new Size(158, 13);
            label60.TabIndex = 40;
            label60.Text = "example: user -or- user@domain";

            textLocalUser.Location = new Point(119, 73);
            textLocalUser.Name = "textLocalUser";
            textLocalUser.Size = new Size(162, 20);
            textLocalUser.TabIndex = 39;
            textLocalUser.Text = "Administrator";

            buttonMainLeft.Location = new Point(360, 144);
            buttonMainLeft.Name = "buttonMainLeft";
            buttonMainLeft.Size = new Size(107, 23);
            buttonMainLeft.TabIndex = 47;
            buttonMainLeft.Text = "OK";
            buttonMainLeft.UseVisualStyleBackColor = true;
            buttonMainLeft.Click += new EventHandler(buttonMainLeft_Click);

            label1.AutoSize = true;
            label1.Location = new Point(12, 75);
            label1.Name = "label1";
            label1.Size = new Size(32, 13);
            label1.TabIndex = 49;
            label1.Text = "User:";

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(479, 179);
            this.Controls.Add(label1);
            this.Controls.Add(buttonMainLeft);
            this.Controls.Add(label20);
            this.Controls.Add(buttonValidateCredentials);
            this.Controls.Add(textLocalPassword2);
            this.Controls.Add(label61);
            this.Controls.Add(textLocalPassword);
            this.Controls.Add(label62);
            this.Controls.Add(label60);
            this.Controls.Add(textLocalUser);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "shareuser";
            this.Text = "shareuser";
            this.FormClosed += new FormClosedEventHandler(shareuser_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonMainRight_Click(object sender, EventArgs e)
        {
        }

    }
}
