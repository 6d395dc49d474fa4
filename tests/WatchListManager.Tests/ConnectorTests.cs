/*
 * Runs whole watch list checks through the IWatchListConnector interface, as a host would.
 * Configuration XML comes from ConfigurationTests and visitor records come from MkDenialTests.
 * Each test reads the result XML that comes back by reference and, where mail matters, the files
 * found in a fixed temporary folder. The class joins the MkDenial service collection, so the
 * hosted service is open before any check runs. Mail assertions depend on EmptyMailFolder running
 * first, because the folder outlasts each test.
 */
using System.IO;
using Dalladex.WatchListManager.Configuration;
using Dalladex.WatchListManager.Connector;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.Utilities;
using Xunit;

namespace Dalladex.WatchListManager.Tests
{
    /// <summary>
    /// The jobs as the host calls them, through WatchListConnector.
    /// </summary>
    [Collection("MK Denial service")]
    public class ConnectorTests
    {
        /// <summary>
        /// Notifications are counted and read as files in this folder, so the number of files found
        /// is how a test tells whether a mail went out.
        /// </summary>
        const string MailFolder = "/tmp/WatchListManager.Tests.mail";
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own connector.
        /// </summary>
        readonly IWatchListConnector _connector = new WatchListConnector();

        /// <summary>
        /// Uses the fixture's user name with the given password, so a test only chooses the online
        /// list type and whether the password is right, wrong or empty.
        /// </summary>
        static string ConfigurationXml(WlTypes onlineType, string password)
        {
            return ConfigurationTests.Configuration(onlineType, MkDenialServiceFixture.UserName, password).WriteXmlNode();
        }

        /// <summary>
        /// Deleting recursively and then recreating the folder means a later Directory.GetFiles
        /// sees only mail from the current check, not leftovers from earlier tests or runs.
        /// </summary>
        static void EmptyMailFolder()
        {
            if (Directory.Exists(MailFolder))
                Directory.Delete(MailFolder, true);
            Directory.CreateDirectory(MailFolder);
        }

        [Fact]
        public void ListedVisitorMatchesAndIsMailed()
        {
            EmptyMailFolder();
            string resultXml = null;
            // The call's return value and the resultXml filled by reference are checked
            // separately; the arguments after the record are two false flags and an empty string.
            Assert.True(_connector.ExecuteWatchListCheck(ConfigurationXml(WlTypes.MkDenial, MkDenialServiceFixture.Password),
                MkDenialTests.Record("Ivan", "Petrov", "Odessa", "UA"), false, false, "", ref resultXml));

            Assert.Contains("<OnlineResultCode>Matched</OnlineResultCode>", resultXml);
            Assert.Contains("<Field>Last</Field>", resultXml);
            // With only the online check enabled, no database result element may appear in the
            // result XML.
            Assert.DoesNotContain("DatabaseResultCode", resultXml);
            string[] mails = Directory.GetFiles(MailFolder);
            // One matched check must produce exactly one mail file.
            Assert.Single(mails);
            string mail = File.ReadAllText(mails[0]);
            Assert.Contains("security@example.com, desk@example.com", mail);
            Assert.Contains("MK Denial (Matched)", mail);
            // The mail lists the record's searched fields in the order the criteria first use
            // them.
            Assert.Contains("First, Last, Town, Nation", mail);
        }

        [Fact]
        public void UnlistedVisitorIsNoMatchAndNotMailed()
        {
            EmptyMailFolder();
            string resultXml = null;
            Assert.True(_connector.ExecuteWatchListCheck(ConfigurationXml(WlTypes.MkDenial, MkDenialServiceFixture.Password),
                MkDenialTests.Record("Anna", "Larsen", "Bergen", "NO"), false, false, "", ref resultXml));

            Assert.Contains("<OnlineResultCode>NoMatchFound</OnlineResultCode>", resultXml);
            // A check with no match writes no mail, so the folder emptied above stays empty.
            Assert.Empty(Directory.GetFiles(MailFolder));
        }

        [Fact]
        public void FirstAdvantageGivesError()
        {
            string resultXml = null;
            // The FirstAdvantage list type is not served here, so the call returns false and the
            // result XML reports Error with a message naming that list.
            Assert.False(_connector.ExecuteWatchListCheck(ConfigurationXml(WlTypes.FirstAdvantage, MkDenialServiceFixture.Password),
                MkDenialTests.Record("Ivan", "Petrov", "Odessa", "UA"), false, false, "", ref resultXml));

            Assert.Contains("<OnlineResultCode>Error</OnlineResultCode>", resultXml);
            Assert.Contains("First Advantage", resultXml);
        }

        [Fact]
        public void SettingsAreConfiguredOnlyWhenComplete()
        {
            Assert.True(_connector.AreSettingsConfigured(ConfigurationXml(WlTypes.MkDenial, MkDenialServiceFixture.Password), ""));
            // Each false case below takes away one required piece: the password, the first
            // criterion's column name, or the mail recipients.
            Assert.False(_connector.AreSettingsConfigured(ConfigurationXml(WlTypes.MkDenial, ""), ""));

            WatchListConfiguration configuration = ConfigurationTests.Configuration(WlTypes.MkDenial, "u", "p");
            ((MkDenialSetup)configuration.OnlineWatchListSettings).SearchData.SearchCriteria1[0].Name = "";
            Assert.False(_connector.AreSettingsConfigured(configuration.WriteXmlNode(), ""));

            configuration = ConfigurationTests.Configuration(WlTypes.MkDenial, "u", "p");
            configuration.EmailAddresses = "";
            Assert.False(_connector.AreSettingsConfigured(configuration.WriteXmlNode(), ""));

            // Once notifications are off, empty recipients no longer matter; turning on the
            // database check then makes its connection string required, as the last two assertions
            // show.
            configuration.SendEmailNotifications = false;
            configuration.CheckDatabaseWatchList = true;
            Assert.True(_connector.AreSettingsConfigured(configuration.WriteXmlNode(), ""));
            configuration.DatabaseWatchListSetup.ConnectionSettings.ConnectionString = "";
            Assert.False(_connector.AreSettingsConfigured(configuration.WriteXmlNode(), ""));
        }
    }
}
