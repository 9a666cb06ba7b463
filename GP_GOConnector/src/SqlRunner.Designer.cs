namespace GP_GOConnector
{
    partial class SqlRunner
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
            this.labServer = new System.Windows.Forms.Label();
            this.cbDatabases = new System.Windows.Forms.ComboBox();
            this.txtSql = new System.Windows.Forms.TextBox();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.labMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            this.labServer.Location = new System.Drawing.Point(12, 12);
            this.labServer.Size = new System.Drawing.Size(250, 21);
            this.cbDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatabases.Location = new System.Drawing.Point(270, 9);
            this.cbDatabases.Size = new System.Drawing.Size(200, 21);
            this.txtSql.Multiline = true;
            this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSql.Location = new System.Drawing.Point(12, 40);
            this.txtSql.Size = new System.Drawing.Size(660, 150);
            this.dgvResults.Location = new System.Drawing.Point(12, 200);
            this.dgvResults.Size = new System.Drawing.Size(660, 200);
            this.dgvResults.ReadOnly = true;
            this.labMessage.Location = new System.Drawing.Point(12, 412);
            this.labMessage.Size = new System.Drawing.Size(480, 23);
            this.btnRun.Location = new System.Drawing.Point(516, 410);
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            this.btnClose.Location = new System.Drawing.Point(597, 410);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(684, 445);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labServer, this.cbDatabases, this.txtSql, this.dgvResults, this.labMessage, this.btnRun, this.btnClose });
            this.Name = "SqlRunner";
            this.Text = "Sql Runner";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labServer;
        private System.Windows.Forms.ComboBox cbDatabases;
        private System.Windows.Forms.TextBox txtSql;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labMessage;
    }
}
