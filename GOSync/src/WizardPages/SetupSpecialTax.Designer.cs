namespace GOSync.WizardPages
{
    partial class SetupSpecialTax
    {
        private System.Windows.Forms.Panel panel1;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(503, 343);
            this.panel1.TabIndex = 0;
            // 
            // SetupSpecialTax
            // 
            this.Controls.Add(this.panel1);
            this.Name = "SetupSpecialTax";
            this.WizDescription = "Configure special tax mapping";
            this.WizTitle = "Special Tax Code Configuration";
            this.ResumeLayout(false);
        }
    }
}
