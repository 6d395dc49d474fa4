/*
 * Hosts a local MkDenial service for the collection and runs Checker against it directly. It uses
 * setup and record helpers that ConnectorTests and DatabaseTests also call. The fixture opens a
 * ServiceHost at the endpoint address of a newly made DPLv2Client, so the client under test
 * reaches it with no extra settings, and closes it when the collection ends. Test parallelization
 * is turned off for the whole assembly. AtOnce therefore supplies the only concurrency, which the
 * tests use to show that simultaneous searches keep their own credentials, criteria and error
 * messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.MKDenial.MKDenialServiceReference;
using Dalladex.WatchListManager.Utilities;
using MkDenialService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dalladex.WatchListManager.Tests
{
    /// <summary>
    /// Hosts the MK Denial stand-in at the address the test configuration gives the client.
    /// </summary>
    public sealed class MkDenialServiceFixture : IDisposable
    {
        /// <summary>
        /// These are the credentials the host accepts; Setup and ConnectorTests use them to get
        /// past the login.
        /// </summary>
        public const string UserName = "tester";
        public const string Password = "secret";
        private readonly ServiceHost _host;

        public MkDenialServiceFixture()
        {
            // The client is used only for its endpoint address, so the host listens exactly where
            // the client will call.
            DPLv2Client client = new DPLv2Client();
            _host = DenialListService.Open(client.Endpoint.Address.Uri,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "deniedparties.txt"), UserName, Password);
        }

        public void Dispose()
        {
            // Closing the host frees the listening address once the collection is done.
            _host.Close();
        }
    }

    /// <summary>
    /// Classes marked with this collection name share one fixture instance, so the service is
    /// opened only once for all of them.
    /// </summary>
    [CollectionDefinition("MK Denial service")]
    public class MkDenialServiceCollection : ICollectionFixture<MkDenialServiceFixture>
    {
    }

    [Collection("MK Denial service")]
    public class MkDenialTests
    {
        /// <summary>
        /// In each pair the Name is the search criterion and the Value is the record field it
        /// reads. Every group ends with an empty row, and group 2 starts with a criterion that has
        /// no field, so unmapped rows are part of every search.
        /// </summary>
        internal static MkDenialSetup Setup(string password)
        {
            MkDenialSetup setup = new MkDenialSetup();
            setup.ConnectionSettings.UserName = MkDenialServiceFixture.UserName;
            setup.ConnectionSettings.Password = password;
            setup.SearchData.SearchCriteria1 = new List<NameValuePair>
            {
                new NameValuePair("FirstName", "First"), new NameValuePair("LastName", "Last"),
                new NameValuePair("City", "Town"), new NameValuePair("", "")
            };
            setup.SearchData.SearchCriteria2 = new List<NameValuePair>
            {
                new NameValuePair("FirstName", ""), new NameValuePair("LastName", "Last"),
                new NameValuePair("Country", "Nation"), new NameValuePair("", "")
            };
            return setup;
        }

        /// <summary>
        /// Values are concatenated without escaping, so callers must not pass XML markup in them.
        /// </summary>
        internal static string Record(string first, string last, string town, string nation)
        {
            return "<Record><Field Name=\"First\">" + first + "</Field><Field Name=\"Last\">" + last +
                   "</Field><Field Name=\"Town\">" + town + "</Field><Field Name=\"Nation\">" + nation + "</Field></Record>";
        }

        /// <summary>
        /// Each call uses a new Checker with both flags false and returns the results along with
        /// the method's return value.
        /// </summary>
        static ActionResults Check(MkDenialSetup setup, string record, out bool returned)
        {
            ActionResults results = new ActionResults();
            returned = new Checker().ExecuteWatchlistCheck(setup, record, false, false, results);
            return results;
        }

        [Fact]
        public void ListedPersonMatchesThroughEitherGroup()
        {
            bool returned;
            string log = Path.Combine(Path.GetTempPath(), "melviRix.log");
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            // Mixed upper and lower case in the record still gives a match.
            ActionResults results = Check(Setup(MkDenialServiceFixture.Password), Record("IVAN", "petrov", "Odessa", "UA"), out returned);
            Assert.True(returned);
            Assert.Equal(SearchResultCodes.Matched, results.OnlineResultCode);
            // Group 1 searches First, Last and Town, and group 2 adds Last and Nation. Each field
            // is listed once, in order of first use: First, Last, Town, Nation.
            Assert.Equal(new List<string> { "First", "Last", "Town", "Nation" }, results.SearchedFields);

            // The first group fails on the city; the second matches on last name and country.
            results = Check(Setup(MkDenialServiceFixture.Password), Record("Ivan", "Petrov", "Kyiv", "UA"), out returned);
            Assert.Equal(SearchResultCodes.Matched, results.OnlineResultCode);
            // These checks must add to the log file.
            Assert.True(new FileInfo(log).Length > logLength);
        }

        [Fact]
        public void UnlistedPersonIsNoMatch()
        {
            bool returned;
            // Group 1 fails on the town and group 2 fails on the country U, so nothing matches.
            ActionResults results = Check(Setup(MkDenialServiceFixture.Password), Record("Ivan", "Petrov", "Kyiv", "U"), out returned);
            Assert.True(returned);
            Assert.Equal(SearchResultCodes.NoMatchFound, results.OnlineResultCode);
        }

        [Fact]
        public void WrongPasswordGivesTheServiceMessage()
        {
            bool returned;
            ActionResults results = Check(Setup("wrong"), Record("Ivan", "Petrov", "Odessa", "UA"), out returned);
            Assert.False(returned);
            Assert.Equal(SearchResultCodes.Error, results.OnlineResultCode);
            // The service's own fault text is passed on as the error message.
            Assert.Equal("Invalid user name or password.", results.OnlineErrorMessage);

            // The next search in the same process succeeds and carries no message from the failed one.
            results = Check(Setup(MkDenialServiceFixture.Password), Record("Ivan", "Petrov", "Kyiv", "U"), out returned);
            Assert.True(returned);
            Assert.Equal(SearchResultCodes.NoMatchFound, results.OnlineResultCode);
            Assert.True(string.IsNullOrEmpty(results.OnlineErrorMessage));
        }

        /// <summary>
        /// Runs both searches at the same moment, one on another thread.
        /// </summary>
        internal static void AtOnce(Action first, Action second)
        {
            // Both threads wait at the barrier so the two actions start together; Join keeps the
            // caller waiting until the second action has finished before it asserts.
            Barrier start = new Barrier(2);
            Thread other = new Thread(() =>
            {
                start.SignalAndWait();
                second();
            });
            other.Start();
            start.SignalAndWait();
            first();
            other.Join();
        }

        [Fact]
        public void ConcurrentSearchesKeepTheirOwnSettings()
        {
            MkDenialSetup wrongPassword = Setup("wrong");
            // With group 2 cleared, the refused check searches only First, Last and Town, which
            // differs from what the matching check searches.
            wrongPassword.SearchData.SearchCriteria2.Clear();
            for (int i = 0; i < 10; i++)
            {
                ActionResults listed = null, refused = null;
                bool returned, refusedReturned;
                AtOnce(() => listed = Check(Setup(MkDenialServiceFixture.Password), Record("Ivan", "Petrov", "Odessa", "UA"), out returned),
                       () => refused = Check(wrongPassword, Record("Ivan", "Petrov", "Odessa", "UA"), out refusedReturned));
                Assert.Equal(SearchResultCodes.Matched, listed.OnlineResultCode);
                Assert.Equal(SearchResultCodes.Error, refused.OnlineResultCode);
                // Fields come from the refused check's own setup, even though the other thread's
                // setup is running at the same moment.
                Assert.Equal(new[] { "First", "Last", "Town" }, refused.SearchedFields);
            }
        }

        [Fact]
        public void CriteriaWithoutValuesGiveErrorWithoutACall()
        {
            // Console output during both checks is captured, and the final assertion requires it
            // to be empty, in line with the test's claim that no call is made.
            TextWriter console = Console.Out;
            StringWriter serviceOutput = new StringWriter();
            Console.SetOut(serviceOutput);
            try
            {
                bool returned;
                // An empty record leaves every criterion without a value.
                ActionResults results = Check(Setup(MkDenialServiceFixture.Password), "<Record />", out returned);
                Assert.False(returned);
                Assert.Equal(SearchResultCodes.Error, results.OnlineResultCode);

                // A record that isn't well-formed fails too, rather than searching without its data.
                results = Check(Setup(MkDenialServiceFixture.Password), "<Record><Field Name=\"Last\">Petrov</Record>", out returned);
                Assert.False(returned);
                Assert.Equal(SearchResultCodes.Error, results.OnlineResultCode);
            }
            finally
            {
                // Console is restored in finally so that a failed assertion does not leave it
                // redirected for later tests.
                Console.SetOut(console);
            }
            Assert.Equal(string.Empty, serviceOutput.ToString());
        }

        [Fact]
        public void SetupIsWrittenAndReadBack()
        {
            // The ampersand in the password tests XML escaping on write and read.
            MkDenialSetup setup = Setup("p&w");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(setup.WriteXmlNode());
            MkDenialSetup read = new MkDenialSetup();
            read.ReadXmlNode(doc.SelectSingleNode(read.GetXmlNodeName()));

            Assert.Equal(MkDenialServiceFixture.UserName, read.ConnectionSettings.UserName);
            Assert.Equal("p&w", read.ConnectionSettings.Password);
            Assert.Equal(setup.SearchData.WriteXmlNode(), read.SearchData.WriteXmlNode());
            Assert.True(read.AreConnectionSettingsConfigured());
            read.ConnectionSettings.Password = "";
            // Without a password the connection settings no longer count as configured.
            Assert.False(read.AreConnectionSettingsConfigured());
        }
    }
}
