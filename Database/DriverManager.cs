using System;
using System.IO;
using System.Xml;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    /// <summary>
    /// Process-wide single instance. Searches reach the driver one at a time through _transferLock.
    /// </summary>
    public sealed class DriverManager
    {
        private readonly object _transferLock = new object();
        private readonly DbWatchListSetup _watchListSetup = new DbWatchListSetup();

        private static volatile DriverManager _instance;
        private static readonly object InitLock = new object();


        private Driver _dbWatchListDriver;
        private FileLogger _logger;
        private bool _isInitialized;

        public static DriverManager Instance
        {
            get
            {
                // The second null check under InitLock stops two threads that both passed the
                // first check from each creating an instance.
                if (_instance == null)
                {
                    lock (InitLock)
                    {
                        if (_instance == null)
                        {
                            // Published only once initialized, as the first check runs outside
                            // the lock.
                            DriverManager instance = new DriverManager();
                            instance.Initialize();
                            _instance = instance;
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns false when the driver reports Error or anything throws. On a throw the result
        /// code is set to Error here. Empty card data only skips the load, so the search runs with
        /// the criteria copied from watchListSetup; unparsable card data fails the search.
        /// </summary>
        public bool ExecuteWatchListSearch(DbWatchListSetup watchListSetup, string cardData, bool showMatchingRecords, ActionResults actionResults)
        {
            try
            {
                Logger.RecordMessage("ExecuteWatchListSearch: " + "Start ", MessageType.Information);

                lock (_transferLock)
                {
                    // The shared setup is copied under the lock, so each search uses its own settings.
                    _watchListSetup.Assign(watchListSetup);
                    // The searched fields come from the criteria before the card data is loaded
                    // into them.
                    MiscUtilities.AppendUniqueListItems(actionResults.SearchedFields, _watchListSetup.SearchData.GetUniqueCriteriaValueList());               
                    LoadSearchDataXml(cardData);
                    _dbWatchListDriver.ExecuteWatchListSearch(_watchListSetup, showMatchingRecords, actionResults);
                    return (actionResults.DatabaseResultCode != SearchResultCodes.Error);
                }
            }
            catch (Exception ex)
            {
                Logger.RecordMessage("ExecuteWatchListSearch" + " Error: ", MessageType.Error);
                Logger.RecordMessage(ex, MessageType.Error);
                actionResults.DatabaseResultCode = SearchResultCodes.Error;

                return false;
            }
            finally
            {
                Logger.RecordMessage("ExecuteWatchListSearch: " + "End ", MessageType.Information);
            }
        }

        public ILogger Logger
        {
            get { return _logger; }
        }

        private void InitializeLogger()
        {
            if (_logger == null)
            {
                _logger = new FileLogger();
            }

            _logger.FileName = Constants.FileNameDbWatchListLog;
            _logger.FolderPath = Path.GetTempPath();
            // Every level is on, so each search writes at least its Start and End lines.
            _logger.IsInfoEnabled = true;
            _logger.IsDebugEnabled = true;
            _logger.IsWarnEnabled = true;
            _logger.IsErrorEnabled = true;
        }

        /// <summary>
        /// Parse errors are logged and rethrown, so a bad card record fails the search.
        /// </summary>
        private void LoadSearchDataXml(string searchData)
        {
            try
            {
                if (string.IsNullOrEmpty(searchData))
                {
                    return;
                }

                var reader = XmlReader.Create(new StringReader(searchData));
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(reader);

                _watchListSetup.SearchData.LoadSearchData(xmlDoc);
            }
            catch (Exception ex)
            {
                Logger.RecordMessage("LoadSearchDataXml ", MessageType.Error);
                Logger.RecordMessage(ex, MessageType.Error);
                throw;
            }
        }

        /// <summary>
        /// Only the first call creates the driver and logger.
        /// </summary>
        private void Initialize()
        {
            if (!_isInitialized)
            {
                _dbWatchListDriver = new Driver();
                InitializeLogger();
            }

            _isInitialized = true;
        }
    }
}
