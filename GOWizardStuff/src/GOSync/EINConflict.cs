using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Shows the EIN conflicts CheckForDuplicateEINs put in ErrorInfo; the wizard ends here.
	/// </summary>
	public class EINConflict : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.Label lblConflict;
		private System.Windows.Forms.DataGridView dgvConflicts;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EINConflict() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;
			WizButtonsEnableFinish();
			WizButtonsEnablePrev();
			try {
				ppState = (GOWizState)State;
				dgvConflicts.Rows.Clear();
				// entries are "EIN/Company/Conflicting company/Admin/Date/Workspace|", or "CompanyID/EIN|" for an EIN repeated in this setup
				foreach (string conflict in (ppState.ErrorInfo ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) {
					string[] parts = conflict.Split('/');
					if (parts.Length >= 6)
						dgvConflicts.Rows.Add(parts[0], parts[1], parts[2], parts[3], parts[4], parts[5]);
					else if (parts.Length == 2)
						dgvConflicts.Rows.Add(parts[1], parts[0], "(repeated in this setup)", "", "", "");
				}
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception setting up the EINConflict page", ex);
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
      this.lblConflict = new System.Windows.Forms.Label();
      this.dgvConflicts = new System.Windows.Forms.DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.dgvConflicts)).BeginInit();
      this.SuspendLayout();
      // 
      // lblConflict
      // 
      this.lblConflict.Location = new System.Drawing.Point(12, 10);
      this.lblConflict.Name = "lblConflict";
      this.lblConflict.Size = new System.Drawing.Size(608, 42);
      this.lblConflict.TabIndex = 0;
      this.lblConflict.Text = "The companies below use an EIN that is already synced by another workspace in Syvetix Online. " +
        "They can not be synced until the conflict is resolved. Please contact Syvetix Support at 1-800-555-0100.";
      // 
      // dgvConflicts
      // 
      this.dgvConflicts.AllowUserToAddRows = false;
      this.dgvConflicts.AllowUserToDeleteRows = false;
      this.dgvConflicts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvConflicts.ColumnCount = 6;
      this.dgvConflicts.Columns[0].HeaderText = "EIN";
      this.dgvConflicts.Columns[1].HeaderText = "Company";
      this.dgvConflicts.Columns[2].HeaderText = "Conflicting Company";
      this.dgvConflicts.Columns[3].HeaderText = "Administrator";
      this.dgvConflicts.Columns[4].HeaderText = "Created";
      this.dgvConflicts.Columns[5].HeaderText = "Workspace";
      this.dgvConflicts.Location = new System.Drawing.Point(12, 55);
      this.dgvConflicts.Name = "dgvConflicts";
      this.dgvConflicts.ReadOnly = true;
      this.dgvConflicts.RowHeadersVisible = false;
      this.dgvConflicts.Size = new System.Drawing.Size(608, 270);
      this.dgvConflicts.TabIndex = 1;
      // 
      // EINConflict
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dgvConflicts);
      this.Controls.Add(this.lblConflict);
      this.Name = "EINConflict";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Some companies can not be synced";
      this.WizTitle = "EIN Conflicts";
      ((System.ComponentModel.ISupportInitialize)(this.dgvConflicts)).EndInit();
      this.ResumeLayout(false);
    }
		#endregion
	}

}
