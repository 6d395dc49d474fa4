namespace Dalladex.WatchListManager.Database
{
    /// <summary>
    /// Objects of this enum indicate the type of table to download.
    /// </summary>
    public enum TableType
    {
        /// <summary>
        /// Indicates that this table represents a standard database table.
        /// </summary>
        Table = 0,

        /// <summary>
        /// Indicates that this table represents a database view.
        /// </summary>
        View = 1
    }
}
