/*
 * Exposes the MK Denial watch-list check to applications by forwarding each request to the shared
 * DriverManager, and holds the dialog messages and constant names this integration uses.
 */
using Dalladex.WatchListManager.ObjectBroker;
using Dalladex.WatchListManager.Utilities;
using System.Windows.Forms;

namespace Dalladex.WatchListManager.MKDenial
{
   public class Checker : IWatchListChecker // what we provide to applications
   {

       public bool ExecuteWatchlistCheck(IWatchListSetup watchListSetup, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, ActionResults actionResults)
       {
           // The setup must be an MkDenialSetup, or the cast throws before the search's own error
           // handling runs; the first call here also builds the singleton's driver and logger.
           return DriverManager.Instance.ExecuteWatchListSearch((MkDenialSetup)watchListSetup, recordDataXml, showMatchingRecords, actionResults); 
       }
   }

    static class Messages
    {
        public static void ShowMessageConfigurationIncomplete()
        {
            MessageBox.Show(@"Values for User Name and Password must be entered.", @"Invalid Configuration", MessageBoxButtons.OK,
                           MessageBoxIcon.Stop);
        }

        public static void ShowMessageWatchListFieldsNotValid(WlTypes watchListType)
        {
            Database.Messages.ShowMessageWatchListFieldsNotValid(watchListType);
        }
    }

    static class Constants
    {
        /// <summary>
        /// DriverManager writes its log under this name in the system temp folder.
        /// </summary>
        public const string FilenameMkDenialLog = @"melviRix.log";

        public const string MkDenialFieldName = @"Name";
        public const string MkDenialFieldStreet = @"Street";
        public const string MkDenialFieldCity = @"City";
        public const string MkDenialFieldState = @"State";
        public const string MkDenialFieldCountry = @"Country";

    }
}
