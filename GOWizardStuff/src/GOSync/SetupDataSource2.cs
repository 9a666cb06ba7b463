using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Summary description for SetupDataSource2.
	/// </summary>
	public class SetupDataSource2 : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.Panel panConfigureDataSource2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupDataSource2() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			NotifyOnBackwards = true;
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				panConfigureDataSource2.Controls.Clear();
				ppState = (GOWizState)State;
        ppState.selectedDataSource.SetupConfigControl2();
				panConfigureDataSource2.Controls.Add(ppState.selectedDataSource.ConfigurationControl2);
			} catch(Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up setupdatasource2", ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			// keep the state up to date
			try {
				ppState.selectedDataSourceSettings = ppState.selectedDataSource.DataSourceSettings;
				ppState.DontShowAutoSyncScreen = !ppState.selectedDataSource.NeedsSyncSelectorScreen;
			}
			catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving setupdatasource2", ex);
				return nd == NavigationDirection.Back;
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
      this.panConfigureDataSource2 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panConfigureDataSource2
      // 
      this.panConfigureDataSource2.BackColor = System.Drawing.Color.Transparent;
      this.panConfigureDataSource2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panConfigureDataSource2.Location = new System.Drawing.Point(0, 0);
      this.panConfigureDataSource2.Name = "panConfigureDataSource2";
      this.panConfigureDataSource2.Size = new System.Drawing.Size(693, 350);
      this.panConfigureDataSource2.TabIndex = 0;
      // 
      // SetupDataSource2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panConfigureDataSource2);
      this.Name = "SetupDataSource2";
      this.Size = new System.Drawing.Size(693, 350);
      this.WizDescription = "Please configure the options below";
      this.WizTitle = "Company Exclusions";
      this.ResumeLayout(false);
    }
		#endregion

	}

}
