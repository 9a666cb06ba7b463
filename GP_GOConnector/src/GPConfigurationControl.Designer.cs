namespace GP_GOConnector
{
    partial class GPConfigurationControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.clbCompanies = new System.Windows.Forms.CheckedListBox();
            this.gbPaystubs = new System.Windows.Forms.GroupBox();
            this.rbDDAndPaystubs = new System.Windows.Forms.RadioButton();
            this.rbPaystubsOnly = new System.Windows.Forms.RadioButton();
            this.rbDDOnly = new System.Windows.Forms.RadioButton();
            this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
            this.chkShowAutoSync = new System.Windows.Forms.CheckBox();
            this.gbPaystubs.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 16);
            this.label1.Text = "Select the Dynamics GP companies that you would like to synchronize";
            this.clbCompanies.CheckOnClick = true;
            this.clbCompanies.FormattingEnabled = true;
            this.clbCompanies.Location = new System.Drawing.Point(36, 40);
            this.clbCompanies.Name = "clbCompanies";
            this.clbCompanies.Size = new System.Drawing.Size(400, 214);
            this.clbCompanies.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbCompanies_ItemCheck);
            this.gbPaystubs.Controls.Add(this.rbDDAndPaystubs);
            this.gbPaystubs.Controls.Add(this.rbPaystubsOnly);
            this.gbPaystubs.Controls.Add(this.rbDDOnly);
            this.gbPaystubs.Location = new System.Drawing.Point(455, 40);
            this.gbPaystubs.Size = new System.Drawing.Size(230, 100);
            this.gbPaystubs.Text = "Paychecks to synchronize";
            this.rbDDAndPaystubs.Location = new System.Drawing.Point(10, 20);
            this.rbDDAndPaystubs.Size = new System.Drawing.Size(210, 20);
            this.rbDDAndPaystubs.Text = "Direct deposits and paystubs";
            this.rbDDAndPaystubs.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rbPaystubsOnly.Location = new System.Drawing.Point(10, 45);
            this.rbPaystubsOnly.Size = new System.Drawing.Size(210, 20);
            this.rbPaystubsOnly.Text = "Paystubs only";
            this.rbPaystubsOnly.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rbDDOnly.Location = new System.Drawing.Point(10, 70);
            this.rbDDOnly.Size = new System.Drawing.Size(210, 20);
            this.rbDDOnly.Text = "Direct deposits only";
            this.rbDDOnly.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.chkIncludeInactive.Location = new System.Drawing.Point(455, 150);
            this.chkIncludeInactive.Size = new System.Drawing.Size(230, 20);
            this.chkIncludeInactive.Text = "Include inactive employees";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.chkShowAutoSync.Location = new System.Drawing.Point(455, 175);
            this.chkShowAutoSync.Size = new System.Drawing.Size(230, 20);
            this.chkShowAutoSync.Text = "Show the automatic sync screen";
            this.chkShowAutoSync.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clbCompanies);
            this.Controls.Add(this.gbPaystubs);
            this.Controls.Add(this.chkIncludeInactive);
            this.Controls.Add(this.chkShowAutoSync);
            this.Name = "GPConfigurationControl";
            this.Size = new System.Drawing.Size(709, 343);
            this.Load += new System.EventHandler(this.GPConfigurationControl_Load);
            this.gbPaystubs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clbCompanies;
        private System.Windows.Forms.GroupBox gbPaystubs;
        private System.Windows.Forms.RadioButton rbDDAndPaystubs;
        private System.Windows.Forms.RadioButton rbPaystubsOnly;
        private System.Windows.Forms.RadioButton rbDDOnly;
        private System.Windows.Forms.CheckBox chkIncludeInactive;
        private System.Windows.Forms.CheckBox chkShowAutoSync;
    }
}
