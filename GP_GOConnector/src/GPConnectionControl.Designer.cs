namespace GP_GOConnector
{
  partial class GPConnectionControl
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

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.lUserName = new System.Windows.Forms.Label();
      this.lPassword = new System.Windows.Forms.Label();
      this.txtUserName = new System.Windows.Forms.TextBox();
      this.txtPassword = new System.Windows.Forms.TextBox();
      this.txtServerName = new System.Windows.Forms.TextBox();
      this.cbCombinedCompanies = new System.Windows.Forms.CheckBox();
      this.cbMultiCompany = new System.Windows.Forms.CheckBox();
      this.cbBinaryStream = new System.Windows.Forms.CheckBox();
      this.pbGPIcon = new System.Windows.Forms.PictureBox();
      this.gbMultiOptions = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.rbPhotoSyncYes = new System.Windows.Forms.RadioButton();
      this.rbPhotoSyncNo = new System.Windows.Forms.RadioButton();
      this.panPhotoSync = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.pbGPIcon)).BeginInit();
      this.gbMultiOptions.SuspendLayout();
      this.panPhotoSync.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(17, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(70, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "Server name:";
      // 
      // lUserName
      // 
      this.lUserName.AutoSize = true;
      this.lUserName.Location = new System.Drawing.Point(17, 43);
      this.lUserName.Name = "lUserName";
      this.lUserName.Size = new System.Drawing.Size(61, 13);
      this.lUserName.TabIndex = 2;
      this.lUserName.Text = "User name:";
      // 
      // lPassword
      // 
      this.lPassword.AutoSize = true;
      this.lPassword.Location = new System.Drawing.Point(17, 69);
      this.lPassword.Name = "lPassword";
      this.lPassword.Size = new System.Drawing.Size(56, 13);
      this.lPassword.TabIndex = 3;
      this.lPassword.Text = "Password:";
      // 
      // txtUserName
      // 
      this.txtUserName.Location = new System.Drawing.Point(106, 40);
      this.txtUserName.Name = "txtUserName";
      this.txtUserName.Size = new System.Drawing.Size(216, 20);
      this.txtUserName.TabIndex = 1;
      // 
      // txtPassword
      // 
      this.txtPassword.Location = new System.Drawing.Point(106, 66);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(216, 20);
      this.txtPassword.TabIndex = 2;
      // 
      // txtServerName
      // 
      this.txtServerName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
      this.txtServerName.Location = new System.Drawing.Point(106, 13);
      this.txtServerName.Name = "txtServerName";
      this.txtServerName.Size = new System.Drawing.Size(216, 20);
      this.txtServerName.TabIndex = 0;
      // 
      // cbCombinedCompanies
      // 
      this.cbCombinedCompanies.AutoSize = true;
      this.cbCombinedCompanies.Location = new System.Drawing.Point(12, 19);
      this.cbCombinedCompanies.Name = "cbCombinedCompanies";
      this.cbCombinedCompanies.Size = new System.Drawing.Size(198, 17);
      this.cbCombinedCompanies.TabIndex = 12;
      this.cbCombinedCompanies.Text = "Combined Companies (Many to One)";
      this.cbCombinedCompanies.UseVisualStyleBackColor = true;
      this.cbCombinedCompanies.CheckedChanged += new System.EventHandler(this.cbCombinedCompanies_CheckedChanged);
      // 
      // cbMultiCompany
      // 
      this.cbMultiCompany.AutoSize = true;
      this.cbMultiCompany.Location = new System.Drawing.Point(12, 37);
      this.cbMultiCompany.Name = "cbMultiCompany";
      this.cbMultiCompany.Size = new System.Drawing.Size(165, 17);
      this.cbMultiCompany.TabIndex = 13;
      this.cbMultiCompany.Text = "Multi-Company (One to Many)";
      this.cbMultiCompany.UseVisualStyleBackColor = true;
      this.cbMultiCompany.CheckedChanged += new System.EventHandler(this.cbMultiCompany_CheckedChanged);
      // 
      // cbBinaryStream
      // 
      this.cbBinaryStream.AutoSize = true;
      this.cbBinaryStream.Location = new System.Drawing.Point(12, 55);
      this.cbBinaryStream.Name = "cbBinaryStream";
      this.cbBinaryStream.Size = new System.Drawing.Size(91, 17);
      this.cbBinaryStream.TabIndex = 14;
      this.cbBinaryStream.Text = "Binary Stream";
      this.cbBinaryStream.UseVisualStyleBackColor = true;
      this.cbBinaryStream.CheckedChanged += new System.EventHandler(this.cbBinaryStream_CheckedChanged);
      // 
      // pbGPIcon
      // 
      this.pbGPIcon.Image = global::GP_GOConnector.Properties.Resources.gpIcon;
      this.pbGPIcon.Location = new System.Drawing.Point(328, 13);
      this.pbGPIcon.Name = "pbGPIcon";
      this.pbGPIcon.Size = new System.Drawing.Size(106, 73);
      this.pbGPIcon.TabIndex = 11;
      this.pbGPIcon.TabStop = false;
      // 
      // gbMultiOptions
      // 
      this.gbMultiOptions.Controls.Add(this.cbCombinedCompanies);
      this.gbMultiOptions.Controls.Add(this.cbBinaryStream);
      this.gbMultiOptions.Controls.Add(this.cbMultiCompany);
      this.gbMultiOptions.Location = new System.Drawing.Point(20, 106);
      this.gbMultiOptions.Name = "gbMultiOptions";
      this.gbMultiOptions.Size = new System.Drawing.Size(249, 90);
      this.gbMultiOptions.TabIndex = 15;
      this.gbMultiOptions.TabStop = false;
      this.gbMultiOptions.Text = "Multiple Company Environment (InHouse Only)?";
      this.gbMultiOptions.Visible = false;
      this.gbMultiOptions.Enter += new System.EventHandler(this.gbMultiOptions_Enter);
      // 
      // label2
      // 
      this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label2.Location = new System.Drawing.Point(0, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(218, 44);
      this.label2.TabIndex = 16;
      this.label2.Text = "Would you like to synchronize employee profile pictures to GP Employee cards\' Int" +
    "ernet information?";
            // 
            // rbPhotoSyncYes
            // 
            this.rbPhotoSyncYes.AutoSize = true;
      this.rbPhotoSyncYes.Location = new System.Drawing.Point(0, 47);
      this.rbPhotoSyncYes.Name = "rbPhotoSyncYes";
      this.rbPhotoSyncYes.Size = new System.Drawing.Size(43, 17);
      this.rbPhotoSyncYes.TabIndex = 17;
      this.rbPhotoSyncYes.Text = "Yes";
      this.rbPhotoSyncYes.UseVisualStyleBackColor = true;
      this.rbPhotoSyncYes.CheckedChanged += new System.EventHandler(this.rbPhotoSync_CheckedChanged);
            // 
            // rbPhotoSyncNo
            // 
            this.rbPhotoSyncNo.AutoSize = true;
      this.rbPhotoSyncNo.Checked = true;
      this.rbPhotoSyncNo.Location = new System.Drawing.Point(49, 47);
      this.rbPhotoSyncNo.Name = "rbPhotoSyncNo";
      this.rbPhotoSyncNo.Size = new System.Drawing.Size(39, 17);
      this.rbPhotoSyncNo.TabIndex = 18;
      this.rbPhotoSyncNo.TabStop = true;
      this.rbPhotoSyncNo.Text = "No";
      this.rbPhotoSyncNo.UseVisualStyleBackColor = true;
      this.rbPhotoSyncNo.CheckedChanged += new System.EventHandler(this.rbPhotoSync_CheckedChanged);
            // 
            // panPhotoSync
            // 
            this.panPhotoSync.Controls.Add(this.label2);
      this.panPhotoSync.Controls.Add(this.rbPhotoSyncNo);
      this.panPhotoSync.Controls.Add(this.rbPhotoSyncYes);
      this.panPhotoSync.Location = new System.Drawing.Point(275, 106);
      this.panPhotoSync.Name = "panPhotoSync";
      this.panPhotoSync.Size = new System.Drawing.Size(221, 105);
      this.panPhotoSync.TabIndex = 19;
      // 
      // GPConnectionControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panPhotoSync);
      this.Controls.Add(this.gbMultiOptions);
      this.Controls.Add(this.pbGPIcon);
      this.Controls.Add(this.txtServerName);
      this.Controls.Add(this.txtPassword);
      this.Controls.Add(this.txtUserName);
      this.Controls.Add(this.lPassword);
      this.Controls.Add(this.lUserName);
      this.Controls.Add(this.label1);
      this.Name = "GPConnectionControl";
      this.Size = new System.Drawing.Size(496, 211);
      this.Load += new System.EventHandler(this.GPConnectionControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pbGPIcon)).EndInit();
      this.gbMultiOptions.ResumeLayout(false);
      this.gbMultiOptions.PerformLayout();
      this.panPhotoSync.ResumeLayout(false);
      this.panPhotoSync.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lUserName;
    private System.Windows.Forms.Label lPassword;
    private System.Windows.Forms.TextBox txtUserName;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.TextBox txtServerName;
    private System.Windows.Forms.PictureBox pbGPIcon;
    private System.Windows.Forms.CheckBox cbCombinedCompanies;
    private System.Windows.Forms.CheckBox cbMultiCompany;
    private System.Windows.Forms.CheckBox cbBinaryStream;
    private System.Windows.Forms.GroupBox gbMultiOptions;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.RadioButton rbPhotoSyncYes;
    private System.Windows.Forms.RadioButton rbPhotoSyncNo;
    private System.Windows.Forms.Panel panPhotoSync;
  }
}
