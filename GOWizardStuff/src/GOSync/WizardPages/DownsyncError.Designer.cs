namespace GOSync.WizardPages
{
    partial class DownsyncError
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownsyncError));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.EmployeeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Module = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChangeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Administrator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CompanyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOnboardingConflict = new System.Windows.Forms.Label();
            this.ConflictSeverity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConflictModuleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConflictCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvConflicts = new System.Windows.Forms.DataGridView();
            this.lblContactSupport = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConflicts)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EmployeeID,
            this.Module,
            this.ChangeType,
            this.Administrator,
            this.Date,
            this.CompanyID});
            this.dataGridView1.Enabled = false;
            this.dataGridView1.Location = new System.Drawing.Point(26, 66);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(606, 226);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // EmployeeID
            // 
            this.EmployeeID.HeaderText = "EmployeeID";
            this.EmployeeID.Name = "EmployeeID";
            // 
            // Module
            // 
            this.Module.HeaderText = "Data";
            this.Module.Name = "Module";
            // 
            // ChangeType
            // 
            this.ChangeType.HeaderText = "Action";
            this.ChangeType.Name = "ChangeType";
            // 
            // Administrator
            // 
            this.Administrator.HeaderText = "Administrator";
            this.Administrator.Name = "Administrator";
            // 
            // Date
            // 
            this.Date.HeaderText = "Reviewed Date";
            this.Date.Name = "Date";
            // 
            // CompanyID
            // 
            this.CompanyID.HeaderText = "CompanyID";
            this.CompanyID.Name = "CompanyID";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(595, 43);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 299);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 327);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 3;
            // 
            // lblOnboardingConflict
            // 
            this.lblOnboardingConflict.Location = new System.Drawing.Point(26, 11);
            this.lblOnboardingConflict.Name = "lblOnboardingConflict";
            this.lblOnboardingConflict.Size = new System.Drawing.Size(595, 69);
            this.lblOnboardingConflict.TabIndex = 4;
            // 
            // ConflictSeverity
            // 
            this.ConflictSeverity.HeaderText = "Severity";
            this.ConflictSeverity.Name = "ConflictSeverity";
            this.ConflictSeverity.ReadOnly = true;
            // 
            // ConflictModuleID
            // 
            this.ConflictModuleID.HeaderText = "Module";
            this.ConflictModuleID.Name = "ConflictModuleID";
            this.ConflictModuleID.ReadOnly = true;
            // 
            // ConflictCompany
            // 
            this.ConflictCompany.HeaderText = "CompanyID";
            this.ConflictCompany.Name = "ConflictCompany";
            this.ConflictCompany.ReadOnly = true;
            // 
            // dgvConflicts
            // 
            this.dgvConflicts.AllowUserToAddRows = false;
            this.dgvConflicts.AllowUserToDeleteRows = false;
            this.dgvConflicts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConflicts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConflicts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ConflictCompany,
            this.ConflictModuleID,
            this.ConflictSeverity});
            this.dgvConflicts.Location = new System.Drawing.Point(26, 80);
            this.dgvConflicts.Name = "dgvConflicts";
            this.dgvConflicts.ReadOnly = true;
            this.dgvConflicts.Size = new System.Drawing.Size(606, 167);
            this.dgvConflicts.TabIndex = 5;
            // 
            // lblContactSupport
            // 
            this.lblContactSupport.Location = new System.Drawing.Point(23, 284);
            this.lblContactSupport.Name = "lblContactSupport";
            this.lblContactSupport.Size = new System.Drawing.Size(595, 43);
            this.lblContactSupport.TabIndex = 6;
            // 
            // DownsyncError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblContactSupport);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblOnboardingConflict);
            this.Controls.Add(this.dgvConflicts);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "DownsyncError";
            this.Size = new System.Drawing.Size(666, 350);
            this.WizDescription = "Some data was not updated in Dynamics GP";
            this.WizTitle = "Errors Found";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConflicts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn EmployeeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Module;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChangeType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Administrator;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn CompanyID;
        private System.Windows.Forms.Label lblOnboardingConflict;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConflictSeverity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConflictModuleID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConflictCompany;
        private System.Windows.Forms.DataGridView dgvConflicts;
        private System.Windows.Forms.Label lblContactSupport;
    }
}
