namespace GP_GOConnector
{
    partial class BinaryStreamConfiguration1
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
            this.clbBSCompanies = new System.Windows.Forms.CheckedListBox();
            this.cmbDatabases = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.truncateLabel = new System.Windows.Forms.LinkLabel();
            this.sqlinkedLabel = new System.Windows.Forms.LinkLabel();
            this.selectAllBox = new System.Windows.Forms.CheckBox();
            this.cb_MapSpecialTaxCodes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // clbBSCompanies
            // 
            this.clbBSCompanies.CheckOnClick = true;
            this.clbBSCompanies.FormattingEnabled = true;
            this.clbBSCompanies.Location = new System.Drawing.Point(21, 95);
            this.clbBSCompanies.Name = "clbBSCompanies";
            this.clbBSCompanies.Size = new System.Drawing.Size(505, 184);
            this.clbBSCompanies.TabIndex = 0;
            this.clbBSCompanies.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cmbCompanies_ItemCheck);
            this.clbBSCompanies.SelectedIndexChanged += new System.EventHandler(this.clbBSCompanies_SelectedIndexChanged);
            // 
            // cmbDatabases
            // 
            this.cmbDatabases.FormattingEnabled = true;
            this.cmbDatabases.Location = new System.Drawing.Point(317, 68);
            this.cmbDatabases.Name = "cmbDatabases";
            this.cmbDatabases.Size = new System.Drawing.Size(209, 21);
            this.cmbDatabases.TabIndex = 1;
            this.cmbDatabases.SelectedIndexChanged += new System.EventHandler(this.cmbDatabases_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Show me facilities from this Company (Database):";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(452, 36);
            this.label2.TabIndex = 3;
            this.label2.Text = "Choose which facilities you would like to sync. Each facility will generate its own workspace on Syvetix Online.";
            // 
            // truncateLabel
            // 
            this.truncateLabel.AutoSize = true;
            this.truncateLabel.Location = new System.Drawing.Point(362, 282);
            this.truncateLabel.Name = "truncateLabel";
            this.truncateLabel.Size = new System.Drawing.Size(90, 13);
            this.truncateLabel.TabIndex = 4;
            this.truncateLabel.TabStop = true;
            this.truncateLabel.Text = "Truncate Support";
            this.truncateLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.truncateLabel_LinkClicked);
            // 
            // sqlinkedLabel
            // 
            this.sqlinkedLabel.AutoSize = true;
            this.sqlinkedLabel.Location = new System.Drawing.Point(458, 282);
            this.sqlinkedLabel.Name = "sqlinkedLabel";
            this.sqlinkedLabel.Size = new System.Drawing.Size(68, 13);
            this.sqlinkedLabel.TabIndex = 5;
            this.sqlinkedLabel.TabStop = true;
            this.sqlinkedLabel.Text = "SQL Support";
            this.sqlinkedLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sqlinkedLabel_LinkClicked);
            // 
            // selectAllBox
            // 
            this.selectAllBox.AutoSize = true;
            this.selectAllBox.Location = new System.Drawing.Point(21, 282);
            this.selectAllBox.Name = "selectAllBox";
            this.selectAllBox.Size = new System.Drawing.Size(70, 17);
            this.selectAllBox.TabIndex = 6;
            this.selectAllBox.Text = "Select All";
            this.selectAllBox.UseVisualStyleBackColor = true;
            this.selectAllBox.CheckedChanged += new System.EventHandler(this.selectAll_CheckedChanged);
            // 
            // cb_MapSpecialTaxCodes
            // 
            this.cb_MapSpecialTaxCodes.AutoSize = true;
            this.cb_MapSpecialTaxCodes.Location = new System.Drawing.Point(21, 307);
            this.cb_MapSpecialTaxCodes.Name = "cb_MapSpecialTaxCodes";
            this.cb_MapSpecialTaxCodes.Size = new System.Drawing.Size(402, 17);
            this.cb_MapSpecialTaxCodes.TabIndex = 7;
            this.cb_MapSpecialTaxCodes.Text = "Map my GP Code(s) that I have setup for special state taxes on the next screen.";
            this.cb_MapSpecialTaxCodes.UseVisualStyleBackColor = true;
            this.cb_MapSpecialTaxCodes.CheckedChanged += new System.EventHandler(this.cb_MapSpecialTaxCodes_CheckedChanged);
            // 
            // BinaryStreamConfiguration1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_MapSpecialTaxCodes);
            this.Controls.Add(this.selectAllBox);
            this.Controls.Add(this.sqlinkedLabel);
            this.Controls.Add(this.truncateLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDatabases);
            this.Controls.Add(this.clbBSCompanies);
            this.Name = "BinaryStreamConfiguration1";
            this.Size = new System.Drawing.Size(581, 343);
            this.Load += new System.EventHandler(this.BinaryStreamConfiguration1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckedListBox clbBSCompanies;
        private System.Windows.Forms.ComboBox cmbDatabases;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel truncateLabel;
        private System.Windows.Forms.LinkLabel sqlinkedLabel;
        private System.Windows.Forms.CheckBox selectAllBox;
        private System.Windows.Forms.CheckBox cb_MapSpecialTaxCodes;
    }
}
