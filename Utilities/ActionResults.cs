using System.Collections.Generic;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// What the database and online checks of one visitor found, and the visitor fields they
    /// searched.
    /// </summary>
    public class ActionResults
    {
        public SearchResultCodes DatabaseResultCode { get; set; }
        public string DatabaseErrorMessage { get; set; }
        public SearchResultCodes OnlineResultCode { get; set; }
        public string OnlineErrorMessage { get; set; }
        public List<string> SearchedFields { get; private set; }

        public ActionResults()
        {
            SearchedFields = new List<string>();
        }
    }
}
