/*
 * Main company picker: lists the companies of the system database's SY01500 in a checked list and,
 * in plain mode, keeps CurrentlySyncingGPIDs equal to the checked companies (the multi-company
 * modes pick their companies on their own page). It also holds the paystub option (direct deposit
 * and paystubs, paystubs only, direct deposit only), the inactive-employee option and whether the
 * autosync screen is shown.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using Syvetix;
using Syvetix.GSUtils;
using IGOConnector;

namespace GP_GOConnector
{
    public partial class GPConfigurationControl : UserControl
    {
        private GPConnectorSettings settings;
        private bool loading;

        public GPConfigurationControl(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
        }

        private bool PlainMode
        {
            get { return !settings.IsMultiCompanyOneToMany && !settings.IsMultiCompanyManyToOne && !settings.IsBinaryStream; }
        }

        private void GPConfigurationControl_Load(object sender, EventArgs e)
        {
            loading = true;
            rbDDAndPaystubs.Checked = settings.IncludeDDandPaystubs || (!settings.IncludePaystubsOnly && !settings.IncludeDirectDepositOnly);
            rbPaystubsOnly.Checked = settings.IncludePaystubsOnly;
            rbDDOnly.Checked = settings.IncludeDirectDepositOnly;
            chkIncludeInactive.Checked = settings.IncludeInactiveEmployees;
            chkShowAutoSync.Checked = settings.showAutoSyncScreen;
            clbCompanies.Enabled = PlainMode;
            clbCompanies.Items.Clear();
            if (PlainMode)
            {
                try
                {
                    using (SqlConnection systemConn = new SqlConnection(settings.SystemConnectionString))
                    {
                        systemConn.Open();
                        SqlCommand GPCompanySQL = new SqlCommand("select INTERID, CMPNYNAM, PHONE1, TAXREGTN from SY01500 order by INTERID", systemConn);
                        using (GSSqlDataReader gpCompanies = (GSSqlDataReader)GPCompanySQL.ExecuteReader())
                        {
                            while (gpCompanies.Read())
                            {
                                TheirCompany company = new TheirCompany(gpCompanies.GetString("INTERID").Trim(), gpCompanies.GetString("CMPNYNAM").Trim(), gpCompanies.GetString("PHONE1").Trim(), gpCompanies.GetString("TAXREGTN").Trim());
                                TheirCompany saved = settings.CurrentlySyncingGPIDs.FirstOrDefault(c => c.Equals(company));
                                clbCompanies.Items.Add(saved ?? company, saved != null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error loading the Dynamics GP companies", ex);
                }
            }
            loading = false;
        }

        private void clbCompanies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (loading || !PlainMode) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                settings.CurrentlySyncingGPIDs.Clear();
                settings.CurrentlySyncingGPIDs.AddRange(clbCompanies.CheckedItems.OfType<TheirCompany>());
            }));
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            if (loading) return;
            settings.IncludeDDandPaystubs = rbDDAndPaystubs.Checked;
            settings.IncludePaystubsOnly = rbPaystubsOnly.Checked;
            settings.IncludeDirectDepositOnly = rbDDOnly.Checked;
            settings.IncludeInactiveEmployees = chkIncludeInactive.Checked;
            settings.showAutoSyncScreen = chkShowAutoSync.Checked;
        }
    }
}
