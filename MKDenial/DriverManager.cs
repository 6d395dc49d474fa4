using System;
using Dalladex.WatchListManager.ObjectBroker;
using Dalladex.WatchListManager.Utilities;
using Dalladex.WatchListManager.MKDenial;
using System.Xml;
using System.IO;

namespace Dalladex.WatchListManager.MKDenial
{
    /// <summary>
    /// This class implements the Singleton Pattern. This ensures that a single instance of the
    /// DriverManager class exists for the lifetime of the application.
    /// </summary>
   public sealed class DriverManager  {

      #region Private Members

      /// <summary>
      /// This object is a dummy for the sole purpose to provide locking on start-up initialization part.
      /// The lock variable should not be used for any other case than to lock a thread on the
      /// Instance property.
      /// </summary>
      private static readonly object InitLock = new object();

      /// <summary>
      /// This object is a dummy for the sole purpose to provide locking on the search part.
      /// The lock variable should not be used for any other case than to lock a thread on the
      /// ExecuteWatchListSearch method. 
      /// </summary>
      private readonly object _transferLock = new object();

      /// <summary>
      /// The singleton instance of the Driver object.
      /// </summary>
      static volatile DriverManager _instance;

      /// <summary>
      /// A single settings object is shared by every search and is overwritten by Assign on each
      /// call.
      /// </summary>
      readonly MkDenialSetup _settings = new MkDenialSetup();

      #endregion

      #region Private Fields

      /// <summary>
      /// Keeps track of the mkDenial driver object.
      /// </summary>
      Driver _mkDenialDriver;

      /// <summary>
      /// Keeps track of the logger that the proxy will report to.
      /// </summary>
      ILogger _logger;

      /// <summary>
      /// Set once by Initialize; it keeps a second call from replacing the driver and logger.
      /// </summary>
      bool _isInitialized;

      #endregion

      #region Public Properties

      /// <summary>
      /// The singleton instance of DriverManager
      /// </summary>
      public static DriverManager Instance
      {
         get
         {
            if (_instance == null)
            {
                lock (InitLock)
                {
                    // The second null check is needed because another thread may have created the
                    // instance while this one waited for the lock.
                    if (_instance == null)
                    {
                        // The instance is published only after Initialize, so a caller that skips
                        // the lock by the first check never gets one without its driver and logger.
                        DriverManager instance = new DriverManager();
                        instance.Initialize();
                        _instance = instance;
                    }
                }
            }

            // the instance has successfully been created, so return it
            return _instance;
         }
      }

      #endregion

      /// <summary>
      /// The main connector routine --
      /// 1) Load the search data
      /// 2) Initiate the search with the driver
      /// 3) Return the results to the calling application.
      /// </summary>
      /// <param name="watchListSetup"></param>
      /// <param name="cardData"></param>
      /// <param name="showMatchingRecords"></param>
      /// <param name="actionResults"></param>
      public bool ExecuteWatchListSearch(MkDenialSetup watchListSetup, string cardData, bool showMatchingRecords, ActionResults actionResults)
      {
         try
         {
             // The logger must already exist here; Instance guarantees this by calling Initialize
             // before handing out the instance.
             GetLogger.RecordMessage("ExecuteWatchListSearch: Start ", MessageType.Debug);

            // synchronize access
            lock (_transferLock)
            {
               // The copy is made under the lock, so each search uses its own settings.
               _settings.Assign(watchListSetup); // copy the set-up information

               // save a list of the fields to that will be searched
               MiscUtilities.AppendUniqueListItems(actionResults.SearchedFields, _settings.SearchData.GetUniqueCriteriaValueList());

               // Load the search data
               LoadSearchDataXml(cardData);

               // Execute the search
               _mkDenialDriver.ExecuteWatchListSearch(_settings, showMatchingRecords, actionResults);

               // Only an Error result code counts as failure, so a search that finds matches still
               // returns true.
               return (actionResults.OnlineResultCode != SearchResultCodes.Error);
            }
         }
         catch (Exception ex)
         {
             // Any exception is turned into an Error result on actionResults, so callers always
             // get false rather than a thrown error.
             GetLogger.RecordMessage("ExecuteWatchListSearch Error: ", MessageType.Error);
             GetLogger.RecordMessage(ex, MessageType.Error);
             actionResults.OnlineErrorMessage = ex.Message;
             actionResults.OnlineResultCode = SearchResultCodes.Error;
             return false;
         }
         finally
         {
             GetLogger.RecordMessage("ExecuteWatchListSearch: End ", MessageType.Debug);
         }
      }


      /// <summary>
      /// gets and sets the non-syncronized logger assigned to this manager.
      /// </summary>
      public ILogger GetLogger
      {
          get
          {
              return _logger;
          }
          set
          {
              _logger = value;
          }
      }


      void InitializeLogger()
      {
          // try and use the external class,  
          if (_logger == null)
          {
              // A logger assigned through GetLogger before initialization is kept; a file logger
              // is created only when none is set. The casts below assume the logger is a
              // FileLogger and throw otherwise.
              _logger = ObjectBroker.ObjectBroker.CreateLogger(LoggerType.File);
          }

          // and improve upon the external logger file name, so we all get are own copies
          ((FileLogger)_logger).FileName = Constants.FilenameMkDenialLog;
          ((FileLogger)_logger).FolderPath = System.IO.Path.GetTempPath();
          ((FileLogger)_logger).IsInfoEnabled = true;
          ((FileLogger)_logger).IsDebugEnabled = true;
          ((FileLogger)_logger).IsWarnEnabled = true;
          ((FileLogger)_logger).IsErrorEnabled = true;
      }
      /// <summary>
      /// Convert the XML search data from a string into an XML Document object so that it can be processed.
      /// </summary>
      /// <param name="searchData"></param>
      void LoadSearchDataXml(string searchData)
      {
         // If there is no data, there is nothing to do, so return
          try
          {
              // Null or empty input leaves the existing search data unchanged.
              if (string.IsNullOrEmpty(searchData))
              {
                  return;
              }

              XmlReader reader = XmlReader.Create(new StringReader(searchData));
              XmlDocument xmlDoc = new XmlDocument();
              xmlDoc.Load(reader);
              // A parse failure is logged and rethrown below, so the search fails instead of
              // running without the visitor's data.
              _settings.SearchData.LoadSearchData(xmlDoc);
          }
          catch (Exception ex)
          {
              GetLogger.RecordMessage("LoadSearchDataXml ", MessageType.Error);
              GetLogger.RecordMessage(ex, MessageType.Error); 
              throw;
          }

      }

      /// <summary>
      /// Creates the driver before the logger, and does both only once per instance.
      /// </summary>
      void Initialize()
      {
         if (!_isInitialized)
         {
            // instantiate the driver that does all the work
            _mkDenialDriver = new Driver();
            InitializeLogger();
         }

         _isInitialized = true;
      }



   }
}
