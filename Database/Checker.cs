/*
 * Runs a database watch-list check by handing the setup, the record XML, the show-matches flag and
 * the result collector to the shared DriverManager instance, and returns its answer.
 */
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    /// <summary>
    /// Checker class for the Database
    /// </summary>
#pragma warning disable CA1034 // Nested classes
    public class Checker : IWatchListChecker
    {
        /// <summary>
        /// Runs the actual check against the data provided in the XML file.
        /// </summary>
#pragma warning disable CA1062 // Validate arguments of public methods
#pragma warning disable CA1725 // Parameter names should match base declaration
#pragma warning disable CA1720 // Identifier contains type name
        public bool ExecuteWatchlistCheck(IWatchListSetup watchListSetup, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, ActionResults actionResults)
#pragma warning restore CA1725 // Parameter names should match base declaration
#pragma warning restore CA1062 // Validate arguments of public methods
#pragma warning restore CA1720 // Identifier contains type name
        {
            // The cast throws InvalidCastException for any setup that is not a DbWatchListSetup,
            // so only database setups can reach this checker; the boolean comes straight from the
            // driver search.
            return DriverManager.Instance.ExecuteWatchListSearch((DbWatchListSetup)watchListSetup, recordDataXml, showMatchingRecords, actionResults);
        }
    }
#pragma warning restore CA1034 // Nested classes
}
