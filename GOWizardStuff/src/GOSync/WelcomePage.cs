using System;
using Syvetix.WizardControl;
using System.Windows.Forms;

namespace GOSync {
	/// <summary>
	/// First page of the wizard: says what the GO Connector does.
	/// </summary>
	public class WelcomePage : WizardPage {
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.Label lblWelcome;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WelcomePage() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
      this.pbLogo = new System.Windows.Forms.PictureBox();
      this.lblWelcome = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // pbLogo
      // 
      this.pbLogo.Image = global::GOWizardStuff.Properties.Resources.Connector___Horizontal_Logo___75px_Connector;
      this.pbLogo.Location = new System.Drawing.Point(52, 23);
      this.pbLogo.Name = "pbLogo";
      this.pbLogo.Size = new System.Drawing.Size(271, 62);
      this.pbLogo.TabIndex = 0;
      this.pbLogo.TabStop = false;
      // 
      // lblWelcome
      // 
      this.lblWelcome.Location = new System.Drawing.Point(49, 100);
      this.lblWelcome.Name = "lblWelcome";
      this.lblWelcome.Size = new System.Drawing.Size(520, 120);
      this.lblWelcome.TabIndex = 1;
      this.lblWelcome.Text = "The GO Connector keeps your employees\' pay history in Syvetix Online up to date with your accounting system.\r\n\r\n" +
        "This wizard will verify your registration, choose the contacts to notify, connect to your accounting data and set up when it is synchronized.\r\n\r\n" +
        "Click Next to continue.";
      // 
      // WelcomePage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblWelcome);
      this.Controls.Add(this.pbLogo);
      this.Name = "WelcomePage";
      this.Size = new System.Drawing.Size(632, 338);
      this.WizDescription = "Set up the GO Connector";
      this.WizTitle = "Welcome";
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
      this.ResumeLayout(false);
    }
		#endregion
	}

}
