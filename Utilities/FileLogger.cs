/*
 * Writes log lines to a file, appending one line per message and filtering by per-type switches.
 * RecordMessage formats the time, the type name and the text. The exception overload passes the
 * exception's full ToString text through the same path.
 */
using System;
using System.IO;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// Appends each enabled message, with its time and type, to FileName in FolderPath.
    /// Unhandled messages are always written.
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly object _writeLock = new object();

        public string FileName { get; set; }
        public string FolderPath { get; set; }
        public bool IsInfoEnabled { get; set; }
        public bool IsDebugEnabled { get; set; }
        public bool IsWarnEnabled { get; set; }
        public bool IsErrorEnabled { get; set; }

        public void RecordMessage(string message, MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.Debug:
                    if (!IsDebugEnabled) return;
                    break;
                case MessageType.Information:
                    if (!IsInfoEnabled) return;
                    break;
                case MessageType.Error:
                    if (!IsErrorEnabled) return;
                    break;
            }

            // The time is local, on a 24-hour clock, and the type appears by enum name, as in
            // "<time> Error: text".
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + messageType + ": " + message + Environment.NewLine;
            // A log that cannot be written must not stop a check.
            try
            {
                // The lock belongs to this instance, so it orders only the writes made through
                // this logger.
                lock (_writeLock)
                {
                    // A null FolderPath becomes empty, so the file is FileName alone, resolved
                    // against the current directory.
                    File.AppendAllText(Path.Combine(FolderPath ?? string.Empty, FileName), line);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        public void RecordMessage(Exception exception, MessageType messageType)
        {
            RecordMessage(exception.ToString(), messageType);
        }
    }
}
