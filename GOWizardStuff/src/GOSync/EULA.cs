using System;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// The licence agreement; Next stays off until it is accepted.
	/// </summary>
	public class EULA : WizardPage {
		private GOWizState ppState;

		private System.Windows.Forms.TextBox txtEULA;
		private System.Windows.Forms.CheckBox ckAccept;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EULA() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			NotifyOnBackwards = true;
		}

		#region stuff_required_by_wizards
		public override void WizSetupPage(NavigationDirection nd) {
			try {
				ppState = (GOWizState)State;
				ckAccept.Checked = ppState.AlreadyAcceptedEULA;
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception setting up the EULA page", ex);
			}

			// always remember to call the base form!
			base.WizSetupPage(nd);
			ckAccept_CheckedChanged(null, null);
		}

		public override void WizPerformPageAction(NavigationDirection nd) {
			// Mono keeps the text wrapped at the width the box had before the page was shown
			txtEULA.WordWrap = false;
			txtEULA.WordWrap = true;
		}

		public override bool WizLeavingPage(NavigationDirection nd) {
			if (nd == NavigationDirection.Back) return true;

			ppState.AlreadyAcceptedEULA = ckAccept.Checked;
			ppState.SaveState();
			return ckAccept.Checked;
		}
		#endregion

		private void ckAccept_CheckedChanged(object sender, EventArgs e) {
			if (ckAccept.Checked)
				WizButtonsEnableNext();
			else
				WizButtonsDisableNext();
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
      this.txtEULA = new System.Windows.Forms.TextBox();
      this.ckAccept = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // txtEULA
      // 
      this.txtEULA.Location = new System.Drawing.Point(12, 12);
      this.txtEULA.Multiline = true;
      this.txtEULA.Name = "txtEULA";
      this.txtEULA.ReadOnly = true;
      this.txtEULA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtEULA.Size = new System.Drawing.Size(608, 280);
      this.txtEULA.TabIndex = 0;
      this.txtEULA.Text = "GO Connector License Agreement\r\n\r\n" +
        "The GO Connector is provided to Syvetix Online subscribers to synchronize their own payroll data with Syvetix Online. " +
        "Its use is governed by your Syvetix Online subscription agreement.\r\n\r\n" +
        "You may install the GO Connector on the computers that hold your accounting data. You may not copy, resell or reverse engineer it.\r\n\r\n" +
        "The GO Connector sends payroll information from your accounting system to Syvetix Online over a secured connection, " +
        "and writes changes made in Syvetix Online back to your accounting system when you choose to.\r\n\r\n" +
        "The GO Connector is provided as is. Syvetix is not liable for loss of data in your accounting system; keep regular backups.";
      // 
      // ckAccept
      // 
      this.ckAccept.AutoSize = true;
      this.ckAccept.Location = new System.Drawing.Point(12, 305);
      this.ckAccept.Name = "ckAccept";
      this.ckAccept.Size = new System.Drawing.Size(265, 17);
      this.ckAccept.TabIndex = 1;
      this.ckAccept.Text = "I accept the terms of the license agreement";
      this.ckAccept.UseVisualStyleBackColor = true;
      this.ckAccept.CheckedChanged += new System.EventHandler(this.ckAccept_CheckedChanged);
      // 
      // EULA
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ckAccept);
      this.Controls.Add(this.txtEULA);
      this.Name = "EULA";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Please read and accept the license agreement";
      this.WizTitle = "License Agreement";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
		#endregion
	}

}
