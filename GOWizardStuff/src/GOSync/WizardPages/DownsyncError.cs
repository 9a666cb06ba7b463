/*
 * Shows the downsync errors stored in GOWizState on a page that offers Finish. One of two
 * overlapping layouts is chosen from the first error's Module. If it is the onboarding module, the
 * page shows a single critical conflict row for the company being synced. Otherwise it shows one
 * grid row per error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;

namespace GOSync.WizardPages
{
    public partial class DownsyncError : WizardPage
    {


        GOWizState ppState;
        public DownsyncError()
        {
            InitializeComponent();
            // Set in the constructor so the Finish button set is in place before the page is
            // shown.
            DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;
        }

        public override void WizSetupPage(NavigationDirection nd)
        {
            ppState = (GOWizState)base.State;
            base.WizButtonsEnableFinish();
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Loading the downsync errors");
            // Only the first entry is checked, case-insensitively, so the list must hold at least
            // one error when this page is set up.
            if (ppState.DownSyncErrors[0].Module.Equals("Employee Onboarding", StringComparison.OrdinalIgnoreCase))
            {
                LoadConflictDGV(ppState.CurrentlySyncingTheirCompanyID);
            }

            else
            {
                LoadDGV(ppState.DownSyncErrors);
            }
        }

        /// <summary>
        /// shows the datagrid view that is holding conflict information
        /// </summary>
        /// <param name="CompanyID">the company id with the given error</param>
        private void LoadConflictDGV(string CompanyID)
        {
            // Both layouts occupy the same area, so each loader hides the other layout's controls.
            this.label1.Hide();
            this.dataGridView1.Hide();

            this.lblOnboardingConflict.Show();
            this.dgvConflicts.Show();
            this.lblContactSupport.Show();

            this.lblOnboardingConflict.Text = "There were errors transferring New Employee data into your accounting system.  You will not be able " +
                                              "to transfer data into your accounting system until these errors have been rectified.  Please alert your Onboarding " +
                                              "administrator to fix these issue as soon as possible.  ";

            this.lblContactSupport.Text = "Please contact our support department at support@helpdesk.example if you have any questions.";
            // Cleared first so revisiting the page does not duplicate the row.
            this.dgvConflicts.Rows.Clear();
            // Values follow the grid's column order: company, module, severity.
            this.dgvConflicts.Rows.Add(CompanyID, "Employee Onboarding", "Critical");
        }

        public void LoadDGV(List<QuaraNo.GOSyncWebSecureService.DownsyncErrorResult> errors)
        {
            label1.Show();
            dataGridView1.Show();

            lblOnboardingConflict.Hide();
            dgvConflicts.Hide();
            lblContactSupport.Hide();

            label1.Text = "The synchronization finished but errors were detected while updating Dynamics GP.  Please review the information below that was not updated in Dynamics GP and contact Syvetix Support for further assistance if necessary.  ";
            try
            {
                // Rows are cleared and refilled on each call.
                dataGridView1.Rows.Clear();
                foreach (QuaraNo.GOSyncWebSecureService.DownsyncErrorResult ppErr in errors)
                {
                    // Values follow the column order EmployeeID, Data, Action, Administrator,
                    // Reviewed Date, CompanyID. CompanyID comes from the state and is the same on
                    // every row.
                    dataGridView1.Rows.Add(ppErr.EmployeeID, ppErr.Module, ppErr.ChangeType, ppErr.Administrator, ppErr.ReviewedDate.ToString(), ppState.CurrentlySyncingTheirCompanyID);
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Downsync Error count: " + errors.Count.ToString());
            }
            catch (Exception ex)
            {
                // The error is logged and the page still shows, with whatever rows were added
                // before the failure.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception filling the downsync errors table.", ex);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

    }
}
