namespace GOSync
{
    partial class ActivateAutoSync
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateAutoSync));
            this.label2 = new System.Windows.Forms.Label();
            this.chkAutoSync = new System.Windows.Forms.RadioButton();
            this.chkScheduledSync = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNoAuto = new System.Windows.Forms.RadioButton();
            this.lbOptDesc = new System.Windows.Forms.Label();
            this.gbOptDescs = new System.Windows.Forms.GroupBox();
            this.gbScheduledSync = new System.Windows.Forms.GroupBox();
            this.cbUseProx = new System.Windows.Forms.CheckBox();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.lb_proxy = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lb_domain = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.btnCreateSchedSync = new System.Windows.Forms.Button();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.cbThursday = new System.Windows.Forms.CheckBox();
            this.cbSunday = new System.Windows.Forms.CheckBox();
            this.cbWednesday = new System.Windows.Forms.CheckBox();
            this.cbTuesday = new System.Windows.Forms.CheckBox();
            this.cbSaturday = new System.Windows.Forms.CheckBox();
            this.cbFriday = new System.Windows.Forms.CheckBox();
            this.cbMonday = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbPM = new System.Windows.Forms.RadioButton();
            this.rbAM = new System.Windows.Forms.RadioButton();
            this.cbMin = new System.Windows.Forms.ComboBox();
            this.cbHour = new System.Windows.Forms.ComboBox();
            this.chbRunManualSync = new System.Windows.Forms.CheckBox();
            this.autosyncNotAvailable = new System.Windows.Forms.Label();
            this.permissionLbl = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblSyncNowMsg = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbOptDescs.SuspendLayout();
            this.gbScheduledSync.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 338);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(575, 34);
            this.label2.TabIndex = 7;
            this.label2.Text = "Note: Syvetix does not recommend selecting the AutoSync option if you are working\r\nin a Citrix environment.";
            // 
            // chkAutoSync
            // 
            this.chkAutoSync.AutoSize = true;
            this.chkAutoSync.Location = new System.Drawing.Point(28, 23);
            this.chkAutoSync.Margin = new System.Windows.Forms.Padding(4);
            this.chkAutoSync.Name = "chkAutoSync";
            this.chkAutoSync.Size = new System.Drawing.Size(535, 21);
            this.chkAutoSync.TabIndex = 9;
            this.chkAutoSync.Text = "Automatically synchronize pay history information when new paystubs are added";
            this.chkAutoSync.UseVisualStyleBackColor = true;
            this.chkAutoSync.CheckedChanged += new System.EventHandler(this.chkAutoSync_CheckedChanged_1);
            // 
            // chkScheduledSync
            // 
            this.chkScheduledSync.AutoSize = true;
            this.chkScheduledSync.Location = new System.Drawing.Point(28, 49);
            this.chkScheduledSync.Margin = new System.Windows.Forms.Padding(4);
            this.chkScheduledSync.Name = "chkScheduledSync";
            this.chkScheduledSync.Size = new System.Drawing.Size(376, 21);
            this.chkScheduledSync.TabIndex = 10;
            this.chkScheduledSync.Text = "Synchronize pay history information at scheduled times";
            this.chkScheduledSync.UseVisualStyleBackColor = true;
            this.chkScheduledSync.CheckedChanged += new System.EventHandler(this.chkScheduledSync_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkNoAuto);
            this.groupBox1.Controls.Add(this.chkAutoSync);
            this.groupBox1.Controls.Add(this.chkScheduledSync);
            this.groupBox1.Location = new System.Drawing.Point(28, 28);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(613, 108);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Global Sync Options";
            // 
            // chkNoAuto
            // 
            this.chkNoAuto.AutoSize = true;
            this.chkNoAuto.Location = new System.Drawing.Point(28, 75);
            this.chkNoAuto.Margin = new System.Windows.Forms.Padding(4);
            this.chkNoAuto.Name = "chkNoAuto";
            this.chkNoAuto.Size = new System.Drawing.Size(295, 21);
            this.chkNoAuto.TabIndex = 11;
            this.chkNoAuto.Text = "Do not perform an auto or scheduled sync";
            this.chkNoAuto.UseVisualStyleBackColor = true;
            this.chkNoAuto.CheckedChanged += new System.EventHandler(this.chkNoAuto_CheckedChanged);
            // 
            // lbOptDesc
            // 
            this.lbOptDesc.Location = new System.Drawing.Point(25, 70);
            this.lbOptDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOptDesc.Name = "lbOptDesc";
            this.lbOptDesc.Size = new System.Drawing.Size(797, 47);
            this.lbOptDesc.TabIndex = 13;
            this.lbOptDesc.Text = "If you select this option then you will have to manually sync anytime a change is made in GP or on your employee website.";
            // 
            // gbOptDescs
            // 
            this.gbOptDescs.Controls.Add(this.lbOptDesc);
            this.gbOptDescs.Location = new System.Drawing.Point(28, 156);
            this.gbOptDescs.Margin = new System.Windows.Forms.Padding(4);
            this.gbOptDescs.Name = "gbOptDescs";
            this.gbOptDescs.Padding = new System.Windows.Forms.Padding(4);
            this.gbOptDescs.Size = new System.Drawing.Size(846, 166);
            this.gbOptDescs.TabIndex = 14;
            this.gbOptDescs.TabStop = false;
            this.gbOptDescs.Text = "optDesc";
            // 
            // gbScheduledSync
            // 
            this.gbScheduledSync.Controls.Add(this.cbUseProx);
            this.gbScheduledSync.Controls.Add(this.txtProxy);
            this.gbScheduledSync.Controls.Add(this.lb_proxy);
            this.gbScheduledSync.Controls.Add(this.txtDomain);
            this.gbScheduledSync.Controls.Add(this.lb_domain);
            this.gbScheduledSync.Controls.Add(this.passwordTextBox);
            this.gbScheduledSync.Controls.Add(this.userNameTextBox);
            this.gbScheduledSync.Controls.Add(this.passwordLabel);
            this.gbScheduledSync.Controls.Add(this.userNameLabel);
            this.gbScheduledSync.Controls.Add(this.btnCreateSchedSync);
            this.gbScheduledSync.Controls.Add(this.btnCheckAll);
            this.gbScheduledSync.Controls.Add(this.cbThursday);
            this.gbScheduledSync.Controls.Add(this.cbSunday);
            this.gbScheduledSync.Controls.Add(this.cbWednesday);
            this.gbScheduledSync.Controls.Add(this.cbTuesday);
            this.gbScheduledSync.Controls.Add(this.cbSaturday);
            this.gbScheduledSync.Controls.Add(this.cbFriday);
            this.gbScheduledSync.Controls.Add(this.cbMonday);
            this.gbScheduledSync.Controls.Add(this.label4);
            this.gbScheduledSync.Controls.Add(this.rbPM);
            this.gbScheduledSync.Controls.Add(this.rbAM);
            this.gbScheduledSync.Controls.Add(this.cbMin);
            this.gbScheduledSync.Controls.Add(this.cbHour);
            this.gbScheduledSync.Location = new System.Drawing.Point(27, 156);
            this.gbScheduledSync.Margin = new System.Windows.Forms.Padding(4);
            this.gbScheduledSync.Name = "gbScheduledSync";
            this.gbScheduledSync.Padding = new System.Windows.Forms.Padding(4);
            this.gbScheduledSync.Size = new System.Drawing.Size(847, 166);
            this.gbScheduledSync.TabIndex = 18;
            this.gbScheduledSync.TabStop = false;
            this.gbScheduledSync.Text = "Scheduled Sync";
            this.gbScheduledSync.Enter += new System.EventHandler(this.gbScheduledSync_Enter);
            // 
            // cbUseProx
            // 
            this.cbUseProx.AutoSize = true;
            this.cbUseProx.Location = new System.Drawing.Point(549, 19);
            this.cbUseProx.Margin = new System.Windows.Forms.Padding(4);
            this.cbUseProx.Name = "cbUseProx";
            this.cbUseProx.Size = new System.Drawing.Size(94, 21);
            this.cbUseProx.TabIndex = 23;
            this.cbUseProx.Text = "Use Proxy";
            this.cbUseProx.UseVisualStyleBackColor = true;
            this.cbUseProx.CheckedChanged += new System.EventHandler(this.cbUseProx_CheckedChanged);
            // 
            // txtProxy
            // 
            this.txtProxy.Location = new System.Drawing.Point(630, 130);
            this.txtProxy.Margin = new System.Windows.Forms.Padding(4);
            this.txtProxy.Name = "txtProxy";
            this.txtProxy.Size = new System.Drawing.Size(207, 22);
            this.txtProxy.TabIndex = 22;
            this.txtProxy.Visible = false;
            this.txtProxy.TextChanged += new System.EventHandler(this.txtProxy_TextChanged);
            // 
            // lb_proxy
            // 
            this.lb_proxy.AutoSize = true;
            this.lb_proxy.Location = new System.Drawing.Point(549, 134);
            this.lb_proxy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_proxy.Name = "lb_proxy";
            this.lb_proxy.Size = new System.Drawing.Size(47, 17);
            this.lb_proxy.TabIndex = 21;
            this.lb_proxy.Text = "Proxy:";
            this.lb_proxy.Visible = false;
            this.lb_proxy.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(630, 47);
            this.txtDomain.Margin = new System.Windows.Forms.Padding(4);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(207, 22);
            this.txtDomain.TabIndex = 20;
            this.txtDomain.Visible = false;
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            // 
            // lb_domain
            // 
            this.lb_domain.AutoSize = true;
            this.lb_domain.Location = new System.Drawing.Point(549, 49);
            this.lb_domain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_domain.Name = "lb_domain";
            this.lb_domain.Size = new System.Drawing.Size(60, 17);
            this.lb_domain.TabIndex = 19;
            this.lb_domain.Text = "Domain:";
            this.lb_domain.Visible = false;
            this.lb_domain.Click += new System.EventHandler(this.label1_Click);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(630, 102);
            this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(207, 22);
            this.passwordTextBox.TabIndex = 18;
            this.passwordTextBox.Visible = false;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(630, 74);
            this.userNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(207, 22);
            this.userNameTextBox.TabIndex = 17;
            this.userNameTextBox.Visible = false;
            this.userNameTextBox.TextChanged += new System.EventHandler(this.userNameTextBox_TextChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(549, 104);
            this.passwordLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(73, 17);
            this.passwordLabel.TabIndex = 16;
            this.passwordLabel.Text = "Password:";
            this.passwordLabel.Visible = false;
            this.passwordLabel.Click += new System.EventHandler(this.passwordLabel_Click);
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(549, 76);
            this.userNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(77, 17);
            this.userNameLabel.TabIndex = 15;
            this.userNameLabel.Text = "Username:";
            this.userNameLabel.Visible = false;
            this.userNameLabel.Click += new System.EventHandler(this.userNameLabel_Click);
            // 
            // btnCreateSchedSync
            // 
            this.btnCreateSchedSync.Location = new System.Drawing.Point(28, 90);
            this.btnCreateSchedSync.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateSchedSync.Name = "btnCreateSchedSync";
            this.btnCreateSchedSync.Size = new System.Drawing.Size(225, 34);
            this.btnCreateSchedSync.TabIndex = 13;
            this.btnCreateSchedSync.Text = "Schedule My Sync";
            this.btnCreateSchedSync.UseVisualStyleBackColor = true;
            this.btnCreateSchedSync.Click += new System.EventHandler(this.btnCreateSchedSync_Click_2);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(410, 101);
            this.btnCheckAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(107, 25);
            this.btnCheckAll.TabIndex = 12;
            this.btnCheckAll.Text = "Check All";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click_2);
            // 
            // cbThursday
            // 
            this.cbThursday.AutoSize = true;
            this.cbThursday.Location = new System.Drawing.Point(283, 101);
            this.cbThursday.Margin = new System.Windows.Forms.Padding(4);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.Size = new System.Drawing.Size(90, 21);
            this.cbThursday.TabIndex = 11;
            this.cbThursday.Text = "Thursday";
            this.cbThursday.UseVisualStyleBackColor = true;
            // 
            // cbSunday
            // 
            this.cbSunday.AutoSize = true;
            this.cbSunday.Location = new System.Drawing.Point(410, 74);
            this.cbSunday.Margin = new System.Windows.Forms.Padding(4);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.Size = new System.Drawing.Size(78, 21);
            this.cbSunday.TabIndex = 10;
            this.cbSunday.Text = "Sunday";
            this.cbSunday.UseVisualStyleBackColor = true;
            // 
            // cbWednesday
            // 
            this.cbWednesday.AutoSize = true;
            this.cbWednesday.Location = new System.Drawing.Point(283, 74);
            this.cbWednesday.Margin = new System.Windows.Forms.Padding(4);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.Size = new System.Drawing.Size(105, 21);
            this.cbWednesday.TabIndex = 9;
            this.cbWednesday.Text = "Wednesday";
            this.cbWednesday.UseVisualStyleBackColor = true;
            // 
            // cbTuesday
            // 
            this.cbTuesday.AutoSize = true;
            this.cbTuesday.Location = new System.Drawing.Point(283, 49);
            this.cbTuesday.Margin = new System.Windows.Forms.Padding(4);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.Size = new System.Drawing.Size(85, 21);
            this.cbTuesday.TabIndex = 8;
            this.cbTuesday.Text = "Tuesday";
            this.cbTuesday.UseVisualStyleBackColor = true;
            // 
            // cbSaturday
            // 
            this.cbSaturday.AutoSize = true;
            this.cbSaturday.Location = new System.Drawing.Point(410, 49);
            this.cbSaturday.Margin = new System.Windows.Forms.Padding(4);
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.Size = new System.Drawing.Size(87, 21);
            this.cbSaturday.TabIndex = 7;
            this.cbSaturday.Text = "Saturday";
            this.cbSaturday.UseVisualStyleBackColor = true;
            // 
            // cbFriday
            // 
            this.cbFriday.AutoSize = true;
            this.cbFriday.Location = new System.Drawing.Point(410, 23);
            this.cbFriday.Margin = new System.Windows.Forms.Padding(4);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.Size = new System.Drawing.Size(69, 21);
            this.cbFriday.TabIndex = 6;
            this.cbFriday.Text = "Friday";
            this.cbFriday.UseVisualStyleBackColor = true;
            // 
            // cbMonday
            // 
            this.cbMonday.AutoSize = true;
            this.cbMonday.Location = new System.Drawing.Point(283, 23);
            this.cbMonday.Margin = new System.Windows.Forms.Padding(4);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.Size = new System.Drawing.Size(80, 21);
            this.cbMonday.TabIndex = 5;
            this.cbMonday.Text = "Monday";
            this.cbMonday.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(99, 45);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = ":";
            // 
            // rbPM
            // 
            this.rbPM.AutoSize = true;
            this.rbPM.Location = new System.Drawing.Point(205, 57);
            this.rbPM.Margin = new System.Windows.Forms.Padding(4);
            this.rbPM.Name = "rbPM";
            this.rbPM.Size = new System.Drawing.Size(48, 21);
            this.rbPM.TabIndex = 3;
            this.rbPM.Text = "pm";
            this.rbPM.UseVisualStyleBackColor = true;
            // 
            // rbAM
            // 
            this.rbAM.AutoSize = true;
            this.rbAM.Checked = true;
            this.rbAM.Location = new System.Drawing.Point(205, 32);
            this.rbAM.Margin = new System.Windows.Forms.Padding(4);
            this.rbAM.Name = "rbAM";
            this.rbAM.Size = new System.Drawing.Size(48, 21);
            this.rbAM.TabIndex = 2;
            this.rbAM.TabStop = true;
            this.rbAM.Text = "am";
            this.rbAM.UseVisualStyleBackColor = true;
            // 
            // cbMin
            // 
            this.cbMin.FormattingEnabled = true;
            this.cbMin.Location = new System.Drawing.Point(127, 42);
            this.cbMin.Margin = new System.Windows.Forms.Padding(4);
            this.cbMin.Name = "cbMin";
            this.cbMin.Size = new System.Drawing.Size(55, 24);
            this.cbMin.TabIndex = 1;
            // 
            // cbHour
            // 
            this.cbHour.FormattingEnabled = true;
            this.cbHour.Location = new System.Drawing.Point(28, 42);
            this.cbHour.Margin = new System.Windows.Forms.Padding(4);
            this.cbHour.Name = "cbHour";
            this.cbHour.Size = new System.Drawing.Size(55, 24);
            this.cbHour.TabIndex = 0;
            // 
            // chbRunManualSync
            // 
            this.chbRunManualSync.AutoSize = true;
            this.chbRunManualSync.Location = new System.Drawing.Point(16, 31);
            this.chbRunManualSync.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbRunManualSync.Name = "chbRunManualSync";
            this.chbRunManualSync.Size = new System.Drawing.Size(134, 21);
            this.chbRunManualSync.TabIndex = 22;
            this.chbRunManualSync.Text = "Run a Sync Now";
            this.chbRunManualSync.UseVisualStyleBackColor = true;
            this.chbRunManualSync.CheckedChanged += new System.EventHandler(this.chbRunManualSync_CheckedChanged);
            // 
            // autosyncNotAvailable
            // 
            this.autosyncNotAvailable.Location = new System.Drawing.Point(24, 379);
            this.autosyncNotAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.autosyncNotAvailable.Name = "autosyncNotAvailable";
            this.autosyncNotAvailable.Size = new System.Drawing.Size(799, 46);
            this.autosyncNotAvailable.TabIndex = 20;
            this.autosyncNotAvailable.Text = "You do not have sufficient permissions on this workstation to enable either automatic or scheduled synchronizations.  Click here for technical details.";
            this.autosyncNotAvailable.Visible = false;
            this.autosyncNotAvailable.Click += new System.EventHandler(this.autosyncNotAvailable_Click_1);
            // 
            // permissionLbl
            // 
            this.permissionLbl.Location = new System.Drawing.Point(28, 338);
            this.permissionLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.permissionLbl.Name = "permissionLbl";
            this.permissionLbl.Size = new System.Drawing.Size(840, 65);
            this.permissionLbl.TabIndex = 21;
            this.permissionLbl.Text = resources.GetString("permissionLbl.Text");
            this.permissionLbl.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblSyncNowMsg);
            this.groupBox2.Controls.Add(this.chbRunManualSync);
            this.groupBox2.Location = new System.Drawing.Point(649, 28);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(225, 108);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Manual Sync";
            // 
            // lblSyncNowMsg
            // 
            this.lblSyncNowMsg.AutoSize = true;
            this.lblSyncNowMsg.Location = new System.Drawing.Point(16, 62);
            this.lblSyncNowMsg.MaximumSize = new System.Drawing.Size(200, 0);
            this.lblSyncNowMsg.Name = "lblSyncNowMsg";
            this.lblSyncNowMsg.Size = new System.Drawing.Size(193, 34);
            this.lblSyncNowMsg.TabIndex = 23;
            this.lblSyncNowMsg.Text = "Checking this option will start a sync on the next page";
            // 
            // ActivateAutoSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbScheduledSync);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.permissionLbl);
            this.Controls.Add(this.autosyncNotAvailable);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gbOptDescs);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ActivateAutoSync";
            this.Size = new System.Drawing.Size(933, 431);
            this.WizDescription = "Setup an automatic synchronization of your pay history";
            this.WizTitle = "Synchronization Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbOptDescs.ResumeLayout(false);
            this.gbScheduledSync.ResumeLayout(false);
            this.gbScheduledSync.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton chkAutoSync;
        private System.Windows.Forms.RadioButton chkScheduledSync;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton chkNoAuto;
        private System.Windows.Forms.Label lbOptDesc;
        private System.Windows.Forms.GroupBox gbOptDescs;
        private System.Windows.Forms.GroupBox gbScheduledSync;
        private System.Windows.Forms.Button btnCreateSchedSync;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.CheckBox cbThursday;
        private System.Windows.Forms.CheckBox cbSunday;
        private System.Windows.Forms.CheckBox cbWednesday;
        private System.Windows.Forms.CheckBox cbTuesday;
        private System.Windows.Forms.CheckBox cbSaturday;
        private System.Windows.Forms.CheckBox cbFriday;
        private System.Windows.Forms.CheckBox cbMonday;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbPM;
        private System.Windows.Forms.RadioButton rbAM;
        private System.Windows.Forms.ComboBox cbMin;
        private System.Windows.Forms.ComboBox cbHour;
        private System.Windows.Forms.Label autosyncNotAvailable;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.TextBox txtProxy;
        private System.Windows.Forms.Label lb_proxy;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lb_domain;
        private System.Windows.Forms.CheckBox cbUseProx;
        private System.Windows.Forms.Label permissionLbl;
        private System.Windows.Forms.CheckBox chbRunManualSync;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblSyncNowMsg;
    }
}
