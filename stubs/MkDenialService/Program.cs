// Stand-in for the MK Denial service: a console program that hosts DenialListService (see
// DenialListService.cs) at the address, with the login and list file, given in its .config.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace MkDenialService
{
    static class Program
    {
        static void Main()
        {
            string listPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ListFile"]);
            Uri address = new Uri(ConfigurationManager.AppSettings["Address"]);
            ServiceHost host = DenialListService.Open(address, listPath,
                ConfigurationManager.AppSettings["UserName"], ConfigurationManager.AppSettings["Password"]);

            Console.WriteLine("MK Denial stand-in listening at " + address + "; press Enter to stop.");
            // Without a console to read from, as when started in the background, it runs until
            // it is killed.
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            host.Close();
        }
    }
}
