/*
 * Shows the data source's MultiCompanyConfigurationControl2 as a wizard page and checks its result
 * before moving forward. WizSetupPage sets the parent company ID on the state's settings and docks
 * the control; WizLeavingPage copies the data source's settings back into the shared GOWizState
 * and records the duplicate-EIN result in ErrorInfo and hasErrors.
 */
using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Summary description for SetupMultiCompanyConfiguration2.
	/// </summary>
	public class SetupMultiCompanyConfiguration2 : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.Panel panMultiCompConfigControl2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupMultiCompanyConfiguration2() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			NotifyOnBackwards = true;
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;

				// Set on the state's settings object, which the earlier pages' leave steps assign
				// from selectedDataSource.DataSourceSettings.
				ppState.selectedDataSourceSettings.ParentCompanyID = ppState.ParentCompanyID;

				panMultiCompConfigControl2.Controls.Clear();
				// Clearing first keeps a single hosted control when the page is revisited.
				panMultiCompConfigControl2.Controls.Add(ppState.selectedDataSource.MultiCompanyConfigurationControl2);
			} catch (Exception ex) {
				// Errors are only logged here; no message is shown and base setup still runs.
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up DataSourceControl1. Is State null?: {0}, More info on exception: ", State == null), ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			
			// Going back skips the settings copy and EIN check entirely, so backward navigation
			// cannot fail on this page.
			if (nd == NavigationDirection.Back) return true;
			
			// keep the state up to date
			try {
				
				ppState.selectedDataSourceSettings = ppState.selectedDataSource.DataSourceSettings;
				
				// Cleared before the check so an earlier result is replaced; a non-null ErrorInfo
				// sets it to true.
				ppState.hasErrors = false;
				ppState.ErrorInfo = InvisibleFunctions.CheckForDuplicateEINs(ppState.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs(), ppState.ParentCompanyID);
				if (ppState.ErrorInfo != null) {
					ppState.hasErrors = true;
				}
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"EIN has errors is: {ppState.hasErrors}");
			}
			catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving setupdatasource2", ex);
				// Returning false keeps the user on this page after the error.
				MessageBox.Show("Unable to verify the multi-company settings. Please see the log for details.");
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
      this.panMultiCompConfigControl2 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panMultiCompConfigControl2
      // 
      this.panMultiCompConfigControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panMultiCompConfigControl2.Location = new System.Drawing.Point(0, 0);
      this.panMultiCompConfigControl2.Name = "panMultiCompConfigControl2";
      this.panMultiCompConfigControl2.Size = new System.Drawing.Size(632, 338);
      this.panMultiCompConfigControl2.TabIndex = 0;
      // 
      // SetupMultiCompanyConfiguration2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panMultiCompConfigControl2);
      this.Name = "SetupMultiCompanyConfiguration2";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Create and configure multi-companies";
      this.WizTitle = "Multi-Company Setup";
      this.ResumeLayout(false);
    }
		#endregion
	}

}
