namespace GOSync
{
    partial class UploadForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar pbUpload;
        private System.Windows.Forms.Label lbTransmit;
        private System.Windows.Forms.Button btnUpload;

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
            this.pbUpload = new System.Windows.Forms.ProgressBar();
            this.lbTransmit = new System.Windows.Forms.Label();
            this.btnUpload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pbUpload
            // 
            this.pbUpload.Location = new System.Drawing.Point(24, 18);
            this.pbUpload.Name = "pbUpload";
            this.pbUpload.Size = new System.Drawing.Size(487, 23);
            this.pbUpload.TabIndex = 1;
            // 
            // lbTransmit
            // 
            this.lbTransmit.AutoSize = true;
            this.lbTransmit.Location = new System.Drawing.Point(25, 57);
            this.lbTransmit.Name = "lbTransmit";
            this.lbTransmit.Size = new System.Drawing.Size(35, 13);
            this.lbTransmit.TabIndex = 2;
            this.lbTransmit.Text = "label1";
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(436, 52);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 3;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Visible = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // UploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 89);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.lbTransmit);
            this.Controls.Add(this.pbUpload);
            this.Name = "UploadForm";
            this.Text = "GO Uploader";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
