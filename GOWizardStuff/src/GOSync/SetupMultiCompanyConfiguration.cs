using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Hosts the data source's multi-company configuration control.
	/// </summary>
	public class SetupMultiCompanyConfiguration : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.Panel panMultiCompConfigControl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupMultiCompanyConfiguration() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			NotifyOnBackwards = true;
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;

				ppState.selectedDataSource.DataSourceSettings.ParentCompanyID = ppState.ParentCompanyID;
				ppState.selectedDataSource.InitializeFromSettings(ppState.selectedDataSourceSettings);

				panMultiCompConfigControl.Controls.Clear();
				panMultiCompConfigControl.Controls.Add(ppState.selectedDataSource.MultiCompanyConfigurationControl);
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up MultiCompanyConfigurationControl. Is State null?: {0}, More info on exception: ", State == null), ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			if (nd == NavigationDirection.Back) return true;

			// keep the state up to date
			try {
				ppState.SelectedDataSourceName = ppState.selectedDataSource.ToString();
				ppState.selectedDataSourceSettings = ppState.selectedDataSource.DataSourceSettings;
				ppState.showSpecialTaxMapping = ppState.selectedDataSourceSettings.showSpecialMapping();
				ppState.SaveState();
			}
			catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving SetupMultiCompanyConfiguration", ex);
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
      this.panMultiCompConfigControl = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panMultiCompConfigControl
      // 
      this.panMultiCompConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panMultiCompConfigControl.Location = new System.Drawing.Point(0, 0);
      this.panMultiCompConfigControl.Name = "panMultiCompConfigControl";
      this.panMultiCompConfigControl.Size = new System.Drawing.Size(632, 338);
      this.panMultiCompConfigControl.TabIndex = 0;
      // 
      // SetupMultiCompanyConfiguration
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panMultiCompConfigControl);
      this.Name = "SetupMultiCompanyConfiguration";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Select and combine the companies to synchronize";
      this.WizTitle = "Multi-Company Setup";
      this.ResumeLayout(false);
    }
		#endregion
	}

}
