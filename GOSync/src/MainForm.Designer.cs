namespace GOSync
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wControl = new Syvetix.WizardControl.WizardControl();
            this.trayicon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShow = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miSyncAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.trayContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // wControl
            // 
            this.wControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wControl.Location = new System.Drawing.Point(0, 0);
            this.wControl.Name = "wControl";
            this.wControl.Size = new System.Drawing.Size(712, 470);
            this.wControl.TabIndex = 0;
            this.wControl.OnWizardQuit += new Syvetix.WizardControl.WizardQuitHandler(this.wControl_OnWizardQuit);
            // 
            // trayicon
            // 
            this.trayicon.ContextMenuStrip = this.trayContext;
            this.trayicon.Icon = global::GOSync.Properties.Resources.icon;
            this.trayicon.Text = "GO Connector";
            this.trayicon.Visible = true;
            this.trayicon.BalloonTipClicked += new System.EventHandler(this.trayicon_BalloonTipClicked);
            this.trayicon.BalloonTipClosed += new System.EventHandler(this.trayicon_BalloonTipClosed);
            this.trayicon.Click += new System.EventHandler(this.trayicon_Click);
            this.trayicon.DoubleClick += new System.EventHandler(this.trayicon_DoubleClick);
            // 
            // trayContext
            // 
            this.trayContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShow,
            this.miOptions,
            this.miQuit});
            this.trayContext.Name = "trayContext";
            this.trayContext.Size = new System.Drawing.Size(117, 70);
            this.trayContext.Opening += new System.ComponentModel.CancelEventHandler(this.trayContext_Opening);
            // 
            // miShow
            // 
            this.miShow.Name = "miShow";
            this.miShow.Size = new System.Drawing.Size(116, 22);
            this.miShow.Text = "Show";
            this.miShow.Click += new System.EventHandler(this.miShow_Click);
            // 
            // miOptions
            // 
            this.miOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSyncAuto,
            this.uploadLogsToolStripMenuItem,
            this.uploadDataToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.miOptions.Name = "miOptions";
            this.miOptions.Size = new System.Drawing.Size(116, 22);
            this.miOptions.Text = "Options";
            // 
            // miSyncAuto
            // 
            this.miSyncAuto.CheckOnClick = true;
            this.miSyncAuto.Name = "miSyncAuto";
            this.miSyncAuto.Size = new System.Drawing.Size(178, 22);
            this.miSyncAuto.Text = "Sync Automatically";
            this.miSyncAuto.CheckedChanged += new System.EventHandler(this.miSyncAuto_CheckedChanged);
            // 
            // uploadLogsToolStripMenuItem
            // 
            this.uploadLogsToolStripMenuItem.Name = "uploadLogsToolStripMenuItem";
            this.uploadLogsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.uploadLogsToolStripMenuItem.Text = "Upload Logs";
            this.uploadLogsToolStripMenuItem.Click += new System.EventHandler(this.uploadLogsToolStripMenuItem_Click);
            // 
            // uploadDataToolStripMenuItem
            // 
            this.uploadDataToolStripMenuItem.Name = "uploadDataToolStripMenuItem";
            this.uploadDataToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.uploadDataToolStripMenuItem.Text = "Upload Data";
            this.uploadDataToolStripMenuItem.Click += new System.EventHandler(this.uploadDataToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // miQuit
            // 
            this.miQuit.Name = "miQuit";
            this.miQuit.Size = new System.Drawing.Size(116, 22);
            this.miQuit.Text = "Quit";
            this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 470);
            this.Controls.Add(this.wControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::GOSync.Properties.Resources.icon;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GO Connector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.trayContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
