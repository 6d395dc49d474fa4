using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    /// <summary>
    /// Criteria for the database watch list, in the shape the online lists share.
    /// </summary>
    public class DbWatchListSearchData : WatchListSearchData
    {
    }

    /// <summary>
    /// Where the database watch list is and which of its columns are searched with which visitor
    /// fields.
    /// </summary>
    public class DbWatchListSetup : WatchListSetup<DbWatchListConnectionSettings, DbWatchListSearchData>
    {
        private const string SaveTag = "DbWatchListSetup";

        public override string GetXmlNodeName()
        {
            return SaveTag;
        }

        /// <summary>
        /// Configured when a connection string can be built and a table is named.
        /// </summary>
        public override bool AreConnectionSettingsConfigured()
        {
            return !string.IsNullOrEmpty(ConnectionSettings.BuildConnectionString()) && !string.IsNullOrEmpty(ConnectionSettings.TableName);
        }
    }
}
