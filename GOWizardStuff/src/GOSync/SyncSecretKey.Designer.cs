namespace GOSync
{
    partial class SyncSecretKey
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncSecretKey));
            this.dgvSecretKeys = new System.Windows.Forms.DataGridView();
            this.lblSecretKey = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecretKeys)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSecretKeys
            // 
            this.dgvSecretKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSecretKeys.Location = new System.Drawing.Point(0, 103);
            this.dgvSecretKeys.Name = "dgvSecretKeys";
            this.dgvSecretKeys.Size = new System.Drawing.Size(675, 247);
            this.dgvSecretKeys.TabIndex = 0;
            this.dgvSecretKeys.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSecretKeys_CellContentClick);
            // 
            // lblSecretKey
            // 
            this.lblSecretKey.AutoSize = true;
            this.lblSecretKey.Location = new System.Drawing.Point(4, 29);
            this.lblSecretKey.MaximumSize = new System.Drawing.Size(675, 0);
            this.lblSecretKey.Name = "lblSecretKey";
            this.lblSecretKey.Size = new System.Drawing.Size(586, 26);
            this.lblSecretKey.TabIndex = 1;
            this.lblSecretKey.Text = resources.GetString("lblSecretKey.Text");
            // 
            // SyncSecretKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSecretKey);
            this.Controls.Add(this.dgvSecretKeys);
            this.Name = "SyncSecretKey";
            this.Size = new System.Drawing.Size(675, 350);
            this.WizDescription = "Generate your secret key for syncing data to and from SyvetixOnline";
            this.WizTitle = "Sync Secret Key";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecretKeys)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvSecretKeys;
        private System.Windows.Forms.Label lblSecretKey;
    }
}
