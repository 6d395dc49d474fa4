/*
 * Holds the settings needed to reach the watch list table and turns them into a provider
 * connection string for DbUtiities. WriteXmlNode and ReadXmlNode carry five of the values through
 * a ConnectionSettings element, storing DbType as the enum's integer value. Assign copies all six
 * properties from another instance. IsSameAs compares the same five values, matching the strings
 * without regard to case.
 */
using System;
using System.Xml;
using System.IO;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    public class DbWatchListConnectionSettings : IXmlSerializer<DbWatchListConnectionSettings>
    {
        #region Constants
        private const string SaveTag = "ConnectionSettings";
        #endregion


        #region Public Members
        public DatabaseType DbType { get; set; }
        public string ConnectionString { get; set; }
        public string TableName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Used only by BuildConnectionString for the sample type, where it takes the place of
        /// ConnectionString; neither WriteXmlNode nor ReadXmlNode touches it.
        /// </summary>
        public string SampleDatabasePath { get; set; }
        #endregion


        #region IXmlSerializer Members
        public String GetXmlNodeName()
        {
            return SaveTag;
        }

        public void Assign(DbWatchListConnectionSettings connectionSettings)
        {
            DbType = connectionSettings.DbType;
            ConnectionString = connectionSettings.ConnectionString;
            TableName = connectionSettings.TableName;
            UserName = connectionSettings.UserName;
            Password = connectionSettings.Password;
            SampleDatabasePath = connectionSettings.SampleDatabasePath;
        }

        public String WriteXmlNode()
        {
            string xmlText;
            using (StringWriter sw = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // No XML declaration is written, so the text is a bare fragment that can be placed
                // inside a larger document.
                settings.OmitXmlDeclaration = true;
                using (XmlWriter xsw = XmlWriter.Create(sw, settings))
                {
                    if (xsw == null)
                        return String.Empty;

                    xsw.WriteStartElement(SaveTag);

                    // The integer form is what ReadXmlNode expects, since it rebuilds the value
                    // with int.Parse and a cast.
                    int val = (int)DbType;
                    xsw.WriteElementString("DbType", val.ToString());
                    xsw.WriteElementString("ConnectionString", ConnectionString);
                    xsw.WriteElementString("TableName", TableName);
                    xsw.WriteElementString("UserName", UserName);
                    xsw.WriteElementString("Password", Password);
                    xsw.WriteEndElement();
                    xsw.Close();
                    xmlText = sw.ToString();
                }
            }
            return xmlText;
        }

        public void ReadXmlNode(XmlNode node)
        {
            // A null node leaves every property unchanged. A node without one of the five child
            // elements makes SelectSingleNode return null, so the InnerText access throws; a
            // non-numeric DbType makes int.Parse throw.
            if (node == null)
                return;

            DbType = (DatabaseType)int.Parse(node.SelectSingleNode("DbType").InnerText);
            ConnectionString = node.SelectSingleNode("ConnectionString").InnerText;
            TableName = node.SelectSingleNode("TableName").InnerText;
            UserName = node.SelectSingleNode("UserName").InnerText;
            Password = node.SelectSingleNode("Password").InnerText;
        }
        #endregion


        #region Helper Methods
        /// <summary>
        /// Returns an empty string when ConnectionString is empty, except for the sample type with a
        /// SampleDatabasePath, which it uses instead of ConnectionString.
        /// </summary>
        public string BuildConnectionString()
        {
            String result = String.Empty;

            if (String.IsNullOrEmpty(ConnectionString) && (DbType != DatabaseType.DbTypeSample || String.IsNullOrEmpty(SampleDatabasePath)))
                return result;

            switch (DbType)
            {
                // With ConnectionString list.mdb and a password P, the result is
                // Provider=Microsoft.Jet.OLEDB.4.0;Data Source=list.mdb;Password=P; and without a
                // password it ends at the path.
                case DatabaseType.DbTypeAccess:
                    result = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConnectionString;
                    if (!String.IsNullOrEmpty(Password))
                        result = result + ";Password=" + Password + ";";
                    break;

                case DatabaseType.DbTypeSample:
                    result = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SampleDatabasePath;
                    if (!String.IsNullOrEmpty(Password))
                        result = result + ";Password=" + Password + ";";
                    break;

                // The user's string is used as given. If it contains exactly Integrated
                // Security=SSPI, no credentials are added; otherwise a separator and any User ID
                // and Password follow, so Server=s with user u and password p gives Server=s;User
                // ID=u;Password=p;.
                case DatabaseType.DbTypeConnectionString:
                    result = ConnectionString;
                    if (!ConnectionString.Contains("Integrated Security=SSPI"))
                    {
                        result += ";";
                        if (!String.IsNullOrEmpty(UserName))
                            result = result + "User ID=" + UserName + ";";
                        if (!String.IsNullOrEmpty(Password))
                            result = result + "Password=" + Password + ";";
                    }
                    break;

                case DatabaseType.DbTypeOdbcDsn:
                    // Here ConnectionString holds only the DSN name, so the name Watch with user u
                    // and no password gives dsn=Watch;UID=u;.
                    result = "dsn=" + ConnectionString + ";";

                    if (!String.IsNullOrEmpty(UserName))
                        result = result + "UID=" + UserName + ";";
                    if (!String.IsNullOrEmpty(Password))
                        result =  result + "PWD=" + Password + ";";
                    break;
            }
            return result;
        }

        /// <summary>
        /// DbType must match exactly, while the four strings are compared ignoring case;
        /// SampleDatabasePath plays no part in the comparison.
        /// </summary>
        public bool IsSameAs(DbWatchListConnectionSettings connectionSettings)
        {
            if (DbType != connectionSettings.DbType)
                return false;

            // string.Compare treats two nulls as equal and a null as different from any string,
            // including an empty one.
            if (string.Compare(ConnectionString, connectionSettings.ConnectionString, true) != 0)
                return false;

            if (string.Compare(UserName, connectionSettings.UserName, true) != 0)
                return false;

            if (string.Compare(Password, connectionSettings.Password, true) != 0)
                return false;

            if (string.Compare(TableName, connectionSettings.TableName, true) != 0)
                return false;

            return true;
        }
        #endregion
    }
}
