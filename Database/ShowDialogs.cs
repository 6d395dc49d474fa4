/*
 * Opens the modal dialogs for database connection, authentication, online login, watch list search
 * results and image viewing. Each dialog is seeded from the caller's data and shown with
 * ShowDialog. The caller's settings or values change only when the dialog closes with OK. Each
 * helper disposes its dialog itself, because a form shown with ShowDialog is not disposed when it
 * closes. The results and image helpers swallow exceptions and report failure through their return
 * value or by doing nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalladex.WatchListManager.Database.Views;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    public static class ShowDialogs
    {
        /// <summary>
        /// Edits connectionSettings in place: the dialog is seeded from it, and only an OK result
        /// is copied back through Assign, so Cancel leaves the caller's object as it was. Returns
        /// whether OK was chosen.
        /// </summary>
        public static bool ShowDatabaseWatchListConnectionDialog(DbWatchListConnectionSettings connectionSettings)
        {
            DbWatchListConnection dialog = new DbWatchListConnection();
            dialog.InitializeDialog(connectionSettings);

            dialog.ShowDialog();

            bool returnValue;

            if (dialog.DialogResult == DialogResult.OK)
            {
                connectionSettings.Assign(dialog.GetConnectionSettings());
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
            // The settings are read from the dialog before it is disposed.
            dialog.Dispose();
            return returnValue;
        }

        /// <summary>
        /// Works like the connection dialog but uses the authentication form, copying its result
        /// into connectionSettings only on OK.
        /// </summary>
        public static bool ShowDatabaseAuthenticationDialog(DbWatchListConnectionSettings connectionSettings)
        {
            DbAuthentication dialog = new DbAuthentication();
            dialog.InitializeDialog(connectionSettings);
            dialog.ShowDialog();
            bool returnValue;

            if (dialog.DialogResult == DialogResult.OK)
            {
                connectionSettings.Assign(dialog.GetConnectionSettings());
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
            dialog.Dispose();
            return returnValue;
        }

        /// <summary>
        /// The login form for an online watch list's account. OK with either value empty shows
        /// the incomplete message and opens the form again; Cancel leaves both values unchanged.
        /// </summary>
        public static bool ShowLoginDialog(string title, ref string userName, ref string password, Action showMessageIncomplete)
        {
            DbAuthentication dialog = new DbAuthentication();
            dialog.Text = title;
            // A fresh settings object holding only the current user name and password seeds the
            // form, so no other connection settings are involved.
            dialog.InitializeDialog(new DbWatchListConnectionSettings { UserName = userName, Password = password });
            // The finally disposes the form once, whichever return ends the loop.
            try
            {
                while (dialog.ShowDialog() == DialogResult.OK)
                {
                    DbWatchListConnectionSettings login = dialog.GetConnectionSettings();
                    if (!String.IsNullOrEmpty(login.UserName) && !String.IsNullOrEmpty(login.Password))
                    {
                        userName = login.UserName;
                        password = login.Password;
                        return true;
                    }
                    showMessageIncomplete();
                }
                return false;
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Returns Error for a null data set, or when filling the grid or showing the dialog
        /// throws. Otherwise it returns the code set by the Allow or Deny button, which stays
        /// Cancel if the window is closed another way.
        /// </summary>
        public static SearchResultCodes ShowMatchingRecords(DataSet matchingRecords)
        {
            if (matchingRecords == null) return SearchResultCodes.Error;

            WatchListResultsDialog dialog = new WatchListResultsDialog();

            SearchResultCodes returnValue;
            try
            {
                dialog.InitializeDataGrid(matchingRecords);

                dialog.ShowDialog();

                // The buttons only hide the form, so it can still be read here after ShowDialog
                // returns and before Dispose.
                returnValue = dialog.GetResultCode();
            }
            catch (Exception) { returnValue = SearchResultCodes.Error; }
            finally
            {
                dialog.Dispose();
            }
            return returnValue;
        }

        public static void ShowDatabaseImage(Image dbImage)
        {
            // A null image opens no viewer.
            if (dbImage == null) return;

            DbImageViewer imageViewer = new DbImageViewer();
            try
            {
                imageViewer.SetImage(dbImage);
                imageViewer.ShowDialog();
            }
            catch (Exception) { return; }
            finally
            {
                imageViewer.Dispose();
            }
        }
    }
}
