using System.Windows.Forms;

namespace Dalladex.WatchListManager.Database
{
    /// <summary>
    /// Message boxes for the database settings and connection test; each blocks until the operator
    /// clicks OK.
    /// </summary>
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

        public static void ShowMessageTestConnectionFailed(string errorMessage)
        {
            // The driver's error text follows a line break so it sits under the summary.
            MessageBox.Show("Unable to connect to the database. \r\n Error:" + errorMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
