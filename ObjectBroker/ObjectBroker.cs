using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.ObjectBroker
{
    /// <summary>
    /// Creates the shared service objects the parts ask for by type.
    /// </summary>
    public static class ObjectBroker
    {
        public static ILogger CreateLogger(LoggerType loggerType)
        {
            return loggerType == LoggerType.File ? new FileLogger() : null;
        }
    }
}
