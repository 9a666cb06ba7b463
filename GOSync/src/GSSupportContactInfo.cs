using System;
using System.Drawing;
using System.Windows.Forms;

namespace GOSync
{
    /// <summary>
    /// How to reach Syvetix Support, shown when a failed-sync balloon is clicked.
    /// </summary>
    public class GSSupportContactInfo : Form
    {
        private Label lblSupport;
        private LinkLabel llEmail;
        private Button btnOK;

        public GSSupportContactInfo()
        {
            InitializeComponent();
        }

        private void llEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support@vendor.example?subject=GO Connector");
        }

        private void InitializeComponent()
        {
            this.lblSupport = new System.Windows.Forms.Label();
            this.llEmail = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSupport
            // 
            this.lblSupport.Location = new System.Drawing.Point(12, 12);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(360, 48);
            this.lblSupport.TabIndex = 0;
            this.lblSupport.Text = "The GO Connector could not finish its last sync. For help, please contact Syvetix Support:\r\n\r\nPhone: 1-800-555-0100";
            // 
            // llEmail
            // 
            this.llEmail.AutoSize = true;
            this.llEmail.Location = new System.Drawing.Point(12, 66);
            this.llEmail.Name = "llEmail";
            this.llEmail.TabIndex = 1;
            this.llEmail.TabStop = true;
            this.llEmail.Text = "support@vendor.example";
            this.llEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEmail_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(297, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // GSSupportContactInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 127);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.llEmail);
            this.Controls.Add(this.lblSupport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::GOSync.Properties.Resources.erroricon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSSupportContactInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Syvetix Support";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
