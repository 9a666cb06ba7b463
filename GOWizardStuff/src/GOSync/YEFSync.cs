using System;
using System.Collections.Generic;
using IGOConnector;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Year-end forms: per company, whether W-2s are replaced and where 1095-Cs come from.
	/// </summary>
	public class YEFSync : WizardPage {
		private GOWizState ppState;
		private List<TheirCompany> companies;
		private int formsYear;

		private System.Windows.Forms.Label lblYEF;
		private System.Windows.Forms.DataGridView dgvCompanies;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public YEFSync() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;
				formsYear = DateTime.Now.Month == 12 ? DateTime.Now.Year : DateTime.Now.Year - 1;
				lblYEF.Text = string.Format("Year-end forms for {0} are sent to Syvetix Online with your paystubs ({1:C} per form). Choose what to send for each company.",
					formsYear, ElreNo.GOSyncWebServiceHandler.GetYEFUploadPricePerForm(formsYear));
				bool isACAClient = ElreNo.GOSyncWebServiceHandler.IsACAClient();
				for (int i = 3; i < 6; i++)
					dgvCompanies.Columns[i].Visible = isACAClient;

				companies = ppState.selectedDataSource.TheirCompaniesToSync;
				dgvCompanies.Rows.Clear();
				foreach (TheirCompany company in companies) {
					YEFFormsSyncingOption option = company.YEFFormsSyncingOption ?? new YEFFormsSyncingOption(false, false, false, false);
					bool w2sSent = !YEFSyncMethods.NeedsNewFormset(formsYear, company.TheirCompanyID, ppState.ParentCompanyID, "W2", ppState.IsBinaryStream);
					dgvCompanies.Rows.Add(company.TheirCompanyID + " - " + company.TheirCompanyName, w2sSent ? "Sent" : "Not sent", option.ReplaceW2,
						option.C1095UploadFromDPI, option.C1095UploadFromGP, option.Replace1095C);
				}
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up YEFSync. Is State null?: {0}, More info on exception: ", State == null), ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			try {
				dgvCompanies.EndEdit();
				for (int i = 0; companies != null && i < companies.Count; i++) {
					DataGridViewCellCollection cells = dgvCompanies.Rows[i].Cells;
					companies[i].YEFFormsSyncingOption = new YEFFormsSyncingOption((bool)cells[2].Value, (bool)cells[3].Value, (bool)cells[4].Value, (bool)cells[5].Value);
				}
				ppState.SaveState();
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving YEFSync page", ex);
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
      this.lblYEF = new System.Windows.Forms.Label();
      this.dgvCompanies = new System.Windows.Forms.DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCompanies)).BeginInit();
      this.SuspendLayout();
      // 
      // lblYEF
      // 
      this.lblYEF.Location = new System.Drawing.Point(12, 10);
      this.lblYEF.Name = "lblYEF";
      this.lblYEF.Size = new System.Drawing.Size(608, 42);
      this.lblYEF.TabIndex = 0;
      // 
      // dgvCompanies
      // 
      this.dgvCompanies.AllowUserToAddRows = false;
      this.dgvCompanies.AllowUserToDeleteRows = false;
      this.dgvCompanies.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvCompanies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Company", ReadOnly = true },
        new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "W-2s", ReadOnly = true },
        new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = "Replace W-2s" },
        new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = "1095-C from Syvetix" },
        new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = "1095-C from GP" },
        new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = "Replace 1095-Cs" }});
      this.dgvCompanies.Location = new System.Drawing.Point(12, 55);
      this.dgvCompanies.Name = "dgvCompanies";
      this.dgvCompanies.RowHeadersVisible = false;
      this.dgvCompanies.Size = new System.Drawing.Size(608, 270);
      this.dgvCompanies.TabIndex = 1;
      // 
      // YEFSync
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dgvCompanies);
      this.Controls.Add(this.lblYEF);
      this.Name = "YEFSync";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Choose the year-end forms to send to Syvetix Online";
      this.WizTitle = "Year-End Forms";
      ((System.ComponentModel.ISupportInitialize)(this.dgvCompanies)).EndInit();
      this.ResumeLayout(false);
    }
		#endregion
	}

}
