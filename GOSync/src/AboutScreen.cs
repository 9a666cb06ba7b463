using System;
using System.Drawing;
using System.Windows.Forms;

namespace GOSync
{
    /// <summary>
    /// Shows where the connector is installed, its version, where its files are kept and the data
    /// source it syncs with.
    /// </summary>
    public class AboutScreen : Form
    {
        private Label lblInfo;
        private Button btnOK;

        public AboutScreen(string installDirectory, string version, string appFilesLocation, string dataSourceName, string integrationVersion)
        {
            InitializeComponent();
            lblInfo.Text = string.Format("GO Connector {0}\r\n\r\nInstall directory: {1}\r\nApplication files: {2}\r\n\r\nData source: {3}\r\nIntegration version: {4}",
                version, installDirectory, appFilesLocation, dataSourceName, integrationVersion);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(420, 120);
            this.lblInfo.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(357, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler((s, e) => this.Close());
            // 
            // AboutScreen
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 175);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::GOSync.Properties.Resources.icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About the GO Connector";
            this.ResumeLayout(false);
        }
    }
}
