using System;
using System.Collections.Generic;
using System.Linq;
using IGOConnector;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// Lists the connectors found next to the program and hosts the chosen one's connection control.
	/// </summary>
	public class SelectDataSource : WizardPage {
		private GOWizState ppState;
		private List<IGOConnectorDataSource> dataSources;

		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.ComboBox cbDataSources;
		private System.Windows.Forms.Panel panConnection;
		private System.Windows.Forms.Label lblError;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectDataSource() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;
				if (dataSources == null) {
					// keep the connector the state already holds, it carries the saved settings
					dataSources = InvisibleFunctions.GetAllDataSources()
						.Select(ds => ppState.selectedDataSource != null && ppState.selectedDataSource.DataSourceName == ds.DataSourceName ? ppState.selectedDataSource : ds).ToList();
					cbDataSources.Items.Clear();
					cbDataSources.Items.AddRange(dataSources.ToArray());
				}
				cbDataSources.SelectedIndex = dataSources.FindIndex(ds => ds.DataSourceName == ppState.SelectedDataSourceName);
				if (cbDataSources.SelectedIndex < 0)
					WizButtonsDisableNext();
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up SelectDataSource. Is State null?: {0}, More info on exception: ", State == null), ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			IGOConnectorDataSource ds = cbDataSources.SelectedItem as IGOConnectorDataSource;
			if (ds == null)
				return false;
			try {
				Cursor = Cursors.WaitCursor;
				string error = ds.ValidateConnection();
				if (!string.IsNullOrEmpty(error)) {
					lblError.Text = error;
					lblError.Visible = true;
					return false;
				}
				lblError.Visible = false;
				ds.ParentCompanyID = ppState.ParentCompanyID;
				ppState.selectedDataSource = ds;
				ppState.SelectedDataSourceName = ds.DataSourceName;
				ppState.selectedDataSourceSettings = ds.DataSourceSettings;
				ppState.accountingPackage = ds.DataSourceID;
				ppState.IsComplexSync = ds.ComplexSync != null;
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Selected DataSource {0} ({1}), complex sync: {2}", ds.DataSourceName, ds.DataSourceID, ppState.IsComplexSync));
				ppState.SaveState();
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving SelectDataSource page", ex);
				lblError.Text = "Unable to connect to the data source: " + ex.Message;
				lblError.Visible = true;
				return false;
			} finally {
				Cursor = Cursors.Default;
			}
			return true;
		}
		#endregion

		private void cbDataSources_SelectedIndexChanged(object sender, EventArgs e) {
			panConnection.Controls.Clear();
			lblError.Visible = false;
			IGOConnectorDataSource ds = cbDataSources.SelectedItem as IGOConnectorDataSource;
			if (ds == null) {
				WizButtonsDisableNext();
				return;
			}
			try {
				if (ds != ppState.selectedDataSource && ds.DataSourceName == ppState.SelectedDataSourceName && ppState.selectedDataSourceSettings != null)
					ds.InitializeFromSettings(ppState.selectedDataSourceSettings);
				if (ds.ConnectionControl != null)
					panConnection.Controls.Add(ds.ConnectionControl);
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error showing the connection control of " + ds.DataSourceName, ex);
			}
			WizButtonsEnableNext();
		}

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
      this.lblSelect = new System.Windows.Forms.Label();
      this.cbDataSources = new System.Windows.Forms.ComboBox();
      this.panConnection = new System.Windows.Forms.Panel();
      this.lblError = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblSelect
      // 
      this.lblSelect.AutoSize = true;
      this.lblSelect.Location = new System.Drawing.Point(12, 15);
      this.lblSelect.Name = "lblSelect";
      this.lblSelect.Size = new System.Drawing.Size(140, 13);
      this.lblSelect.TabIndex = 0;
      this.lblSelect.Text = "Accounting system:";
      // 
      // cbDataSources
      // 
      this.cbDataSources.DisplayMember = "DataSourceName";
      this.cbDataSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbDataSources.Location = new System.Drawing.Point(160, 12);
      this.cbDataSources.Name = "cbDataSources";
      this.cbDataSources.Size = new System.Drawing.Size(260, 21);
      this.cbDataSources.TabIndex = 1;
      this.cbDataSources.SelectedIndexChanged += new System.EventHandler(this.cbDataSources_SelectedIndexChanged);
      // 
      // panConnection
      // 
      this.panConnection.Location = new System.Drawing.Point(0, 42);
      this.panConnection.Name = "panConnection";
      this.panConnection.Size = new System.Drawing.Size(632, 266);
      this.panConnection.TabIndex = 2;
      // 
      // lblError
      // 
      this.lblError.ForeColor = System.Drawing.Color.Red;
      this.lblError.Location = new System.Drawing.Point(12, 311);
      this.lblError.Name = "lblError";
      this.lblError.Size = new System.Drawing.Size(608, 26);
      this.lblError.TabIndex = 3;
      this.lblError.Visible = false;
      // 
      // SelectDataSource
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblError);
      this.Controls.Add(this.panConnection);
      this.Controls.Add(this.cbDataSources);
      this.Controls.Add(this.lblSelect);
      this.Name = "SelectDataSource";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Choose your accounting system and how to connect to it";
      this.WizTitle = "Data Source";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
		#endregion
	}

}
