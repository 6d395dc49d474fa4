/*
 * Each public method starts by reading the host's configuration XML into a WatchListConfiguration
 * and then does one of three jobs: running a visitor check, testing whether the settings are
 * complete, or editing them in a dialog. A check passes one shared ActionResults to the database
 * and online checkers, mails a notice of any match when notifications are on, then turns that
 * ActionResults and any mail error into the result XML. Editing returns the dialog's configuration
 * through WriteXmlNode, the same form that ReadConfiguration loads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml;
using Dalladex.WatchListManager.Configuration;
using Dalladex.WatchListManager.FirstAdvantage;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Manager
{
    /// <summary>
    /// Process-wide single instance behind WatchListConnector. Each call reads the configuration
    /// the host hands in; nothing is kept between calls.
    /// </summary>
    public sealed class WatchListManager
    {
        /// <summary>
        /// volatile makes a thread that skips the lock see the instance only after its construction
        /// has finished.
        /// </summary>
        private static volatile WatchListManager _instance;
        private static readonly object InitLock = new object();

        public static WatchListManager Instance
        {
            get
            {
                // The unlocked test keeps the lock off the path once the instance exists. The test
                // inside the lock stops two threads that both saw null from each creating one.
                if (_instance == null)
                {
                    lock (InitLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new WatchListManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Runs each enabled check on the visitor record, e-mails a match when notifications are
        /// on, and writes the results to resultXml. Returns false when a check failed.
        /// </summary>
        public bool ExecuteWatchListCheck(string configurationXml, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, string sampleDatabasePath, ref string resultXml)
        {
            WatchListConfiguration configuration = ReadConfiguration(configurationXml, sampleDatabasePath);
            ActionResults results = new ActionResults();
            // Starts true and is only ever cleared, so one failed check makes the whole call
            // return false while the remaining checks still run.
            bool succeeded = true;

            if (configuration.CheckDatabaseWatchList)
            {
                // &= evaluates the checker call whatever succeeded already holds, so a database
                // failure does not skip the online check.
                succeeded &= new Database.Checker().ExecuteWatchlistCheck(configuration.DatabaseWatchListSetup, recordDataXml, useRelaxedCheck, showMatchingRecords, results);
            }

            if (configuration.CheckOnlineWatchList)
            {
                // Any other online type, FirstAdvantage included, takes the else branch and is
                // reported as an Error result without a search.
                if (configuration.OnlineWatchListType == WlTypes.MkDenial)
                {
                    succeeded &= new MKDenial.Checker().ExecuteWatchlistCheck(configuration.OnlineWatchListSettings, recordDataXml, useRelaxedCheck, showMatchingRecords, results);
                }
                else
                {
                    // The plug-in has no First Advantage search.
                    results.OnlineResultCode = SearchResultCodes.Error;
                    results.OnlineErrorMessage = "First Advantage watch lists can't be searched: only MK Denial is searched online.";
                    succeeded = false;
                }
            }

            string emailError = null;
            // Mail is attempted even when a check failed. SendNotification itself sends nothing
            // unless a result counts as a match.
            if (configuration.SendEmailNotifications)
            {
                try
                {
                    SendNotification(configuration, results);
                }
                catch (SmtpException ex)
                {
                    emailError = ex.Message;
                }
                catch (InvalidOperationException ex)
                {
                    // No SMTP host or sender configured.
                    emailError = ex.Message;
                }
            }

            // Mail failures end up in the result XML, not in the return value, which reflects only
            // the checks.
            resultXml = WriteResults(configuration, results, emailError);
            return succeeded;
        }

        /// <summary>
        /// Applies the rules of the configuration dialog's OK button without showing messages.
        /// </summary>
        public bool AreSettingsConfigured(string configurationXml, string sampleDatabasePath)
        {
            WatchListConfiguration configuration = ReadConfiguration(configurationXml, sampleDatabasePath);

            // For the database list this requires a connection string that builds and a valid
            // field mapping. The table name is not looked at here.
            if (configuration.CheckDatabaseWatchList &&
                (string.IsNullOrEmpty(configuration.DatabaseWatchListSetup.ConnectionSettings.BuildConnectionString()) ||
                 !IsMappingValid(configuration.DatabaseWatchListSetup.SearchData)))
                return false;

            if (configuration.CheckOnlineWatchList)
            {
                // searchData stays null for an online type that is neither MK Denial nor First
                // Advantage, and the test below turns that into false.
                WatchListSearchData searchData = null;
                if (configuration.OnlineWatchListType == WlTypes.MkDenial)
                    searchData = ((MkDenialSetup)configuration.OnlineWatchListSettings).SearchData;
                else if (configuration.OnlineWatchListType == WlTypes.FirstAdvantage)
                    searchData = ((FirstAdvantageSetup)configuration.OnlineWatchListSettings).SearchData;

                if (searchData == null || !configuration.OnlineWatchListSettings.AreConnectionSettingsConfigured() || !IsMappingValid(searchData))
                    return false;
            }

            // With notifications off, the address list is ignored. With them on, any non-empty
            // string passes; its addresses are not parsed here.
            return !configuration.SendEmailNotifications || !string.IsNullOrEmpty(configuration.EmailAddresses);
        }

        /// <summary>
        /// Opens the configuration dialog; on OK the edited configuration is written back into
        /// configurationXml. An empty configuration gives the defaults.
        /// </summary>
        public bool ShowConfigurationUI(ref string configurationXml, string cardSourcePropertiesXml, string sampleDatabasePath)
        {
            WatchListConfiguration configuration = ReadConfiguration(configurationXml, sampleDatabasePath);
            CardSourceProperties cardSourceProperties = new CardSourceProperties();
            // The card source XML is optional. Without it, the dialog gets an empty field list.
            if (!string.IsNullOrEmpty(cardSourcePropertiesXml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(cardSourcePropertiesXml);
                cardSourceProperties.ReadXmlNode(doc.DocumentElement);
            }

            using (WatchListConfigurationDialog dialog = new WatchListConfigurationDialog())
            {
                dialog.InitializeDialog(configuration, cardSourceProperties);
                // Cancel returns before configurationXml is assigned, so the caller's string is
                // left as it was.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                configurationXml = dialog.GetWatchListConfiguration().WriteXmlNode();
                return true;
            }
        }

        #region Helper Methods
        private static WatchListConfiguration ReadConfiguration(string configurationXml, string sampleDatabasePath)
        {
            WatchListConfiguration configuration = new WatchListConfiguration();
            // Null or empty XML leaves the configuration at its constructor defaults. Malformed
            // XML makes LoadXml throw an XmlException to the caller.
            if (!string.IsNullOrEmpty(configurationXml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(configurationXml);
                configuration.ReadXmlNode(doc.DocumentElement);
            }
            // This is set after reading, so the caller's path wins over any value ReadXmlNode set.
            configuration.DatabaseWatchListSetup.ConnectionSettings.SampleDatabasePath = sampleDatabasePath;
            return configuration;
        }

        private static bool IsMappingValid(WatchListSearchData searchData)
        {
            return searchData.AreWatchListFieldsMapped() && searchData.AreFieldMappingsValid();
        }

        private static bool IsMatch(SearchResultCodes code)
        {
            // Allow and Deny count too, since the results dialog returns them for shown hits.
            // NoMatchFound, Error and Cancel do not.
            return code == SearchResultCodes.Matched || code == SearchResultCodes.Allow || code == SearchResultCodes.Deny;
        }

        /// <summary>
        /// One message to all addresses when a check matched; the SMTP settings come from the
        /// host's .config (system.net/mailSettings).
        /// </summary>
        private static void SendNotification(WatchListConfiguration configuration, ActionResults results)
        {
            List<string> matches = new List<string>();
            // Each enabled check with a matching code adds a label, for example "Local watch list
            // (Deny)". With no labels, nothing is sent.
            if (configuration.CheckDatabaseWatchList && IsMatch(results.DatabaseResultCode))
                matches.Add("Local watch list (" + results.DatabaseResultCode.ToString() + ")");
            if (configuration.CheckOnlineWatchList && IsMatch(results.OnlineResultCode))
                matches.Add("MK Denial (" + results.OnlineResultCode.ToString() + ")");
            if (matches.Count == 0)
                return;

            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                // The address string is comma separated. Each part is trimmed and blank parts are
                // skipped, so "first, ,second" gives two recipients.
                foreach (string address in configuration.EmailAddresses.Split(','))
                {
                    if (address.Trim().Length > 0)
                        message.To.Add(address.Trim());
                }
                // Mono's SmtpClient takes the host from the .config but not the delivery method or
                // the sender, so those are applied here.
                SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                if (settings != null)
                {
                    client.DeliveryMethod = settings.DeliveryMethod;
                    client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    if (message.From == null && !string.IsNullOrEmpty(settings.From))
                        message.From = new MailAddress(settings.From);
                }
                message.Subject = "Watch list match";
                // With a Deny from the database and searched fields LastName and City, the body
                // reads "A visitor matched: Local watch list (Deny)." followed by "Searched
                // fields: LastName, City." on the next line.
                message.Body = "A visitor matched: " + string.Join(", ", matches) + "." + Environment.NewLine +
                               "Searched fields: " + string.Join(", ", results.SearchedFields) + ".";
                client.Send(message);
            }
        }

        /// <summary>
        /// The results of the checks that ran, with result codes by name.
        /// </summary>
        private static string WriteResults(WatchListConfiguration configuration, ActionResults results, string emailError)
        {
            using (StringWriter sw = new StringWriter())
            {
                // The output is indented and has no XML declaration, so the string starts at the
                // WatchListResults element.
                using (XmlWriter xtw = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                {
                    xtw.WriteStartElement("WatchListResults");
                    // Each check's code and message appear only when that check was enabled. Codes
                    // are written by enum name, such as NoMatchFound.
                    if (configuration.CheckDatabaseWatchList)
                    {
                        xtw.WriteElementString("DatabaseResultCode", results.DatabaseResultCode.ToString());
                        xtw.WriteElementString("DatabaseErrorMessage", results.DatabaseErrorMessage);
                    }
                    if (configuration.CheckOnlineWatchList)
                    {
                        xtw.WriteElementString("OnlineResultCode", results.OnlineResultCode.ToString());
                        xtw.WriteElementString("OnlineErrorMessage", results.OnlineErrorMessage);
                    }
                    xtw.WriteStartElement("SearchedFields");
                    foreach (string field in results.SearchedFields)
                        xtw.WriteElementString("Field", field);
                    xtw.WriteEndElement();
                    // EmailErrorMessage appears only when sending threw one of the two caught
                    // exceptions.
                    if (emailError != null)
                        xtw.WriteElementString("EmailErrorMessage", emailError);
                    xtw.WriteEndElement();
                }
                // The inner using has closed the XmlWriter by this point, which flushes its
                // buffered output into sw before ToString reads it.
                return sw.ToString();
            }
        }
        #endregion
    }
}
