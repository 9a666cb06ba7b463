/*
 * Runs a wizard page where the user picks automatic, scheduled or no background syncing, plus a
 * flag to sync now. WizSetupPage loads the shared GOWizState into the controls, fills the day list
 * and the time combos, checks whether auto sync can be offered, and tests whether the Connector
 * folder under Program Files is writable. Every change of the three radio buttons goes through
 * HandleTheOptionControls, which writes the choice back into the state and swaps the description
 * panel for the schedule panel. The Schedule My Sync button creates a daily schtasks task, or
 * relies on an installed sync service. WizLeavingPage applies the choice and can keep the user on
 * the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.Deployment;
using System.Deployment.Application;
using System.Reflection;
using Syvetix.GSUtils;
using System.DirectoryServices.AccountManagement;
using IGOConnector;
using QuaraNo;
using Syvetix.WizardControl;

namespace GOSync
{
    public partial class ActivateAutoSync : WizardPage
    {
        /// <summary>
        /// Set from State at the start of WizSetupPage. HandleTheOptionControls,
        /// InitializeScheduledDays, InitializeTimePicker and chbRunManualSync_CheckedChanged all
        /// read it, so it is null until setup has run.
        /// </summary>
        GOWizState ppState;
        /// <summary>
        /// The tooltip from the hover and mouse-move handlers. It stays null until one of them
        /// shows it, which is why MouseLeave checks it before hiding it.
        /// </summary>
        ToolTip t;
        /// <summary>
        /// Set at the end of a Schedule My Sync click that gets past validation, whether or not the
        /// task was created. WizLeavingPage reads it.
        /// </summary>
        private bool scheduledSyncButtonPushed;
        /// <summary>
        /// Reads ImagePath from the GSSyncService key under HKLM. If that yields null, it falls
        /// back to the default SyncService folder under Program Files, and only when that folder
        /// exists. Opening the key for writing can throw when rights are lacking. The catch logs it
        /// and the folder fallback still runs.
        /// </summary>
        private string _syncServiceExePath
        {
            get
            {
                string syncServiceExePath = null;
                try
                {
                    Microsoft.Win32.RegistryKey key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\GSSyncService", true);
                    if (key1 != null)
                    {
                        syncServiceExePath = (string)key1.GetValue("ImagePath");
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error trying to find the sync service's exe path.", ex);
                }
                string defaultSyncServicePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software\\SyncService");
                // A registry value wins even when it is an empty string. _isSyncServiceInstalled
                // still treats that as not installed.
                syncServiceExePath = syncServiceExePath ?? (Directory.Exists(defaultSyncServicePath) ? defaultSyncServicePath : null);

                return syncServiceExePath;
            }
        }
        /// <summary>
        /// True when either the registry or the fallback folder gave a path. Both the setup probe
        /// and the scheduling button branch on this.
        /// </summary>
        private bool _isSyncServiceInstalled
        {
            get
            {
                return !string.IsNullOrEmpty(_syncServiceExePath);
            }
        }

        /// <summary>
        /// Filled Monday to Sunday by InitializeScheduledDays. This order sets the order of day
        /// names written into ppState.scheduledDaysToSync.
        /// </summary>
        List<CheckBox> daysToSync = new List<CheckBox>();

        /// <summary>
        /// Only builds the controls. The wizard state is read later, in WizSetupPage.
        /// </summary>
        public ActivateAutoSync()
        {
            InitializeComponent();
        }

        public override void WizSetupPage(NavigationDirection nd)
        {
            try
            {
                // Assigned first because the Checked assignments below raise CheckedChanged. Those
                // handlers run HandleTheOptionControls, which dereferences ppState.
                ppState = (GOWizState)State;

                chkAutoSync.Checked = ppState.DoAutomaticSyncs;

                chbRunManualSync.Checked = ppState.IsManualSync;

                // MouseLeave hides any tooltip that is showing. The MouseEnter handler has an
                // empty body.
                chkAutoSync.MouseEnter += chkAutoSync_MouseEnter;
                chkAutoSync.MouseLeave += chkAutoSync_MouseLeave;

                // Reset on each visit. check_permissions shows or re-hides the permission notice
                // as its last step.
                permissionLbl.Visible = false;

                InitializeScheduledDays();

                InitializeTimePicker();

                // The scheduled radio is on if either state flag says so. A null
                // ScheduledSyncEnabled counts as false.
                chkScheduledSync.Checked = ppState.DoScheduledSyncs || ppState.ScheduledSyncEnabled.GetValueOrDefault();
                chkAutoSync.Checked = ppState.DoAutomaticSyncs;
                // Checks the third radio when neither of the others is on, so exactly one of the
                // three choices is shown as selected.
                chkNoAuto.Checked = !chkScheduledSync.Checked && !chkAutoSync.Checked;

                // Runs after the radios are set because it may override them by forcing chkNoAuto
                // when auto sync is unavailable.
                ConfigureAutoSyncOptions();

                // Called directly because the assignments above may not have changed any radio,
                // and then no CheckedChanged event refreshed the panels.
                HandleTheOptionControls();

                HandleAutoTimeCheckChange();

                // Runs last so that a failed write test disables Next after everything else has
                // been set.
                check_permissions();
            }
            catch (Exception x)
            {
                // Any exception ends setup where it happened. The rest of the controls keep
                // whatever state they had.
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up ActivateAutoSync wizard page", x);
            }
        }

        /// <summary>
        /// Enables Next first, then tests writing only when the Connector folder exists.
        /// File.Create overwrites any existing priv.txt with a few ASCII bytes. If the create or
        /// write fails, the permission notice replaces the note label and Next is disabled. If the
        /// folder does not exist, there is no test and Next stays enabled.
        /// </summary>
        private void check_permissions()
        {
            WizButtonsEnableNext();
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Syvetix Software\Connector"))
            {
                try
                {
                    FileStream fs = File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),@"Syvetix Software\Connector\priv.txt"));
                    string writeThis="foo";
                    byte[] info = System.Text.Encoding.ASCII.GetBytes(writeThis);
                    fs.Write(info, 0, info.Length);
                    fs.Flush();
                    fs.Close();
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error trying to create or write to the priv.txt file", ex);
                    // The directory in this message comes from the executing assembly's CodeBase,
                    // not from the Connector path that was tested.
                    permissionLbl.Text = string.Format("You do not have permissions to write files to the {0} and therefore cannot perform a syncrhonization or schedule a synchronization for a later time. Please contact your IT staff and request read/write permissions to this directory.", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase));
                    permissionLbl.Visible = true;
                    label2.Visible = false;
                    WizButtonsDisableNext();
                }
            }
        }

        void chkAutoSync_MouseLeave(object sender, EventArgs e)
        {
            // Active is checked so Hide is only called on a tooltip that is still in use.
            if (t != null && t.Active)
            {
                t.Hide(this);
            }
        }

        void chkAutoSync_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the sync service is found, auto sync is allowed at once. Otherwise a helper batch
        /// file lists all scheduled tasks into temp.txt, and auto sync stays enabled only if that
        /// listing contains the GOSyncUpdater text. Without it, the auto radio is disabled, the
        /// no-auto radio is forced on, and the notice is shown.
        /// </summary>
        public void ConfigureAutoSyncOptions()
        {
            if (_isSyncServiceInstalled)
            {
                chkAutoSync.Enabled = true;
                autosyncNotAvailable.Visible = false;
                return;
            }
            
            try
            {
                // The batch file is created only when missing. An existing test.bat is run as it
                // stands, whatever it contains.
                if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\test.bat")))
                {
                    FileStream fs = File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Path.Combine("Syvetix Software", Path.Combine("Connector", "test.bat"))));
                    // One schtasks /query whose output is redirected into temp.txt in the same
                    // folder. The read below depends on that file.
                    string x = string.Format("schtasks.exe /query > \"{0}\\Syvetix Software\\Connector\\temp.txt\"", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                    byte[] info = System.Text.Encoding.ASCII.GetBytes(x);
                    fs.Write(info, 0, info.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception defFileEx)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception creating the file to store location schedule task query", defFileEx);
            }

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = string.Format("{0}\\Syvetix Software\\Connector\\test.bat", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            Process p = new Process();
            p.StartInfo = startInfo;
            p.Start();
            // Pumps the message loop until the batch exits, so the window keeps painting. Event
            // handlers on this page can run during the wait.
            while (!p.HasExited)
            {
                Application.DoEvents();
            }
            // A missing temp.txt makes ReadAllText throw. Nothing here catches it, so the
            // exception reaches the catch in WizSetupPage.
            if (!File.ReadAllText(string.Format("{0}\\Syvetix Software\\Connector\\temp.txt", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles))).Contains("GOSyncUpdater"))
            {
                chkAutoSync.Enabled = false;
                chkNoAuto.Checked = true;
                autosyncNotAvailable.Visible = true;
            }
            else
            {
                chkAutoSync.Enabled = true;
                autosyncNotAvailable.Visible = false;
            }
        }
        /// <summary>
        /// Copies the three radios into ppState and shows one of two panels in the same spot. The
        /// schedule panel is moved onto the description panel's location. The note label gets text
        /// for the scheduled or auto case, and it is hidden whenever the no-auto radio is on.
        /// </summary>
        public void HandleTheOptionControls()
        {
            ppState.DoScheduledSyncs = chkScheduledSync.Checked;
            ppState.ScheduledSyncEnabled = chkScheduledSync.Checked;
            ppState.DoAutomaticSyncs = chkAutoSync.Checked;

            // Cleared on every radio change. Nothing on this page sets it back to true.
            ppState.AbleToDoSilentSyncBasedOnWizardPage = false;

            if (chkScheduledSync.Checked)
            {
                gbOptDescs.Visible = false;
                // Both group boxes occupy one area. Copying the location keeps the schedule panel
                // aligned even if the description panel is moved in the designer.
                gbScheduledSync.Location = gbOptDescs.Location;
                gbScheduledSync.Visible = true;

                label2.Text = "Note: Syvetix recommends turning off User Account Control (UAC) when using the scheduled sync option.";

            }
            else if (chkAutoSync.Checked)
            {
                gbScheduledSync.Visible = false;
                gbOptDescs.Visible = true;
                gbOptDescs.Text = "Auto Sync Option";

                lbOptDesc.Text = "This option will automatically grab any new paystubs from your accounting package shortly after posting your payroll and all other changes at least daily.";

                label2.Text = "Note: Syvetix does not recommend selecting the AutoSync option if you are working in a Citrix environment";

            }
            else
            {
                gbScheduledSync.Visible = false;
                gbOptDescs.Visible = true;
                gbOptDescs.Text = "Auto/Scheduled Syncs Off";
                lbOptDesc.Text = "Selecting this option will require you to manually sync data between GP and your employee website.";
            }

            // In the no-auto case the note keeps its previous text but is hidden here.
            label2.Visible = !chkNoAuto.Checked;
        }
        
        /// <summary>
        /// Registers the seven day checkboxes and ticks those whose Text appears in the saved list.
        /// The match is an exact string comparison against names saved from these same Text values.
        /// When the saved list is null, the boxes keep their current state.
        /// </summary>
        public void InitializeScheduledDays()
        {
            daysToSync.Add(cbMonday);
            daysToSync.Add(cbTuesday);
            daysToSync.Add(cbWednesday);
            daysToSync.Add(cbThursday);
            daysToSync.Add(cbFriday);
            daysToSync.Add(cbSaturday);
            daysToSync.Add(cbSunday);

            if (ppState.scheduledDaysToSync != null)
            {
                foreach (CheckBox cb in daysToSync)
                {
                    cb.Checked = ppState.scheduledDaysToSync.Contains(cb.Text);
                }
            }
        }        

        public void InitializeTimePicker()
        {
            for (int i = 1; i < 13; i++)
            {
                cbHour.Items.Add(i.ToString());
            }

            for (int i = 0; i < 60; i++)
            {
                if (i < 10)
                {
                    cbMin.Items.Add("0" + i.ToString());
                }
                else
                {
                    cbMin.Items.Add(i.ToString());
                }
            }

            if (ppState.DoScheduledSyncs || ppState.ScheduledSyncEnabled.GetValueOrDefault())
            {
                int min = ppState.scheduledSyncTime.Minute;
                int hr = ppState.scheduledSyncTime.Hour;

                // Converts a 24-hour saved time to 12-hour form. For example, 14:05 sets pm, hr
                // becomes 2, and the index is 1, which is "2". A saved 12:30 also sets pm, hr
                // becomes 0, and the index is 11, which is "12".
                if (hr >= 12)
                {
                    rbPM.Checked = true;
                    hr = hr - 12;
                }
                else
                {
                    rbAM.Checked = true;
                }
                // Hour 0 maps to index 11. So 00:15 shows as "12", "15", am.
                cbHour.SelectedIndex = hr == 0 ? 11 : hr - 1;
                cbMin.SelectedIndex = min;
            }
            else
            {
                // Index 0 selects "1" and "00". The am/pm radios keep whatever they already show.
                cbHour.SelectedIndex = 0;
                cbMin.SelectedIndex = 0;
            }
        }

        private DateTime GetAutoSyncTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Returning false keeps the wizard on this page. The steps run in order: offer to cancel a
        /// running sync, copy the radios into state, prepare the silent-sync company list, turn
        /// silent syncing on or off, update the startup flag, then check that a scheduled choice
        /// has a matching task. Exceptions in the middle block are logged and do not stop the page
        /// from being left.
        /// </summary>
        public override bool WizLeavingPage(NavigationDirection nd)
        {
            GOWizState ws = (GOWizState)State;

            // Only for forward navigation with auto sync chosen. If the user declines to cancel
            // the running sync, the page stays.
            if (nd.Equals(NavigationDirection.Next) && ws.DoAutomaticSyncs && ElreNo.GOSyncWebServiceHandler.IsParentCompanySyncing())
            {
                if (!CancelSyncOnRequest())
                {
                    return false;
                }
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Leaving the Auto-Sync Page");

            try
            {
                MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), string.Format("Do Automatic Syncs: {0}", chkAutoSync.Checked));
                ws.DoAutomaticSyncs = chkAutoSync.Checked;

                MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), string.Format("Do Scheduled Syncs: {0}", chkScheduledSync.Checked));
                ws.DoScheduledSyncs = chkScheduledSync.Checked;

                MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), string.Format("Scheduled Syncs Enabled: {0}", chkScheduledSync.Checked));
                ws.ScheduledSyncEnabled = chkScheduledSync.Checked;

                MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), string.Format("Do Manual Sync: {0}", ppState.IsManualSync));
                MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), string.Format("Manual Sync Only: {0}", chkNoAuto.Checked));

                try
                {
                    // Builds a separate list holding the same company objects, so later edits to
                    // TheirCompaniesToSync do not change the silent list.
                    if (ws.DoAutomaticSyncs || ws.DoScheduledSyncs || ws.ScheduledSyncEnabled.GetValueOrDefault())
                    {
                        ws.selectedDataSource.TheirCompaniesToSilentSync = 
                            new List<TheirCompany>( ws.selectedDataSource.TheirCompaniesToSync.ToArray());
                    }
                    // Auto sync clears both scheduled flags, so state never has both modes on
                    // after this point. Silent syncing starts only when this is not a manual
                    // startup. Scheduled and no-auto both turn it off.
                    if (ws.DoAutomaticSyncs)
                    {
                        ws.DoScheduledSyncs = false;
                        ws.ScheduledSyncEnabled = false;
                        if (!ws.isManualStartUp)
                        {
                            MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), "Turning on autosyncs.");
                            InvisibleFunctions.TurnOnSilentSyncing(ws);
                        }
                    }
                    else
                    {
                        InvisibleFunctions.TurnOffSilentSyncing();
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error changing AutoSync option", ex);
                }

                // The try block only logs. The flag alone records the choice and is cleared
                // whenever auto sync is off.
                if (ws.DoAutomaticSyncs)
                {
                    if (!ws.HasInstalledToStartUpFolder)
                    {
                        try
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Client selected to autosync. I am adding startup file to startup folder");
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception checking for first run. Moving on...", ex);
                        }

                        ws.HasInstalledToStartUpFolder = true;
                    }
                }
                else
                {
                    ws.HasInstalledToStartUpFolder = false;
                }

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Client selected to autosync? " + ws.DoAutomaticSyncs);

            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving ActivateAutoSync wiz page", ex);
            }

            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Checking for Scheduled Sync");
            // Stays on the page when scheduled is selected, the button was not clicked during this
            // visit, and neither scheduled flag is set in state.
            if (chkScheduledSync.Checked && !scheduledSyncButtonPushed && !ws.DoScheduledSyncs && !ws.ScheduledSyncEnabled.GetValueOrDefault())
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Hitting Scheduled Sync Error. chkScheduledSync.Checked: {0} scheduledSyncButtonPushed: {1} ppState.DoScheduledSyncs: {2} ppState.ScheduledSyncEnabled {3}", chkScheduledSync.Checked, scheduledSyncButtonPushed, ws.DoScheduledSyncs, ws.ScheduledSyncEnabled));
                MessageBox.Show("You have selected the Scheduled Sync option but have not created a Scheduled Task. Please click the 'Schedule My Sync' button or select a different sync option.", "Task Not Created");
                return false;
            }


            // When scheduled syncs are on, leaving also requires the form time to match the saved
            // task time and at least one day to be ticked.
            if (ws.DoScheduledSyncs || ws.ScheduledSyncEnabled.GetValueOrDefault())
            {
                if (!CheckIfScheduledTaskTimeHasChanged())
                {
                    return false;
                }
            }
                
            // Set only on the path that returns true.
            ws.DontShowAutoSyncScreen = true;

            return true;
        }

        /// <summary>
        /// Applies the auto choice at once. It writes the flag, then starts silent syncing unless
        /// this is a manual startup, or stops it when the box is cleared. Exceptions are logged and
        /// swallowed.
        /// </summary>
        private void chkAutoSync_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GOWizState ws = (GOWizState)State;
                ws.DoAutomaticSyncs = chkAutoSync.Checked;

                if (ws.DoAutomaticSyncs)
                {
                    if (!ws.isManualStartUp)
                    {
                        MultiLogger.WriteToLog(string.Format("{0}", "ABRIDGED_LOG"), "Autosync options have been selected but this is a manual launch so we won't turn on the autosync check");
                        InvisibleFunctions.TurnOnSilentSyncing(ws);
                    }
                }
                else
                {
                    InvisibleFunctions.TurnOffSilentSyncing();
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error changing AutoSync option", ex);
            }
        }

        private void rbAutoSync_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each radio switch raises CheckedChanged on both the old and the new radio, so the
        /// handlers in this group run HandleTheOptionControls twice per switch. The second pass
        /// sees the final state.
        /// </summary>
        private void chkAutoSync_CheckedChanged_1(object sender, EventArgs e)
        {
            HandleTheOptionControls();
        }

        private void chkScheduledSync_CheckedChanged(object sender, EventArgs e)
        {
            HandleTheOptionControls();
        }

        private void chkNoAuto_CheckedChanged(object sender, EventArgs e)
        {
            HandleTheOptionControls();
        }
      
        private void chkbAutoTime_CheckedChanged(object sender, EventArgs e)
        {
            HandleAutoTimeCheckChange();
        }

        private void HandleAutoTimeCheckChange()
        {
        }

        /// <summary>
        /// Returns true only when the form's hour and minute equal ppState.scheduledSyncTime and at
        /// least one day is ticked. It also rewrites the saved day list from the checkboxes before
        /// the empty check, so an empty selection leaves an empty list in state. Any exception
        /// counts as failure.
        /// </summary>
        private bool CheckIfScheduledTaskTimeHasChanged()
        {
            try
            {
                string autoTxtHr = cbHour.Text;
                string autoTxtMin = cbMin.Text;
                int hr;
                // TryParse sets hr to 0 when the text is not a number. After the conversion below,
                // that compares as midnight.
                int.TryParse(autoTxtHr, out hr);
                int min;
                int.TryParse(autoTxtMin, out min);

                // Converts 12-hour input to 24-hour form in the same way as the button handler. 3
                // pm becomes 15, 12 pm stays 12, 12 am becomes 0.
                if (rbPM.Checked)
                {
                    if (hr < 12)
                    {
                        hr = hr + 12;
                    }
                }
                else
                {
                    //If hr is 12 then we need to reset it to 0 so Microsoft can understand 12am/pm...
                    if (hr == 12)
                    {
                        hr = 0;
                    }
                }
                // The date part is ignored. Only the hour and minute written by a successful
                // button click are compared.
                int minCheck = ppState.scheduledSyncTime.Minute;
                int hrCheck = ppState.scheduledSyncTime.Hour;
                if (hr != hrCheck || min != minCheck)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("The scheduled sync time is different from the time on the form. ppstate: {0}:{1} form: {2}:{3}", hrCheck, minCheck, hr, min));
                    MessageBox.Show("The scheduled sync time has changed. Please click the Schedule My Sync button to complete the scheduling process.", "New Sync Time", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ppState.scheduledDaysToSync = new List<string>();
                foreach (CheckBox cb in daysToSync)
                {
                    if (cb.Checked)
                    {
                        ppState.scheduledDaysToSync.Add(cb.Text);
                    }
                }
                if (ppState.scheduledDaysToSync.Count == 0)
                {
                    MessageBox.Show("Please select the day/s that you would like the scheduled sync to occur", "No Days Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            catch (Exception x)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error grabbing whether sync possibilities", x);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the task named GO_Sync. /F skips the confirmation prompt. Process.Start returns
        /// without waiting, so the deletion may still be running when the caller continues. If
        /// starting by bare name throws, it retries with the full path in the System folder, and a
        /// second failure propagates to the caller.
        /// </summary>
        private void RemoveScheduledTask()
        {
            ProcessStartInfo qstartInfo = new ProcessStartInfo();
            qstartInfo.FileName = @"SCHTASKS.EXE";

            string args = @"/Delete /TN GO_Sync /F";

            qstartInfo.Arguments = args;
            qstartInfo.CreateNoWindow = true;
            qstartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("deleting Scheduled task with the following arguments: {0}", qstartInfo.Arguments));
            try
            {
                Process.Start(qstartInfo);
            }
            catch (Exception)
            {
                qstartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "SCHTASKS.EXE");
                Process.Start(qstartInfo);
            }
        }

        /// <summary>
        /// Validates the days and time. It cancels a running sync on request and removes any
        /// previous task. If the proxy box is on, it checks the credentials and the connection. It
        /// then creates the task, or relies on the sync service, and on success saves the time and
        /// flags to state. Early returns leave state partly updated, since the day list is
        /// rewritten before validation.
        /// </summary>
        private void btnCreateSchedSync_Click_2(object sender, EventArgs e)
        {
            try
            {
                if (ElreNo.GOSyncWebServiceHandler.IsParentCompanySyncing())
                {
                    if (!CancelSyncOnRequest())
                    {
                        return;
                    }
                }
                // The wait cursor is restored in the finally block, including on every early
                // return.
                Cursor = Cursors.WaitCursor;
                bool daySelected = false;
                ppState.scheduledDaysToSync = new List<String>();
                foreach (CheckBox cb in daysToSync)
                {
                    if (cb.Checked)
                    {
                        daySelected = true;
                        ppState.scheduledDaysToSync.Add(cb.Text);
                    }
                }
                if (!daySelected)
                {
                    MessageBox.Show("Please select the day/s that you would like the scheduled sync to occur", "No Days Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string autoTxtHr = cbHour.Text;
                string autoTxtMin = cbMin.Text;
                // The -1 starting values are overwritten by TryParse, which gives 0 on failure. A
                // bad hour therefore becomes 0 and fails the 1 to 12 check. A non-numeric minute
                // becomes 0 and passes as "00".
                int hr = -1;
                int min = -1;
                int.TryParse(autoTxtHr, out hr);
                int.TryParse(autoTxtMin, out min);

                if (hr < 1 || hr > 12)
                {
                    MessageBox.Show("Please enter a valid hour that you would like the scheduled sync to occur", "Not a valid hour", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (min < 0 || min > 59)
                {
                    MessageBox.Show("Please enter a valid minute that you would like the scheduled sync to occur", "Not a valid minute", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // For example, 7 pm becomes 19, 12 pm stays 12, and 12 am becomes 0. The time
                // below is built from these values.
                if (rbPM.Checked)
                {
                    if (hr < 12)
                    {
                        hr = hr + 12;
                    }
                }
                else
                {
                    //If hr is 12 then we need to reset it to 0 so Microsoft can understand 12am/pm...
                    if (hr == 12)
                    {
                        hr = 0;
                    }
                }
                // Both removal routes are attempted one after the other. Each failure is logged
                // and scheduling continues.
                try
                {
                    RemoveScheduledTask();
                }
                catch (Exception x)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Removing Scheduled Task the cool way", x);
                }
                try
                {
                    InvisibleFunctions.RemoveScheduledTask();
                }
                catch (Exception w)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Removing Scheduled Task", w);
                }

                string appDir = InvisibleFunctions.AppFilesLocation;

                string schedTaskCommandFilePath = InvisibleFunctions.GetScheduledTaskCommandFileLocation();
                DateTime n = DateTime.Now;
                // Today's date at the chosen hour and minute with zero seconds. Only the time part
                // is used later, in the task string and in the comparison in
                // CheckIfScheduledTaskTimeHasChanged.
                DateTime t = new DateTime(n.Year, n.Month, n.Day, hr, min, 0);

                var username = userNameTextBox.Text.Trim();
                var password = passwordTextBox.Text.Trim();
                var domain = txtDomain.Text.Trim();
                var Proxy = txtProxy.Text.Trim();

                // The proxy path needs all four fields. It validates the username and password
                // against the current domain, rewrites proxy.txt with the username, the encrypted
                // password, the domain and the proxy, one per line in ASCII, and then runs the
                // verifier. Any failure shows a message and stops scheduling.
                if (cbUseProx.Checked)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(Proxy))
                        {
                            MessageBox.Show("Please enter your login credentials", "Missing Credentials");
                            return;
                        }
                        {
                            if (ValidateDomainCredentials(username, password))
                            {
                                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\proxy.txt")))
                                {
                                    File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\proxy.txt"));
                                }
                                FileStream fs = File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\proxy.txt"));
                                StringBuilder proxAuths = new StringBuilder();
                                proxAuths.AppendLine(username);
                                proxAuths.AppendLine(Crypto.CryptIt(password));
                                proxAuths.AppendLine(domain);
                                proxAuths.AppendLine(Proxy);
                                byte[] info = System.Text.Encoding.ASCII.GetBytes(proxAuths.ToString());
                                fs.Write(info, 0, info.Length);
                                fs.Flush();
                                fs.Close();
                            }
                            else
                            {
                                MessageBox.Show("Invalid Username/Password.", "Invalid Credentials");
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception checking user credentials", ex);
                        // A FileNotFoundException points to the account-management assembly
                        // failing to load, so it gets its own message. Other errors are reported
                        // as bad credentials.
                        MessageBox.Show(ex is FileNotFoundException ? "The domain credential check can't run on this machine." : "Invalid Username/Password.");
                        return;
                    }
                    try
                    {
                        Process verificationProcess = new Process();
                        ProcessStartInfo verifyInfo = new ProcessStartInfo();
                        // The verifier gets one pipe-joined argument string: username, password,
                        // domain, proxy, the web service URL and the parent company ID, in that
                        // order.
                        verifyInfo.Arguments = string.Format("{0}|{1}|{2}|{3}|{4}|{5}",username,password,domain,Proxy, "https://sync.online.example/webservices/gosyncservice/gosyncwebservice.asmx", ppState.ParentCompanyID);
                        verifyInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Syvetix Software\Connector\ConnectionVerfier.exe";
                        verifyInfo.UseShellExecute = false;
                        verifyInfo.RedirectStandardOutput = true;
                        verifyInfo.CreateNoWindow = true;
                        verificationProcess.StartInfo = verifyInfo;
                        verificationProcess.Start();
                        while (!verificationProcess.HasExited)
                        {
                            Application.DoEvents();
                        }
                        // The connection counts as verified only if the verifier's standard output
                        // contains "Success". The output is read after the process has exited.
                        if (!verificationProcess.StandardOutput.ReadToEnd().Contains("Success"))
                        {
                            MessageBox.Show("Unable to verify a connection to www.vendor.example  Please contact your IT department for further assistance. ", "Syvetix Connection Error");
                            return;
                        }
                    }
                    catch (Exception l)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception while verifying connection via the lightweight application", l);
                        MessageBox.Show("Unable to verify a connection to www.vendor.example  Please contact your IT department for further assistance. ", "Syvetix Connection Error");
                        return;                                                                        
                    }

                }//proxy


                // With the sync service present, no schtasks call is made and the schedule counts
                // as created.
                bool isSchedTaskCreated = _isSyncServiceInstalled;
                if (!_isSyncServiceInstalled)
                {
                    // For example, hr 19 and min 5 give "19:05:00". On Windows major version 6 it
                    // becomes "19:05".
                    string time = t.ToString("HH:mm:ss");
                    // Older Windows doesn't use the :ss in the time option.
                    if (Environment.OSVersion.Version.Major == 6)
                    {
                        time = new DateTime(n.Year, n.Month, n.Day, hr, min, 0).ToString("HH:mm");
                    }
                    // Written to the log only.
                    string schedTaskStateToWrite = string.Format("scheduled|Connector|scheduled|{0}", time);
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Updating GOSyncUpdater Settings with {0}", schedTaskStateToWrite));

                    string name = "GO_Sync";

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = @"SCHTASKS.exe";
                    // Runs as SYSTEM at the highest run level, daily at the chosen time, under the
                    // name GO_Sync. /F replaces an existing task of that name, and /V1 makes the
                    // task visible to older platforms. The day checkboxes are not part of these
                    // arguments; they reach ppState.scheduledDaysToSync.
                    string schedTaskActionScript = string.Format(@"/CREATE /RU ""SYSTEM"" /RL HIGHEST /SC DAILY /ST {1} /TN {2} /TR ""\""{0}\"""" /F /V1", schedTaskCommandFilePath,time,name);
                    startInfo.Arguments = schedTaskActionScript;
                    startInfo.CreateNoWindow = true;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.UseShellExecute = false;
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("creating Scheduled task with the following arguments: {0}", startInfo.Arguments));
                    Process proc = new Process();
                    proc.StartInfo = startInfo;
                    try
                    {
                        // Start does not wait for schtasks to finish before the query below runs.
                        proc.Start();
                    }
                    catch (Exception)
                    {
                        startInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "SCHTASK.EXE");
                    }
                    //Just to make sure the task was created lets create a file out of the schtasks having to return back to the method
                    try
                    {
                        // Uses the same query batch file as ConfigureAutoSyncOptions, created only
                        // when it is missing.
                        if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\test.bat")))
                        {
                            FileStream fs = File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Path.Combine("Syvetix Software", Path.Combine("Connector", "test.bat"))));
                            string info1 = string.Format("schtasks.exe /query > \"{0}\\Syvetix Software\\Connector\\temp.txt\"", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                            byte[] info = System.Text.Encoding.ASCII.GetBytes(info1);
                            fs.Write(info, 0, info.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }
                    catch (Exception x)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception creating the file to store location schedule task query", x);
                    }

                    ProcessStartInfo startInfo1 = new ProcessStartInfo();
                    startInfo1.CreateNoWindow = false;
                    startInfo1.WindowStyle = ProcessWindowStyle.Normal;
                    startInfo1.UseShellExecute = false;

                    startInfo1.FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Syvetix Software\Connector\test.bat";

                    Process p = new Process();
                    p.StartInfo = startInfo1;
                    p.Start();
                    while (!p.HasExited)
                    {
                        Application.DoEvents();
                    }
                    string rawResult = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Syvetix Software\Connector\temp.txt");
                    // Success requires the task listing to contain both the task name and the
                    // GOSyncUpdater text.
                    isSchedTaskCreated = rawResult.Contains(name) && rawResult.Contains("GOSyncUpdater");
                }
                // On success, both scheduled flags and the time are set and saved, which is what
                // WizLeavingPage checks. With the sync service, a running service is stopped and
                // started again, and a stopped one is started. Each wait lasts up to one minute.
                // Timeouts and other service errors are logged, and the confirmation still
                // appears.
                if (isSchedTaskCreated)
                {
                    ppState.DoScheduledSyncs = true;
                    ppState.ScheduledSyncEnabled = true;
                    ppState.scheduledSyncTime = t;
                    ppState.SaveState();

                    if (_isSyncServiceInstalled)
                    {
                        try
                        {
                            ServiceController service = new ServiceController("GSSyncService");
                            TimeSpan timeout = TimeSpan.FromMinutes(1);

                            if (service.Status == ServiceControllerStatus.Running)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Sync Service is now running.");
                                service.Stop();
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Stopping the Sync Service");
                                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Sync Service is stopped. Attempting to start the service.");
                                service.Start();
                                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Sync Service is now running.");
                            }
                            else if (service.Status == ServiceControllerStatus.Stopped)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Sync Service is stopped. Attempting to start the service.");
                                service.Start();
                                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The Sync Service is now running.");
                            }
                            else
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "I could not restart the Sync Service because it was not running. It has a status of " + service.Status.ToString());
                            }
                        }

                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception restarting the sync service... ", ex);
                        }
                        MessageBox.Show(String.Format("Your syncs have been scheduled via the Sync Service."), "Sync Time Scheduled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(String.Format("The Scheduled Task '{0}' was created.", "GO_Sync"), "Scheduled Task Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(String.Format("The Scheduled Task '{0}' was unable to be created.  Please rerun the Syvetix Online Connector with elevated privileges.  If this problem persists contact Syvetix Support for further assistance at 1-555-010-0100x1.", "GOSync"), "Schedule Task Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Reached after both the success and the failure message, but not after an early
                // return or an exception.
                scheduledSyncButtonPushed = true;
            }
            catch (Exception x)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Creating Scheduled Sync...", x);
                MessageBox.Show("There was an error creating your scheduled sync. Please confirm that you have proper permissions to create a scheduled task on your machine.", "Problem Occurred", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The domain check sits in its own method so that only it fails to load where
        /// System.DirectoryServices.AccountManagement is missing (Mono).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ValidateDomainCredentials(string username, string password)
        {
            // The context is built for the current domain, and ValidateCredentials gives the yes
            // or no answer. The using block disposes the context.
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
                return context.ValidateCredentials(username, password);
        }

        /// <summary>
        /// The button text acts as the toggle state. "Check All" ticks all seven days and relabels
        /// to "Check None". Any other text unticks them and relabels back.
        /// </summary>
        private void btnCheckAll_Click_2(object sender, EventArgs e)
        {
            foreach (CheckBox cb in daysToSync)
            {
                cb.Checked = btnCheckAll.Text == "Check All";
            }
            btnCheckAll.Text = btnCheckAll.Text == "Check All" ? "Check None" : "Check All";
        }

        private void chkAutoSync_MouseHover(object sender, EventArgs e)
        {
            // A new ToolTip is created each time, shown at the radio's location while the radio is
            // disabled.
            if (!chkAutoSync.Enabled)
            {
                Point l = chkAutoSync.Location;
                t = new ToolTip();
                t.Show("You do not have sufficent permissions to select the automatic sync option.  Please contact Syvetix Support for additional information.", this, l);
            }
        }

        private void ActivateAutoSync_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows a fresh tooltip when the control under the pointer is chkAutoSync. Otherwise
            // it hides any tooltip already created.
            Control c = GetChildAtPoint(e.Location);
            if (c == chkAutoSync)
            {
                t = new ToolTip();
                t.Show("You do not have sufficent permissions to select the automatic sync option.  Please contact Syvetix Support for additional information.", this, c.Location);
            }
            else
            {
                if (t != null)
                {
                    t.Hide(this);
                }
            }
        }

        private void autosyncNotAvailable_Click_1(object sender, EventArgs e)
        {
            MessageBox.Show("You are unable to start the required windows service due to an increased security setting in the User Account Control settings.  Please contact Syvetix Support at 1-555-010-0100x1 for further assistance.", "Syvetix Software Autosync Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void gbScheduledSync_Enter(object sender, EventArgs e)
        {

        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txtProxy_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void userNameTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void passwordLabel_Click(object sender, EventArgs e)
        {

        }

        private void userNameLabel_Click(object sender, EventArgs e)
        {

        }

        private void cbUseProx_CheckedChanged(object sender, EventArgs e)
        {
            // All eight proxy credential controls follow this checkbox. The button handler reads
            // their values only when it is ticked.
            txtDomain.Visible = cbUseProx.Checked;
            txtProxy.Visible = cbUseProx.Checked;
            userNameTextBox.Visible = cbUseProx.Checked;
            passwordTextBox.Visible = cbUseProx.Checked;
            userNameLabel.Visible = cbUseProx.Checked;
            passwordLabel.Visible = cbUseProx.Checked;
            lb_domain.Visible = cbUseProx.Checked;
            lb_proxy.Visible = cbUseProx.Checked;
        }

        private void chbRunManualSync_CheckedChanged(object sender, EventArgs e)
        {
            // Saved straight into state. WizSetupPage loads it back into the checkbox, and
            // WizLeavingPage logs it.
            ppState.IsManualSync = chbRunManualSync.Checked;
        }

        /// <summary>
        /// Asks before interrupting a running sync. On Yes it cancels the first company reported as
        /// syncing, if that company has a non-blank ID, and returns true even when nothing was
        /// cancelled. On No it returns false so the caller stops.
        /// </summary>
        private bool CancelSyncOnRequest()
        {
            if (MessageBox.Show("There is currently a sync in progress. Continuing this operation will cancel the current sync. Are you sure you want to proceed?", "Sync In Progress", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                string companyID = ppState.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs().FirstOrDefault()?.TheirCompanyID;

                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(companyID);
                }
                return true;
            }
            return false;
        }
    }
}
