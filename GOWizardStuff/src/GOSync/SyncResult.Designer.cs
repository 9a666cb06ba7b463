namespace GOSync
{
    partial class SyncResult
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncResult));
            this.lblMessage = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pbReg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbReg)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(49, 23);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(465, 44);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Your pay history information has been successfully synchronized with SyvetixOnline.com.  You may follow the link below to manage your data.  ";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(49, 200);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(186, 13);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "https://www.SyvetixOnline.com";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "wait.png");
            this.imageList1.Images.SetKeyName(1, "go.jpg");
            this.imageList1.Images.SetKeyName(2, "warning.jpg");
            // 
            // pbReg
            // 
            this.pbReg.Image = global::GOWizardStuff.Properties.Resources.Connector___Horizontal_Logo___75px_Connector;
            this.pbReg.Location = new System.Drawing.Point(52, 87);
            this.pbReg.Name = "pbReg";
            this.pbReg.Size = new System.Drawing.Size(271, 62);
            this.pbReg.TabIndex = 4;
            this.pbReg.TabStop = false;
            this.pbReg.Click += new System.EventHandler(this.pbReg_Click);
            // 
            // SyncResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbReg);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblMessage);
            this.Name = "SyncResult";
            this.WizDescription = "Synchronization successful";
            this.WizTitle = "Synchronization Finished";
            ((System.ComponentModel.ISupportInitialize)(this.pbReg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pbReg;
        private System.Windows.Forms.ImageList imageList1;
    }
}
