// Host example: does the visitor-registration host's part, which on Windows creates the
// WatchListConnector COM class. There is no COM here, so it creates the class directly and calls
// it through IWatchListConnector, reading and writing files.
using System;
using System.IO;
using Dalladex.WatchListManager.Connector;

namespace WatchListHost
{
    static class Program
    {
        const string Usage = "usage: WatchListHost configure CONFIG.xml CARDFIELDS.xml [SAMPLE.mdb]\n" +
                             "       WatchListHost check CONFIG.xml RECORD.xml [SAMPLE.mdb] [--show]\n" +
                             "       WatchListHost configured CONFIG.xml [SAMPLE.mdb]";

        [STAThread]
        static int Main(string[] args)
        {
            IWatchListConnector connector = new WatchListConnector();
            // A command is read only when a config path follows it, so a lone argument gets the
            // usage message and exit code 2.
            string command = args.Length > 1 ? args[0] : string.Empty;
            // A missing config file gives an empty configuration, which configure then fills in
            // and writes to that path.
            string configurationXml = args.Length > 1 && File.Exists(args[1]) ? File.ReadAllText(args[1]) : string.Empty;
            // Each call takes the sample database path; the configuration doesn't keep it.
            int sampleIndex = command == "configured" ? 2 : 3;
            // configure and check take the sample path as the fourth argument, configured as the
            // third; a "--show" in that place is the flag, not a path.
            string sampleDatabasePath = args.Length > sampleIndex && args[sampleIndex] != "--show" ? Path.GetFullPath(args[sampleIndex]) : string.Empty;

            if (command == "configure" && args.Length >= 3)
            {
                // The configuration is passed by ref and changes only when the dialog returns
                // true; on cancel the file is not written.
                if (!connector.ShowConfigurationUI(ref configurationXml, File.ReadAllText(args[2]), sampleDatabasePath))
                {
                    Console.WriteLine("Cancelled; " + args[1] + " is unchanged.");
                    return 1;
                }
                File.WriteAllText(args[1], configurationXml);
                Console.WriteLine("Saved " + args[1]);
                return 0;
            }

            if (command == "check" && args.Length >= 3)
            {
                string resultXml = string.Empty;
                // "--show" counts only as the last argument, and only when more than three
                // arguments are given.
                bool showMatchingRecords = args.Length > 3 && args[args.Length - 1] == "--show";
                bool succeeded = connector.ExecuteWatchListCheck(configurationXml, File.ReadAllText(args[2]), false, showMatchingRecords, sampleDatabasePath, ref resultXml);
                Console.WriteLine(succeeded);
                Console.WriteLine(resultXml);
                return succeeded ? 0 : 1;
            }

            if (command == "configured")
            {
                bool configured = connector.AreSettingsConfigured(configurationXml, sampleDatabasePath);
                Console.WriteLine(configured);
                return configured ? 0 : 1;
            }

            // Exit codes: 0 for success, 1 for cancel, failure or not configured, 2 for bad
            // arguments.
            Console.Error.WriteLine(Usage);
            return 2;
        }
    }
}
