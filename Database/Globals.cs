using System;

using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database
{
    #region Enums
    /// <summary>
    /// Various supported database providers.
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// Microsoft Access (*.mdb, *.accdb)
        /// </summary>
        DbTypeAccess,
        /// <summary>
        /// OLE DB: Connection String
        /// </summary>
        DbTypeConnectionString,
        /// <summary>
        /// ODBC: Data Source Name
        /// </summary>
        DbTypeOdbcDsn,
        /// <summary>
        /// Sample Database
        /// </summary>
        DbTypeSample
    }
    #endregion

    /// <summary>
    /// Names and indexes shared across this assembly. Changing the display texts changes what the
    /// settings dialog shows.
    /// </summary>
    internal static class Constants
    {
        public const string FileNameDbWatchListLog = "databaseWatchlist-connector.log";

        /// <summary>
        /// These texts label the entries of the database type combo. DatabaseTypeAccess is also the
        /// description part of the Access file-open filter, whose form is "description|patterns".
        /// </summary>
        public const string DatabaseTypeSample = "Sample Database";
        public const string DatabaseTypeAccess = "Microsoft Access (*.mdb, *.accdb)";
        public const string DatabaseTypeConnectionString = "OLE DB: Connection String";
        public const string DatabaseTypeOdbcDsn = "ODBC: Data Source Name";

        /// <summary>
        /// These are positional indexes into a provider's columns schema table. A provider that
        /// orders those columns differently would make them read the wrong field.
        /// </summary>
        public const int ColumnCollectionNameAttributeIndex = 3;
        public const int ColumnCollectionDataTypeAttributeIndex = 11;
        /// <summary>
        /// Spelled like .NET type names, for example typeof(byte[]).Name gives "Byte[]". A
        /// comparison against these only matches that exact spelling, including case and the
        /// brackets.
        /// </summary>
        public const string DataTypeBoolean = "Boolean";
        public const string DataTypeByte = "Byte";
        public const string DataTypeByteArray = "Byte[]";
        public const string DataTypeChar = "Char";
        public const string DataTypeCharArray = "Char[]";
        public const string DataTypeDateTime = "DateTime";
        public const string DataTypeDbNull = "DBNull";
        public const string DataTypeDecimal = "Decimal";
        public const string DataTypeDouble = "Double";
        public const string DataTypeEmpty = "Empty";
        public const string DataTypeInt16 = "Int16";
        public const string DataTypeInt32 = "Int32";
        public const string DataTypeInt64 = "Int64";
        public const string DataTypeObject = "Object";
        public const string DataTypeSByte = "SByte";
        public const string DataTypeSByteArray = "SByte[]";
        public const string DataTypeSingle = "Single";
        public const string DataTypeString = "String";
        public const string DataTypeUInt16 = "UInt16";
        public const string DataTypeUInt32 = "UInt32";
        public const string DataTypeUInt64 = "UInt64";

        // The DataSourceInformation column that holds the identifier quoting pattern
        public const Int32 DataSourceInformationLiteralsIndex = 12;
    }

    /// <summary>
    /// Allow code to determine which providers are registered with the 
    /// data selection component.
    /// </summary>
    public interface IDataConnectionConfiguration
    {
        /// <summary>
        /// Gets the saved source in the data connection dialog, as per
        /// the coditions laid out in the configuration interface.
        /// </summary>
        /// <returns>Looks up the specified source in the data
        /// connection dialog by condition laid out in the configuration
        /// interface.</returns>
        /// <remarks>
        /// This method should be called when the data connection dialog
        /// or the data selection page is about to be used.
        /// </remarks>
        string GetSelectedSource();

        /// <summary>
        /// Saves a source or provider selection in the data connection
        /// dialog.
        /// </summary>
        /// <param name="provider">Source or provider to save.</param>
        /// <remarks>
        /// This method should be called when the data connection dialog
        /// is about to be closed with a selection, or when the data
        /// selection page about to move to the next page.
        /// </remarks>
        void SaveSelectedSource(string provider);

        /// <summary>
        /// Gets the selected provider and_or source in the data connection
        /// dialog, as per the coditions laid out in the configuration
        /// interface.
        /// </summary>
        /// <returns>Looks up the specified provider in the data
        /// connection dialog by condition laid out in the configuration
        /// interface.</returns>
        /// <remarks>
        /// This method should be called when the data connection dialog
        /// or the data selection page is about to be used.
        /// </remarks>
        string GetSelectedProvider();

        /// <summary>
        /// Saves a source or provider selection in the data connection
        /// dialog.
        /// </summary>
        /// <param name="provider">Source or provider to save.</param>
        /// <remarks>
        /// This method should be called when the data connection dialog
        /// is about to be closed with a selection, or when the data
        /// selection page about to move to the next page.
        /// </remarks>
        void SaveSelectedProvider(string provider);
    }
}
