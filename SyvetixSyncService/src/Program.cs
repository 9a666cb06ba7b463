/*
 * Chooses how the sync service process runs from its first argument: it installs or uninstalls the
 * service and exits, runs the service's loop in the console, or hands control to the Windows
 * service control manager. The thread culture is fixed before any of these paths runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

using System.Globalization;

namespace Syvetix.Sync.Service
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Pins this thread's formatting and parsing to en-US so they do not follow the
            // machine's regional settings.
            CultureInfo culture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            bool debugMode = false;

            System.Console.WriteLine("Starting");

            if (args.Length > 0)
            {
                // Matching is case-insensitive; an unknown first argument falls through to normal
                // service mode.
                switch (args[0].ToUpper())
                {
                    case "-INSTALL":
                        // The assembly path must come first; later arguments follow it, so
                        // "-install /x" becomes [path, "/x"].
                        var arguments = new List<string>
                        {
                           Assembly.GetExecutingAssembly().Location
                        };
                        for (var i = 1; i < args.Length; i++)
                        {
                            arguments.Add(args[i]);
                        }
                        ManagedInstallerClass.InstallHelper(arguments.ToArray());

                        Console.WriteLine("Installation successful.");
                        return;
                    case "-UNINSTALL":
                        // "/u" before the path asks the installer to remove the service.
                        ManagedInstallerClass.InstallHelper(new String[] { "/u", Assembly.GetExecutingAssembly().Location });
                        Console.WriteLine("Uninstallation successful.");
                        return;

                    case "DEBUG":
                        Console.WriteLine("debug flag found...");
                        debugMode = true;
                        break;
                }
            }
            if (debugMode)
            {
                Console.WriteLine("Started in debug mode");

                SyncService syncService = new SyncService();
                try
                {
                    // Runs on the main thread, so Main only returns once the loop returns or
                    // throws; exceptions are printed, not rethrown.
                    syncService.LoopingThread();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error: " + e.ToString());
                }
                return;

            }

            var ServicesToRun = new ServiceBase[] 
            { 
                new SyncService() 
            };
            // Blocks while the service control manager starts and stops the service.
            ServiceBase.Run(ServicesToRun);


        }


    }
}
