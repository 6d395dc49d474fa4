/*
 * Holds the settings for a database watch list check, an online watch list check of a selectable
 * kind, and email notifications, and round-trips them through XML. The online settings object is
 * rebuilt from OnlineWatchListType by a switch whenever that type is assigned, read or updated.
 * WriteXmlNode wraps each child setup's own XML in a named element. ReadXmlNode finds each child
 * by wrapper name plus that child's node name, so the type must be read and its settings object
 * rebuilt before that child can be located and read.
 */
using System;
using System.IO;
using System.Xml;
using Dalladex.WatchListManager.Database;
using Dalladex.WatchListManager.FirstAdvantage;
using Dalladex.WatchListManager.Utilities;
using Dalladex.WatchListManager.MKDenial;

namespace Dalladex.WatchListManager.Configuration
{
    public class WatchListConfiguration : IXmlSerializer<WatchListConfiguration>
    {
        #region Public Properties

        #region Database WatchList

        public bool CheckDatabaseWatchList { get; set; }

        public DbWatchListSetup DatabaseWatchListSetup { get; set; }

        #endregion

        #region Online WatchList

        public bool CheckOnlineWatchList { get; set; }

        public WlTypes OnlineWatchListType { get; set; }

        public IWatchListSetup OnlineWatchListSettings { get; set; }

        #endregion

        #region Email Configuration

        public bool SendEmailNotifications { get; set; }

        public string EmailAddresses { get; set; }

        #endregion

        #endregion

        #region Constructors and Destructors

        public WatchListConfiguration()
        {
            // Both setup objects are created here so Assign and ReadXmlNode can call into them;
            // the online one is chosen by the default OnlineWatchListType value.
            DatabaseWatchListSetup = new DbWatchListSetup();
            InitializeOnlineWatchListSettings();
        }

        #endregion Constructors and Destructors

        #region Public Methods

        public void Assign(WatchListConfiguration watchListConfiguration)
        {
            // Copy all configuration settings
            // Database Settings
            this.CheckDatabaseWatchList = watchListConfiguration.CheckDatabaseWatchList;
            // Copies into this instance's existing setup object rather than replacing the
            // reference.
            this.DatabaseWatchListSetup.Assign(watchListConfiguration.DatabaseWatchListSetup);

            // Online Watch List
            this.CheckOnlineWatchList = watchListConfiguration.CheckOnlineWatchList;
            this.OnlineWatchListType = watchListConfiguration.OnlineWatchListType;
            // Rebuilding first gives this side a setup object for the source's type before copying
            // into it. The concrete setup must implement IXmlSerializer<IWatchListSetup> or the
            // cast below throws.
            this.InitializeOnlineWatchListSettings();
            ((IXmlSerializer<IWatchListSetup>)this.OnlineWatchListSettings).Assign(watchListConfiguration.OnlineWatchListSettings);

            // Email Updates
            this.SendEmailNotifications = watchListConfiguration.SendEmailNotifications;
            this.EmailAddresses = watchListConfiguration.EmailAddresses;
        }

        #endregion

        #region IXmlSerializer
        private const string SaveTag = "WatchListConfiguration";

        #region Xml

        public string WriteXmlNode()
        {
            var output = string.Empty;

            using (var sw = new StringWriter())
            {
                // No declaration is emitted, so the result can be nested inside a parent document
                // through WriteRaw.
                var xtwSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (var xtw = XmlWriter.Create(sw, xtwSettings))
                {
                    if (xtw != null)
                    {
                        xtw.WriteStartElement(SaveTag);

                        // Database Check
                        xtw.WriteElementString("CheckDatabaseWatchList", CheckDatabaseWatchList.ToString());
                        xtw.WriteStartElement("DatabaseWatchListSetup");
                        // WriteRaw inserts the child's XML unescaped, so it appears as real
                        // elements under the wrapper.
                        xtw.WriteRaw(DatabaseWatchListSetup.WriteXmlNode());
                        xtw.WriteEndElement();

                        // Online WatchList Check
                        xtw.WriteElementString("CheckOnlineWatchList", CheckOnlineWatchList.ToString());
                        // The enum is stored as its integer value; ReadXmlNode turns it back with
                        // int.Parse.
                        var value = (int)OnlineWatchListType;
                        xtw.WriteElementString("OnlineWatchListType", value.ToString());
                        xtw.WriteStartElement("OnlineWatchListSetup");
                        xtw.WriteRaw(((IXmlSerializer<IWatchListSetup>)OnlineWatchListSettings).WriteXmlNode());
                        xtw.WriteEndElement();

                        // Email Settings
                        xtw.WriteElementString("SendEmailNotifications", SendEmailNotifications.ToString());
                        xtw.WriteElementString("EmailAddresses", EmailAddresses);

                        xtw.WriteEndElement();
                        // Closing flushes the writer; reading the StringWriter before this could
                        // return incomplete XML.
                        xtw.Close();
                        output = sw.ToString();
                    }

                }
            }

            return output;
        }

        public void ReadXmlNode(XmlNode node)
        {
            if (node == null)
                return;
            // An element with no children leaves every current value unchanged. Otherwise each
            // named child element must be present, since SelectSingleNode returns null for a
            // missing one and InnerText then throws.
            if (node.ChildNodes.Count < 1)
                return;

            // Read user settings
            CheckDatabaseWatchList = Convert.ToBoolean(node.SelectSingleNode("CheckDatabaseWatchList").InnerText);
            var tempNode = node.SelectSingleNode("DatabaseWatchListSetup/" + DatabaseWatchListSetup.GetXmlNodeName());
            DatabaseWatchListSetup.ReadXmlNode(tempNode);

            CheckOnlineWatchList = Convert.ToBoolean(node.SelectSingleNode("CheckOnlineWatchList").InnerText);
            OnlineWatchListType = (WlTypes)int.Parse(node.SelectSingleNode("OnlineWatchListType").InnerText);
            // Must run before the next line, because the child node name comes from the newly
            // created settings object.
            InitializeOnlineWatchListSettings();
            tempNode = node.SelectSingleNode("OnlineWatchListSetup/" + ((IXmlSerializer<IWatchListSetup>)OnlineWatchListSettings).GetXmlNodeName());
            ((IXmlSerializer<IWatchListSetup>)OnlineWatchListSettings).ReadXmlNode(tempNode);

            // Email Configurations
            SendEmailNotifications = Convert.ToBoolean(node.SelectSingleNode("SendEmailNotifications").InnerText);
            EmailAddresses = node.SelectSingleNode("EmailAddresses").InnerText;
        }

        public string GetXmlNodeName()
        {
            return SaveTag;
        }

        #endregion

        #endregion

        #region Event Handlers

        public void UpdateOnlineWatchListType(WlTypes watchListType)
        {
            // Re-selecting the current type keeps the existing settings; a different type discards
            // them for a fresh object.
            if (OnlineWatchListType == watchListType)
                return;
            OnlineWatchListType = watchListType;
            InitializeOnlineWatchListSettings();
        }

        #endregion

        #region Private Methods

        private void InitializeOnlineWatchListSettings()
        {
            // A type outside these three cases leaves the previous settings object in place, which
            // is null when called from the constructor.
            switch (OnlineWatchListType)
            {
                case WlTypes.Database:
                    OnlineWatchListSettings = new DbWatchListSetup();  
                    break;
                case WlTypes.MkDenial:
                    OnlineWatchListSettings = new MkDenialSetup();
                    break;
                case WlTypes.FirstAdvantage:
                    OnlineWatchListSettings = new FirstAdvantageSetup();
                    break;
            }
        }
        

        #endregion
    }
}
