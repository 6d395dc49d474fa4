/*
 * Runs a watch list search against the configured table and records the outcome in an
 * ActionResults object. ExecuteWatchListSearch clears the error text, calls PerformWatchListCheck
 * and turns any exception that escapes into the Error code. PerformWatchListCheck reads the
 * table's column names and types, gets the identifier quotes, builds a SELECT from the two
 * criteria lists and runs it. Each column's type decides how its criterion value is written into
 * the SQL. The _errorMessage field carries the last exception text from either method back into
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    class Driver
    {
        #region Private Members
        private string _errorMessage;

        private static ILogger GetLogger
        {
            get { return DriverManager.Instance.Logger; }
        }
        #endregion


        #region Public Methods
        public void ExecuteWatchListSearch(DbWatchListSetup settings, bool showMatchingRecords,
                                           ActionResults actionResults)
        {
            GetLogger.RecordMessage("WatchListDatabase::ExecuteWatchListSearch: Start", MessageType.Unhandled);
            // Cleared first so that a message left by an earlier failed search on this instance is
            // not reported again.
            _errorMessage = null;

            try
            {
                // A null settings object returns at once, leaving actionResults unchanged and
                // logging no end message.
                if (settings == null)
                    return;

                GetLogger.RecordMessage("ExecuteWatchListSearch: Search ", MessageType.Unhandled);
                // Errors raised inside PerformWatchListCheck's own try block come back as
                // SearchResultCodes.Error with _errorMessage already set. Failures before that
                // block, such as reading the columns or the schema, reach the catch below.
                actionResults.DatabaseResultCode = PerformWatchListCheck(settings, showMatchingRecords);
            }
            catch (Exception e)
            {
                GetLogger.RecordMessage("ExecuteWatchListSearch", MessageType.Error);
                GetLogger.RecordMessage(e, MessageType.Error);
                _errorMessage = e.Message;
                actionResults.DatabaseResultCode = SearchResultCodes.Error;
            }
            // Runs after both the success path and the error path, so a search that does not fail
            // writes null here.
            actionResults.DatabaseErrorMessage = _errorMessage;
            GetLogger.RecordMessage("WatchListDatabase::ExecuteWatchListSearch: End ", MessageType.Unhandled);
        }
        #endregion


        #region Search Helper Methods
        SearchResultCodes PerformWatchListCheck(DbWatchListSetup settings, bool showMatchingRecords)
        {
            GetLogger.RecordMessage("WatchListDatabase::PerformWatchListCheck", MessageType.Unhandled);

            DatabaseType databaseType = settings.ConnectionSettings.DbType;
            DbConnection dbConnection = DbUtiities.CreateDbConnection(databaseType,
                                                                      settings.ConnectionSettings.BuildConnectionString
                                                                          ());
            DataSet dataSet = new DataSet();
            // Throws if the columns cannot be read, so the search reports an error.
            List<NameValuePair> columnList = GetWatchListColumns(settings.ConnectionSettings);
            string prefixChar, suffixChar;
            // Opens and then closes dbConnection, so it must run before the Open in the try block.
            DbUtiities.GetDbTableLiterals(dbConnection, out prefixChar, out suffixChar);
            string commandString = BuildCommandStringForSearchData(databaseType, settings.SearchData, settings.ConnectionSettings.TableName,
                                                           columnList, prefixChar, suffixChar);

            if (string.IsNullOrEmpty(commandString))
                return SearchResultCodes.NoMatchFound;
            
            try
            {
                DbCommand selectCommand = DbUtiities.CreateDbCommand(databaseType, commandString, dbConnection);
                DbDataAdapter adapter = DbUtiities.CreateDbDataAdapter(databaseType, selectCommand);

                dbConnection.Open();
                // Fill puts the rows into Tables[0]. A connection that was already open stays open
                // after Fill, so the finally block closes it.
                adapter.Fill(dataSet);
                if (dataSet.Tables[0].Rows.Count < 1)
                    return SearchResultCodes.NoMatchFound;

                // When records are to be shown, the dialog's return value becomes the result code;
                // otherwise any row at all means Matched.
                return showMatchingRecords ? ShowDialogs.ShowMatchingRecords(dataSet) : SearchResultCodes.Matched;

            }
            catch (Exception e)
            {
                GetLogger.RecordMessage("ExecuteWatchlistSearch", MessageType.Error);
                GetLogger.RecordMessage(e, MessageType.Error);
                _errorMessage = e.Message;
                return SearchResultCodes.Error;
            }
            finally
            {
                // Runs on every exit from the try block, including the early NoMatchFound return
                // and the error path.
                if (dbConnection != null)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Builds one pair per column of the empty query from GetColumnsDataSet, mapping the column
        /// name to its .NET type name, for example Int32. BuildConditionalStatement looks this name
        /// up to choose how to write a literal.
        /// </summary>
        static List<NameValuePair> GetWatchListColumns(DbWatchListConnectionSettings connectionSettings)
        {
            try
            {
                DataSet dataSet = DbUtiities.GetColumnsDataSet(connectionSettings);
                List<NameValuePair> columnList = new List<NameValuePair>();
                foreach (DataColumn column in dataSet.Tables[0].Columns)
                {
                    NameValuePair nvPair = new NameValuePair(column.ColumnName, column.DataType.Name);
                    columnList.Add(nvPair);
                }
                return columnList;
            }
            catch (Exception)
            {
                // Passes the exception on with its stack trace intact.
                throw;
            }
            
            
        }

        #region Command String Builder
        /// <summary>
        /// Criteria 2 is joined with OR, so a row matches if it satisfies every usable condition of
        /// either list. With no usable condition an empty string is returned, so the caller reports
        /// no match instead of selecting every row of the table.
        /// </summary>
        static string BuildCommandStringForSearchData(DatabaseType dbType, DbWatchListSearchData searchData, string tableName,
                                                      List<NameValuePair> columnList, string prefixChar,
                                                      string suffixChar)
        {
            // A missing table name, search data object or column list also yields an empty string.
            if (searchData == null || string.IsNullOrEmpty(tableName) || columnList == null)
                return string.Empty;
            String result = "SELECT * FROM " + prefixChar + tableName + suffixChar + " ";

            // Search Criteria 1
            string stmt1 = BuildConditionalStatement(dbType, searchData.SearchCriteria1, columnList, prefixChar, suffixChar);
            string stmt2 = BuildConditionalStatement(dbType, searchData.SearchCriteria2, columnList, prefixChar, suffixChar);

            // With both parts present the result looks like SELECT * FROM [T] WHERE ((A = 1)) OR
            // ((B = 'x')); with only one part there is a single WHERE clause.
            if (!string.IsNullOrEmpty(stmt1))
            {
                result += "WHERE " + stmt1;
                if (!String.IsNullOrEmpty(stmt2))
                    result += " OR " + stmt2;
            }
            else if (!string.IsNullOrEmpty(stmt2))
                result += "WHERE " + stmt2;
            else
                return string.Empty;

            return result;
        }

        static string BuildConditionalStatement(DatabaseType dbType, List<NameValuePair> searchCriteria, List<NameValuePair> columnList, string prefixChar, string suffixChar)
        {
            if (searchCriteria == null || columnList == null || searchCriteria.Count < 1 || columnList.Count < 1)
                return string.Empty;

            String result = String.Empty;

            for (int index = 0; index < searchCriteria.Count; index++)
            {
                string column = searchCriteria[index].Name;
                string value = searchCriteria[index].Value;
                // A pair with an empty column name or value is skipped, so blank rows in the
                // criteria add nothing.
                if (!String.IsNullOrEmpty(column) && !String.IsNullOrEmpty(value))
                {
                    // Only type names matched by the cases below produce a condition; any other
                    // result of this lookup reaches default, and the criterion is dropped.
                    string dataType = MiscUtilities.GetValueFromDataPairList(columnList, column);
                    column = prefixChar + column + suffixChar;
                    string newString;
                    switch (dataType)
                    {
                        case Constants.DataTypeByte:
                        case Constants.DataTypeDecimal:
                        case Constants.DataTypeDouble:
                        case Constants.DataTypeInt16:
                        case Constants.DataTypeInt32:
                        case Constants.DataTypeInt64:
                        case Constants.DataTypeSByte:
                        case Constants.DataTypeSingle:
                        case Constants.DataTypeUInt16:
                        case Constants.DataTypeUInt32:
                        case Constants.DataTypeUInt64:
                            double number;
                            // Invariant culture with the Float style accepts values such as 12.5
                            // or -3e2. A value that fails to parse drops this criterion, and one
                            // that parses is written into the SQL exactly as typed.
                            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                                continue;
                            newString = "(" + column + " = " + value + ")";
                            break;

                        case Constants.DataTypeDateTime:
                            DateTime date;
                            if (!DateTime.TryParse(value, out date))
                                continue;
                            char prefix = DbUtiities.GetDateTimeIdentifierPrefixForDatabaseType(dbType);
                            char suffix = DbUtiities.GetDateTimeIdentifierSuffixForDatabaseType(dbType);
                            // Matches the whole calendar day, so any time in the value is ignored.
                            // For an Access column D the text is (D >= #yyyy-MM-dd#) AND (D <=
                            // #yyyy-MM-dd 23:59:59#), and the other types use single quotes
                            // instead of #; the value is parsed with the current culture.
                            newString = "("+ column + " >= " + prefix + date.ToString("yyyy-MM-dd") + suffix +
                                        ") AND (" + column + " <= " + prefix + 
                                        date.ToString("yyyy-MM-dd") + " 23:59:59" + suffix + ")";
                            break;

                        case Constants.DataTypeChar:
                        case Constants.DataTypeString:
                            // Single quotes are doubled, so it's becomes 'it''s' and the
                            // apostrophe cannot end the literal early.
                            newString = "(" + column + " = '" + value.Replace("'", "''") + "')";
                            break;

                        case Constants.DataTypeBoolean:
                            bool flag;
                            int flagNumber;
                            // Accepts True or False in any case, or an integer such as -1 or 0,
                            // and writes the value unchanged into the SQL.
                            if (!bool.TryParse(value, out flag) && !int.TryParse(value, out flagNumber))
                                continue;
                            newString = "(" + column + " = " + value + ")";
                            break;

                        default:
                            newString = string.Empty;
                            break;
                    }
                    // Conditions from one list are chained with AND, so (A = 1) followed by (B =
                    // 'x') gives (A = 1) AND (B = 'x').
                    if (!string.IsNullOrEmpty(newString))
                    {
                        if (string.IsNullOrEmpty(result))
                            result = newString;
                        else
                            result = result + " AND " + newString;                        
                    }
                }
            }
            if (string.IsNullOrEmpty(result))
                return string.Empty;

            // The outer parentheses keep this list's AND chain together when the caller joins two
            // lists with OR.
            result = "(" + result + ")";
            return result;
        }
        #endregion
        #endregion
    }
}
