/*
 * Implements the COM interface as a thin adapter: each method passes its arguments unchanged to
 * the object from mgr.WatchListManager.Instance and returns that result, so all behaviour lives
 * there.
 */
namespace Dalladex.WatchListManager.Connector
{
    using System;
    using System.Runtime.InteropServices;
    using mgr = Dalladex.WatchListManager.Manager;

    [ComVisible(true)]
    [Guid("92FCFA0E-F4DD-4d9b-A97F-7EB60055C30E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class WatchListConnector : IWatchListConnector
    {
        public bool ExecuteWatchListCheck(string configurationXml, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, string sampleDatabasePath, ref string resultXml)
        {
            return mgr.WatchListManager.Instance.ExecuteWatchListCheck(configurationXml, recordDataXml, useRelaxedCheck, showMatchingRecords, sampleDatabasePath, ref resultXml);
        }

        public bool AreSettingsConfigured(string configurationXml, string sampleDatabasePath)
        {
            return mgr.WatchListManager.Instance.AreSettingsConfigured(configurationXml, sampleDatabasePath);
        }

        public bool ShowConfigurationUI(ref string configurationXml, string cardSourcePropertiesXml, string sampleDatabasePath)
        {
            // Any value the manager assigns to configurationXml goes back to the COM caller
            // through this ref parameter.
            return mgr.WatchListManager.Instance.ShowConfigurationUI(ref configurationXml, cardSourcePropertiesXml, sampleDatabasePath);
        }
    }
}
