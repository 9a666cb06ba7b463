namespace GP_GOConnector
{
    public partial class GPSpecialTaxMappingControl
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
            this.mappingsDataGridView = new System.Windows.Forms.DataGridView();
            this.GP_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalMapping = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ddlSpecialCodes = new System.Windows.Forms.ComboBox();
            this.ddlSourceTypes = new System.Windows.Forms.ComboBox();
            this.ddlMappedCodes = new System.Windows.Forms.ComboBox();
            this.ddlCompanies = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxPanel = new System.Windows.Forms.Panel();
            this.labelPanel = new System.Windows.Forms.Panel();
            this.companyLabel = new System.Windows.Forms.Label();
            this.createButton = new System.Windows.Forms.Button();
            this.pnlLocalTaxes = new System.Windows.Forms.Panel();
            this.btnImportLocalTaxes = new System.Windows.Forms.Button();
            this.lblLocalTaxes = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mappingsDataGridView)).BeginInit();
            this.comboBoxPanel.SuspendLayout();
            this.labelPanel.SuspendLayout();
            this.pnlLocalTaxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // mappingsDataGridView
            // 
            this.mappingsDataGridView.AllowUserToAddRows = false;
            this.mappingsDataGridView.AllowUserToDeleteRows = false;
            this.mappingsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mappingsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.mappingsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mappingsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GP_Code,
            this.LocalMapping,
            this.Remove});
            this.mappingsDataGridView.Location = new System.Drawing.Point(22, 164);
            this.mappingsDataGridView.MultiSelect = false;
            this.mappingsDataGridView.Name = "mappingsDataGridView";
            this.mappingsDataGridView.RowHeadersVisible = false;
            this.mappingsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.mappingsDataGridView.Size = new System.Drawing.Size(433, 158);
            this.mappingsDataGridView.TabIndex = 0;
            this.mappingsDataGridView.TabStop = false;
            this.mappingsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mappingsDataGridView_CellContentClick);
            // 
            // GP_Code
            // 
            this.GP_Code.HeaderText = "GP Code";
            this.GP_Code.Name = "GP_Code";
            this.GP_Code.ReadOnly = true;
            // 
            // LocalMapping
            // 
            this.LocalMapping.FillWeight = 218F;
            this.LocalMapping.HeaderText = "Description";
            this.LocalMapping.Name = "LocalMapping";
            this.LocalMapping.ReadOnly = true;
            // 
            // Remove
            // 
            this.Remove.HeaderText = "";
            this.Remove.Name = "Remove";
            this.Remove.ReadOnly = true;
            this.Remove.Text = "Remove";
            this.Remove.UseColumnTextForLinkValue = true;
            // 
            // ddlSpecialCodes
            // 
            this.ddlSpecialCodes.FormattingEnabled = true;
            this.ddlSpecialCodes.Location = new System.Drawing.Point(22, 69);
            this.ddlSpecialCodes.Name = "ddlSpecialCodes";
            this.ddlSpecialCodes.Size = new System.Drawing.Size(347, 21);
            this.ddlSpecialCodes.TabIndex = 1;
            // 
            // ddlSourceTypes
            // 
            this.ddlSourceTypes.FormattingEnabled = true;
            this.ddlSourceTypes.Items.AddRange(new object[] {
            "Local Tax",
            "Deduction",
            "Benefit"});
            this.ddlSourceTypes.Location = new System.Drawing.Point(22, 121);
            this.ddlSourceTypes.Name = "ddlSourceTypes";
            this.ddlSourceTypes.Size = new System.Drawing.Size(145, 21);
            this.ddlSourceTypes.TabIndex = 2;
            this.ddlSourceTypes.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // ddlMappedCodes
            // 
            this.ddlMappedCodes.FormattingEnabled = true;
            this.ddlMappedCodes.Location = new System.Drawing.Point(179, 121);
            this.ddlMappedCodes.Name = "ddlMappedCodes";
            this.ddlMappedCodes.Size = new System.Drawing.Size(190, 21);
            this.ddlMappedCodes.TabIndex = 3;
            this.ddlMappedCodes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ddlMappedCodes_KeyPress);
            // 
            // ddlCompanies
            // 
            this.ddlCompanies.FormattingEnabled = true;
            this.ddlCompanies.Location = new System.Drawing.Point(3, 3);
            this.ddlCompanies.Name = "ddlCompanies";
            this.ddlCompanies.Size = new System.Drawing.Size(196, 21);
            this.ddlCompanies.TabIndex = 4;
            this.ddlCompanies.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select Company:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Special State Tax:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Code is set up as a:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(176, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "GP Code:";
            // 
            // comboBoxPanel
            // 
            this.comboBoxPanel.Controls.Add(this.ddlCompanies);
            this.comboBoxPanel.Location = new System.Drawing.Point(156, 9);
            this.comboBoxPanel.Name = "comboBoxPanel";
            this.comboBoxPanel.Size = new System.Drawing.Size(207, 27);
            this.comboBoxPanel.TabIndex = 9;
            // 
            // labelPanel
            // 
            this.labelPanel.Controls.Add(this.companyLabel);
            this.labelPanel.Location = new System.Drawing.Point(154, 14);
            this.labelPanel.Name = "labelPanel";
            this.labelPanel.Size = new System.Drawing.Size(200, 25);
            this.labelPanel.TabIndex = 10;
            this.labelPanel.Visible = false;
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new System.Drawing.Point(4, 4);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new System.Drawing.Size(35, 13);
            this.companyLabel.TabIndex = 0;
            this.companyLabel.Text = "label5";
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(380, 121);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(75, 23);
            this.createButton.TabIndex = 11;
            this.createButton.Text = "Create";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // pnlLocalTaxes
            // 
            this.pnlLocalTaxes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLocalTaxes.Controls.Add(this.btnImportLocalTaxes);
            this.pnlLocalTaxes.Controls.Add(this.lblLocalTaxes);
            this.pnlLocalTaxes.Location = new System.Drawing.Point(455, 13);
            this.pnlLocalTaxes.Name = "pnlLocalTaxes";
            this.pnlLocalTaxes.Size = new System.Drawing.Size(189, 66);
            this.pnlLocalTaxes.TabIndex = 12;
            // 
            // btnImportLocalTaxes
            // 
            this.btnImportLocalTaxes.Location = new System.Drawing.Point(3, 36);
            this.btnImportLocalTaxes.Name = "btnImportLocalTaxes";
            this.btnImportLocalTaxes.Size = new System.Drawing.Size(181, 23);
            this.btnImportLocalTaxes.TabIndex = 14;
            this.btnImportLocalTaxes.Text = "Import Local Tax Mapping";
            this.btnImportLocalTaxes.UseVisualStyleBackColor = true;
            this.btnImportLocalTaxes.Click += new System.EventHandler(this.btnImportLocalTaxes_Click);
            // 
            // lblLocalTaxes
            // 
            this.lblLocalTaxes.AutoSize = true;
            this.lblLocalTaxes.Location = new System.Drawing.Point(1, 4);
            this.lblLocalTaxes.Name = "lblLocalTaxes";
            this.lblLocalTaxes.Size = new System.Drawing.Size(65, 13);
            this.lblLocalTaxes.TabIndex = 13;
            this.lblLocalTaxes.Text = "Local Taxes";
            // 
            // GPSpecialTaxMappingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLocalTaxes);
            this.Controls.Add(this.createButton);
            this.Controls.Add(this.labelPanel);
            this.Controls.Add(this.comboBoxPanel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ddlMappedCodes);
            this.Controls.Add(this.ddlSourceTypes);
            this.Controls.Add(this.ddlSpecialCodes);
            this.Controls.Add(this.mappingsDataGridView);
            this.Name = "GPSpecialTaxMappingControl";
            this.Size = new System.Drawing.Size(647, 358);
            ((System.ComponentModel.ISupportInitialize)(this.mappingsDataGridView)).EndInit();
            this.comboBoxPanel.ResumeLayout(false);
            this.labelPanel.ResumeLayout(false);
            this.labelPanel.PerformLayout();
            this.pnlLocalTaxes.ResumeLayout(false);
            this.pnlLocalTaxes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView mappingsDataGridView;
        private System.Windows.Forms.ComboBox ddlSpecialCodes;
        private System.Windows.Forms.ComboBox ddlSourceTypes;
        private System.Windows.Forms.ComboBox ddlCompanies;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel comboBoxPanel;
        private System.Windows.Forms.Panel labelPanel;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn GP_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalMapping;
        private System.Windows.Forms.DataGridViewLinkColumn Remove;
        private System.Windows.Forms.Panel pnlLocalTaxes;
        private System.Windows.Forms.Label lblLocalTaxes;
        private System.Windows.Forms.Button btnImportLocalTaxes;
        private System.Windows.Forms.ComboBox ddlMappedCodes;
    }
}
