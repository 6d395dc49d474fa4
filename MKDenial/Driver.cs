using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

using Dalladex.WatchListManager.MKDenial.MKDenialServiceReference;

using Dalladex.WatchListManager.Utilities;
using Dalladex.WatchListManager.MKDenial;

namespace Dalladex.WatchListManager.MKDenial
{
    class Driver
    {
        private string _errorMessage;
        private static ILogger GetLogger
        {
            get { return DriverManager.Instance.GetLogger; }
        }

        public void ExecuteWatchListSearch(MkDenialSetup settings, bool showMatchingRecords, ActionResults actionResults)
        {
            GetLogger.RecordMessage("WatchListMKDenial::ExecuteWatchListSearch: Start ", MessageType.Information);
            _errorMessage = null;

            try
            {
                // A null settings object returns before any result code is set, leaving
                // actionResults as the caller passed it.
                if (settings == null)
                    return;

                GetLogger.RecordMessage("ExecuteWatchListSearch: Search",MessageType.Information);
                // PerformWatchListCheck catches its own exceptions and returns Error, so the catch
                // below only sees failures outside that call.
                actionResults.OnlineResultCode = PerformWatchListCheck(settings, showMatchingRecords);
            }
            catch (Exception ex)
            {
                GetLogger.RecordMessage("ExecuteWatchListSearch", MessageType.Error);
                GetLogger.RecordMessage(ex, MessageType.Error);
                _errorMessage = ex.Message;
                actionResults.OnlineResultCode = SearchResultCodes.Error;
            }

            actionResults.OnlineErrorMessage = _errorMessage;
            GetLogger.RecordMessage("WatchListMKDenial::ExecuteWatchListSearch: End", MessageType.Information);

        }

        private SearchResultCodes PerformWatchListCheck(MkDenialSetup settings, bool showMatchingRecords)
        {
            GetLogger.RecordMessage("WatchListMKDenial::PerformWatchListCheck", MessageType.Information);
            try
            {
                DPLv2Credentials credentials = new DPLv2Credentials();
                Search search = new Search();
                DPLv2Client client = new DPLv2Client();
                List<Group> groups = new List<Group>();

                // Build the credentials
                credentials.Username = settings.ConnectionSettings.UserName;
                credentials.Password = settings.ConnectionSettings.Password;

                // Build first group of matches, if they have contents.
                Group group = BuildMatchGroup(settings.SearchData.SearchCriteria1);
                if (group != null)
                    groups.Add(group);

                // Build second group of matches, if they have contents.
                group = BuildMatchGroup(settings.SearchData.SearchCriteria2);
                if (group != null)
                    groups.Add(group);

                // If we have no groups the abort the search, with appropriate error.
                if (groups.Count < 1)
                    return SearchResultCodes.Error;

                // Build the Search
                search.Connect = ConnectType.or;
                search.AlwaysIncludeUnknownCountry = true;
                search.ExcludeCommonWords = true;
                // Both criteria sets are sent as separate groups joined by OR, so a hit on either
                // set of entered details counts as a match; within a group the fields are ANDed.
                search.Groups = groups.ToArray();

                // Perform the search against MK Denial.
                DPLv2Report report = client.SearchDpl(credentials, search);

                // Null check first, just in case.
                if (report == null)
                    return SearchResultCodes.Error;

                // Simple test if there were no hits.
                if (report.Hits.Length == 0)
                    return SearchResultCodes.NoMatchFound;
                // If the list of matches are required, build the dataset and return to user.
                if (showMatchingRecords)
                    return ShowDialogs.ShowMatchingRecords(report);
                // No matching records were requested, indicate there was a hit, and the user should
                // click the matched records to view them.
                return SearchResultCodes.Matched;

            }
            catch (Exception ee)
            {
                GetLogger.RecordMessage("ExecuteWatchListSearch", MessageType.Error);
                GetLogger.RecordMessage(ee, MessageType.Error);
                _errorMessage = ee.Message;
                return SearchResultCodes.Error;
            }

        }

        /// <summary>
        /// Returns a group only if at least one of name, street, city, state or country has a
        /// value; null or all-empty criteria give null so the caller can skip the group.
        /// </summary>
        private static Group BuildMatchGroup(List<NameValuePair> searchCriteria)
        {
            // Null argument check.
            if (searchCriteria == null)
                return null;

            // Holds all of group matches.
            List<Match> matches = new List<Match>();

            // Build name match criteria.
            Match match = BuildMatchForDataPair(searchCriteria, FieldType.Name);
            if (match != null) matches.Add(match);

            // Build street match criteria.
            match = BuildMatchForDataPair(searchCriteria, FieldType.Street);
            if (match != null) matches.Add(match);

            // Build city match criteria.
            match = BuildMatchForDataPair(searchCriteria, FieldType.City);
            if (match != null) matches.Add(match);

            // Build state match criteria.
            match = BuildMatchForDataPair(searchCriteria, FieldType.State);
            if (match != null) matches.Add(match);

            // Build country match criteria.
            match = BuildMatchForDataPair(searchCriteria, FieldType.Country);
            if (match != null) matches.Add(match);

            // If we did not explicitly add any, indicate we are not returning any matches.
            if (matches.Count < 1)
                return null;

            // Build the match criteria from all the above found values.
            Group group = new Group
                              {
                                  Matches = matches.ToArray(),
                                  Connect = ConnectType.and
                              };

            // Return our built group.
            return group;
        }

        /// <summary>
        /// Returns null for null criteria, an unknown field type, an empty value or any exception,
        /// so a bad field is dropped instead of failing the whole group.
        /// </summary>
        private static Match BuildMatchForDataPair(List<NameValuePair> searchCriteria, FieldType fieldType)
        {
            // Null argument check
            if (searchCriteria == null)
                return null;

            // Stores the value from each datapair.
            string keyword;
            // Match information being populated.
            Match match;

            try
            {
                match = new Match();

                switch (fieldType)
                {
                    case FieldType.Name:
                        // Name keyword is "Last, First" when both exist, e.g. "Smith, John"; with
                        // only a first name it is just "John", and with only a last name it ends
                        // in ", " as in "Smith, ".
                        keyword = MiscUtilities.GetValueFromDataPairList(searchCriteria, "LastName");
                        if (!String.IsNullOrEmpty(keyword)) keyword = keyword + ", ";
                        keyword = keyword + MiscUtilities.GetValueFromDataPairList(searchCriteria, "FirstName");

                        // Name matching is word-scoped with level 2, while the address fields
                        // below use phrase scope with level 1.
                        match.Scope = MatchScope.Word;
                        match.Level = 2;
                        match.Type = MatchType.IsSimilarTo;
                        break;
                    case FieldType.Street:
                        keyword = MiscUtilities.GetValueFromDataPairList(searchCriteria, Constants.MkDenialFieldStreet);
                        match.Scope = MatchScope.Phrase;
                        match.Type = MatchType.IsSimilarTo;
                        match.Level = 1;
                        break;
                    case FieldType.City:
                        keyword = MiscUtilities.GetValueFromDataPairList(searchCriteria, Constants.MkDenialFieldCity);
                        match.Scope = MatchScope.Phrase;
                        match.Type = MatchType.IsSimilarTo;
                        match.Level = 1;
                        break;
                    case FieldType.State:
                        keyword = MiscUtilities.GetValueFromDataPairList(searchCriteria, Constants.MkDenialFieldState);
                        match.Scope = MatchScope.Phrase;
                        match.Type = MatchType.IsSimilarTo;
                        match.Level = 1;
                        break;
                    case FieldType.Country:
                        keyword = MiscUtilities.GetValueFromDataPairList(searchCriteria, Constants.MkDenialFieldCountry);
                        match.Scope = MatchScope.Phrase;
                        // Country uses an exact Is match rather than IsSimilarTo like the other
                        // fields.
                        match.Type = MatchType.Is;
                        match.Level = 1;
                        break;
                    default:
                        return null;
                }

                // No need to include a match if this criteria is empty.
                if (String.IsNullOrEmpty(keyword))
                    return null;

                // Assign found value to the matching field.
                match.Keyword = keyword;
                // Field is set only after the keyword check, so a discarded match never reaches
                // the service half-filled.
                match.Field = fieldType;

                return match;
            }
            catch (Exception ex)
            {
                GetLogger.RecordMessage("BuildMatchForDataPair", MessageType.Error);
                // Only the message is logged here, unlike the other handlers, which also log the
                // exception object.
                GetLogger.RecordMessage(ex.Message, MessageType.Error);
                return null;
            }         
        }
    }
}
