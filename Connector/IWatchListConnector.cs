/*
 * Defines the COM-visible contract for running watch list checks, testing configuration and
 * showing a configuration UI, passing data as XML strings.
 */
namespace Dalladex.WatchListManager.Connector
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("6A841683-EF0E-4724-8B2A-C3A833F6B456")]
    public interface IWatchListConnector
    {
        /// <summary>
        /// The ref parameter carries result XML back to the caller.
        /// </summary>
        bool ExecuteWatchListCheck(string configurationXml, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, string sampleDatabasePath, ref string resultXml);
        bool AreSettingsConfigured(string configurationXml, string sampleDatabasePath);
        bool ShowConfigurationUI(ref string configurationXml, string cardSourceProperitesXml, string sampleDatabasePath);
    }
}
