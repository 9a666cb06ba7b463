namespace GP_GOConnector
{
    partial class GPMultiCompanyConfiguration1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panSetupConfig1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.clbMultiCompany = new System.Windows.Forms.CheckedListBox();
            this.panSetupConfig1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSetupConfig1
            // 
            this.panSetupConfig1.Controls.Add(this.label1);
            this.panSetupConfig1.Controls.Add(this.clbMultiCompany);
            this.panSetupConfig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSetupConfig1.Location = new System.Drawing.Point(0, 0);
            this.panSetupConfig1.Name = "panSetupConfig1";
            this.panSetupConfig1.Size = new System.Drawing.Size(709, 343);
            this.panSetupConfig1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(382, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select the Dynamics GP company databases that you would like to synchronize";
            // 
            // clbMultiCompany
            // 
            this.clbMultiCompany.CheckOnClick = true;
            this.clbMultiCompany.FormattingEnabled = true;
            this.clbMultiCompany.Location = new System.Drawing.Point(36, 45);
            this.clbMultiCompany.Name = "clbMultiCompany";
            this.clbMultiCompany.Size = new System.Drawing.Size(445, 214);
            this.clbMultiCompany.TabIndex = 0;
            this.clbMultiCompany.SelectedIndexChanged += new System.EventHandler(this.clbMultiCompany_SelectedIndexChanged);
            // 
            // GPMultiCompanyConfiguration1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panSetupConfig1);
            this.Name = "GPMultiCompanyConfiguration1";
            this.Size = new System.Drawing.Size(709, 343);
            this.Load += new System.EventHandler(this.GPMultiCompanyConfiguration1_Load);
            this.panSetupConfig1.ResumeLayout(false);
            this.panSetupConfig1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panSetupConfig1;
        private System.Windows.Forms.CheckedListBox clbMultiCompany;
        private System.Windows.Forms.Label label1;
    }
}
