/*
 * Tests that a WatchListConfiguration survives a round trip through XML, that Assign copies it
 * across online watch-list types, and that the configuration dialog returns a valid configuration
 * unchanged when OK is pressed. Configuration builds one fixed configuration: database settings,
 * an online setup of the chosen type with a login, two groups of search criteria and notification
 * addresses. ReadBack parses written XML into a fresh configuration. Checks compare the XML each
 * configuration writes, so matching text stands for matching settings.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Dalladex.WatchListManager.Configuration;
using Dalladex.WatchListManager.Database;
using Dalladex.WatchListManager.FirstAdvantage;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.Utilities;
using Xunit;

namespace Dalladex.WatchListManager.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Takes alternating names and values and needs an even count; ("A", "x", "B", "y") gives
        /// the pairs A→x and B→y.
        /// </summary>
        internal static List<NameValuePair> Criteria(params string[] namesAndValues)
        {
            List<NameValuePair> list = new List<NameValuePair>();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                list.Add(new NameValuePair(namesAndValues[i], namesAndValues[i + 1]));
            return list;
        }

        internal static WatchListConfiguration Configuration(WlTypes onlineType, string userName, string password)
        {
            WatchListConfiguration configuration = new WatchListConfiguration();
            configuration.DatabaseWatchListSetup.ConnectionSettings.DbType = DatabaseType.DbTypeOdbcDsn;
            configuration.DatabaseWatchListSetup.ConnectionSettings.ConnectionString = "Visitors";
            configuration.DatabaseWatchListSetup.ConnectionSettings.TableName = "Denied";
            configuration.DatabaseWatchListSetup.SearchData.SearchCriteria1 = Criteria("Surname", "Last");
            configuration.CheckOnlineWatchList = true;
            // The type is set before the casts below, which require OnlineWatchListSettings to be
            // the setup class of onlineType.
            configuration.UpdateOnlineWatchListType(onlineType);
            WatchListSearchData searchData;
            if (onlineType == WlTypes.MkDenial)
            {
                MkDenialSetup setup = (MkDenialSetup)configuration.OnlineWatchListSettings;
                setup.ConnectionSettings.UserName = userName;
                setup.ConnectionSettings.Password = password;
                searchData = setup.SearchData;
            }
            else
            {
                FirstAdvantageSetup setup = (FirstAdvantageSetup)configuration.OnlineWatchListSettings;
                setup.ConnectionSettings.UserName = userName;
                setup.ConnectionSettings.Password = password;
                searchData = setup.SearchData;
            }
            searchData.SearchCriteria1 = Criteria("FirstName", "First", "LastName", "Last", "City", "Town", "Country", "Nation");
            // The FirstName pair and the last pair have empty values, so IsGroupValid skips them
            // and this group stays valid.
            searchData.SearchCriteria2 = Criteria("FirstName", "", "LastName", "Last", "Country", "Nation", "", "");
            configuration.SendEmailNotifications = true;
            configuration.EmailAddresses = "security@example.com, desk@example.com";
            return configuration;
        }

        static WatchListConfiguration ReadBack(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            WatchListConfiguration read = new WatchListConfiguration();
            // Found by its node name, as a parent that saves it looks it up.
            read.ReadXmlNode(doc.SelectSingleNode(read.GetXmlNodeName()));
            return read;
        }

        [Theory]
        [InlineData(WlTypes.MkDenial)]
        [InlineData(WlTypes.FirstAdvantage)]
        public void ConfigurationIsWrittenAndReadBack(WlTypes onlineType)
        {
            WatchListConfiguration configuration = Configuration(onlineType, "user", "pw");
            configuration.CheckDatabaseWatchList = true;
            string xml = configuration.WriteXmlNode();
            WatchListConfiguration read = ReadBack(xml);

            Assert.True(read.CheckDatabaseWatchList);
            Assert.True(read.CheckOnlineWatchList);
            Assert.Equal(onlineType, read.OnlineWatchListType);
            Assert.True(read.OnlineWatchListSettings.AreConnectionSettingsConfigured());
            Assert.True(read.DatabaseWatchListSetup.AreConnectionSettingsConfigured());
            Assert.Equal("security@example.com, desk@example.com", read.EmailAddresses);
            // Writing the read-back configuration again must give the same text, so no saved
            // setting is lost or altered.
            Assert.Equal(xml, read.WriteXmlNode());
        }

        [Fact]
        public void AssignAcrossOnlineTypes()
        {
            WatchListConfiguration target = Configuration(WlTypes.MkDenial, "mk", "pw");
            WatchListConfiguration source = Configuration(WlTypes.FirstAdvantage, "fa", "pw2");
            // The target starts with an MK Denial setup and the source has a First Advantage one,
            // so after Assign the target must hold a First Advantage setup with the source's
            // login.
            target.Assign(source);
            Assert.Equal(source.WriteXmlNode(), target.WriteXmlNode());
            Assert.Equal("fa", ((FirstAdvantageSetup)target.OnlineWatchListSettings).ConnectionSettings.UserName);

            source = Configuration(WlTypes.MkDenial, "mk", "pw");
            target.Assign(source);
            Assert.Equal(source.WriteXmlNode(), target.WriteXmlNode());
            ((MkDenialSetup)source.OnlineWatchListSettings).SearchData.SearchCriteria1[0].Value = "Changed";
            Assert.Equal("First", ((MkDenialSetup)target.OnlineWatchListSettings).SearchData.SearchCriteria1[0].Value);
        }

        [Theory]
        [InlineData(WlTypes.MkDenial)]
        [InlineData(WlTypes.FirstAdvantage)]
        public void DialogTakesAValidConfigurationThroughOk(WlTypes onlineType)
        {
            WatchListConfiguration configuration = Configuration(onlineType, "user", "pw");
            // OK is still expected with an empty database connection string, because this test
            // never turns on CheckDatabaseWatchList.
            configuration.DatabaseWatchListSetup.ConnectionSettings.ConnectionString = "";
            CardSourceProperties card = new CardSourceProperties();
            // These are exactly the visitor fields that the criteria name, so every mapping points
            // at a field the card source offers.
            card.CardSourceDatabaseFields.AddRange(new[] { "First", "Last", "Town", "Nation" });

            using (WatchListConfigurationDialog dialog = new WatchListConfigurationDialog())
            {
                dialog.InitializeDialog(configuration, card);
                // cmdOK_Click is private, so reflection calls it, with a null sender and null
                // event arguments.
                typeof(WatchListConfigurationDialog).GetMethod("cmdOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { null, null });

                Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
                // The configuration the dialog returns must write the same XML as the one it was
                // given.
                Assert.Equal(configuration.WriteXmlNode(), dialog.GetWatchListConfiguration().WriteXmlNode());
            }
        }
    }
}
