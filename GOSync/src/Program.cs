/*
 * Starts the connector: it pins the thread culture, opens the logs, records installed file
 * versions, manages user certificates and, if no other instance is running, loads or creates the
 * saved wizard state. The first startup argument, split on '~', picks one of three silent paths or
 * the interactive wizard. The silent paths are a forced sync, a scheduled sync, or an autosync
 * set-up that closes at once. The wizard on MainForm is the only path that runs a message loop.
 * Each path clears the state's error and startup flags before use. Any exception ends in one error
 * report, shown as a dialog unless the run is silent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Deployment.Application;
using System.Diagnostics;
using System.DirectoryServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GOSync.WizardPages;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;
using static QuaraNo.CertManager;
using IGOConnector;

namespace GOSync
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // A fixed en-US culture makes number, date and text formatting the same on every
            // machine, whatever its regional settings, for everything this thread does.
            var usCulture = new CultureInfo("en-US");

            Thread.CurrentThread.CurrentCulture = usCulture;
            Thread.CurrentThread.CurrentUICulture = usCulture;

            // Covers the whole startup; exceptions from the wizard's message loop have their own
            // catch further down, so they never reach this one.
            try
            {
                // Without permission on the application files folder, the method returns at once:
                // no log is opened and nothing else runs.
                if (InvisibleFunctions.HasAppFilesLocationPermissions())
                {
                    // Logging starts first so every later step, including the version scan and
                    // certificate work, can write to the logs.
                    Logger.StartLogging(LogFilePaths.ABRIDGED_LOG);
                    MultiLogger.StartLogging(LogFilePaths.MASTER_LOG, "MASTER_LOG", true);
                    MultiLogger.StartLogging(LogFilePaths.SCRIPTS_LOG, "SCRIPTS_LOG", true, true);
                    MultiLogger.StartLogging(LogFilePaths.ABRIDGED_LOG, "ABRIDGED_LOG", false, true);
                    MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Begin Logging to " + LogFilePaths.MASTER_LOG);

                    // These three flags carry the parsed startup mode to the branch that acts on
                    // it; with none set, the interactive wizard runs.
                    bool isScheduled = false;
                    bool isAutoSyncScript = false;
                    bool isForced = false;

                    // The version scan and certificate management run before the single-instance
                    // check, so a second launch still does both before it closes.
                    LogAssemblyVersions();

                    MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Managing Installed Certificates");
                    InvisibleFunctions.ManageInstalledCertificates(StoreLocation.CurrentUser, ProductName.GOSync, X509KeyStorageFlags.UserKeySet);
                    MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Managing Certificates completed");

                    MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Checking for single instance");
                    // A false result lets this process continue; a true one means another instance
                    // exists, and this one only writes the closing log entry.
                    if (!VisualUtils.EnsureSingleInstance())
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Loading the wizstate");
                        var ws = InvisibleFunctions.GetWizStateFromCloudOrFile();
                        // When neither the service nor the file yields a state, a fresh one is
                        // created and saved at once, so ws is never null past this block.
                        if (ws == null)
                        {
                            ws = new GOWizState();
                            ws.Persist = true;
                            ws.SaveState();
                        }
                        GOWizState goWs = ws;

                        GOSyncWizFactory factory;
                        MainForm mainForm;

                        // Only the first argument is read; each '~'-separated token must match
                        // exactly, case included, so 'Manual' is not recognised.
                        if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0]))
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, args[0]);
                            // For example, 'scheduled~manual' gives two tokens; manual is tested
                            // first, so that launch runs the wizard, not a sync.
                            List<string> startupCommands = args[0].Split('~').ToList();

                            //Check startup arguments
                            if (startupCommands.Contains("manual"))
                            {
                                // A manual launch leaves every mode flag false and falls through
                                // to the wizard branch.
                                isAutoSyncScript = false;
                                InvisibleFunctions.IsStartup = false;
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"I am a manual launch so I shouldn't do any autosync checking.  I have the following startup args: {args[0]}");

                                //This isn't necessary but it prevents some confusing double syncs
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"I am turning off silent syncing because I've been opened manually");
                                InvisibleFunctions.TurnOffSilentSyncing();
                            }
                            else if (startupCommands.Contains("scheduled") || startupCommands.Contains("-scheduled"))
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "This is a scheduled sync");
                                // Both 'scheduled' and '-scheduled' are accepted; whether today is
                                // a sync day is checked later against the saved state.
                                isScheduled = true;
                                InvisibleFunctions.IsStartup = true;
                                InvisibleFunctions.SyncType = "Scheduled";
                            }
                            else if (startupCommands.Contains("autosync"))
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"AutoSync Arguments passed");
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG,
                                    $"Setting the Application to open up silently");
                                // Autosync marks the run as a startup; what it does to the state
                                // happens in its branch below.
                                isAutoSyncScript = true;
                                InvisibleFunctions.IsStartup = true;
                                InvisibleFunctions.SyncType = "AutoSync";
                            }                            
                            else if (startupCommands.Contains("-force"))
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"This is a forced sync.");
                                // A forced run is tagged with the Manual sync type although it
                                // runs silently, and it skips the day check that scheduled runs
                                // make.
                                isForced = true;
                                InvisibleFunctions.IsStartup = true;
                                InvisibleFunctions.SyncType = "Manual";
                            }
                        }
                        else
                        {
                            // Without arguments no flag is set, so the wizard opens as for a
                            // manual launch; tokens matching none of the four cases, such as
                            // 'foo', end the same way.
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"No startup arguments passed");
                        }

                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Initializing the wizfactory");
                        // Both the factory and the form are built for every mode, though only the
                        // wizard branch uses the factory; the autosync branch needs the form for
                        // its tray icon.
                        factory = new GOSyncWizFactory();

                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Initializing the mainform");
                        mainForm = new MainForm();
                        if (factory == null)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"This wizfactory is null");
                        }

                        // Visual styles are enabled before any form is shown.
                        Application.EnableVisualStyles();

                        // Exactly one branch runs, in the same priority as parsing: forced,
                        // scheduled, autosync, then the interactive wizard.
                        if (isForced)
                        {
                            if (ws == null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"We cannot perform the forced sync because we were unable to find the state file. Closing");
                            }
                            else
                            {
                                // Clearing these flags keeps an earlier run's download errors or
                                // manual-start mark from affecting this silent sync; the state is
                                // not saved here.
                                goWs.hasDownsyncErrors = false;
                                goWs.isManualStartUp = false;
                                InvisibleFunctions.SyncType = "Manual";
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Performing Silent Forced Sync...");
                                InvisibleFunctions.TrySilentSync(goWs);
                            }
                        }
                        else if (isScheduled)
                        {
                            if (ws == null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"We cannot perform the scheduled sync because we were unable to find the state file. Closing");
                            }
                            else
                            {
                                goWs.hasDownsyncErrors = false;
                                goWs.isManualStartUp = false;

                                if (goWs.scheduledDaysToSync != null)
                                {
                                    // The day is compared by its English enum name, which does not
                                    // depend on culture: a Wednesday run syncs only if the saved
                                    // days contain 'Wednesday' spelled exactly so.
                                    if (goWs.scheduledDaysToSync.Contains(DateTime.Now.DayOfWeek.ToString()))
                                    {
                                        InvisibleFunctions.SyncType = "Scheduled";
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Performing Silent Scheduled Sync...");
                                        InvisibleFunctions.TrySilentSync(goWs);
                                    }
                                    else
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The sync was started by the scheduled task but today is not a scheduled sync day. closing...");
                                    }
                                }
                                else
                                {
                                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "We wanted to run a scheduled sync but have no days selected in the state...");
                                }
                            }
                        }
                        else if (isAutoSyncScript)
                        {
                            InvisibleFunctions.SyncType = "Autosync";
                            if (goWs == null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"We cannot perform the automatic sync because we were unable to find the state file. Closing");
                            }
                            else
                            {
                                goWs.hasDownsyncErrors = false;
                                goWs.isManualStartUp = false;
                                // Automatic syncing is switched on in the state and the tray icon
                                // is hidden, then the process is closed without running a form.
                                goWs.DoAutomaticSyncs = true;
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Performing Silent Autosync...");
                                mainForm.taskIcon.Visible = false;
                                InvisibleFunctions.TurnOnSilentSyncing(goWs);
                                InvisibleFunctions.CloseApplication("");
                            }
                        }
                        else
                        {
                            goWs.hasDownsyncErrors = false;
                            // Unlike the silent paths, this one saves the state, so the
                            // manual-start flag and cleared errors are on disk before the factory
                            // receives the state through SetState.
                            goWs.isManualStartUp = true;
                            InvisibleFunctions.IsManualStartupFromStaticVariable = true;
                            goWs.SaveState();
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished saving wizstate file");
                            factory.SetState(goWs);
                            mainForm.Init(factory); //Manual Startup
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling reset to fix a GUI issue");

                            // If Init left no wizard control, a new one is assigned and Init runs
                            // again with the same factory before the control is used below.
                            if (mainForm.wControl == null)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The wizard control is null");
                                mainForm.wControl = new WizardControl();
                                mainForm.Init(factory);
                            }

                            // Reset, Refresh and RefreshPage all run before Application.Run, so
                            // the first page is prepared before the form is shown.
                            mainForm.wControl.Reset();
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling refresh");
                            mainForm.wControl.Refresh();
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Refreshing the current page");
                            mainForm.wControl.RefreshPage();
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished Refreshing the current page");

                            try
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Starting the mainform");

                                // Blocks until the main form closes; this is the only mode that
                                // keeps the process alive for user interaction.
                                Application.Run(mainForm);
                            }
                            catch (Exception ex)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error occured in main method/Run.", ex);

                                string logLocation = "";
                                // Reading the files location can itself throw, so it is wrapped to
                                // keep the report buildable, with the error message in place of
                                // the path.
                                try
                                {
                                    logLocation = InvisibleFunctions.AppFilesLocation;
                                }
                                catch (Exception lle)
                                {
                                    logLocation = "Log location not found. Error: " + lle.Message;
                                }

                                // The report joins message, source, stack trace and files
                                // location, separated by blank lines.
                                var errorMessge = $"\r\nMessage: {ex.Message}" +
                                                    $"\r\n\r\nSource: {ex.Source}" +
                                                    $"\r\n\r\nStackTrace: {ex.StackTrace}" +
                                                    $"\r\n\r\nLogLocation: {logLocation}";
                                // There is no silent check here because only the interactive
                                // branch reaches Application.Run, so this dialog is shown on every
                                // failure of the message loop.
                                VisualUtils.ShowError($"An unexpected error has occured. The GO Connector can not be run at this time. Please contact Syvetix Support at 1-800-555-0100.\r\n\r\n" +
                                                            $"More Info:\r\n" + errorMessge, "Unexpected Error");
                            }
                        }
                    }
                    else
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Another instance has been found and has been brought to the front. Closing this instance...");
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything thrown elsewhere in startup, including the version scan and certificate
                // steps, ends here, and the process then exits.
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error occured in main method.", ex);

                string logLocation = "";
                try
                {
                    logLocation = InvisibleFunctions.AppFilesLocation;
                }
                catch (Exception lle)
                {
                    logLocation = "Log location not found. Error: " + lle.Message;
                }

                var errorMessge = $"\r\nMessage: {ex.Message}" +
                                    $"\r\n\r\nSource: {ex.Source}" +
                                    $"\r\n\r\nStackTrace: {ex.StackTrace}" +
                                    $"\r\n\r\nLogLocation: {logLocation}";

                // Silent runs only log the error, so an unattended sync never waits on a dialog.
                if (!InvisibleFunctions.IsSilentSync)
                { 
                    VisualUtils.ShowError("An unexpected error has occured. The GO Connector can not be run at this time. Please contact Syvetix Support at 1-800-555-0100.\r\n\r\n" +
                                               "More Info:\r\n" + errorMessge, "Unexpected Error");
                }
            }
        }

        /// <summary>
        /// Lists the top-level files of the connector's install folder under Program Files whose
        /// names end in DLL or EXE, and writes each file's name and file version as one line. A
        /// file whose version info cannot be read is skipped. If the folder is missing, it
        /// is not scanned and only the heading is logged.
        /// </summary>
        static void LogAssemblyVersions() {
            var sb = new StringBuilder();
            sb.AppendLine($"Assembly Versions: ");

            // ProgramFiles resolves to the 32-bit folder when the process runs as 32-bit on 64-bit
            // Windows, so the scanned folder follows the build's bitness.
            var loc = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Syvetix Software\Connector";
            if (!Directory.Exists(loc))
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", sb.ToString());
                return;
            }
            // ToUpper makes the suffix test case-insensitive, so 'Setup.Exe' and 'lib.dll' both
            // match; the search does not enter subfolders.
            Directory.GetFiles(loc).Where(f => f.ToUpper().EndsWith("DLL") || f.ToUpper().EndsWith("EXE")).ToList().ForEach(f => {
                try {
                    var vi = FileVersionInfo.GetVersionInfo(f);
                    sb.AppendLine(Path.GetFileName(vi.FileName) + " " + vi.FileVersion);
                }
                catch
                {
                }
            }
            );

            // The whole list goes out as a single log entry.
            MultiLogger.WriteToLog("ABRIDGED_LOG", sb.ToString());
        }

    }
}
