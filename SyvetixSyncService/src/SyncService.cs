/*
 * The GSSyncService Windows service. Its work loop reloads the saved sync settings every few
 * minutes (the cloud settings, else WizState.bin) and runs what they ask for and is due: GOSync's
 * silent modes (-force, scheduled, autosync) by starting GOSync.exe from the Connector folder, and
 * the silent log and data uploads. A manual sync or upload asked for is cleared once it has run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using GOSync;
using Syvetix.GSUtils;

namespace Syvetix.Sync.Service
{
    [Flags]
    public enum SyncJobs { None = 0, Manual = 1, Scheduled = 2, AutoSync = 4, UploadLogs = 8, UploadData = 16 }

    public class SyncService : ServiceBase
    {
        public const string Name = "GSSyncService";
        // GOSync's own relaunch timer for automatic syncs is five minutes as well.
        static readonly TimeSpan LoopInterval = TimeSpan.FromMinutes(5);

        readonly ManualResetEvent stopping = new ManualResetEvent(false);
        Thread worker;
        DateTime lastCheck = DateTime.Now;

        public SyncService()
        {
            ServiceName = Name;
            CanStop = true;
        }

        protected override void OnStart(string[] args)
        {
            stopping.Reset();
            worker = new Thread(LoopingThread) { IsBackground = true };
            worker.Start();
        }

        protected override void OnStop()
        {
            stopping.Set();
            worker?.Join(TimeSpan.FromMinutes(1));
        }

        public void LoopingThread()
        {
            if (InvisibleFunctions.HasAppFilesLocationPermissions())
            {
                Logger.StartLogging(LogFilePaths.ABRIDGED_LOG);
                MultiLogger.StartLogging(LogFilePaths.ABRIDGED_LOG, "ABRIDGED_LOG", true);
            }
            InvisibleFunctions.ManageInstalledCertificates(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, QuaraNo.CertManager.ProductName.GOSync, System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.UserKeySet);
            Log("Sync service started; checking the saved sync settings every " + LoopInterval.TotalMinutes + " minutes.");
            do
            {
                try
                {
                    RunDueJobs(DateTime.Now);
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Sync service: error in the work loop", ex);
                    Console.WriteLine("Error: " + ex.Message);
                }
            } while (!stopping.WaitOne(LoopInterval));
            Log("Sync service stopped.");
        }

        void RunDueJobs(DateTime now)
        {
            ISettingsLoader loader;
            SyncSettings settings = LoadSettings(out loader);
            SyncJobs due = WhatIsDue(settings, lastCheck, now);
            lastCheck = now;
            Log(settings == null ? "No saved sync settings." : "Due now: " + due);

            if (due.HasFlag(SyncJobs.Manual)) RunGOSync("-force");
            if (due.HasFlag(SyncJobs.Scheduled)) RunGOSync("scheduled");
            if (due.HasFlag(SyncJobs.AutoSync)) RunGOSync("autosync");
            if ((due & (SyncJobs.UploadLogs | SyncJobs.UploadData)) != 0)
            {
                loader.CreateCertFromRegIfNeeded();
                if (due.HasFlag(SyncJobs.UploadLogs)) new UploadForm(false, settings.OldState, true).DoWorkAndClose();
                if (due.HasFlag(SyncJobs.UploadData)) new UploadForm(true, settings.OldState, true).DoWorkAndClose();
            }
            if ((due & (SyncJobs.Manual | SyncJobs.UploadLogs | SyncJobs.UploadData)) != 0)
            {
                settings.DoManualSync = settings.UploadLogs = settings.UploadData = false;
                loader.Save(settings);
            }
        }

        /// <summary>
        /// The saved settings: the cloud's when there are any, else WizState.bin's; null if none.
        /// </summary>
        public static SyncSettings LoadSettings(out ISettingsLoader loader)
        {
            loader = new CloudSettingsLoader();
            try
            {
                if (loader.HasSettings())
                    return loader.Load<SyncSettings>();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Sync service: could not load the cloud sync settings", ex);
            }
            loader = new GOSyncV1SettingsLoader();
            return loader.HasSettings() ? loader.Load<SyncSettings>() : null;
        }

        /// <summary>
        /// What the settings ask for that is due at now, when the last check was at lastCheck: a
        /// requested manual sync or upload at once, automatic syncs on every check, and a scheduled
        /// sync when its time of day passed since the last check on one of its days.
        /// </summary>
        public static SyncJobs WhatIsDue(SyncSettings settings, DateTime lastCheck, DateTime now)
        {
            SyncJobs due = SyncJobs.None;
            if (settings == null)
                return due;
            if (settings.DoManualSync) due |= SyncJobs.Manual;
            if (settings.UploadLogs) due |= SyncJobs.UploadLogs;
            if (settings.UploadData) due |= SyncJobs.UploadData;

            GOWizState state = settings.OldState;
            if (state == null)
                return due;
            if (state.DoAutomaticSyncs) due |= SyncJobs.AutoSync;
            DateTime scheduledAt = now.Date + state.scheduledSyncTime.TimeOfDay;
            if ((state.DoScheduledSyncs || state.ScheduledSyncEnabled.GetValueOrDefault()) && state.scheduledDaysToSync != null
                && state.scheduledDaysToSync.Contains(now.DayOfWeek.ToString()) && scheduledAt > lastCheck && scheduledAt <= now)
                due |= SyncJobs.Scheduled;
            return due;
        }

        static void RunGOSync(string arguments)
        {
            string exe = Path.GetFullPath(Path.Combine(InvisibleFunctions.ConnectorFolderLocation, "GOSync.exe"));
            if (!File.Exists(exe))
                exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GOSync.exe");
            Log("Starting " + exe + " " + arguments);
            using (Process p = Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Log("GOSync " + arguments + " ended with exit code " + p.ExitCode);
            }
        }

        static void Log(string message)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Sync service: " + message);
            Console.WriteLine(message);
        }
    }
}
