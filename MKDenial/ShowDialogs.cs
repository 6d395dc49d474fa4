using System.Data;
using Dalladex.WatchListManager.MKDenial.MKDenialServiceReference;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.MKDenial
{
    /// <summary>
    /// The MK Denial part's dialogs; both reuse the Database part's forms.
    /// </summary>
    public static class ShowDialogs
    {
        /// <summary>
        /// Shows the hits, one row each, in the watch list results dialog and returns its Allow,
        /// Deny or Cancel.
        /// </summary>
        public static SearchResultCodes ShowMatchingRecords(DPLv2Report report)
        {
            DataTable table = new DataTable("Hits");
            table.Columns.Add("IDNUM", typeof(int));
            foreach (string column in new[] { "Name", "Street", "City", "State", "Country", "Code", "Notes" })
                table.Columns.Add(column, typeof(string));

            foreach (DPLv2Entry hit in report.Hits)
                table.Rows.Add(hit.IDNUM, hit.Name, hit.Street, hit.City, hit.State, hit.Country, hit.Code, hit.Notes);

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return Database.ShowDialogs.ShowMatchingRecords(dataSet);
        }

        public static bool ShowMkDenialConfigurationDialog(MkDenialConnectionSettings connectionSettings)
        {
            return ShowAccountDialog("MK Denial Account", connectionSettings);
        }

        /// <summary>
        /// Edits an online watch list account's user name and password in a login form with the
        /// given title; Cancel leaves the settings unchanged.
        /// </summary>
        internal static bool ShowAccountDialog(string title, MkDenialConnectionSettings connectionSettings)
        {
            string userName = connectionSettings.UserName;
            string password = connectionSettings.Password;
            if (!Database.ShowDialogs.ShowLoginDialog(title, ref userName, ref password, Messages.ShowMessageConfigurationIncomplete))
                return false;

            connectionSettings.UserName = userName;
            connectionSettings.Password = password;
            return true;
        }
    }
}
