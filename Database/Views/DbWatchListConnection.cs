/*
 * Shows a modal dialog where the user picks a database type, its source (Access file, OLE DB
 * connection string or ODBC DSN) and a table. InitializeDialog copies the given settings into an
 * unchanged original and a working copy, fills the combos, loads the table list, shows the saved
 * values and then shows only the panel for the chosen type. UI events write into the working copy,
 * which table loading compares against the original to avoid needless reconnects. OK validates the
 * working copy before accepting, and GetConnectionSettings returns that same working instance to
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Microsoft.Data.ConnectionUI;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database.Views
{
    public class DbWatchListConnection : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox cboDatabaseType;
        private Panel pnlAccessDB;
        private Button cmdBrowse;
        private TextBox txtFileLocation;
        private Label label2;
        private LinkLabel linkAuthorization;
        private Label label3;
        private ComboBox cboTable;
        private Button cmdOK;
        private Button cmdCancel;
        private Panel pnlConnectionString;
        private Button cmdBuildString;
        private TextBox txtConnectionString;
        private Label label4;
        private OpenFileDialog openFileDialog1;
        private Label label6;
        private Label label5;
        private Panel pnlODBC;
        private Button cmdODBCAdmin;
        private ComboBox cboDSNNames;
        private Label label7;
        /// <summary>
        /// Snapshot of the settings passed to InitializeDialog; it is never edited, so it serves as
        /// the baseline for redisplay and for the reload check.
        /// </summary>
        private DbWatchListConnectionSettings _origSettings;
        /// <summary>
        /// Working copy that the UI, the login dialog and the credential resets all change; it is
        /// what GetConnectionSettings hands back.
        /// </summary>
        private DbWatchListConnectionSettings _readSettings;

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
            cboDatabaseType = new ComboBox();
            pnlAccessDB = new Panel();
            cmdBrowse = new Button();
            txtFileLocation = new TextBox();
            label2 = new Label();
            linkAuthorization = new LinkLabel();
            label3 = new Label();
            cboTable = new ComboBox();
            cmdOK = new Button();
            cmdCancel = new Button();
            pnlConnectionString = new Panel();
            cmdBuildString = new Button();
            txtConnectionString = new TextBox();
            label4 = new Label();
            openFileDialog1 = new OpenFileDialog();
            label6 = new Label();
            label5 = new Label();
            pnlODBC = new Panel();
            cmdODBCAdmin = new Button();
            cboDSNNames = new ComboBox();
            label7 = new Label();
            pnlAccessDB.SuspendLayout();
            pnlConnectionString.SuspendLayout();
            pnlODBC.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 38);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 14);
            label1.TabIndex = 0;
            label1.Text = "Database Type:";
            // 
            // cboDatabaseType
            // 
            cboDatabaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDatabaseType.FormattingEnabled = true;
            cboDatabaseType.Location = new System.Drawing.Point(104, 36);
            cboDatabaseType.Name = "cboDatabaseType";
            cboDatabaseType.Size = new System.Drawing.Size(196, 22);
            cboDatabaseType.TabIndex = 1;
            cboDatabaseType.SelectedIndexChanged += new EventHandler(cboDatabaseType_SelectedIndexChanged);
            // 
            // pnlAccessDB
            // 
            pnlAccessDB.Controls.Add(cmdBrowse);
            pnlAccessDB.Controls.Add(txtFileLocation);
            pnlAccessDB.Controls.Add(label2);
            pnlAccessDB.Location = new System.Drawing.Point(3, 66);
            pnlAccessDB.Name = "pnlAccessDB";
            pnlAccessDB.Size = new System.Drawing.Size(393, 40);
            pnlAccessDB.TabIndex = 2;
            // 
            // cmdBrowse
            // 
            cmdBrowse.Location = new System.Drawing.Point(318, 3);
            cmdBrowse.Name = "cmdBrowse";
            cmdBrowse.Size = new System.Drawing.Size(75, 30);
            cmdBrowse.TabIndex = 2;
            cmdBrowse.Text = "Browse";
            cmdBrowse.UseVisualStyleBackColor = true;
            cmdBrowse.Click += new EventHandler(cmdBrowse_Click);
            // 
            // txtFileLocation
            // 
            txtFileLocation.Location = new System.Drawing.Point(101, 8);
            txtFileLocation.Name = "txtFileLocation";
            txtFileLocation.Size = new System.Drawing.Size(194, 20);
            txtFileLocation.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 11);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(51, 14);
            label2.TabIndex = 0;
            label2.Text = "Location:";
            // 
            // linkAuthorization
            // 
            linkAuthorization.AutoSize = true;
            linkAuthorization.Location = new System.Drawing.Point(104, 115);
            linkAuthorization.Name = "linkAuthorization";
            linkAuthorization.Size = new System.Drawing.Size(101, 14);
            linkAuthorization.TabIndex = 4;
            linkAuthorization.TabStop = true;
            linkAuthorization.Text = "Login / Password...";
            linkAuthorization.LinkClicked += new LinkLabelLinkClickedEventHandler(linkAuthorization_LinkClicked);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 147);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(36, 14);
            label3.TabIndex = 5;
            label3.Text = "Table:";
            // 
            // cboTable
            // 
            cboTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTable.FormattingEnabled = true;
            cboTable.Location = new System.Drawing.Point(104, 139);
            cboTable.Name = "cboTable";
            cboTable.Size = new System.Drawing.Size(194, 22);
            cboTable.TabIndex = 6;
            cboTable.DropDown += new EventHandler(cboTable_DropDown);
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(240, 184);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 30);
            cmdOK.TabIndex = 7;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(321, 184);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 30);
            cmdCancel.TabIndex = 8;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // pnlConnectionString
            // 
            pnlConnectionString.Controls.Add(cmdBuildString);
            pnlConnectionString.Controls.Add(txtConnectionString);
            pnlConnectionString.Controls.Add(label4);
            pnlConnectionString.Location = new System.Drawing.Point(3, 66);
            pnlConnectionString.Name = "pnlConnectionString";
            pnlConnectionString.Size = new System.Drawing.Size(393, 40);
            pnlConnectionString.TabIndex = 3;
            // 
            // cmdBuildString
            // 
            cmdBuildString.Location = new System.Drawing.Point(318, 3);
            cmdBuildString.Name = "cmdBuildString";
            cmdBuildString.Size = new System.Drawing.Size(75, 30);
            cmdBuildString.TabIndex = 3;
            cmdBuildString.Text = "Build";
            cmdBuildString.UseVisualStyleBackColor = true;
            cmdBuildString.Click += new EventHandler(cmdBuildString_Click);
            // 
            // txtConnectionString
            // 
            txtConnectionString.Location = new System.Drawing.Point(101, 8);
            txtConnectionString.Name = "txtConnectionString";
            txtConnectionString.Size = new System.Drawing.Size(194, 20);
            txtConnectionString.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 11);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(98, 14);
            label4.TabIndex = 0;
            label4.Text = "Connection String: ";
            // 
            // label6
            // 
            label6.BorderStyle = BorderStyle.Fixed3D;
            label6.Location = new System.Drawing.Point(6, 175);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(390, 2);
            label6.TabIndex = 12;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(5, 5);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(390, 22);
            label5.TabIndex = 13;
            label5.Text = "Set the connection information for the database watch list.";
            
            // 
            // pnlODBC
            // 
            pnlODBC.Controls.Add(cmdODBCAdmin);
            pnlODBC.Controls.Add(cboDSNNames);
            pnlODBC.Controls.Add(label7);
            pnlODBC.Location = new System.Drawing.Point(3, 66);
            pnlODBC.Name = "pnlODBC";
            pnlODBC.Size = new System.Drawing.Size(393, 40);
            pnlODBC.TabIndex = 15;
            // 
            // cmdODBCAdmin
            // 
            cmdODBCAdmin.Location = new System.Drawing.Point(315, 4);
            cmdODBCAdmin.Name = "cmdODBCAdmin";
            cmdODBCAdmin.Size = new System.Drawing.Size(75, 30);
            cmdODBCAdmin.TabIndex = 9;
            cmdODBCAdmin.Text = "Admin";
            cmdODBCAdmin.UseVisualStyleBackColor = true;
            cmdODBCAdmin.Click += new EventHandler(cmdODBCAdmin_Click);
            // 
            // cboDSNNames
            // 
            cboDSNNames.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDSNNames.FormattingEnabled = true;
            cboDSNNames.Location = new System.Drawing.Point(101, 9);
            cboDSNNames.Name = "cboDSNNames";
            cboDSNNames.Size = new System.Drawing.Size(196, 22);
            cboDSNNames.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(2, 11);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(61, 14);
            label7.TabIndex = 0;
            label7.Text = "DSN Name:";			
            // 
            // DbWatchListConnection
            // 
            AcceptButton = cmdOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(403, 218);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Controls.Add(cboTable);
            Controls.Add(label3);
            Controls.Add(linkAuthorization);
            Controls.Add(cboDatabaseType);
            Controls.Add(label1);
            Controls.Add(pnlODBC);
            Controls.Add(pnlConnectionString);
            Controls.Add(pnlAccessDB);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DbWatchListConnection";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Database Connection";
            pnlAccessDB.ResumeLayout(false);
            pnlAccessDB.PerformLayout();
            pnlConnectionString.ResumeLayout(false);
            pnlConnectionString.PerformLayout();
            pnlODBC.ResumeLayout(false);
            pnlODBC.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Create a new instance of this dialog.
        /// </summary>
        public DbWatchListConnection()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Both objects exist before InitializeDialog so that the event handlers never see null
            // settings.
            _origSettings = new DbWatchListConnectionSettings();
            _readSettings = new DbWatchListConnectionSettings();
        }

        /// <summary>
        /// Populates the dialog UI with the provided connection settings.
        /// </summary>
        /// <param name="connectionSettings">The SQL connection settings to display.</param>
        public void InitializeDialog(DbWatchListConnectionSettings connectionSettings)
        {
            _origSettings.Assign(connectionSettings);
            _readSettings.Assign(connectionSettings);

            // The type combo must be filled before WriteValuesToUI, which looks up the saved type
            // among its items. The DSN and table lists are filled first because the saved DSN and
            // table can only be shown on these drop-down lists when a matching item already
            // exists.
            FillDatabaseTypesCombo();
            FillDsnCombo();
            // The working copy still equals the original and the table list is empty, so this
            // connects once; failures are silent and leave the list empty.
            LoadDatabaseTables(false);
            WriteValuesToUI();
            // This runs last because it reads the type that WriteValuesToUI has just selected.
            RearrangeUI();
        }

        /// <summary>
        /// Gets the connection settings that are edited in this dialog.
        /// </summary>
        /// <returns>SQL connection settings.</returns>
        public DbWatchListConnectionSettings GetConnectionSettings()
        {
            // This is the live working object, not a copy; after Cancel it may still hold edits
            // from the table drop-down or the login dialog.
            return _readSettings;
        }

        private void WriteValuesToUI()
        {
            // Showing the saved type is no change of type, so the saved login is kept.
            cboDatabaseType.SelectedIndexChanged -= new EventHandler(cboDatabaseType_SelectedIndexChanged);
            WriteDatabaseTypeToUI();
            cboDatabaseType.SelectedIndexChanged += new EventHandler(cboDatabaseType_SelectedIndexChanged);

            // The Sample type has no input control, so nothing is written for it.
            switch (_origSettings.DbType)
            {
                case DatabaseType.DbTypeAccess:
                    txtFileLocation.Text = _origSettings.ConnectionString;
                    break;
                case DatabaseType.DbTypeConnectionString:
                    txtConnectionString.Text = _origSettings.ConnectionString;
                    break;
                case DatabaseType.DbTypeOdbcDsn:
                    cboDSNNames.Text = _origSettings.ConnectionString;
                    break;
            }

            cboTable.Text = _origSettings.TableName;
        }

        /// <summary>
        /// Copies the current controls into the working settings; the connection string's meaning
        /// depends on the type, for example a file path for Access or a DSN name for ODBC.
        /// </summary>
        private void ReadValuesFromUI()
        {
            _readSettings.DbType = ReadDatabaseTypeFromUI();

            switch (_readSettings.DbType)
            {
                case DatabaseType.DbTypeAccess:
                    _readSettings.ConnectionString = txtFileLocation.Text;
                    break;
                case DatabaseType.DbTypeSample:
                    // Sample takes its path from the settings object itself, not from the UI.
                    _readSettings.ConnectionString = _readSettings.SampleDatabasePath;
                    break;
                case DatabaseType.DbTypeConnectionString:
                    _readSettings.ConnectionString = txtConnectionString.Text;
                    break;
                case DatabaseType.DbTypeOdbcDsn:
                    _readSettings.ConnectionString = cboDSNNames.Text;
                    break;
            }

            _readSettings.TableName = cboTable.Text;
        }

        /// <summary>
        /// Each item's Value holds the enum number as text, and items are in the order Sample,
        /// Access, ConnectionString, OdbcDsn (enum values 3, 0, 1, 2). For a saved Access type (0),
        /// the match is at index 1; when nothing matches, index 0 (Sample) is selected.
        /// </summary>
        private void WriteDatabaseTypeToUI()
        {
            for (int i = 0; i < cboDatabaseType.Items.Count; i++)
            {
                NameValuePair entry = cboDatabaseType.Items[i] as NameValuePair;
                if (entry != null && int.Parse(entry.Value) == (int)_origSettings.DbType)
                {
                    cboDatabaseType.SelectedIndex = i;
                    return;
                }
            }
            cboDatabaseType.SelectedIndex = 0;
        }

        /// <summary>
        /// Falls back to Access when nothing is selected, which is the case if the combo has not
        /// been filled yet.
        /// </summary>
        private DatabaseType ReadDatabaseTypeFromUI()
        {
            NameValuePair entry = cboDatabaseType.SelectedItem as NameValuePair;
            if (entry != null)
            {
                return (DatabaseType)int.Parse(entry.Value);
            }

            return DatabaseType.DbTypeAccess; // Access by default
        }

        /// <summary>
        /// Expects ReadValuesFromUI to have run first. It checks the built connection string rather
        /// than the raw input, so an empty file path, string or DSN is reported as "select a
        /// database".
        /// </summary>
        private bool IsInputValid()
        {
            if (string.IsNullOrEmpty(_readSettings.BuildConnectionString()))
            {
                Messages.ShowMessageSelectADatabase();
                return false;
            }

            if (string.IsNullOrEmpty(_readSettings.TableName))
            {
                Messages.ShowMessageSelectATable();
                return false;
            }

            return true;
        }

        private void RearrangeUI()
        {
            // Access is the only type that shows a panel before the type combo has been filled.
            DatabaseType type = ReadDatabaseTypeFromUI();
            pnlAccessDB.Visible = type == DatabaseType.DbTypeAccess;
            pnlConnectionString.Visible = type == DatabaseType.DbTypeConnectionString;
            pnlODBC.Visible = type == DatabaseType.DbTypeOdbcDsn;
            // The sample database has no login, so the credentials link is hidden for it.
            linkAuthorization.Visible = type != DatabaseType.DbTypeSample;
        }

        /// <summary>
        /// The Value strings stored here are parsed back with int.Parse in WriteDatabaseTypeToUI
        /// and ReadDatabaseTypeFromUI, so they must stay numeric.
        /// </summary>
        private void FillDatabaseTypesCombo()
        {
            Int32 intDbType = (int)DatabaseType.DbTypeSample;
            NameValuePair entry = new NameValuePair { Name = Constants.DatabaseTypeSample, Value = intDbType.ToString() };
            cboDatabaseType.Items.Add(entry);

            intDbType = (int)DatabaseType.DbTypeAccess;
            entry = new NameValuePair { Name = Constants.DatabaseTypeAccess, Value = intDbType.ToString() };
            cboDatabaseType.Items.Add(entry);

            intDbType = (int)DatabaseType.DbTypeConnectionString;
            entry = new NameValuePair { Name = Constants.DatabaseTypeConnectionString, Value = intDbType.ToString() };
            cboDatabaseType.Items.Add(entry);

            intDbType = (int)DatabaseType.DbTypeOdbcDsn;
            entry = new NameValuePair { Name = Constants.DatabaseTypeOdbcDsn, Value = intDbType.ToString() };
            cboDatabaseType.Items.Add(entry);
        }

        /// <summary>
        /// Lists DSN names from the current user's registry and then from the machine-wide
        /// registry. Clearing first lets the ODBC admin button refill the list without stacking old
        /// entries.
        /// </summary>
        private void FillDsnCombo()
        {
            //DSN Fills
            cboDSNNames.Items.Clear();

            // OpenSubKey returns null when the key does not exist, so a missing per-user or
            // machine list is simply skipped.
            Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");
            if (rkey != null)
            {
                foreach (string value in rkey.GetValueNames())
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        cboDSNNames.Items.Add(value);
                    }
                }
                rkey.Close();
            }

            rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");
            if (rkey != null)
            {
                foreach (string value in rkey.GetValueNames())
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        cboDSNNames.Items.Add(value);
                    }
                }
                rkey.Close();
            }

        }

        /// <summary>
        /// Fills the table combo from the database schema using the working settings. Until those
        /// settings match the original again, each call reconnects, so every drop-down can trigger
        /// a new query.
        /// </summary>
        private void LoadDatabaseTables(bool showErrorMessages)
        {
            // Don't reload if settings are same and list is non-empty
            if (cboTable.Items.Count > 0 && _readSettings.IsSameAs(_origSettings))
            {
                return;
            }

            DbConnection conn;
#pragma warning disable CA1031 // Do not catch general exception types
            try
            {
                // The open is inside the try, so a bad path, string or DSN only produces a message
                // (when requested) and leaves the previous table list in place.
                conn = DbUtiities.CreateDbConnection(_readSettings.DbType, _readSettings.BuildConnectionString());
                conn.Open();
            }
            catch (Exception ex)
            {
                if (showErrorMessages)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
#pragma warning restore CA1031 // Do not catch general exception types
            DataTable schemaTable;
            try
            {
                // ODBC reads the schema without a type restriction. The other types pass a
                // restriction whose fourth element limits the rows to tables; both paths are
                // filtered again by the loop below.
                if (_readSettings.DbType == DatabaseType.DbTypeOdbcDsn)
                {
                    // Getting the Tables for ODBC DSN. Need to use a diffent schema restriction
                    schemaTable = conn.GetSchema("TABLES");
                }
                else
                {
                    string[] restrictions = { null, null, null, "table" };

                    // Get the tables in this database
                    schemaTable = conn.GetSchema("TABLES", restrictions);
                }
            }
            finally
            {
                // The list is read, so the connection and its file lock are released.
                conn.Close();
            }

            // The list is cleared only after the schema has been read. If GetSchema throws, the
            // finally block closes the connection, the exception propagates, and the old list
            // remains.
            cboTable.Items.Clear();

            for (Int32 counter = 0; counter < schemaTable.Rows.Count; counter++)
            {
                // The third and fourth columns of each schema row are read as the table name and
                // its type.
                string name = schemaTable.Rows[counter].ItemArray[2].ToString();
                string type = schemaTable.Rows[counter].ItemArray[3].ToString();
                // The comparison ignores case but requires an exact match, so "TABLE" is accepted
                // while "VIEW" or "SYSTEM TABLE" rows are dropped.
                if (string.Compare(type, "Table", true) == 0)
                {
                    cboTable.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Opens the connection builder limited to the OLE DB provider; the text box changes only
        /// on OK, and the credentials are not reset here.
        /// </summary>
        private void cmdBuildString_Click(object sender, EventArgs e)
        {
            DataConnectionDialog dialog = new DataConnectionDialog();

            DataSource oledb = new DataSource("OLEProviders", "OLE DB Provider");
            oledb.Providers.Add(DataProvider.OleDBDataProvider);

            dialog.DataSources.Add(oledb);

            if (DataConnectionDialog.Show(dialog) == DialogResult.OK)
            {
                txtConnectionString.Text = dialog.ConnectionString;
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.Filter = Constants.DatabaseTypeAccess + "|*.mdb;*.accdb";
                openFileDialog1.Multiselect = false;

                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    txtFileLocation.Text = openFileDialog1.FileName;
                    // A newly chosen file clears the login, so credentials from a previous
                    // database are not reused.
                    _readSettings.Password = string.Empty;
                    _readSettings.UserName = string.Empty;
                }
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception ex)
            {
                // Errors from the file dialog only go to the console; the user sees nothing and
                // the fields stay unchanged.
                Console.WriteLine("{0} exception caught here.", ex.GetType());
                Console.WriteLine(ex.Message);
            }
#pragma warning restore CA1031 // Do not catch general exception types
        }

        private void cboTable_DropDown(object sender, EventArgs e)
        {
            // The controls must be read first so that LoadDatabaseTables compares and connects
            // using the current choices rather than stale ones.
            ReadValuesFromUI();
            LoadDatabaseTables(true);
        }

        private void linkAuthorization_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The working settings are passed by reference, so any credentials entered there land
            // in the object that OK later returns.
            ShowDialogs.ShowDatabaseAuthenticationDialog(_readSettings);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            ReadValuesFromUI();

            if (!IsInputValid())
            {
                return;
            }

            // Setting DialogResult ends ShowDialog with OK; the form is only hidden, so the caller
            // can still read GetConnectionSettings afterwards.
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The Cancel button's DialogResult property already reports Cancel to the caller.
            Hide();
        }

        private void cboDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RearrangeUI();
            // A login is tied to its source, so switching type drops it; WriteValuesToUI detaches
            // this handler so that showing the saved type keeps it.
            _readSettings.Password = string.Empty;
            _readSettings.UserName = string.Empty;
        }

        private void cmdODBCAdmin_Click(object sender, EventArgs e)
        {
            // The list is refilled once the administrator closes, keeping the chosen DSN.
            string dsnName = cboDSNNames.Text;
            // WaitForExit blocks the dialog's UI thread until the ODBC administrator closes, so
            // the refill below sees any DSNs that were added or removed.
            using (System.Diagnostics.Process odbcAdmin = System.Diagnostics.Process.Start("odbcad32.exe"))
            {
                odbcAdmin.WaitForExit();
            }
            FillDsnCombo();
            // Restoring the text reselects the earlier DSN only if it still exists in the
            // refreshed list.
            cboDSNNames.Text = dsnName;
        }
    }
}
