/*
 * Shows the blocking message boxes for the database and online watch list settings screens:
 * missing input, connection test outcomes and invalid field mappings. Each method is a single
 * MessageBox.Show call. Errors use the Hand icon and the success notice uses Asterisk, so callers
 * only choose which message to show.
 */
using System.Windows.Forms;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    internal static class Messages
    {
        public static void ShowMessageSelectADatabase()
        {
            MessageBox.Show("Enter an Access file location or a connection string.", "Database Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void ShowMessageSelectATable()
        {
            MessageBox.Show("Select a table from the list.", "Database Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void ShowMessageTestConnectionSuccessful()
        {
            MessageBox.Show("Test connetion succeeded.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The error text is appended after a line break, so an empty errorMessage leaves the
        /// prompt ending at "Error:".
        /// </summary>
        public static void ShowMessageTestConnectionFailed(string errorMessage)
        {
            MessageBox.Show("Unable to connect to the database. \r\n Error:" + errorMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void ShowMessageWatchListFieldsNotValid(WlTypes watchListType)
        {
            // The online settings panels show this too; the caption says which tab it is about.
            MessageBox.Show("Map at least one visitor field to a watch list field, and each chosen visitor field to a different watch list field.",
                watchListType == WlTypes.Database ? "Database Settings" : "Online Watch List Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
