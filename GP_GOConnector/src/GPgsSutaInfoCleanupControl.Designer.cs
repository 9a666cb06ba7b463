namespace GP_GOConnector
{
    partial class GPgsSutaInfoCleanupControl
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
            this.companySelectionPanel = new System.Windows.Forms.Panel();
            this.companyComboBox = new System.Windows.Forms.ComboBox();
            this.companyLabel = new System.Windows.Forms.Label();
            this.companyNameLabel = new System.Windows.Forms.Label();
            this.removeGrid = new System.Windows.Forms.DataGridView();
            this.quarter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.year_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sutaid_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove_column = new System.Windows.Forms.DataGridViewLinkColumn();
            this.showallCB = new System.Windows.Forms.CheckBox();
            this.companySelectionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.removeGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // companySelectionPanel
            // 
            this.companySelectionPanel.Controls.Add(this.companyComboBox);
            this.companySelectionPanel.Location = new System.Drawing.Point(83, 12);
            this.companySelectionPanel.Name = "companySelectionPanel";
            this.companySelectionPanel.Size = new System.Drawing.Size(213, 30);
            this.companySelectionPanel.TabIndex = 0;
            // 
            // companyComboBox
            // 
            this.companyComboBox.FormattingEnabled = true;
            this.companyComboBox.Location = new System.Drawing.Point(3, 3);
            this.companyComboBox.Name = "companyComboBox";
            this.companyComboBox.Size = new System.Drawing.Size(206, 21);
            this.companyComboBox.TabIndex = 0;
            this.companyComboBox.SelectedIndexChanged += new System.EventHandler(this.companyComboBox_SelectedIndexChanged);
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new System.Drawing.Point(23, 17);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new System.Drawing.Size(54, 13);
            this.companyLabel.TabIndex = 1;
            this.companyLabel.Text = "Company:";
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.AutoSize = true;
            this.companyNameLabel.Location = new System.Drawing.Point(83, 17);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(78, 13);
            this.companyNameLabel.TabIndex = 2;
            this.companyNameLabel.Text = "companyName";
            this.companyNameLabel.Visible = false;
            // 
            // removeGrid
            // 
            this.removeGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.removeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.removeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.quarter,
            this.year_column,
            this.state_column,
            this.sutaid_column,
            this.Remove_column});
            this.removeGrid.Location = new System.Drawing.Point(26, 82);
            this.removeGrid.Name = "removeGrid";
            this.removeGrid.RowHeadersVisible = false;
            this.removeGrid.Size = new System.Drawing.Size(554, 189);
            this.removeGrid.TabIndex = 3;
            this.removeGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.removeGrid_CellContentClick);
            // 
            // quarter
            // 
            this.quarter.HeaderText = "Reporting Quarter";
            this.quarter.Name = "quarter";
            // 
            // year_column
            // 
            this.year_column.HeaderText = "Reporting Year";
            this.year_column.Name = "year_column";
            // 
            // state_column
            // 
            this.state_column.HeaderText = "State";
            this.state_column.Name = "state_column";
            // 
            // sutaid_column
            // 
            this.sutaid_column.HeaderText = "SutaID";
            this.sutaid_column.Name = "sutaid_column";
            // 
            // Remove_column
            // 
            this.Remove_column.HeaderText = "Remove";
            this.Remove_column.Name = "Remove_column";
            // 
            // showallCB
            // 
            this.showallCB.AutoSize = true;
            this.showallCB.Location = new System.Drawing.Point(499, 59);
            this.showallCB.Name = "showallCB";
            this.showallCB.Size = new System.Drawing.Size(67, 17);
            this.showallCB.TabIndex = 4;
            this.showallCB.Text = "Show All";
            this.showallCB.UseVisualStyleBackColor = true;
            this.showallCB.CheckedChanged += new System.EventHandler(this.showallCB_CheckedChanged);
            // 
            // GPgsSutaInfoCleanupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showallCB);
            this.Controls.Add(this.removeGrid);
            this.Controls.Add(this.companyNameLabel);
            this.Controls.Add(this.companyLabel);
            this.Controls.Add(this.companySelectionPanel);
            this.Name = "GPgsSutaInfoCleanupControl";
            this.Size = new System.Drawing.Size(647, 358);
            this.companySelectionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.removeGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel companySelectionPanel;
        private System.Windows.Forms.ComboBox companyComboBox;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.Label companyNameLabel;
        private System.Windows.Forms.DataGridView removeGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn quarter;
        private System.Windows.Forms.DataGridViewTextBoxColumn year_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn state_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn sutaid_column;
        private System.Windows.Forms.DataGridViewLinkColumn Remove_column;
        private System.Windows.Forms.CheckBox showallCB;
    }
}
