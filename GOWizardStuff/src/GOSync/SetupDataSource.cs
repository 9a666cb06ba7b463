/*
 * Hosts the selected data source's configuration control as a wizard page and moves its settings
 * in and out of the shared GOWizState. On entry, WizSetupPage pushes the parent company ID into
 * the data source, reinitialises it from the stored settings and docks its ConfigurationControl.
 * On leaving, WizLeavingPage copies the name, settings, special-mapping flag and credentials back
 * into the state, saves it, then runs the duplicate-EIN check.
 */
using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Summary description for SetupDataSource.
	/// </summary>
	public class SetupDataSource : WizardPage {
		/// <summary>
		/// Typed view of the wizard's shared State, assigned in WizSetupPage; WizLeavingPage reads
		/// it without recasting, so setup must run first.
		/// </summary>
		private GOWizState ppState;

		private System.Windows.Forms.Panel panConfigureDataSource;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupDataSource() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Backward moves matter here: on NavigationDirection.Back, WizLeavingPage lets the
			// user leave even after a failure.
			NotifyOnBackwards = true;
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Setting ParentCompanyID on DataSourceSettings (of type {0}) to {1}", ppState.selectedDataSourceSettings, ppState.ParentCompanyID));
				// The ID goes into the data source's own settings before InitializeFromSettings
				// runs with the settings kept in the state.
				ppState.selectedDataSource.DataSourceSettings.ParentCompanyID = ppState.ParentCompanyID;
				ppState.selectedDataSource.InitializeFromSettings(ppState.selectedDataSourceSettings);
				
				//setup the configuration control area
				panConfigureDataSource.Controls.Clear();

				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Checking data source for a Parent Company ID property..."));
				// Reflection finds a ParentCompanyID property only on data source types that
				// declare one; other types give null here and are skipped.
				var pcIDProp = ppState.selectedDataSource.GetType().GetProperty("ParentCompanyID");
				if (pcIDProp != null)
				{
					MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Property found! Setting it also..."));
					pcIDProp.SetValue(ppState.selectedDataSource, ppState.ParentCompanyID);
				}

				// The panel was cleared above, so revisiting the page replaces the control instead
				// of stacking a second copy.
				panConfigureDataSource.Controls.Add(ppState.selectedDataSource.ConfigurationControl);
			} catch (Exception ex) {
				// Failures are logged and shown, but base setup below still runs, so the page
				// opens without the configuration control.
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up DataSourceControl1. Is State null?: {0}, More info on exception: ", State == null ), ex);
				MessageBox.Show("The data source configuration could not be loaded: " + ex.Message, "Data Source Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			// keep the state up to date
			try
			{
				ppState.SelectedDataSourceName = ppState.selectedDataSource.ToString();
				ppState.selectedDataSourceSettings = ppState.selectedDataSource.DataSourceSettings;

				// These null checks only log; execution continues, and a null surfaces as an
				// exception in the catch below.
				if (ppState.selectedDataSourceSettings == null)
				{
					MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Selected Datasourcesettings is null");
				}
				if (ppState.selectedDataSource == null)
				{
					MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Selected datasource is null");
				}
				if (ppState.selectedDataSource.GetCurrentlySyncingDatabaseNames() == null)
				{
					MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Selected datasource db names is null");
				}
				ppState.showSpecialTaxMapping = ppState.selectedDataSourceSettings.showSpecialMapping();
				ppState.userName = ppState.selectedDataSource.DataSourceSettings.getUserName();
				ppState.password = ppState.selectedDataSource.DataSourceSettings.getPassword();

				// State is saved before the EIN check, so the settings persist even if that check
				// throws.
				ppState.SaveState();

				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "About to check for duplicate EINs");
				// Reset first so a true from an earlier pass does not survive when
				// CheckForDuplicateEINs now returns null.
				ppState.hasErrors = false;
				ppState.ErrorInfo = InvisibleFunctions.CheckForDuplicateEINs(ppState.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs(), ppState.ParentCompanyID);
				if (ppState.ErrorInfo != null) {
					ppState.hasErrors = true;
				}
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"EIN has errors is: {ppState.hasErrors}");
			}
			catch(Exception ex)
			{
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving setupdatasource page", ex);
				// In this catch, going back is not blocked; going forward shows the error and
				// returns false to keep the user on this page.
				if (nd == NavigationDirection.Back) return true;
				MessageBox.Show("The data source settings could not be saved: " + ex.Message, "Data Source Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.panConfigureDataSource = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panConfigureDataSource
      // 
      this.panConfigureDataSource.BackColor = System.Drawing.Color.Transparent;
      this.panConfigureDataSource.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panConfigureDataSource.Location = new System.Drawing.Point(0, 0);
      this.panConfigureDataSource.Name = "panConfigureDataSource";
      this.panConfigureDataSource.Size = new System.Drawing.Size(693, 350);
      this.panConfigureDataSource.TabIndex = 0;
      // 
      // SetupDataSource
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panConfigureDataSource);
      this.Name = "SetupDataSource";
      this.Size = new System.Drawing.Size(693, 350);
      this.WizDescription = "Select companies to synchronize";
      this.WizTitle = "Data Source Selection";
      this.ResumeLayout(false);
    }
		#endregion
	}

}
