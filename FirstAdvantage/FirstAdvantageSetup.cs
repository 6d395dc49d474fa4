using System.IO;
using System.Xml;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.FirstAdvantage
{
    /// <summary>
    /// The First Advantage account, saved as an XML element named by GetXmlNodeName.
    /// </summary>
    public class FirstAdvantageConnectionSettings : IXmlSerializer<FirstAdvantageConnectionSettings>
    {
        private const string SaveTag = "ConnectionSettings";

        public string UserName { get; set; }
        public string Password { get; set; }

        #region IXmlSerializer Members
        public string GetXmlNodeName()
        {
            return SaveTag;
        }

        public void Assign(FirstAdvantageConnectionSettings connectionSettings)
        {
            UserName = connectionSettings.UserName;
            Password = connectionSettings.Password;
        }

        public string WriteXmlNode()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xsw = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                {
                    xsw.WriteStartElement(SaveTag);
                    xsw.WriteElementString("UserName", UserName);
                    xsw.WriteElementString("Password", Password);
                    xsw.WriteEndElement();
                }
                return sw.ToString();
            }
        }

        public void ReadXmlNode(XmlNode node)
        {
            if (node == null)
                return;

            UserName = node.SelectSingleNode("UserName").InnerText;
            Password = node.SelectSingleNode("Password").InnerText;
        }
        #endregion
    }

    /// <summary>
    /// Criteria for First Advantage, in the shape every watch list shares.
    /// </summary>
    public class FirstAdvantageSearchData : WatchListSearchData
    {
    }

    /// <summary>
    /// The First Advantage account and which visitor fields map to which of its fields. The
    /// plug-in has no First Advantage search; these settings are only kept.
    /// </summary>
    public class FirstAdvantageSetup : WatchListSetup<FirstAdvantageConnectionSettings, FirstAdvantageSearchData>
    {
        private const string SaveTag = "FirstAdvantageSetup";

        public override string GetXmlNodeName()
        {
            return SaveTag;
        }

        /// <summary>
        /// Configured when both the user name and the password are set.
        /// </summary>
        public override bool AreConnectionSettingsConfigured()
        {
            return !string.IsNullOrEmpty(ConnectionSettings.UserName) && !string.IsNullOrEmpty(ConnectionSettings.Password);
        }
    }

    public static class ShowDialogs
    {
        /// <summary>
        /// Edits the account's user name and password in the login form the other parts use;
        /// Cancel leaves the settings unchanged.
        /// </summary>
        public static bool ShowFirstAdvantageConfigurationDialog(FirstAdvantageConnectionSettings connectionSettings)
        {
            string userName = connectionSettings.UserName;
            string password = connectionSettings.Password;
            if (!Database.ShowDialogs.ShowLoginDialog("First Advantage Account", ref userName, ref password, MKDenial.Messages.ShowMessageConfigurationIncomplete))
                return false;

            connectionSettings.UserName = userName;
            connectionSettings.Password = password;
            return true;
        }
    }
}
