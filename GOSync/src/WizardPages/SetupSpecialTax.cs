/*
 * Wizard page that hosts the selected data source's special tax mapping control, rebuilt on each
 * visit. On leaving, it copies the data source's settings and its sync-selector need back into the
 * shared wizard state.
 */
using System;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;

namespace GOSync.WizardPages
{
    partial class SetupSpecialTax : WizardPage
    {

        /// <summary>
        /// Set on each page setup; leaving the page relies on it.
        /// </summary>
        GOWizState ppState;
        public SetupSpecialTax()
        {
            InitializeComponent();
            NotifyOnBackwards = true;
        }
        public override void WizSetupPage(NavigationDirection nd)
        {
            try
            {
                // Clearing first keeps a revisit from stacking a second mapping control.
                panel1.Controls.Clear();
                ppState = (GOWizState)this.State;
                ppState.selectedDataSource.SetupSpecialTaxControl();

                panel1.Controls.Add(ppState.selectedDataSource.SpecialTaxMapping);
            }
            catch(Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error setting up specialMapping", e);
            }

            // The base setup runs even when building the mapping fails.
            base.WizSetupPage(nd);
        }
        public override bool WizLeavingPage(NavigationDirection nd)
        {
            try
            {
                ppState.selectedDataSourceSettings = ppState.selectedDataSource.DataSourceSettings;
                ppState.DontShowAutoSyncScreen = !ppState.selectedDataSource.NeedsSyncSelectorScreen;
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error leaving specialMapping", e);
            }

            // Always true, so errors are logged but never block navigation.
            return true;
        }
    }
}
