namespace SL_GOConnector
{
    partial class SLConfigurationControl2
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
            this.label3 = new System.Windows.Forms.Label();
            this.cbIncludeTimeSheet = new System.Windows.Forms.CheckBox();
            this.clbLimitingValues = new System.Windows.Forms.CheckedListBox();
            this.cbTheirCompanies = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbLimitingFactor = new System.Windows.Forms.ComboBox();
            this.gbAdvanced = new System.Windows.Forms.GroupBox();
            this.btnTruncateScreen = new System.Windows.Forms.Button();
            this.btnSqlSupport = new System.Windows.Forms.Button();
            this.cbShowSpecialMapping = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbAdvanced.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(464, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "Please note that altering filter settings will increase the sync duration of only the subsequent sync.";
            // 
            // cbIncludeTimeSheet
            // 
            this.cbIncludeTimeSheet.AutoSize = true;
            this.cbIncludeTimeSheet.Location = new System.Drawing.Point(44, 236);
            this.cbIncludeTimeSheet.Name = "cbIncludeTimeSheet";
            this.cbIncludeTimeSheet.Size = new System.Drawing.Size(210, 17);
            this.cbIncludeTimeSheet.TabIndex = 26;
            this.cbIncludeTimeSheet.Text = "I would like to Include Timesheet Data ";
            this.cbIncludeTimeSheet.UseVisualStyleBackColor = true;
            this.cbIncludeTimeSheet.CheckedChanged += new System.EventHandler(this.cbIncludeTimeSheet_CheckedChanged_1);
            // 
            // clbLimitingValues
            // 
            this.clbLimitingValues.CheckOnClick = true;
            this.clbLimitingValues.FormattingEnabled = true;
            this.clbLimitingValues.Location = new System.Drawing.Point(30, 99);
            this.clbLimitingValues.Name = "clbLimitingValues";
            this.clbLimitingValues.Size = new System.Drawing.Size(489, 124);
            this.clbLimitingValues.TabIndex = 24;
            this.clbLimitingValues.SelectedIndexChanged += new System.EventHandler(this.clbLimitingValues_SelectedIndexChanged_1);
            // 
            // cbTheirCompanies
            // 
            this.cbTheirCompanies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTheirCompanies.FormattingEnabled = true;
            this.cbTheirCompanies.Location = new System.Drawing.Point(94, 72);
            this.cbTheirCompanies.Name = "cbTheirCompanies";
            this.cbTheirCompanies.Size = new System.Drawing.Size(196, 21);
            this.cbTheirCompanies.TabIndex = 23;
            this.cbTheirCompanies.SelectedIndexChanged += new System.EventHandler(this.cbTheirCompanies_SelectedIndexChanged_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Company:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "I would like to EXCLUDE employees according to their ";
            // 
            // cbLimitingFactor
            // 
            this.cbLimitingFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLimitingFactor.FormattingEnabled = true;
            this.cbLimitingFactor.Location = new System.Drawing.Point(315, 41);
            this.cbLimitingFactor.Name = "cbLimitingFactor";
            this.cbLimitingFactor.Size = new System.Drawing.Size(204, 21);
            this.cbLimitingFactor.TabIndex = 20;
            this.cbLimitingFactor.SelectedIndexChanged += new System.EventHandler(this.cbLimitingFactor_SelectedIndexChanged_1);
            // 
            // gbAdvanced
            // 
            this.gbAdvanced.Controls.Add(this.btnTruncateScreen);
            this.gbAdvanced.Controls.Add(this.btnSqlSupport);
            this.gbAdvanced.Location = new System.Drawing.Point(358, 240);
            this.gbAdvanced.Name = "gbAdvanced";
            this.gbAdvanced.Size = new System.Drawing.Size(161, 97);
            this.gbAdvanced.TabIndex = 19;
            this.gbAdvanced.TabStop = false;
            this.gbAdvanced.Text = "Advanced";
            // 
            // btnTruncateScreen
            // 
            this.btnTruncateScreen.Location = new System.Drawing.Point(24, 59);
            this.btnTruncateScreen.Name = "btnTruncateScreen";
            this.btnTruncateScreen.Size = new System.Drawing.Size(109, 23);
            this.btnTruncateScreen.TabIndex = 4;
            this.btnTruncateScreen.Text = "Truncate Support";
            this.btnTruncateScreen.UseVisualStyleBackColor = true;
            this.btnTruncateScreen.Click += new System.EventHandler(this.btnTruncateScreen_Click_1);
            // 
            // btnSqlSupport
            // 
            this.btnSqlSupport.Location = new System.Drawing.Point(24, 30);
            this.btnSqlSupport.Name = "btnSqlSupport";
            this.btnSqlSupport.Size = new System.Drawing.Size(109, 23);
            this.btnSqlSupport.TabIndex = 3;
            this.btnSqlSupport.Text = "Sql Support";
            this.btnSqlSupport.UseVisualStyleBackColor = true;
            this.btnSqlSupport.Click += new System.EventHandler(this.btnSqlSupport_Click_1);
            // 
            // cbShowSpecialMapping
            // 
            this.cbShowSpecialMapping.Location = new System.Drawing.Point(14, 13);
            this.cbShowSpecialMapping.Name = "cbShowSpecialMapping";
            this.cbShowSpecialMapping.Size = new System.Drawing.Size(273, 46);
            this.cbShowSpecialMapping.TabIndex = 28;
            this.cbShowSpecialMapping.Text = "I want to map my SL Code(s) that I have setup for special state taxes on the next screen.";
            this.cbShowSpecialMapping.UseVisualStyleBackColor = true;
            this.cbShowSpecialMapping.CheckedChanged += new System.EventHandler(this.cbShowSpecialMapping_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbShowSpecialMapping);
            this.groupBox1.Location = new System.Drawing.Point(30, 263);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(302, 74);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Need to map some codes?";
            // 
            // SLConfigurationControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbIncludeTimeSheet);
            this.Controls.Add(this.clbLimitingValues);
            this.Controls.Add(this.cbTheirCompanies);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbLimitingFactor);
            this.Controls.Add(this.gbAdvanced);
            this.Name = "SLConfigurationControl2";
            this.Size = new System.Drawing.Size(694, 363);
            this.gbAdvanced.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbIncludeTimeSheet;
        private System.Windows.Forms.CheckedListBox clbLimitingValues;
        private System.Windows.Forms.ComboBox cbTheirCompanies;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbLimitingFactor;
        private System.Windows.Forms.GroupBox gbAdvanced;
        private System.Windows.Forms.Button btnTruncateScreen;
        private System.Windows.Forms.Button btnSqlSupport;
        private System.Windows.Forms.CheckBox cbShowSpecialMapping;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
