/*
 * A wizard page that reports the end of a synchronization and polls the server until every pending
 * sync session has finished. WizSetupPage sets the labels and disables Finish and Prev, then runs
 * one status check right away. After that, a one-shot timer repeats the check every 30 seconds for
 * as long as any session is still processing. When the sessions complete or fail, the result is
 * marshalled back to the UI thread, which shows the link and re-enables the buttons.
 */
using Syvetix.GSUtils;
using System;
using System.Windows.Forms;
using Syvetix.WizardControl;
using System.Collections.Generic;
using System.Timers;

namespace GOSync
{
    public partial class SyncResult : WizardPage
    {
        /// <summary>
        /// Created once on the first setup and reused when the page is shown again; AutoReset is
        /// off, so each Start gives a single Elapsed call.
        /// </summary>
        System.Timers.Timer syncStatusChecker;
        GOWizState ppState = null;
        const String processingText = "A link to your data will be made available when processing is complete.";
        const string processedText = "Processing complete.  You may follow the link to view your data.";
        const string errorText = "Processing was not able to fully complete. Notify Syvetix if you find any discrepancies in your data.";
        const string FinishedSyncMessage = "Your pay history information has been successfully synchronized with SyvetixOnline.com.  You may follow the link below to manage your data.";
        const string SyncNotRunMessage = "Your settings have been applied. You may follow the link below to manage your data.";
        const string DefaultTitle = "Synchronization Finished";
        const string AlternateTitle = "Finished";
        const string DefaultDescription = "Synchronization successful";
        const string AlternateDescription = "Save successful";
        /// <summary>
        /// Polling interval in seconds; the timer takes milliseconds, so 30 becomes 30 * 1000 =
        /// 30000.
        /// </summary>
        int checkTheStatusEveryXSeconds = 30;


        enum SyncStatus
        {
            Complete,
            Processing,
            Error
        }
        public SyncResult()
        {
            InitializeComponent();
        }

        public override void WizSetupPage(NavigationDirection nd)
        {
            try
            {
            // The manual-sync flag selects the text: true keeps the default success wording, false
            // shows the "settings applied" wording.
            ppState = (GOWizState)State;
            InitLabels(ppState.IsManualSync);
            DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;
            WizButtonsDisableFinish();
            WizButtonsDisablePrev();

            if (syncStatusChecker == null)
            {
                syncStatusChecker = new System.Timers.Timer(checkTheStatusEveryXSeconds * 1000);
                syncStatusChecker.Elapsed += new ElapsedEventHandler(syncStatusChecker_Elapsed);
                syncStatusChecker.AutoReset = false;
            }
            // A disabled timer means no poll is pending, so the first check runs at once on the UI
            // thread; there, Invoke runs the control update synchronously.
            if (!syncStatusChecker.Enabled)
            {
                syncStatusChecker_Elapsed(null, null);
            }
            if(ppState.IsManualSync)
            {
                InvisibleFunctions.StartCloseTimer();
            }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up SyncResults", ex);
            }
        }

        SyncStatus CheckSyncProcessStatus()
        {
            try
            {
                if (ppState == null)
                {
                    ppState = (GOWizState)State;
                }
                // A null or empty ID list counts as Complete, so a run with no sessions unlocks
                // the page on the first check.
                if (ppState.CurretlySyncingSyncIds != null && ppState.CurretlySyncingSyncIds.Count > 0)
                {
                    Application.DoEvents();
                    List<int> currentSyncIDs = ppState.CurretlySyncingSyncIds;

                    // Walks the IDs from last to first and returns on the first session that is
                    // not "Finished". For example, with IDs [4, 7] where 7 is "Finished" and 4 is
                    // "Queued", the result is Processing.
                    for (int idx = currentSyncIDs.Count - 1; idx > -1; idx--)
                    {
                        int syncID = currentSyncIDs[idx];
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Waiting for syncid: " + syncID + " to complete.");
                        switch (ElreNo.GOSyncWebServiceHandler.GetSyncSessionStatus(syncID))
                        {
                            case "Finished":
                                break;
                            case "Submitted":
                                return SyncStatus.Processing;
                            case "Queued":
                                return SyncStatus.Processing;
                            case "Processing":
                                return SyncStatus.Processing;
                            // Any other status string, including an unrecognised one, ends the
                            // check as Error.
                            default:
                                return SyncStatus.Error;
                        }
                    }
                    return SyncStatus.Complete;
                }
                return SyncStatus.Complete;
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error checking the sync status...", ex);
                return SyncStatus.Error;
            }
        }

        private void SetSyncCompleteControls()
        {
            linkLabel1.Visible = true;
            WizButtonsEnableFinish();
            WizButtonsEnablePrev();
            Application.DoEvents();
        }

        /// <summary>
        /// Currently does the same as the complete case, so the user can always finish once polling
        /// ends.
        /// </summary>
        private void SetSyncErrorControls()
        {
            linkLabel1.Visible = true;
            WizButtonsEnableFinish();
            WizButtonsEnablePrev();
            Application.DoEvents();
        }

        private delegate void SyncStatusDelegate();
        /// <summary>
        /// Called by the timer on a worker thread, or directly from setup; control changes
        /// therefore go through Invoke.
        /// </summary>
        private void syncStatusChecker_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                    syncStatusChecker.Stop();
                    switch (CheckSyncProcessStatus())
                    {
                        case SyncStatus.Complete:
                            Invoke(new SyncStatusDelegate(SetSyncCompleteControls));
                            break;
                        case SyncStatus.Processing:
                            // Only the Processing case restarts the one-shot timer, so polling
                            // stops after a Complete or Error result.
                            syncStatusChecker.Start();
                            break;
                        default:
                            Invoke(new SyncStatusDelegate(SetSyncErrorControls));
                            break;
                    }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error in the syncStatusChecker thread", ex);
                Invoke(new SyncStatusDelegate(SetSyncErrorControls));
            }
        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("iexplore", linkLabel1.Text);
            }
            catch { }
        }

        /// <summary>
        /// Clicking the logo opens the same address as the link; failures to start the process are
        /// ignored.
        /// </summary>
        private void pbReg_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("iexplore", linkLabel1.Text);
            }
            catch { }
        }
        void InitLabels(bool useDefaults = true)
        {
            lblMessage.Text = useDefaults ? FinishedSyncMessage : SyncNotRunMessage;
            WizTitle = useDefaults ? DefaultTitle : AlternateTitle;
            WizDescription = useDefaults ? DefaultDescription : AlternateDescription;
            // The link stays hidden until the status check reports completion or an error.
            linkLabel1.Visible = false;
        }
    }
}
