namespace GP_GOConnector
{
    partial class GPCombinedCompaniesDuplicateIDsWarning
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
            this.labWarning = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labWarning.Location = new System.Drawing.Point(12, 12);
            this.labWarning.Size = new System.Drawing.Size(400, 80);
            this.labWarning.Text = "Some employee IDs exist in more than one of the companies selected to be combined. Employees with the same ID will be treated as the same employee when the companies are combined. Please make the employee IDs unique in Dynamics GP or contact Syvetix Support.";
            this.btnOK.Location = new System.Drawing.Point(337, 100);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(424, 135);
            this.Controls.Add(this.labWarning);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GPCombinedCompaniesDuplicateIDsWarning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Duplicate Employee IDs";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labWarning;
        private System.Windows.Forms.Button btnOK;
    }
}
