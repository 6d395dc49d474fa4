/*
 * A Windows Forms dialog that edits a watch-list configuration on three tabs: a local database
 * watch list, an online watch list of one of two types, and e-mail notifications. InitializeDialog
 * fills the dialog's own configuration and card source objects from the caller's, loads the type
 * combo, writes the values into the controls, then sets which controls are enabled and which
 * online panel shows. Checkbox and combo handlers keep that state current, and the Configure
 * buttons open connection dialogs that edit the held configuration's connection settings. OK
 * validates the tabs in order, reads the controls back, sets DialogResult to OK and hides the
 * form, after which the caller reads the result through GetWatchListConfiguration.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

using Dalladex.WatchListManager.Utilities;

using Dalladex.WatchListManager.Database;
using Dalladex.WatchListManager.Database.Views;

using Dalladex.WatchListManager.FirstAdvantage;
using Dalladex.WatchListManager.FirstAdvantage.Views;

using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.MKDenial.Views;

namespace Dalladex.WatchListManager.Configuration
{
	public class WatchListConfigurationDialog : System.Windows.Forms.Form
	{
        #region Declarations

        private static readonly Object TransferLock = new Object();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkCheckDbWatchList;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.CheckBox chkCheckOnlineWatchList;
        private System.Windows.Forms.TextBox txtEmailAddresses;
        private System.Windows.Forms.CheckBox chkSendEmail;
        private System.Windows.Forms.Button cmdConfigureOnlineConnections;
        private System.Windows.Forms.Label lblOlWatchListType;
        private System.Windows.Forms.ComboBox cboOnlineWatchListType;
        private System.Windows.Forms.Label lblEmailAddresses;
        private System.Windows.Forms.Label lblWatchListDatabase;
        private System.Windows.Forms.Button cmdConfigureDBConnection;
        private System.Windows.Forms.TextBox txtDatabase;
        private Dalladex.WatchListManager.Database.Views.JDbWatchListSettings jDbWatchListSettings1;
        private System.Windows.Forms.Label lblOlDesc;
        private Dalladex.WatchListManager.FirstAdvantage.Views.JFirstAdvantageSettings jFirstAdvantageSettings1;
        private Dalladex.WatchListManager.MKDenial.Views.JMkDenialSettings jmkDenialSettings1;
        private Label lblDbWatchListDesc;

        /// <summary>
        /// Dialog-owned configuration, filled through Assign in InitializeDialog. Every read, write
        /// and validation in this class goes through it, and GetWatchListConfiguration hands out
        /// this same instance.
        /// </summary>
        private WatchListConfiguration _watchListConfiguration;
        /// <summary>
        /// Card source data handed to all three settings controls when they are initialized.
        /// </summary>
        private CardSourceProperties _cardSourceProperties;
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchListConfigurationDialog));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblDbWatchListDesc = new System.Windows.Forms.Label();
            this.cmdConfigureDBConnection = new System.Windows.Forms.Button();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.lblWatchListDatabase = new System.Windows.Forms.Label();
            this.chkCheckDbWatchList = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblOlDesc = new System.Windows.Forms.Label();
            this.cmdConfigureOnlineConnections = new System.Windows.Forms.Button();
            this.lblOlWatchListType = new System.Windows.Forms.Label();
            this.cboOnlineWatchListType = new System.Windows.Forms.ComboBox();
            this.chkCheckOnlineWatchList = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblEmailAddresses = new System.Windows.Forms.Label();
            this.txtEmailAddresses = new System.Windows.Forms.TextBox();
            this.chkSendEmail = new System.Windows.Forms.CheckBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.jDbWatchListSettings1 = new Dalladex.WatchListManager.Database.Views.JDbWatchListSettings();
            this.jFirstAdvantageSettings1 = new Dalladex.WatchListManager.FirstAdvantage.Views.JFirstAdvantageSettings();
            this.jmkDenialSettings1 = new Dalladex.WatchListManager.MKDenial.Views.JMkDenialSettings();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(560, 449);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblDbWatchListDesc);
            this.tabPage1.Controls.Add(this.jDbWatchListSettings1);
            this.tabPage1.Controls.Add(this.cmdConfigureDBConnection);
            this.tabPage1.Controls.Add(this.txtDatabase);
            this.tabPage1.Controls.Add(this.lblWatchListDatabase);
            this.tabPage1.Controls.Add(this.chkCheckDbWatchList);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(552, 422);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Local Watch List";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblDbWatchListDesc
            // 
            this.lblDbWatchListDesc.Location = new System.Drawing.Point(5, 64);
            this.lblDbWatchListDesc.Name = "lblDbWatchListDesc";
            this.lblDbWatchListDesc.Size = new System.Drawing.Size(548, 47);
            this.lblDbWatchListDesc.TabIndex = 6;
            this.lblDbWatchListDesc.Text = resources.GetString("lblDbWatchListDesc.Text");
            // 
            // cmdConfigureDBConnection
            // 
            this.cmdConfigureDBConnection.Location = new System.Drawing.Point(369, 28);
            this.cmdConfigureDBConnection.Name = "cmdConfigureDBConnection";
            this.cmdConfigureDBConnection.Size = new System.Drawing.Size(152, 30);
            this.cmdConfigureDBConnection.TabIndex = 4;
            this.cmdConfigureDBConnection.Text = "Configure";
            this.cmdConfigureDBConnection.UseVisualStyleBackColor = true;
            this.cmdConfigureDBConnection.Click += new System.EventHandler(this.cmdConfigureDBConnection_Click);
            // 
            // txtDatabase
            // 
            this.txtDatabase.Enabled = false;
            this.txtDatabase.Location = new System.Drawing.Point(123, 33);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(224, 20);
            this.txtDatabase.TabIndex = 2;
            // 
            // lblWatchListDatabase
            // 
            this.lblWatchListDatabase.AutoSize = true;
            this.lblWatchListDatabase.Location = new System.Drawing.Point(10, 36);
            this.lblWatchListDatabase.Name = "lblWatchListDatabase";
            this.lblWatchListDatabase.Size = new System.Drawing.Size(110, 14);
            this.lblWatchListDatabase.TabIndex = 1;
            this.lblWatchListDatabase.Text = "Watch List Database:";
            // 
            // chkCheckDbWatchList
            // 
            this.chkCheckDbWatchList.AutoSize = true;
            this.chkCheckDbWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCheckDbWatchList.Location = new System.Drawing.Point(9, 9);
            this.chkCheckDbWatchList.Name = "chkCheckDbWatchList";
            this.chkCheckDbWatchList.Size = new System.Drawing.Size(139, 18);
            this.chkCheckDbWatchList.TabIndex = 0;
            this.chkCheckDbWatchList.Text = "Check Local Watch List";
            this.chkCheckDbWatchList.UseVisualStyleBackColor = true;
            this.chkCheckDbWatchList.CheckedChanged += new System.EventHandler(this.chkCheckDbWatchList_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.jFirstAdvantageSettings1);
            this.tabPage2.Controls.Add(this.lblOlDesc);
            this.tabPage2.Controls.Add(this.cmdConfigureOnlineConnections);
            this.tabPage2.Controls.Add(this.lblOlWatchListType);
            this.tabPage2.Controls.Add(this.cboOnlineWatchListType);
            this.tabPage2.Controls.Add(this.chkCheckOnlineWatchList);
            this.tabPage2.Controls.Add(this.jmkDenialSettings1);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(552, 422);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Online Watch List";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblOlDesc
            // 
            this.lblOlDesc.Location = new System.Drawing.Point(5, 64);
            this.lblOlDesc.Name = "lblOlDesc";
            this.lblOlDesc.Size = new System.Drawing.Size(548, 47);
            this.lblOlDesc.TabIndex = 4;
            this.lblOlDesc.Text = resources.GetString("lblOlDesc.Text");
            // 
            // cmdConfigureOnlineConnections
            // 
            this.cmdConfigureOnlineConnections.Location = new System.Drawing.Point(369, 28);
            this.cmdConfigureOnlineConnections.Name = "cmdConfigureOnlineConnections";
            this.cmdConfigureOnlineConnections.Size = new System.Drawing.Size(152, 30);
            this.cmdConfigureOnlineConnections.TabIndex = 3;
            this.cmdConfigureOnlineConnections.Text = "Configure";
            this.cmdConfigureOnlineConnections.UseVisualStyleBackColor = true;
            this.cmdConfigureOnlineConnections.Click += new System.EventHandler(this.cmdConfigureOnlineConnections_Click);
            // 
            // lblOlWatchListType
            // 
            this.lblOlWatchListType.AutoSize = true;
            this.lblOlWatchListType.Location = new System.Drawing.Point(10, 36);
            this.lblOlWatchListType.Name = "lblOlWatchListType";
            this.lblOlWatchListType.Size = new System.Drawing.Size(88, 14);
            this.lblOlWatchListType.TabIndex = 2;
            this.lblOlWatchListType.Text = "Watch List Type:";
            // 
            // cboOnlineWatchListType
            // 
            this.cboOnlineWatchListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOnlineWatchListType.FormattingEnabled = true;
            this.cboOnlineWatchListType.Location = new System.Drawing.Point(123, 33);
            this.cboOnlineWatchListType.Name = "cboOnlineWatchListType";
            this.cboOnlineWatchListType.Size = new System.Drawing.Size(221, 22);
            this.cboOnlineWatchListType.TabIndex = 1;
            this.cboOnlineWatchListType.SelectedIndexChanged += new System.EventHandler(this.cboOnlineWatchListType_SelectedIndexChanged);
            // 
            // chkCheckOnlineWatchList
            // 
            this.chkCheckOnlineWatchList.AutoSize = true;
            this.chkCheckOnlineWatchList.Location = new System.Drawing.Point(9, 9);
            this.chkCheckOnlineWatchList.Name = "chkCheckOnlineWatchList";
            this.chkCheckOnlineWatchList.Size = new System.Drawing.Size(143, 18);
            this.chkCheckOnlineWatchList.TabIndex = 0;
            this.chkCheckOnlineWatchList.Text = "Check Online Watch List";
            this.chkCheckOnlineWatchList.UseVisualStyleBackColor = true;
            this.chkCheckOnlineWatchList.CheckedChanged += new System.EventHandler(this.chkCheckOnlineWatchList_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblEmailAddresses);
            this.tabPage3.Controls.Add(this.txtEmailAddresses);
            this.tabPage3.Controls.Add(this.chkSendEmail);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(552, 422);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Notifications";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lblEmailAddresses
            // 
            this.lblEmailAddresses.AutoSize = true;
            this.lblEmailAddresses.Location = new System.Drawing.Point(32, 37);
            this.lblEmailAddresses.Name = "lblEmailAddresses";
            this.lblEmailAddresses.Size = new System.Drawing.Size(292, 14);
            this.lblEmailAddresses.TabIndex = 2;
            this.lblEmailAddresses.Text = "Enter a comma separated list of recipient e-mail addresses.";
            // 
            // txtEmailAddresses
            // 
            this.txtEmailAddresses.Location = new System.Drawing.Point(35, 63);
            this.txtEmailAddresses.Multiline = true;
            this.txtEmailAddresses.Name = "txtEmailAddresses";
            this.txtEmailAddresses.Size = new System.Drawing.Size(479, 103);
            this.txtEmailAddresses.TabIndex = 1;
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new System.Drawing.Point(9, 9);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Size = new System.Drawing.Size(144, 18);
            this.chkSendEmail.TabIndex = 0;
            this.chkSendEmail.Text = "Send E-mail Notifications";
            this.chkSendEmail.UseVisualStyleBackColor = true;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(413, 467);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 30);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(494, 467);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 30);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // jDbWatchListSettings1
            // 
            this.jDbWatchListSettings1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jDbWatchListSettings1.Location = new System.Drawing.Point(7, 114);
            this.jDbWatchListSettings1.Name = "jDbWatchListSettings1";
            this.jDbWatchListSettings1.Size = new System.Drawing.Size(548, 254);
            this.jDbWatchListSettings1.TabIndex = 5;
            // 
            // jFirstAdvantageSettings1
            // 
            this.jFirstAdvantageSettings1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jFirstAdvantageSettings1.Location = new System.Drawing.Point(7, 114);
            this.jFirstAdvantageSettings1.Name = "jFirstAdvantageSettings1";
            this.jFirstAdvantageSettings1.Size = new System.Drawing.Size(543, 305);
            this.jFirstAdvantageSettings1.TabIndex = 5;
            // 
            // jmkDenialSettings1
            // 
            this.jmkDenialSettings1.Location = new System.Drawing.Point(7, 114);
            this.jmkDenialSettings1.Name = "jmkDenialSettings1";
            this.jmkDenialSettings1.Size = new System.Drawing.Size(543, 305);
            this.jmkDenialSettings1.TabIndex = 6;
            // 
            // WatchListConfigurationDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 504);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WatchListConfigurationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Watch List Manager";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion


        #region Constructors

        /// <summary>
        /// Creates empty holders so the fields are never null. The type combo stays empty until
        /// InitializeDialog runs, so that call is needed before the dialog is shown.
        /// </summary>
        public WatchListConfigurationDialog()
		{
			InitializeComponent();

            _watchListConfiguration = new WatchListConfiguration();
            _cardSourceProperties = new CardSourceProperties();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Order matters: the combo must hold its items before WriteValuesToUI searches them, and
        /// the settings controls get card source data before receiving search settings. ToggleUI
        /// and RearrangeUI come last because they read the checkbox states and combo selection just
        /// written.
        /// </summary>
        public void InitializeDialog(WatchListConfiguration watchListConfig,
            CardSourceProperties cardSourceProperties)
        {
            _watchListConfiguration.Assign(watchListConfig);
            _cardSourceProperties.Assign(cardSourceProperties);

            FillWatchListTypeCombo();

            jFirstAdvantageSettings1.InitializeControl(_cardSourceProperties);
            jmkDenialSettings1.InitializeControl(_cardSourceProperties);

            WriteValuesToUI();

            ToggleUI();

            RearrangeUI();

        }

        /// <summary>
        /// Reflects the controls only after OK passed validation. Connection dialogs and type
        /// changes write into this object at once, so it can differ from the input even after
        /// Cancel.
        /// </summary>
        public WatchListConfiguration GetWatchListConfiguration()
        {
            return _watchListConfiguration;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the three tabs in tab order. Setting the checkboxes and combo here also raises
        /// their change handlers.
        /// </summary>
        private void WriteValuesToUI()
        {
            WriteValuesToDbWatchListUI();
            WriteValuesToOnlineWatchListUI();
            WriteValuesToEmailUI();
        }

        /// <summary>
        /// Counterpart of WriteValuesToUI, called only from cmdOK_Click after IsInputValid
        /// succeeds.
        /// </summary>
        private void ReadValuesFromUI()
        {
            ReadValuesFromDbWatchListUI();
            ReadValuesFromOnlineWatchListUI();
            ReadValuesFromEmailUI();
        }

        private void WriteValuesToDbWatchListUI()
        {
            chkCheckDbWatchList.Checked = _watchListConfiguration.CheckDatabaseWatchList;
            // The text box is disabled in the designer, so it only displays the built connection
            // string. It is never read back.
            txtDatabase.Text =
                _watchListConfiguration.DatabaseWatchListSetup.ConnectionSettings.BuildConnectionString();

            jDbWatchListSettings1.InitializeControl(
                _watchListConfiguration.DatabaseWatchListSetup,_cardSourceProperties);

        }
        private void WriteValuesToOnlineWatchListUI()
        {
            chkCheckOnlineWatchList.Checked = _watchListConfiguration.CheckOnlineWatchList;
            WriteOnlineWatchListTypeToUI();

            // The settings object is cast to the concrete setup matching the stored type. Any
            // other type leaves both online panels untouched.
            switch ( _watchListConfiguration.OnlineWatchListType )
            {
                case WlTypes.FirstAdvantage:
                    FirstAdvantageSetup faSetup =
                        (FirstAdvantageSetup)_watchListConfiguration.OnlineWatchListSettings;
                    jFirstAdvantageSettings1.SetWatchListSettings(faSetup);
                    break;
                case WlTypes.MkDenial:
                    MkDenialSetup mkSetup =
                        (MkDenialSetup)_watchListConfiguration.OnlineWatchListSettings;
                    jmkDenialSettings1.SetWatchListSettings(mkSetup);
                    break;
            }

        }

        private void WriteValuesToEmailUI()
        {
            chkSendEmail.Checked = _watchListConfiguration.SendEmailNotifications;
            txtEmailAddresses.Text = _watchListConfiguration.EmailAddresses;
        }


        private void ReadValuesFromDbWatchListUI()
        {
            _watchListConfiguration.CheckDatabaseWatchList = chkCheckDbWatchList.Checked;

            // The search data object is replaced here by the control's result, whereas the online
            // tab copies into the existing object with Assign.
            _watchListConfiguration.DatabaseWatchListSetup.SearchData = jDbWatchListSettings1.GetSearchData();
        }
        private void ReadValuesFromOnlineWatchListUI()
        {
            _watchListConfiguration.CheckOnlineWatchList = chkCheckOnlineWatchList.Checked;
            // The combo's type is stored first so the switch and casts below go by the same type
            // the settings object was just updated for.
            _watchListConfiguration.UpdateOnlineWatchListType(ReadOnlineWatchListTypeFromUI());
            switch (_watchListConfiguration.OnlineWatchListType)
            {
                case WlTypes.FirstAdvantage:
                    FirstAdvantageSetup faSetup =
                        (FirstAdvantageSetup)_watchListConfiguration.OnlineWatchListSettings;
                    faSetup.SearchData.Assign(jFirstAdvantageSettings1.GetSearchData());
                    break;
                case WlTypes.MkDenial:
                    MkDenialSetup mkSetup =
                        (MkDenialSetup)_watchListConfiguration.OnlineWatchListSettings;
                    mkSetup.SearchData.Assign(jmkDenialSettings1.GetSearchData());
                    break;
            }
        }
        private void ReadValuesFromEmailUI()
        {
            _watchListConfiguration.SendEmailNotifications = chkSendEmail.Checked;
            _watchListConfiguration.EmailAddresses = txtEmailAddresses.Text;
        }

        /// <summary>
        /// Each tab's controls follow their own checkbox. The checkbox handlers call the single-tab
        /// methods directly.
        /// </summary>
        private void ToggleUI()
        {

            ToggleDbWatchListUI();
            ToggleOnlineWatchListUI();
            ToggleEmailUI();

        }
        private void ToggleDbWatchListUI()
        {
            lblWatchListDatabase.Enabled = chkCheckDbWatchList.Checked;
            txtDatabase.Enabled = chkCheckDbWatchList.Checked;
            cmdConfigureDBConnection.Enabled = chkCheckDbWatchList.Checked;
            lblDbWatchListDesc.Enabled = chkCheckDbWatchList.Checked;
            jDbWatchListSettings1.Enabled = chkCheckDbWatchList.Checked;
        }
        private void ToggleOnlineWatchListUI()
        {
            lblOlWatchListType.Enabled = chkCheckOnlineWatchList.Checked;
            cboOnlineWatchListType.Enabled = chkCheckOnlineWatchList.Checked;
            cmdConfigureOnlineConnections.Enabled = chkCheckOnlineWatchList.Checked;
            lblOlDesc.Enabled = chkCheckOnlineWatchList.Checked;
            // Both online panels share the enabled state; RearrangeUI decides which one is
            // visible.
            jFirstAdvantageSettings1.Enabled = chkCheckOnlineWatchList.Checked;
            jmkDenialSettings1.Enabled = chkCheckOnlineWatchList.Checked;

        }

        private void ToggleEmailUI()
        {
            lblEmailAddresses.Enabled = chkSendEmail.Checked;
            txtEmailAddresses.Enabled = chkSendEmail.Checked;
        }
        /// <summary>
        /// Reads the combo rather than the configuration. With no selection the fallback type is
        /// FirstAdvantage, so that panel shows.
        /// </summary>
        private void RearrangeUI()
        {
            WlTypes wlType = ReadOnlineWatchListTypeFromUI();
            jFirstAdvantageSettings1.Visible = (wlType == WlTypes.FirstAdvantage);
            jmkDenialSettings1.Visible = (wlType == WlTypes.MkDenial);
        }
        /// <summary>
        /// Linear search comparing each item's parsed Value with the stored type's integer. With
        /// items [First Advantage, MK Denial] and MkDenial stored, index 1 is selected. If nothing
        /// matches, the first item is chosen; on an empty combo that assignment would throw, which
        /// is why the combo is filled first.
        /// </summary>
        private void WriteOnlineWatchListTypeToUI()
        {
            for (int i = 0; i < cboOnlineWatchListType.Items.Count; i++)
            {
                NameValuePair nvp = cboOnlineWatchListType.Items[i] as NameValuePair;
                if (nvp != null && int.Parse(nvp.Value) == (int)_watchListConfiguration.OnlineWatchListType)
                {
                    cboOnlineWatchListType.SelectedIndex = i;
                    return;
                }
            }

            cboOnlineWatchListType.SelectedIndex = 0;
        }
        /// <summary>
        /// Falls back to FirstAdvantage when nothing is selected or the item is not a
        /// NameValuePair.
        /// </summary>
        private WlTypes ReadOnlineWatchListTypeFromUI()
        {
            NameValuePair nvp = cboOnlineWatchListType.SelectedItem as NameValuePair;
            if ( nvp != null)
            {
                return (WlTypes)int.Parse(nvp.Value);
            }

            return WlTypes.FirstAdvantage;
        }

        /// <summary>
        /// Stops at the first tab that fails, so at most one tab reports a problem per OK click.
        /// </summary>
        private bool IsInputValid()
        {
            if (!IsDbWatchListInputValid())
            {
                return false;
            }
            if (!IsOnlineWatchListInputValid())
            {
                return false;
            }
            if (!IsEmailNotificationInputValid())
            {
                return false;
            }
            return true;
        }

        private bool IsDbWatchListInputValid()
        {
            // An unchecked tab is never validated, so its incomplete settings still pass.
            if (!chkCheckDbWatchList.Checked)
            {
                return true;
            }

            // An empty built connection string is taken to mean no connection was configured.
            if (String.IsNullOrEmpty(_watchListConfiguration.DatabaseWatchListSetup.ConnectionSettings.BuildConnectionString()))
            {
                MessageBox.Show("A connection to a watch list database has not yet been configured.", "Incomplete Configuration",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!jDbWatchListSettings1.IsInputValid())
            {
                return false;
            }

            return true;
        }
        private bool IsOnlineWatchListInputValid()
        {
            if (!chkCheckOnlineWatchList.Checked)
            {
                return true;
            }

            // The settings object already matches the combo, because every selection change calls
            // UpdateOnlineWatchListType.
            if (!_watchListConfiguration.OnlineWatchListSettings.AreConnectionSettingsConfigured())
            {
                MessageBox.Show("The login data for the Online Watch List has not been configured.", "Incomplete Configuration",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            switch ( _watchListConfiguration.OnlineWatchListType )
            {
                case WlTypes.FirstAdvantage:
                    if (!jFirstAdvantageSettings1.IsInputValid())
                    {
                        return false;
                    }
                    break;
                case WlTypes.MkDenial:
                    if (!jmkDenialSettings1.IsInputValid())
                    {
                        return false;
                    }
                    break;
                // A type outside the two known ones blocks OK without showing a message.
                default:
                    return false;
            }

            return true;
        }
        private bool IsEmailNotificationInputValid()
        {
            if (!chkSendEmail.Checked)
            {
                return true;
            }

            // Only a null or empty text is rejected. Whitespace or badly formed addresses pass.
            if (String.IsNullOrEmpty(txtEmailAddresses.Text))
            {
                MessageBox.Show("Enter e-mail addresses or uncheck Send E-mail Notification", "E-mail Addresses Missing",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Each call appends both entries, so the item order here sets the combo's index order used
        /// by WriteOnlineWatchListTypeToUI.
        /// </summary>
        private void FillWatchListTypeCombo()
        {
            // The enum values are stored as decimal strings and turned back with int.Parse when
            // the combo is read or matched. With FirstAdvantage = 1, for example, Value
            // would be "1".
            int value = (int)WlTypes.FirstAdvantage;
            NameValuePair nvp = new NameValuePair { Name = "First Advantage", Value = value.ToString() };

            cboOnlineWatchListType.Items.Add(nvp);

            value = (int)WlTypes.MkDenial;
            nvp = new NameValuePair { Name = "MK Denial", Value = value.ToString() };

            cboOnlineWatchListType.Items.Add(nvp);
            
        }

        #endregion

        #region Event Handlers
        private void cmdConfigureDBConnection_Click(object sender, System.EventArgs e)
        {
            // The connection dialog edits the held connection settings in place. When it returns
            // true, the settings control is rebuilt against the new connection and the text box is
            // refreshed.
            bool blnValid = Database.ShowDialogs.ShowDatabaseWatchListConnectionDialog
                (_watchListConfiguration.DatabaseWatchListSetup.ConnectionSettings);

            if (blnValid)
            {
                jDbWatchListSettings1.InitializeControl(_watchListConfiguration.DatabaseWatchListSetup, _cardSourceProperties);
                txtDatabase.Text = _watchListConfiguration.DatabaseWatchListSetup.
                    ConnectionSettings.BuildConnectionString();
            }
        }
        /// <summary>
        /// Only enablement changes here; the checkbox value reaches the configuration when OK is
        /// clicked.
        /// </summary>
        private void chkCheckDbWatchList_CheckedChanged(object sender, System.EventArgs e)
        {
            ToggleDbWatchListUI();
        }

        private void chkCheckOnlineWatchList_CheckedChanged(object sender, System.EventArgs e)
        {
            ToggleOnlineWatchListUI();
        }
        private void chkSendEmail_CheckedChanged(object sender, System.EventArgs e)
        {
            ToggleEmailUI();
        }
        /// <summary>
        /// Validation runs before any value is read back, so a failed check leaves the
        /// configuration unchanged and the dialog open.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!IsInputValid())
            {
                return;
            }
            ReadValuesFromUI();

            // The result is set before hiding so the caller sees OK after the form disappears.
            this.DialogResult = DialogResult.OK;

            this.Hide();
        }

        /// <summary>
        /// The designer sets this button's DialogResult to Cancel, so the caller sees Cancel; the
        /// handler itself only hides the form.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// The chosen type is stored at once, so validation and the Configure button work on the
        /// matching settings object before OK is pressed.
        /// </summary>
        private void cboOnlineWatchListType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _watchListConfiguration.UpdateOnlineWatchListType(ReadOnlineWatchListTypeFromUI());
            RearrangeUI();
        }
        /// <summary>
        /// The type is stored before the cast so the settings object has the concrete type expected
        /// here. The connection dialog's return value is not used.
        /// </summary>
        private void cmdConfigureOnlineConnections_Click(object sender, System.EventArgs e)
        {
            WlTypes wlType = ReadOnlineWatchListTypeFromUI();
            _watchListConfiguration.UpdateOnlineWatchListType(wlType);
            switch (wlType )
            {
                case WlTypes.FirstAdvantage:
                    FirstAdvantageSetup faSetup =
                        (FirstAdvantageSetup)_watchListConfiguration.OnlineWatchListSettings;

                    FirstAdvantage.ShowDialogs.ShowFirstAdvantageConfigurationDialog(faSetup.ConnectionSettings);
                    break;
                case WlTypes.MkDenial:
                    MkDenialSetup mkSetup =
                        (MkDenialSetup)_watchListConfiguration.OnlineWatchListSettings;

                    MKDenial.ShowDialogs.ShowMkDenialConfigurationDialog(mkSetup.ConnectionSettings);
                    break;
            }
        }
        #endregion
    }
}
