/*
 * Shows a small fixed dialog for a login and password. The constructor builds the controls and a
 * fresh settings object; InitializeDialog loads the caller's settings into that object and fills
 * the two boxes. OK, by click or Enter, writes both boxes back and closes the form, and
 * GetConnectionSettings then hands the form's object to the caller.
 */
using System;
using System.Windows.Forms;

namespace Dalladex.WatchListManager.Database.Views
{
    /// <summary>
    /// Modal login and password editor. It works on its own copy of the settings, which the
    /// caller reads back with GetConnectionSettings after OK.
    /// </summary>
    public class DbAuthentication : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button cmdOK;
        private Button cmdCancel;
        private DbWatchListConnectionSettings _settings;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            txtUserName = new TextBox();
            txtPassword = new TextBox();
            cmdOK = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(36, 14);
            label1.TabIndex = 0;
            label1.Text = "Login:";
            // 
            // txtUserName
            // 
            txtUserName.Location = new System.Drawing.Point(80, 11);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(180, 20);
            txtUserName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 14);
            label2.TabIndex = 2;
            label2.Text = "Password:";
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(80, 41);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(180, 20);
            txtPassword.TabIndex = 3;
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(104, 76);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 30);
            cmdOK.TabIndex = 4;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(185, 76);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 30);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // DbAuthentication
            // 
            AcceptButton = cmdOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(270, 114);
            Controls.Add(label1);
            Controls.Add(txtUserName);
            Controls.Add(label2);
            Controls.Add(txtPassword);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DbAuthentication";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login / Password";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public DbAuthentication()
        {
            InitializeComponent();
            _settings = new DbWatchListConnectionSettings();
        }

        public void InitializeDialog(DbWatchListConnectionSettings connectionSettings)
        {
            // The values go through Assign into the form's own instance, so the edits at OK land
            // there and not in connectionSettings. Call this before ShowDialog so the boxes are
            // filled.
            _settings.Assign(connectionSettings);
            txtUserName.Text = _settings.UserName;
            txtPassword.Text = _settings.Password;
        }

        public DbWatchListConnectionSettings GetConnectionSettings()
        {
            return _settings;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            _settings.UserName = txtUserName.Text;
            _settings.Password = txtPassword.Text;
            // Setting DialogResult to OK is what makes ShowDialog return OK. Cancel and Esc return
            // Cancel through CancelButton and leave the loaded values in place.
            DialogResult = DialogResult.OK;
            Hide();
        }
    }
}
