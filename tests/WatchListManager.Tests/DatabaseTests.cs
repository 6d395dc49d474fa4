/*
 * Tests the database watch list from several sides. It covers connection strings for each
 * DatabaseType and the XML round trip of DbWatchListSetup. It covers the SQL that the internal
 * Driver builds from two criteria groups and a loaded record, and how a failed search is reported
 * through the connector. It also covers whether simultaneous Checker runs stay separate and how
 * two WinForms dialogs behave. Driver's private static methods are reached through reflection, so
 * renaming them or changing their parameters breaks these tests when they run, not when they
 * compile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Dalladex.WatchListManager.Configuration;
using Dalladex.WatchListManager.Connector;
using Dalladex.WatchListManager.Database;
using Dalladex.WatchListManager.Database.Views;
using Dalladex.WatchListManager.Utilities;
using Xunit;

namespace Dalladex.WatchListManager.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Every settings object gets the same sample path; the expected strings below use it only
        /// for DbTypeSample.
        /// </summary>
        static DbWatchListConnectionSettings Settings(DatabaseType type, string connection, string user, string password)
        {
            return new DbWatchListConnectionSettings { DbType = type, ConnectionString = connection, UserName = user, Password = password, SampleDatabasePath = "/data/sample.mdb" };
        }

        [Fact]
        public void BuildConnectionStringFollowsTheDatabaseType()
        {
            // For Access the connection string is used as the file path and only the password is
            // appended; the user name is dropped.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\w.mdb;Password=pw;",
                Settings(DatabaseType.DbTypeAccess, "c:\\w.mdb", "u", "pw").BuildConnectionString());
            // The sample type ignores the connection string and uses SampleDatabasePath; with no
            // password nothing is appended after it.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/data/sample.mdb",
                Settings(DatabaseType.DbTypeSample, "x", null, null).BuildConnectionString());
            // A provider string with no credentials gets User ID and Password appended, each
            // ending in a semicolon.
            Assert.Equal("Provider=SQLOLEDB;Data Source=db;User ID=u;Password=pw;",
                Settings(DatabaseType.DbTypeConnectionString, "Provider=SQLOLEDB;Data Source=db", "u", "pw").BuildConnectionString());
            // When the string already sets Integrated Security, the user name and password are
            // left out.
            Assert.Equal("Provider=SQLOLEDB;Integrated Security=SSPI",
                Settings(DatabaseType.DbTypeConnectionString, "Provider=SQLOLEDB;Integrated Security=SSPI", "u", "pw").BuildConnectionString());
            // For an ODBC DSN the connection string is the DSN name, and the user and password
            // become UID and PWD.
            Assert.Equal("dsn=Visitors;UID=u;PWD=pw;",
                Settings(DatabaseType.DbTypeOdbcDsn, "Visitors", "u", "pw").BuildConnectionString());
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/data/sample.mdb;Password=pw;",
                Settings(DatabaseType.DbTypeSample, "", "u", "pw").BuildConnectionString());
            DbWatchListConnectionSettings noSamplePath = Settings(DatabaseType.DbTypeSample, "", "u", "pw");
            noSamplePath.SampleDatabasePath = null;
            // With no sample path, the sample type gives an empty string rather than a partial
            // one.
            Assert.Equal(string.Empty, noSamplePath.BuildConnectionString());
        }

        [Fact]
        public void SetupIsWrittenAndReadBack()
        {
            DbWatchListSetup setup = new DbWatchListSetup();
            // The password holds XML markup characters, to show that writing escapes them and
            // reading brings them back.
            setup.ConnectionSettings.Assign(Settings(DatabaseType.DbTypeOdbcDsn, "Visitors", "u", "p<w>"));
            setup.ConnectionSettings.TableName = "Denied";
            setup.SearchData.SearchCriteria1.Add(new NameValuePair("Surname", "LastName"));
            setup.SearchData.SearchCriteria2.Add(new NameValuePair("Born", "BirthDate"));

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(setup.WriteXmlNode());
            DbWatchListSetup read = new DbWatchListSetup();
            // ReadXmlNode gets the element named by GetXmlNodeName, selected from the document
            // root.
            read.ReadXmlNode(doc.SelectSingleNode(read.GetXmlNodeName()));

            Assert.True(read.ConnectionSettings.IsSameAs(setup.ConnectionSettings));
            Assert.Equal(DatabaseType.DbTypeOdbcDsn, read.ConnectionSettings.DbType);
            Assert.Equal("p<w>", read.ConnectionSettings.Password);
            // Search data is compared through its serialized XML instead of item by item.
            Assert.Equal(setup.SearchData.WriteXmlNode(), read.SearchData.WriteXmlNode());
            Assert.True(read.AreConnectionSettingsConfigured());
            read.ConnectionSettings.TableName = "";
            // Without a table name the connection settings no longer count as configured.
            Assert.False(read.AreConnectionSettingsConfigured());
        }

        static string BuildSql(DatabaseType type, DbWatchListSearchData searchData)
        {
            // Driver is internal, so its SQL builder is reached by reflection. Its arguments are
            // the database type, the search data, the table name, the table's columns with .NET
            // type names, and the opening and closing quote characters for identifiers.
            MethodInfo builder = typeof(DbWatchListSetup).Assembly.GetType("Dalladex.WatchListManager.Database.Driver")
                .GetMethod("BuildCommandStringForSearchData", BindingFlags.NonPublic | BindingFlags.Static);
            // The type names decide how each value is written, as the expected SQL shows: Int32
            // unquoted, DateTime as a one-day range, String in apostrophes, Boolean as true or
            // false. A Byte[] column is left out of the query.
            List<NameValuePair> columns = new List<NameValuePair>
            {
                new NameValuePair("Age", "Int32"), new NameValuePair("Born", "DateTime"),
                new NameValuePair("Surname", "String"), new NameValuePair("Active", "Boolean"),
                new NameValuePair("Photo", "Byte[]")
            };
            return (string)builder.Invoke(null, new object[] { type, searchData, "Denied", columns, "[", "]" });
        }

        /// <summary>
        /// Fills each criterion's value from the record's Field element whose Name attribute
        /// matches the criterion's field name.
        /// </summary>
        static DbWatchListSearchData LoadedSearchData(string record, List<NameValuePair> group1, List<NameValuePair> group2)
        {
            DbWatchListSearchData data = new DbWatchListSearchData { SearchCriteria1 = group1, SearchCriteria2 = group2 };
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Record>" + record + "</Record>");
            data.LoadSearchData(doc);
            return data;
        }

        [Fact]
        public void SqlIsBuiltFromTheCriteriaAndTheLoadedRecord()
        {
            // O'Brien tests apostrophe doubling, and Text holds a non-number so it can be tried
            // against the Int32 column.
            string record = "<Field Name='LastName'>O'Brien</Field><Field Name='Years'>42</Field>" +
                            "<Field Name='BirthDate'>2001-05-03</Field><Field Name='Flag'>true</Field>" +
                            "<Field Name='Text'>abc</Field><Field Name='Picture'>x</Field>";
            DbWatchListSearchData data = LoadedSearchData(record,
                new List<NameValuePair>
                {
                    new NameValuePair("Surname", "LastName"), new NameValuePair("Age", "Years"),
                    new NameValuePair("Age", "Text"), new NameValuePair("Photo", "Picture"),
                    new NameValuePair("Nickname", "LastName"), new NameValuePair("Surname", "NotInRecord")
                },
                new List<NameValuePair> { new NameValuePair("Born", "BirthDate"), new NameValuePair("Active", "Flag") });

            // Group 1 keeps only Surname and Age 42. Age from Text is not a number, Photo is
            // binary, Nickname is not a column and NotInRecord has no value. Conditions inside a
            // group are joined with AND and the groups with OR. For Access, 2001-05-03 becomes a
            // range from that day's start to 23:59:59, marked with #.
            Assert.Equal("SELECT * FROM [Denied] WHERE (([Surname] = 'O''Brien') AND ([Age] = 42)) OR " +
                         "(([Born] >= #2001-05-03#) AND ([Born] <= #2001-05-03 23:59:59#) AND ([Active] = true))",
                         BuildSql(DatabaseType.DbTypeAccess, data));
            // Other database types put dates in apostrophes instead.
            Assert.Contains("([Born] >= '2001-05-03')", BuildSql(DatabaseType.DbTypeOdbcDsn, data));

            DbWatchListSearchData secondOnly = LoadedSearchData(record, new List<NameValuePair> { new NameValuePair("Age", "Text") },
                new List<NameValuePair> { new NameValuePair("Surname", "LastName") });
            // When group 1 adds nothing, only group 2 is written, and no OR is left hanging.
            Assert.Equal("SELECT * FROM [Denied] WHERE (([Surname] = 'O''Brien'))", BuildSql(DatabaseType.DbTypeAccess, secondOnly));

            DbWatchListSearchData unusable = LoadedSearchData(record, new List<NameValuePair> { new NameValuePair("Active", "Text") },
                new List<NameValuePair> { new NameValuePair("", "LastName") });
            // When neither group has a usable condition, the result is an empty string rather than
            // a SELECT with no filter.
            Assert.Equal(string.Empty, BuildSql(DatabaseType.DbTypeAccess, unusable));
        }

        [Fact]
        public void FailedSearchIsReportedAsError()
        {
            // Online checking and mail are turned off so that the only result comes from the
            // database search against the given DSN name, which this test expects to fail.
            WatchListConfiguration configuration = ConfigurationTests.Configuration(WlTypes.MkDenial, "u", "p");
            configuration.CheckOnlineWatchList = false;
            configuration.SendEmailNotifications = false;
            configuration.CheckDatabaseWatchList = true;
            configuration.DatabaseWatchListSetup.ConnectionSettings.ConnectionString = "NoSuchWatchList";
            string log = Path.Combine(Path.GetTempPath(), "databaseWatchlist-connector.log");
            // The current log size is kept so the test can show this failure added to the log, not
            // only that a log exists.
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            string resultXml = null;

            Assert.False(new WatchListConnector().ExecuteWatchListCheck(configuration.WriteXmlNode(), MkDenialTests.Record("Ivan", "Petrov", "Odessa", "UA"),
                false, false, "", ref resultXml));
            Assert.Contains("<DatabaseResultCode>Error</DatabaseResultCode>", resultXml);
            // The error message element must carry text, not come out as an empty self-closing
            // element.
            Assert.DoesNotContain("<DatabaseErrorMessage />", resultXml);
            Assert.True(new FileInfo(log).Length > logLength);

            // Columns that cannot be read fail the search instead of giving an empty query.
            MethodInfo columns = typeof(DbWatchListSetup).Assembly.GetType("Dalladex.WatchListManager.Database.Driver")
                .GetMethod("GetWatchListColumns", BindingFlags.NonPublic | BindingFlags.Static);
            // Reflection wraps whatever the method throws in TargetInvocationException, so this
            // asserts that reading the columns throws.
            Assert.Throws<TargetInvocationException>(() => columns.Invoke(null, new object[] { configuration.DatabaseWatchListSetup.ConnectionSettings }));
        }

        /// <summary>
        /// Each setup uses the same failing DSN and one criterion, so the searched field list is
        /// the only thing that tells two runs apart.
        /// </summary>
        static DbWatchListSetup SearchSetup(string column, string field)
        {
            DbWatchListSetup setup = new DbWatchListSetup();
            setup.ConnectionSettings.Assign(Settings(DatabaseType.DbTypeOdbcDsn, "NoSuchWatchList", null, null));
            setup.ConnectionSettings.TableName = "Denied";
            setup.SearchData.SearchCriteria1.Add(new NameValuePair(column, field));
            return setup;
        }

        [Fact]
        public void ConcurrentSearchesKeepTheirOwnSettings()
        {
            // Fifty rounds make it likely that the two checks really overlap at least once.
            for (int i = 0; i < 50; i++)
            {
                ActionResults first = new ActionResults(), second = new ActionResults();
                // Each check writes the fields it searched into its own ActionResults; if settings
                // leaked between threads, one result would show the other setup's field.
                MkDenialTests.AtOnce(() => new Checker().ExecuteWatchlistCheck(SearchSetup("Surname", "LastName"), "<Record />", false, false, first),
                                     () => new Checker().ExecuteWatchlistCheck(SearchSetup("Forename", "FirstName"), "<Record />", false, false, second));
                Assert.Equal(new[] { "LastName" }, first.SearchedFields);
                Assert.Equal(new[] { "FirstName" }, second.SearchedFields);
            }
        }

        [Fact]
        public void ConnectionDialogKeepsTheSavedLogin()
        {
            using (DbWatchListConnection dialog = new DbWatchListConnection())
            {
                // Even with a DSN that cannot be reached, the dialog must hand back the saved user
                // name and password unchanged.
                dialog.InitializeDialog(Settings(DatabaseType.DbTypeOdbcDsn, "NoSuchWatchList", "u", "pw"));
                Assert.Equal("u", dialog.GetConnectionSettings().UserName);
                Assert.Equal("pw", dialog.GetConnectionSettings().Password);
            }
        }

        [Fact]
        public void ResultsGridIgnoresHeaderDoubleClicks()
        {
            DataTable table = new DataTable("Hits");
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add("Ivan Petrov");
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(table);

            using (WatchListResultsDialog dialog = new WatchListResultsDialog())
            {
                dialog.InitializeDataGrid(dataSet);
                // The private handler is called directly with a null sender, so no real grid click
                // is needed.
                MethodInfo doubleClick = typeof(WatchListResultsDialog).GetMethod("dgvResultsGrid_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // .NET raises header double-clicks with a row or column index of -1.
                doubleClick.Invoke(dialog, new object[] { null, new DataGridViewCellEventArgs(0, -1) });
                // Column -1 stands for the row header, just as row -1 in the call above stands for
                // the column header.
                doubleClick.Invoke(dialog, new object[] { null, new DataGridViewCellEventArgs(-1, 0) });
                // Neither header click picks a row, so the dialog's result stays at Cancel.
                Assert.Equal(SearchResultCodes.Cancel, dialog.GetResultCode());
            }
        }

        [Fact]
        public void FieldMappingRules()
        {
            DbWatchListSearchData data = new DbWatchListSearchData();
            data.SearchCriteria1.Add(new NameValuePair("", ""));
            data.SearchCriteria1.Add(new NameValuePair("FirstName", ""));
            // A row counts as mapped only when both names are set. Rows that are fully or half
            // empty do not make the mappings invalid, but they do not count as mapped either.
            Assert.False(data.AreWatchListFieldsMapped());
            Assert.True(data.AreFieldMappingsValid());

            data.SearchCriteria2.Add(new NameValuePair("Surname", "LastName"));
            Assert.True(data.AreWatchListFieldsMapped());
            // One complete row in either group is enough for the fields to count as mapped.
            Assert.True(data.AreFieldMappingsValid());

            data.SearchCriteria2.Add(new NameValuePair("", "FirstName"));
            // A record field with no column name makes the mappings invalid.
            Assert.False(data.AreFieldMappingsValid());

            data.SearchCriteria2[1].Name = "Surname";
            // Using the Surname column twice within group 2 is invalid.
            Assert.False(data.AreFieldMappingsValid());

            data.SearchCriteria1.Add(new NameValuePair("Surname", "FirstName"));
            data.SearchCriteria2[1].Name = "Forename";
            // Surname may appear once in each group, and FirstName may be used as a record field
            // in both groups; only repeats within one group are rejected.
            Assert.True(data.AreFieldMappingsValid());
        }
    }
}
