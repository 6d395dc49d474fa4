// Stand-in for Microsoft.Data.ConnectionUI, the data-connection dialog that Visual Studio ships
// and that no package registry serves. It holds only what the Watch List Manager calls: a small
// form where the user picks one of the offered providers, types the data source and any further
// properties, and gets back the connection string built from them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>
    /// A .NET data provider and the provider names its connection strings may name.
    /// </summary>
    public class DataProvider
    {
        public static readonly DataProvider OleDBDataProvider = new DataProvider(
            "Microsoft.Jet.OLEDB.4.0", "Microsoft.ACE.OLEDB.12.0", "SQLOLEDB", "MSDASQL");

        internal IList<string> ProviderNames { get; private set; }

        private DataProvider(params string[] providerNames)
        {
            ProviderNames = providerNames;
        }
    }

    /// <summary>
    /// A kind of data source, offered through one or more providers.
    /// </summary>
    public class DataSource
    {
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public ICollection<DataProvider> Providers { get; private set; }

        public DataSource(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
            Providers = new List<DataProvider>();
        }
    }

    public class DataConnectionDialog : Form
    {
        private ComboBox cboProvider;
        private TextBox txtDataSource;
        private TextBox txtProperties;

        public ICollection<DataSource> DataSources { get; private set; }

        /// <summary>
        /// "Provider=...;Data Source=..." followed by the further properties as typed.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                string result = "Provider=" + cboProvider.Text + ";Data Source=" + txtDataSource.Text;
                if (txtProperties.Text.Trim().Length > 0)
                    result += ";" + txtProperties.Text.Trim().TrimEnd(';');
                return result;
            }
        }

        public DataConnectionDialog()
        {
            DataSources = new List<DataSource>();
            Text = "Connection Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(400, 150);

            cboProvider = new ComboBox { Location = new Point(120, 10), Width = 270 };
            txtDataSource = new TextBox { Location = new Point(120, 40), Width = 270 };
            txtProperties = new TextBox { Location = new Point(120, 70), Width = 270 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(234, 110) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 110) };
            Controls.Add(new Label { Text = "Provider:", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "Data source:", Location = new Point(10, 43), AutoSize = true });
            Controls.Add(new Label { Text = "More properties:", Location = new Point(10, 73), AutoSize = true });
            Controls.AddRange(new Control[] { cboProvider, txtDataSource, txtProperties, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Lists the providers of every data source added, then shows the dialog modally.
        /// </summary>
        public static DialogResult Show(DataConnectionDialog dialog)
        {
            dialog.cboProvider.Items.Clear();
            foreach (DataSource source in dialog.DataSources)
                foreach (DataProvider provider in source.Providers)
                    foreach (string name in provider.ProviderNames)
                        dialog.cboProvider.Items.Add(name);
            if (dialog.cboProvider.Items.Count > 0)
                dialog.cboProvider.SelectedIndex = 0;
            return dialog.ShowDialog();
        }
    }
}
