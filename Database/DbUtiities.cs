/*
 * Maps each DatabaseType to an ADO.NET provider and supplies the quote characters used when SQL
 * text is built. The Access, connection-string and sample types get OleDb objects, and the ODBC
 * DSN type gets Odbc objects. The connection, command and adapter factories must all be given the
 * same DatabaseType, because each one casts its argument to the provider class it expects.
 * GetColumnsDataSet chains these pieces: it builds a connection from saved settings, reads the
 * identifier quotes from the provider schema, and then fills a DataSet that holds only the
 * configured table's columns.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;

namespace Dalladex.WatchListManager.Database
{
    public static class DbUtiities
    {
        public static DbConnection CreateDbConnection(DatabaseType dbType, string connectionString)
        {
            // Stays null for any DatabaseType value not listed below, so the caller gets null back
            // rather than an exception.
            DbConnection conn = null;
            switch (dbType)
            {
                case DatabaseType.DbTypeAccess:
                case DatabaseType.DbTypeConnectionString:
                case DatabaseType.DbTypeSample:
                    conn = new OleDbConnection(connectionString);
                    break;

                case DatabaseType.DbTypeOdbcDsn:
                    conn = new OdbcConnection(connectionString);
                    break;
            }
            return conn;
        }

        public static DbCommand CreateDbCommand(DatabaseType dbType, string commandText, DbConnection connection)
        {
            DbCommand cmd = null;

            switch (dbType)
            {
                case DatabaseType.DbTypeAccess:
                case DatabaseType.DbTypeConnectionString:
                case DatabaseType.DbTypeSample:
                    // The cast throws InvalidCastException if the connection came from the other
                    // provider, for example an OdbcConnection passed with DbTypeAccess.
                    cmd = new OleDbCommand(commandText, (OleDbConnection)connection);
                    break;

                case DatabaseType.DbTypeOdbcDsn:
                    cmd = new OdbcCommand(commandText, (OdbcConnection)connection);
                    break;
            }
            return cmd;
        }

        public static DbDataAdapter CreateDbDataAdapter(DatabaseType dbType, DbCommand command)
        {
            DbDataAdapter adapter = null;

            switch (dbType)
            {
                case DatabaseType.DbTypeAccess:
                case DatabaseType.DbTypeConnectionString:
                case DatabaseType.DbTypeSample:
                    // The adapter takes the command as its SelectCommand, so the command must be
                    // of the matching provider type.
                    adapter = new OleDbDataAdapter((OleDbCommand)command);
                    break;

                case DatabaseType.DbTypeOdbcDsn:
                    adapter = new OdbcDataAdapter((OdbcCommand)command);
                    break;
            }
            return adapter;
        }

        /// <summary>
        /// Opens and closes the connection, so it must not already be open. The value in column
        /// DataSourceInformationLiteralsIndex of DataSourceInformation is taken as the identifier
        /// quoting pattern, and its first and last characters are used as the quotes, for example
        /// '[' and ']'. An empty value makes the indexing throw.
        /// </summary>
        public static void GetDbTableLiterals(DbConnection connection, out string tablePrefix, out string tableSuffix)
        {
            connection.Open();
            DataTable schemaTable = connection.GetSchema("DataSourceInformation");
            connection.Close();
            string literal = schemaTable.Rows[0].ItemArray[Constants.DataSourceInformationLiteralsIndex].ToString();
            tablePrefix = literal[0].ToString();
            tableSuffix = literal[literal.Length - 1].ToString();
        }

        public static DataSet GetColumnsDataSet(DbWatchListConnectionSettings connectionSettings)
        {
            using (DbConnection connection = CreateDbConnection(connectionSettings.DbType,
                                                                connectionSettings.
                                                                    BuildConnectionString()))
            {
                // Runs before the command is built because GetDbTableLiterals opens and closes
                // this same connection; Fill later opens and closes it again on its own.
                string prefix, suffix;
                GetDbTableLiterals(connection, out prefix, out suffix);

                DataSet dataSet = new DataSet();
                // The WHERE (1=0) clause matches no row, so Fill returns the table's columns but
                // no data; with the quotes '[' and ']' and a table named Names, the text is SELECT
                // * FROM [Names] WHERE (1=0).
                using (DbCommand getDataCommand = CreateDbCommand(connectionSettings.DbType, "SELECT * FROM " + prefix + connectionSettings.TableName + suffix + " WHERE (1=0)", connection))
                using (DbDataAdapter getDataAdapter = CreateDbDataAdapter(connectionSettings.DbType, getDataCommand))
                {
                    // AddWithKey also loads primary key and constraint information, not only the
                    // column names and types.
                    getDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    getDataAdapter.Fill(dataSet);
                }
                return dataSet;
            }
        }

        /// <summary>
        /// Access and sample databases wrap date literals in '#', as in #yyyy-MM-dd#, and the other
        /// types use single quotes; any unlisted value also falls back to the single quote.
        /// </summary>
        public static char GetDateTimeIdentifierPrefixForDatabaseType(DatabaseType dbType)
        {
            switch (dbType)
            {
                case DatabaseType.DbTypeAccess:
                case DatabaseType.DbTypeSample:
                    return '#';

                case DatabaseType.DbTypeConnectionString:
                case DatabaseType.DbTypeOdbcDsn:
                    return '\'';
            }
            return '\'';
        }

        /// <summary>
        /// Returns the same character as the prefix method for every type, so a date literal is
        /// closed with the character that opened it.
        /// </summary>
        public static char GetDateTimeIdentifierSuffixForDatabaseType(DatabaseType dbType)
        {
            switch (dbType)
            {
                case DatabaseType.DbTypeAccess:
                case DatabaseType.DbTypeSample:
                    return '#';

                case DatabaseType.DbTypeConnectionString:
                case DatabaseType.DbTypeOdbcDsn:
                    return '\'';
            }
            return '\'';
        }
    }
}
