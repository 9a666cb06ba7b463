using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Hosts the data source's report validation control.
	/// </summary>
	public class ReportValidation : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.Panel panReportValidation;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReportValidation() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;
				panReportValidation.Controls.Clear();
				if (ppState.selectedDataSource.ReportValidation != null)
					panReportValidation.Controls.Add(ppState.selectedDataSource.ReportValidation);
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up ReportValidation. Is State null?: {0}, More info on exception: ", State == null), ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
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
      this.panReportValidation = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panReportValidation
      // 
      this.panReportValidation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panReportValidation.Location = new System.Drawing.Point(0, 0);
      this.panReportValidation.Name = "panReportValidation";
      this.panReportValidation.Size = new System.Drawing.Size(632, 338);
      this.panReportValidation.TabIndex = 0;
      // 
      // ReportValidation
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panReportValidation);
      this.Name = "ReportValidation";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Review the tax report information before syncing";
      this.WizTitle = "Report Validation";
      this.ResumeLayout(false);
    }
		#endregion
	}

}
