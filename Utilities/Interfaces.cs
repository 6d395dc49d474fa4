using System;
using System.Xml;

namespace Dalladex.WatchListManager.Utilities
{
    #region Enums
    /// <summary>
    /// Outcome of a watch-list search.
    /// </summary>
    public enum SearchResultCodes
    {
        NoMatchFound = 0,
        Matched = 1,
        Error = 2,
        Allow = 3,
        Deny = 4,
        Cancel = 5
    }

    /// <summary>
    /// Kinds of watch list. Saved settings store the integer, so the numbers stay fixed.
    /// </summary>
    public enum WlTypes
    {
        Database = 0,
        FirstAdvantage = 1,
        MkDenial = 2
    }

    public enum MessageType
    {
        Unhandled,
        Debug,
        Information,
        Error
    }

    public enum LoggerType
    {
        File
    }
    #endregion

    #region Interfaces
    /// <summary>
    /// Settings that save themselves as an XML element named by GetXmlNodeName.
    /// </summary>
    public interface IXmlSerializer<T>
    {
        string GetXmlNodeName();
        void Assign(T source);
        string WriteXmlNode();
        void ReadXmlNode(XmlNode node);
    }

    public interface IWatchListSetup
    {
        bool AreConnectionSettingsConfigured();
    }

    public interface IWatchListChecker
    {
        bool ExecuteWatchlistCheck(IWatchListSetup watchListSetup, string recordDataXml, bool useRelaxedCheck, bool showMatchingRecords, ActionResults actionResults);
    }

    public interface ILogger
    {
        void RecordMessage(string message, MessageType messageType);
        void RecordMessage(Exception exception, MessageType messageType);
    }
    #endregion
}
