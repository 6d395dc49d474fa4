// Stand-in for odbcad32.exe, the Windows ODBC Data Source Administrator. It copies the data
// source names that unixODBC knows (odbcinst -q -s) into the registry key the Watch List
// Manager's database connection dialog reads, then exits. Under Mono it must lie in the
// working directory of the program that starts it.
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Odbcad32
{
    static class Program
    {
        const string DataSourcesKey = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";

        static int Main()
        {
            ProcessStartInfo info = new ProcessStartInfo("odbcinst", "-q -s")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            string output;
            try
            {
                using (Process process = Process.Start(info))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("odbcinst could not be run: " + ex.Message);
                return 1;
            }

            // odbcinst lists each DSN as a section name, for example "[Visitors]".
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DataSourcesKey))
            {
                foreach (string line in output.Split('\n'))
                {
                    string name = line.Trim().TrimStart('[').TrimEnd(']');
                    if (name.Length > 0)
                    {
                        key.SetValue(name, "unixODBC");
                        Console.WriteLine(name);
                    }
                }
            }
            return 0;
        }
    }
}
