namespace GP_GOConnector
{
    partial class GPCombinedCompaniesConfiguration1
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvCombinedCompanies = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TheirCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Include = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsMainCompany = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnCreateCompany = new System.Windows.Forms.Button();
            this.tvSyncingCompanies = new System.Windows.Forms.TreeView();
            this.lblCombinedCompaniesDirections = new System.Windows.Forms.Label();
            this.lblCurrentlySyncing = new System.Windows.Forms.Label();
            this.btnDeleteSyncingCompany = new System.Windows.Forms.Button();
            this.llSqlSupport = new System.Windows.Forms.LinkLabel();
            this.llTruncateSupport = new System.Windows.Forms.LinkLabel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chk_Restrict = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCombinedCompanies)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCombinedCompanies
            // 
            this.dgvCombinedCompanies.AllowUserToAddRows = false;
            this.dgvCombinedCompanies.AllowUserToDeleteRows = false;
            this.dgvCombinedCompanies.AllowUserToResizeColumns = false;
            this.dgvCombinedCompanies.AllowUserToResizeRows = false;
            this.dgvCombinedCompanies.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCombinedCompanies.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCombinedCompanies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCombinedCompanies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCombinedCompanies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.TheirCompany,
            this.CompanyName,
            this.Include,
            this.IsMainCompany});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCombinedCompanies.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCombinedCompanies.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCombinedCompanies.Location = new System.Drawing.Point(18, 75);
            this.dgvCombinedCompanies.MultiSelect = false;
            this.dgvCombinedCompanies.Name = "dgvCombinedCompanies";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCombinedCompanies.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCombinedCompanies.RowHeadersVisible = false;
            this.dgvCombinedCompanies.Size = new System.Drawing.Size(349, 197);
            this.dgvCombinedCompanies.TabIndex = 0;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            // 
            // TheirCompany
            // 
            this.TheirCompany.DataPropertyName = "TheirCompany";
            this.TheirCompany.HeaderText = "TheirCompany";
            this.TheirCompany.Name = "TheirCompany";
            this.TheirCompany.Visible = false;
            // 
            // CompanyName
            // 
            this.CompanyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CompanyName.DataPropertyName = "CompanyName";
            this.CompanyName.HeaderText = "Company Name";
            this.CompanyName.Name = "CompanyName";
            this.CompanyName.Width = 249;
            // 
            // Include
            // 
            this.Include.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Include.DataPropertyName = "Include";
            this.Include.HeaderText = "Include";
            this.Include.Name = "Include";
            this.Include.Width = 50;
            // 
            // IsMainCompany
            // 
            this.IsMainCompany.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IsMainCompany.DataPropertyName = "IsMainCompany";
            this.IsMainCompany.HeaderText = "Main Company";
            this.IsMainCompany.Name = "IsMainCompany";
            this.IsMainCompany.Width = 50;
            // 
            // btnCreateCompany
            // 
            this.btnCreateCompany.Location = new System.Drawing.Point(18, 281);
            this.btnCreateCompany.Name = "btnCreateCompany";
            this.btnCreateCompany.Size = new System.Drawing.Size(144, 23);
            this.btnCreateCompany.TabIndex = 2;
            this.btnCreateCompany.Text = "Create Syncing Company";
            this.btnCreateCompany.UseVisualStyleBackColor = true;
            this.btnCreateCompany.Click += new System.EventHandler(this.btnCreateCompany_Click);
            // 
            // tvSyncingCompanies
            // 
            this.tvSyncingCompanies.BackColor = System.Drawing.SystemColors.Control;
            this.tvSyncingCompanies.HideSelection = false;
            this.tvSyncingCompanies.Location = new System.Drawing.Point(400, 75);
            this.tvSyncingCompanies.Name = "tvSyncingCompanies";
            this.tvSyncingCompanies.Size = new System.Drawing.Size(248, 197);
            this.tvSyncingCompanies.TabIndex = 4;
            this.tvSyncingCompanies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSyncingCompanies_AfterSelect);
            // 
            // lblCombinedCompaniesDirections
            // 
            this.lblCombinedCompaniesDirections.Location = new System.Drawing.Point(15, 8);
            this.lblCombinedCompaniesDirections.Name = "lblCombinedCompaniesDirections";
            this.lblCombinedCompaniesDirections.Size = new System.Drawing.Size(352, 49);
            this.lblCombinedCompaniesDirections.TabIndex = 6;
            this.lblCombinedCompaniesDirections.Text = "Select \'Include\' next to the companies you wish to combine and synchronize.  Click \"Create Syncing Company\" to complete the setup.";
            // 
            // lblCurrentlySyncing
            // 
            this.lblCurrentlySyncing.AutoSize = true;
            this.lblCurrentlySyncing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentlySyncing.Location = new System.Drawing.Point(397, 12);
            this.lblCurrentlySyncing.Name = "lblCurrentlySyncing";
            this.lblCurrentlySyncing.Size = new System.Drawing.Size(171, 13);
            this.lblCurrentlySyncing.TabIndex = 7;
            this.lblCurrentlySyncing.Text = "Currently Syncing Companies";
            // 
            // btnDeleteSyncingCompany
            // 
            this.btnDeleteSyncingCompany.Enabled = false;
            this.btnDeleteSyncingCompany.Location = new System.Drawing.Point(400, 281);
            this.btnDeleteSyncingCompany.Name = "btnDeleteSyncingCompany";
            this.btnDeleteSyncingCompany.Size = new System.Drawing.Size(144, 23);
            this.btnDeleteSyncingCompany.TabIndex = 8;
            this.btnDeleteSyncingCompany.Text = "Delete Syncing Company";
            this.btnDeleteSyncingCompany.UseVisualStyleBackColor = true;
            this.btnDeleteSyncingCompany.Click += new System.EventHandler(this.btnDeleteSyncingCompany_Click);
            // 
            // llSqlSupport
            // 
            this.llSqlSupport.AutoSize = true;
            this.llSqlSupport.Location = new System.Drawing.Point(284, 286);
            this.llSqlSupport.Name = "llSqlSupport";
            this.llSqlSupport.Size = new System.Drawing.Size(68, 13);
            this.llSqlSupport.TabIndex = 10;
            this.llSqlSupport.TabStop = true;
            this.llSqlSupport.Text = "SQL Support";
            this.llSqlSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSqlSupport_LinkClicked);
            // 
            // llTruncateSupport
            // 
            this.llTruncateSupport.AutoSize = true;
            this.llTruncateSupport.Location = new System.Drawing.Point(188, 286);
            this.llTruncateSupport.Name = "llTruncateSupport";
            this.llTruncateSupport.Size = new System.Drawing.Size(90, 13);
            this.llTruncateSupport.TabIndex = 9;
            this.llTruncateSupport.TabStop = true;
            this.llTruncateSupport.Text = "Truncate Support";
            this.llTruncateSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTruncateSupport_LinkClicked);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(18, 306);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(445, 17);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "I want to map my GP Code(s) that I have setup for special state taxes on the next " +
    "screen.";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chk_Restrict
            // 
            this.chk_Restrict.AutoSize = true;
            this.chk_Restrict.Location = new System.Drawing.Point(18, 325);
            this.chk_Restrict.Name = "chk_Restrict";
            this.chk_Restrict.Size = new System.Drawing.Size(330, 17);
            this.chk_Restrict.TabIndex = 12;
            this.chk_Restrict.Text = "Would you like to restrict certain employees from being updated?";
            this.chk_Restrict.UseVisualStyleBackColor = true;
            this.chk_Restrict.CheckedChanged += new System.EventHandler(this.chk_Restrict_CheckedChanged);
            // 
            // GPCombinedCompaniesConfiguration1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_Restrict);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.llSqlSupport);
            this.Controls.Add(this.llTruncateSupport);
            this.Controls.Add(this.btnDeleteSyncingCompany);
            this.Controls.Add(this.lblCurrentlySyncing);
            this.Controls.Add(this.lblCombinedCompaniesDirections);
            this.Controls.Add(this.tvSyncingCompanies);
            this.Controls.Add(this.btnCreateCompany);
            this.Controls.Add(this.dgvCombinedCompanies);
            this.Name = "GPCombinedCompaniesConfiguration1";
            this.Size = new System.Drawing.Size(685, 378);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCombinedCompanies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    
    private System.Windows.Forms.DataGridView dgvCombinedCompanies;
    private System.Windows.Forms.Button btnCreateCompany;
    private System.Windows.Forms.TreeView tvSyncingCompanies;
    private System.Windows.Forms.Label lblCombinedCompaniesDirections;
    private System.Windows.Forms.Label lblCurrentlySyncing;
    private System.Windows.Forms.Button btnDeleteSyncingCompany;
    private System.Windows.Forms.LinkLabel llSqlSupport;
    private System.Windows.Forms.LinkLabel llTruncateSupport;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Id;
    private System.Windows.Forms.DataGridViewTextBoxColumn TheirCompany;
    private System.Windows.Forms.DataGridViewTextBoxColumn CompanyName;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Include;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsMainCompany;
    private System.Windows.Forms.CheckBox chk_Restrict;
}
}
