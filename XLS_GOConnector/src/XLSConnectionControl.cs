using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IGOConnector;
using Syvetix.GSUtils;

namespace XLS_GOConnector
{
    /// <summary>
    /// Picks the folder of data files and fills the settings' company list from its Company file, or from
    /// the Company file of each sub-folder when there is one sub-folder per company.
    /// </summary>
    public class XLSConnectionControl : UserControl
    {
        private XLSConnectorSettings settings;
        private Label lblDirectory;
        private TextBox txtDirectory;
        private Button btnBrowse;
        private Label lblCompanies;
        private ListBox lstCompanies;
        private Label lblError;

        public XLSConnectionControl(XLSConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
            txtDirectory.Text = settings.FileDirectory;
            lstCompanies.Items.AddRange(settings.GetCurrentlySyncingCompanyIDs().ToArray());
        }

        private void LoadCompanies()
        {
            settings.FileDirectory = txtDirectory.Text.Trim();
            lblError.Text = "";
            List<TheirCompany> companies = new List<TheirCompany>();
            try
            {
                XLSConnector reader = new XLSConnector();
                reader.InitializeFromSettings(settings);
                if (reader.MultipleCompanyLevelsExist)
                {
                    foreach (string dir in Directory.GetDirectories(settings.FileDirectory))
                    {
                        string name = Path.GetFileName(dir);
                        if (name.ToUpper() == "TAB")
                        {
                            continue;
                        }
                        string[] info = reader.GetCompanyInfo(new GenericTheirCompany(name, name, name, ""));
                        companies.Add(new GenericTheirCompany(name, info[9], info[0], info[8], info[10] ?? ""));
                    }
                }
                else
                {
                    string[] info = reader.GetCompanyInfo(null);
                    companies.Add(new GenericTheirCompany("", info[9], info[0], info[8], info[10] ?? ""));
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception reading the companies of " + settings.FileDirectory, ex);
                lblError.Text = ex.Message;
            }
            settings.SetCurrentlySyncingCompanies(companies);
            lstCompanies.Items.Clear();
            lstCompanies.Items.AddRange(companies.ToArray());
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtDirectory.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtDirectory.Text = dialog.SelectedPath;
                    LoadCompanies();
                }
            }
        }

        private void txtDirectory_Leave(object sender, EventArgs e)
        {
            if (txtDirectory.Text.Trim() != settings.FileDirectory)
            {
                LoadCompanies();
            }
        }

        private void InitializeComponent()
        {
            lblDirectory = new Label { Name = "lblDirectory", Location = new Point(12, 12), Size = new Size(600, 18), Text = "Folder holding your data files (.xls, .xlsx, .csv or .tab), or one sub-folder per company:" };
            txtDirectory = new TextBox { Name = "txtDirectory", Location = new Point(12, 34), Size = new Size(500, 20) };
            btnBrowse = new Button { Name = "btnBrowse", Location = new Point(520, 32), Size = new Size(90, 23), Text = "Browse..." };
            lblCompanies = new Label { Name = "lblCompanies", Location = new Point(12, 66), Size = new Size(600, 18), Text = "Companies found:" };
            lstCompanies = new ListBox { Name = "lstCompanies", Location = new Point(12, 86), Size = new Size(598, 121) };
            lblError = new Label { Name = "lblError", Location = new Point(12, 212), Size = new Size(598, 40), ForeColor = Color.Red };
            txtDirectory.Leave += txtDirectory_Leave;
            btnBrowse.Click += btnBrowse_Click;
            SuspendLayout();
            Controls.AddRange(new Control[] { lblDirectory, txtDirectory, btnBrowse, lblCompanies, lstCompanies, lblError });
            Name = "XLSConnectionControl";
            Size = new Size(632, 260);
            ResumeLayout(false);
        }
    }
}
