namespace GP_GOConnector
{
    partial class GPMultiCompanyConfiguration2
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panSetupInnerCompanies = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panSeperatorConstituents = new System.Windows.Forms.Panel();
            this.cklbSeperatorValues = new System.Windows.Forms.CheckedListBox();
            this.lblSetupInstructions = new System.Windows.Forms.Label();
            this.panSelectInnerCompanyConstituents = new System.Windows.Forms.Panel();
            this.panCompanyInfo = new System.Windows.Forms.Panel();
            this.panCreateAnotherOrFinish = new System.Windows.Forms.Panel();
            this.gbAfterCreateOptions = new System.Windows.Forms.GroupBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCreateAnotherCompany = new System.Windows.Forms.Button();
            this.gbCompanyInfo = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancelInfo = new System.Windows.Forms.Button();
            this.lblCompInfoZip = new System.Windows.Forms.Label();
            this.tbZip = new System.Windows.Forms.TextBox();
            this.lblCompInfoState = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lblCompInfoCity = new System.Windows.Forms.Label();
            this.lblCompInfoAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblCompInfoPhone = new System.Windows.Forms.Label();
            this.tbEIN = new System.Windows.Forms.TextBox();
            this.lblCompInfoEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lblCompInfoEIN = new System.Windows.Forms.Label();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.lblCompInfoName = new System.Windows.Forms.Label();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCreateCompany = new System.Windows.Forms.Button();
            this.panMultiComp = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.llSqlSupport = new System.Windows.Forms.LinkLabel();
            this.llTruncateSupport = new System.Windows.Forms.LinkLabel();
            this.gbInnerCompanyOptions = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDeleteInnerCompany = new System.Windows.Forms.Button();
            this.btnEditInnerCompany = new System.Windows.Forms.Button();
            this.gbMainCompanyOptions = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSeperatorOptions = new System.Windows.Forms.ComboBox();
            this.btnSeperateCompany = new System.Windows.Forms.Button();
            this.tvSyncingCompanies = new System.Windows.Forms.TreeView();
            this.panSetupInnerCompanies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panSeperatorConstituents.SuspendLayout();
            this.panSelectInnerCompanyConstituents.SuspendLayout();
            this.panCompanyInfo.SuspendLayout();
            this.panCreateAnotherOrFinish.SuspendLayout();
            this.gbAfterCreateOptions.SuspendLayout();
            this.gbCompanyInfo.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.panMultiComp.SuspendLayout();
            this.gbInnerCompanyOptions.SuspendLayout();
            this.gbMainCompanyOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSetupInnerCompanies
            // 
            this.panSetupInnerCompanies.Controls.Add(this.splitContainer1);
            this.panSetupInnerCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSetupInnerCompanies.Location = new System.Drawing.Point(0, 0);
            this.panSetupInnerCompanies.Name = "panSetupInnerCompanies";
            this.panSetupInnerCompanies.Size = new System.Drawing.Size(653, 373);
            this.panSetupInnerCompanies.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panSeperatorConstituents);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panSelectInnerCompanyConstituents);
            this.splitContainer1.Size = new System.Drawing.Size(653, 373);
            this.splitContainer1.SplitterDistance = 296;
            this.splitContainer1.TabIndex = 0;
            // 
            // panSeperatorConstituents
            // 
            this.panSeperatorConstituents.Controls.Add(this.cklbSeperatorValues);
            this.panSeperatorConstituents.Controls.Add(this.lblSetupInstructions);
            this.panSeperatorConstituents.Location = new System.Drawing.Point(0, 0);
            this.panSeperatorConstituents.Name = "panSeperatorConstituents";
            this.panSeperatorConstituents.Size = new System.Drawing.Size(297, 347);
            this.panSeperatorConstituents.TabIndex = 28;
            // 
            // cklbSeperatorValues
            // 
            this.cklbSeperatorValues.CheckOnClick = true;
            this.cklbSeperatorValues.FormattingEnabled = true;
            this.cklbSeperatorValues.Location = new System.Drawing.Point(15, 74);
            this.cklbSeperatorValues.Name = "cklbSeperatorValues";
            this.cklbSeperatorValues.Size = new System.Drawing.Size(268, 214);
            this.cklbSeperatorValues.TabIndex = 23;
            // 
            // lblSetupInstructions
            // 
            this.lblSetupInstructions.Location = new System.Drawing.Point(12, 16);
            this.lblSetupInstructions.Name = "lblSetupInstructions";
            this.lblSetupInstructions.Size = new System.Drawing.Size(271, 55);
            this.lblSetupInstructions.TabIndex = 22;
            this.lblSetupInstructions.Text = "Please select the departments that you would like this company to be comprised of" +
    " then click the \'Create Company\' button.";
            // 
            // panSelectInnerCompanyConstituents
            // 
            this.panSelectInnerCompanyConstituents.Controls.Add(this.panCompanyInfo);
            this.panSelectInnerCompanyConstituents.Controls.Add(this.gbOptions);
            this.panSelectInnerCompanyConstituents.Location = new System.Drawing.Point(0, 0);
            this.panSelectInnerCompanyConstituents.Name = "panSelectInnerCompanyConstituents";
            this.panSelectInnerCompanyConstituents.Size = new System.Drawing.Size(352, 347);
            this.panSelectInnerCompanyConstituents.TabIndex = 30;
            // 
            // panCompanyInfo
            // 
            this.panCompanyInfo.Controls.Add(this.panCreateAnotherOrFinish);
            this.panCompanyInfo.Controls.Add(this.gbCompanyInfo);
            this.panCompanyInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCompanyInfo.Location = new System.Drawing.Point(0, 0);
            this.panCompanyInfo.Name = "panCompanyInfo";
            this.panCompanyInfo.Size = new System.Drawing.Size(352, 347);
            this.panCompanyInfo.TabIndex = 29;
            // 
            // panCreateAnotherOrFinish
            // 
            this.panCreateAnotherOrFinish.Controls.Add(this.gbAfterCreateOptions);
            this.panCreateAnotherOrFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCreateAnotherOrFinish.Location = new System.Drawing.Point(0, 0);
            this.panCreateAnotherOrFinish.Name = "panCreateAnotherOrFinish";
            this.panCreateAnotherOrFinish.Size = new System.Drawing.Size(352, 347);
            this.panCreateAnotherOrFinish.TabIndex = 27;
            // 
            // gbAfterCreateOptions
            // 
            this.gbAfterCreateOptions.Controls.Add(this.btnFinish);
            this.gbAfterCreateOptions.Controls.Add(this.btnCreateAnotherCompany);
            this.gbAfterCreateOptions.Location = new System.Drawing.Point(14, 39);
            this.gbAfterCreateOptions.Name = "gbAfterCreateOptions";
            this.gbAfterCreateOptions.Size = new System.Drawing.Size(323, 254);
            this.gbAfterCreateOptions.TabIndex = 23;
            this.gbAfterCreateOptions.TabStop = false;
            this.gbAfterCreateOptions.Text = "What would you like to do now?";
            this.gbAfterCreateOptions.Visible = false;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(27, 125);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(266, 23);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click_3);
            // 
            // btnCreateAnotherCompany
            // 
            this.btnCreateAnotherCompany.Location = new System.Drawing.Point(28, 53);
            this.btnCreateAnotherCompany.Name = "btnCreateAnotherCompany";
            this.btnCreateAnotherCompany.Size = new System.Drawing.Size(265, 23);
            this.btnCreateAnotherCompany.TabIndex = 0;
            this.btnCreateAnotherCompany.Text = "Create another company from this GP?";
            this.btnCreateAnotherCompany.UseVisualStyleBackColor = true;
            this.btnCreateAnotherCompany.Click += new System.EventHandler(this.btnCreateAnotherCompany_Click_3);
            // 
            // gbCompanyInfo
            // 
            this.gbCompanyInfo.Controls.Add(this.btnSave);
            this.gbCompanyInfo.Controls.Add(this.btnCancelInfo);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoZip);
            this.gbCompanyInfo.Controls.Add(this.tbZip);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoState);
            this.gbCompanyInfo.Controls.Add(this.tbState);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoCity);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoAddress);
            this.gbCompanyInfo.Controls.Add(this.tbAddress);
            this.gbCompanyInfo.Controls.Add(this.tbCity);
            this.gbCompanyInfo.Controls.Add(this.tbName);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoPhone);
            this.gbCompanyInfo.Controls.Add(this.tbEIN);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoEmail);
            this.gbCompanyInfo.Controls.Add(this.tbEmail);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoEIN);
            this.gbCompanyInfo.Controls.Add(this.tbPhone);
            this.gbCompanyInfo.Controls.Add(this.lblCompInfoName);
            this.gbCompanyInfo.Location = new System.Drawing.Point(8, 12);
            this.gbCompanyInfo.Name = "gbCompanyInfo";
            this.gbCompanyInfo.Size = new System.Drawing.Size(335, 301);
            this.gbCompanyInfo.TabIndex = 24;
            this.gbCompanyInfo.TabStop = false;
            this.gbCompanyInfo.Text = "Company Information";
            this.gbCompanyInfo.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSave.Location = new System.Drawing.Point(239, 242);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click_2);
            // 
            // btnCancelInfo
            // 
            this.btnCancelInfo.Location = new System.Drawing.Point(141, 242);
            this.btnCancelInfo.Name = "btnCancelInfo";
            this.btnCancelInfo.Size = new System.Drawing.Size(75, 23);
            this.btnCancelInfo.TabIndex = 19;
            this.btnCancelInfo.Text = "Cancel";
            this.btnCancelInfo.UseVisualStyleBackColor = true;
            this.btnCancelInfo.Click += new System.EventHandler(this.btnCancelInfo_Click_2);
            // 
            // lblCompInfoZip
            // 
            this.lblCompInfoZip.AutoSize = true;
            this.lblCompInfoZip.Location = new System.Drawing.Point(150, 205);
            this.lblCompInfoZip.Name = "lblCompInfoZip";
            this.lblCompInfoZip.Size = new System.Drawing.Size(53, 13);
            this.lblCompInfoZip.TabIndex = 18;
            this.lblCompInfoZip.Text = "Zip Code:";
            // 
            // tbZip
            // 
            this.tbZip.Location = new System.Drawing.Point(219, 202);
            this.tbZip.Name = "tbZip";
            this.tbZip.Size = new System.Drawing.Size(93, 20);
            this.tbZip.TabIndex = 17;
            // 
            // lblCompInfoState
            // 
            this.lblCompInfoState.AutoSize = true;
            this.lblCompInfoState.Location = new System.Drawing.Point(39, 205);
            this.lblCompInfoState.Name = "lblCompInfoState";
            this.lblCompInfoState.Size = new System.Drawing.Size(35, 13);
            this.lblCompInfoState.TabIndex = 16;
            this.lblCompInfoState.Text = "State:";
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(80, 202);
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(28, 20);
            this.tbState.TabIndex = 15;
            // 
            // lblCompInfoCity
            // 
            this.lblCompInfoCity.AutoSize = true;
            this.lblCompInfoCity.Location = new System.Drawing.Point(46, 180);
            this.lblCompInfoCity.Name = "lblCompInfoCity";
            this.lblCompInfoCity.Size = new System.Drawing.Size(27, 13);
            this.lblCompInfoCity.TabIndex = 14;
            this.lblCompInfoCity.Text = "City:";
            // 
            // lblCompInfoAddress
            // 
            this.lblCompInfoAddress.AutoSize = true;
            this.lblCompInfoAddress.Location = new System.Drawing.Point(26, 149);
            this.lblCompInfoAddress.Name = "lblCompInfoAddress";
            this.lblCompInfoAddress.Size = new System.Drawing.Size(48, 13);
            this.lblCompInfoAddress.TabIndex = 13;
            this.lblCompInfoAddress.Text = "Address:";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(80, 146);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(233, 20);
            this.tbAddress.TabIndex = 11;
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(79, 177);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(233, 20);
            this.tbCity.TabIndex = 12;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(80, 27);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(233, 20);
            this.tbName.TabIndex = 3;
            // 
            // lblCompInfoPhone
            // 
            this.lblCompInfoPhone.AutoSize = true;
            this.lblCompInfoPhone.Location = new System.Drawing.Point(33, 123);
            this.lblCompInfoPhone.Name = "lblCompInfoPhone";
            this.lblCompInfoPhone.Size = new System.Drawing.Size(41, 13);
            this.lblCompInfoPhone.TabIndex = 10;
            this.lblCompInfoPhone.Text = "Phone:";
            // 
            // tbEIN
            // 
            this.tbEIN.Location = new System.Drawing.Point(80, 57);
            this.tbEIN.Name = "tbEIN";
            this.tbEIN.Size = new System.Drawing.Size(233, 20);
            this.tbEIN.TabIndex = 4;
            // 
            // lblCompInfoEmail
            // 
            this.lblCompInfoEmail.AutoSize = true;
            this.lblCompInfoEmail.Location = new System.Drawing.Point(39, 92);
            this.lblCompInfoEmail.Name = "lblCompInfoEmail";
            this.lblCompInfoEmail.Size = new System.Drawing.Size(35, 13);
            this.lblCompInfoEmail.TabIndex = 9;
            this.lblCompInfoEmail.Text = "Email:";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(80, 89);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(233, 20);
            this.tbEmail.TabIndex = 5;
            // 
            // lblCompInfoEIN
            // 
            this.lblCompInfoEIN.AutoSize = true;
            this.lblCompInfoEIN.Location = new System.Drawing.Point(46, 60);
            this.lblCompInfoEIN.Name = "lblCompInfoEIN";
            this.lblCompInfoEIN.Size = new System.Drawing.Size(28, 13);
            this.lblCompInfoEIN.TabIndex = 8;
            this.lblCompInfoEIN.Text = "EIN:";
            // 
            // tbPhone
            // 
            this.tbPhone.Location = new System.Drawing.Point(80, 120);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(233, 20);
            this.tbPhone.TabIndex = 6;
            // 
            // lblCompInfoName
            // 
            this.lblCompInfoName.AutoSize = true;
            this.lblCompInfoName.Location = new System.Drawing.Point(36, 32);
            this.lblCompInfoName.Name = "lblCompInfoName";
            this.lblCompInfoName.Size = new System.Drawing.Size(38, 13);
            this.lblCompInfoName.TabIndex = 7;
            this.lblCompInfoName.Text = "Name:";
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.btnCancel);
            this.gbOptions.Controls.Add(this.btnCreateCompany);
            this.gbOptions.Location = new System.Drawing.Point(8, 42);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(329, 257);
            this.gbOptions.TabIndex = 25;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            this.gbOptions.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(62, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(204, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_2);
            // 
            // btnCreateCompany
            // 
            this.btnCreateCompany.BackColor = System.Drawing.SystemColors.Control;
            this.btnCreateCompany.ForeColor = System.Drawing.Color.Blue;
            this.btnCreateCompany.Location = new System.Drawing.Point(62, 68);
            this.btnCreateCompany.Name = "btnCreateCompany";
            this.btnCreateCompany.Size = new System.Drawing.Size(204, 23);
            this.btnCreateCompany.TabIndex = 0;
            this.btnCreateCompany.Text = "Create Company";
            this.btnCreateCompany.UseVisualStyleBackColor = false;
            this.btnCreateCompany.Click += new System.EventHandler(this.btnCreateCompany_Click_2);
            // 
            // panMultiComp
            // 
            this.panMultiComp.Controls.Add(this.checkBox1);
            this.panMultiComp.Controls.Add(this.llSqlSupport);
            this.panMultiComp.Controls.Add(this.llTruncateSupport);
            this.panMultiComp.Controls.Add(this.gbInnerCompanyOptions);
            this.panMultiComp.Controls.Add(this.gbMainCompanyOptions);
            this.panMultiComp.Controls.Add(this.tvSyncingCompanies);
            this.panMultiComp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMultiComp.Location = new System.Drawing.Point(0, 0);
            this.panMultiComp.Name = "panMultiComp";
            this.panMultiComp.Size = new System.Drawing.Size(653, 373);
            this.panMultiComp.TabIndex = 6;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(337, 255);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(402, 17);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "Map my GP Code(s) that I have setup for special state taxes on the next screen.";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // llSqlSupport
            // 
            this.llSqlSupport.AutoSize = true;
            this.llSqlSupport.Location = new System.Drawing.Point(510, 298);
            this.llSqlSupport.Name = "llSqlSupport";
            this.llSqlSupport.Size = new System.Drawing.Size(68, 13);
            this.llSqlSupport.TabIndex = 8;
            this.llSqlSupport.TabStop = true;
            this.llSqlSupport.Text = "SQL Support";
            this.llSqlSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSqlSupport_LinkClicked);
            // 
            // llTruncateSupport
            // 
            this.llTruncateSupport.AutoSize = true;
            this.llTruncateSupport.Location = new System.Drawing.Point(370, 298);
            this.llTruncateSupport.Name = "llTruncateSupport";
            this.llTruncateSupport.Size = new System.Drawing.Size(90, 13);
            this.llTruncateSupport.TabIndex = 7;
            this.llTruncateSupport.TabStop = true;
            this.llTruncateSupport.Text = "Truncate Support";
            this.llTruncateSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTruncateSupport_LinkClicked);
            // 
            // gbInnerCompanyOptions
            // 
            this.gbInnerCompanyOptions.Controls.Add(this.label2);
            this.gbInnerCompanyOptions.Controls.Add(this.btnDeleteInnerCompany);
            this.gbInnerCompanyOptions.Controls.Add(this.btnEditInnerCompany);
            this.gbInnerCompanyOptions.Location = new System.Drawing.Point(337, 123);
            this.gbInnerCompanyOptions.Name = "gbInnerCompanyOptions";
            this.gbInnerCompanyOptions.Size = new System.Drawing.Size(307, 124);
            this.gbInnerCompanyOptions.TabIndex = 2;
            this.gbInnerCompanyOptions.TabStop = false;
            this.gbInnerCompanyOptions.Text = "Inner Company Options";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(244, 29);
            this.label2.TabIndex = 3;
            this.label2.Text = "What action would you like to perform on the selected inner company?";
            // 
            // btnDeleteInnerCompany
            // 
            this.btnDeleteInnerCompany.Location = new System.Drawing.Point(79, 88);
            this.btnDeleteInnerCompany.Name = "btnDeleteInnerCompany";
            this.btnDeleteInnerCompany.Size = new System.Drawing.Size(121, 25);
            this.btnDeleteInnerCompany.TabIndex = 2;
            this.btnDeleteInnerCompany.Text = "Delete";
            this.btnDeleteInnerCompany.UseVisualStyleBackColor = true;
            this.btnDeleteInnerCompany.Click += new System.EventHandler(this.btnDeleteInnerCompany_Click_1);
            // 
            // btnEditInnerCompany
            // 
            this.btnEditInnerCompany.Location = new System.Drawing.Point(79, 59);
            this.btnEditInnerCompany.Name = "btnEditInnerCompany";
            this.btnEditInnerCompany.Size = new System.Drawing.Size(121, 25);
            this.btnEditInnerCompany.TabIndex = 1;
            this.btnEditInnerCompany.Text = "Edit";
            this.btnEditInnerCompany.UseVisualStyleBackColor = true;
            this.btnEditInnerCompany.Click += new System.EventHandler(this.btnEditInnerCompany_Click);
            // 
            // gbMainCompanyOptions
            // 
            this.gbMainCompanyOptions.Controls.Add(this.label1);
            this.gbMainCompanyOptions.Controls.Add(this.cbSeperatorOptions);
            this.gbMainCompanyOptions.Controls.Add(this.btnSeperateCompany);
            this.gbMainCompanyOptions.Location = new System.Drawing.Point(337, 2);
            this.gbMainCompanyOptions.Name = "gbMainCompanyOptions";
            this.gbMainCompanyOptions.Size = new System.Drawing.Size(307, 115);
            this.gbMainCompanyOptions.TabIndex = 1;
            this.gbMainCompanyOptions.TabStop = false;
            this.gbMainCompanyOptions.Text = "Multi Company Options";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Split this company into separate companies based on:";
            // 
            // cbSeperatorOptions
            // 
            this.cbSeperatorOptions.FormattingEnabled = true;
            this.cbSeperatorOptions.Items.AddRange(new object[] {
            "",
            "Employee Department",
            "Employee Location",
            "Employee Class",
            "Employee Division"});
            this.cbSeperatorOptions.Location = new System.Drawing.Point(51, 53);
            this.cbSeperatorOptions.Name = "cbSeperatorOptions";
            this.cbSeperatorOptions.Size = new System.Drawing.Size(177, 21);
            this.cbSeperatorOptions.TabIndex = 1;
            // 
            // btnSeperateCompany
            // 
            this.btnSeperateCompany.Location = new System.Drawing.Point(79, 81);
            this.btnSeperateCompany.Name = "btnSeperateCompany";
            this.btnSeperateCompany.Size = new System.Drawing.Size(121, 25);
            this.btnSeperateCompany.TabIndex = 0;
            this.btnSeperateCompany.Text = "Proceed";
            this.btnSeperateCompany.UseVisualStyleBackColor = true;
            this.btnSeperateCompany.Click += new System.EventHandler(this.btnSeperateCompany_Click_1);
            // 
            // tvSyncingCompanies
            // 
            this.tvSyncingCompanies.HideSelection = false;
            this.tvSyncingCompanies.LineColor = System.Drawing.Color.Green;
            this.tvSyncingCompanies.Location = new System.Drawing.Point(0, 0);
            this.tvSyncingCompanies.Name = "tvSyncingCompanies";
            this.tvSyncingCompanies.ShowNodeToolTips = true;
            this.tvSyncingCompanies.Size = new System.Drawing.Size(328, 344);
            this.tvSyncingCompanies.TabIndex = 0;
            this.tvSyncingCompanies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSyncingCompanies_AfterSelect_1);
            // 
            // GPMultiCompanyConfiguration2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panMultiComp);
            this.Controls.Add(this.panSetupInnerCompanies);
            this.Name = "GPMultiCompanyConfiguration2";
            this.Size = new System.Drawing.Size(653, 373);
            this.Load += new System.EventHandler(this.GPMultiCompanyConfiguration2_Load);
            this.panSetupInnerCompanies.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panSeperatorConstituents.ResumeLayout(false);
            this.panSelectInnerCompanyConstituents.ResumeLayout(false);
            this.panCompanyInfo.ResumeLayout(false);
            this.panCreateAnotherOrFinish.ResumeLayout(false);
            this.gbAfterCreateOptions.ResumeLayout(false);
            this.gbCompanyInfo.ResumeLayout(false);
            this.gbCompanyInfo.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.panMultiComp.ResumeLayout(false);
            this.panMultiComp.PerformLayout();
            this.gbInnerCompanyOptions.ResumeLayout(false);
            this.gbMainCompanyOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panSetupInnerCompanies;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panSeperatorConstituents;
        private System.Windows.Forms.CheckedListBox cklbSeperatorValues;
        private System.Windows.Forms.Label lblSetupInstructions;
        private System.Windows.Forms.Panel panSelectInnerCompanyConstituents;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCreateCompany;
        private System.Windows.Forms.Panel panCompanyInfo;
        private System.Windows.Forms.GroupBox gbCompanyInfo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancelInfo;
        private System.Windows.Forms.Label lblCompInfoZip;
        private System.Windows.Forms.TextBox tbZip;
        private System.Windows.Forms.Label lblCompInfoState;
        private System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lblCompInfoCity;
        private System.Windows.Forms.Label lblCompInfoAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblCompInfoPhone;
        private System.Windows.Forms.TextBox tbEIN;
        private System.Windows.Forms.Label lblCompInfoEmail;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lblCompInfoEIN;
        private System.Windows.Forms.TextBox tbPhone;
        private System.Windows.Forms.Label lblCompInfoName;
        private System.Windows.Forms.Panel panCreateAnotherOrFinish;
        private System.Windows.Forms.GroupBox gbAfterCreateOptions;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCreateAnotherCompany;
        private System.Windows.Forms.Panel panMultiComp;
        private System.Windows.Forms.GroupBox gbInnerCompanyOptions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDeleteInnerCompany;
        private System.Windows.Forms.Button btnEditInnerCompany;
        private System.Windows.Forms.GroupBox gbMainCompanyOptions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbSeperatorOptions;
        private System.Windows.Forms.Button btnSeperateCompany;
        private System.Windows.Forms.TreeView tvSyncingCompanies;
        private System.Windows.Forms.LinkLabel llSqlSupport;
        private System.Windows.Forms.LinkLabel llTruncateSupport;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
