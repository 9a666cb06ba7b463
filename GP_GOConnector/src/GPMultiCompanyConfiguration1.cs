/*
 * Shows the company databases from the system database's SY01500 table in a checked list. Each
 * company is pre-checked when the settings' multi-company list already contains it. Any selection
 * change rebuilds both CurrentlySyncingMultiCompanyCompanies and CurrentlySyncingGPIDs from the
 * checked items. The cleanup control reads its companies from CurrentlySyncingGPIDs. Each
 * company's fields are written to the log as it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix;
using System.Data.SqlClient;
using IGOConnector;

namespace GP_GOConnector
{
    public partial class GPMultiCompanyConfiguration1 : UserControl
    {
        /// <summary>
        /// This settings object is changed directly, so other controls holding it see the selection
        /// at once.
        /// </summary>
        private GPConnectorSettings settings;
        public GPMultiCompanyConfiguration1(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
        }
        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void GPMultiCompanyConfiguration1_Load(object sender, System.EventArgs e)
        {
            using (SqlConnection systemConn = new SqlConnection(settings.SystemConnectionString))
            {
                systemConn.Open();
                SqlCommand GPCompanySQL = new SqlCommand("select INTERID, CMPNYNAM, PHONE1, TAXREGTN from SY01500 order by INTERID", systemConn);

                using (GSSqlDataReader gpCompanies = (GSSqlDataReader)GPCompanySQL.ExecuteReader())
                {
                    while (gpCompanies.Read())
                    {
                        //Stuff the Dynamics GP Companies into the check list box
                        MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("ID: {0}, Name: {1}, Phone: {2}", gpCompanies.GetString("INTERID").Trim(), gpCompanies.GetString("CMPNYNAM").Trim(), gpCompanies.GetString("PHONE1").Trim()));
                        // Values are trimmed before the company object is built and before it is
                        // compared with the settings list.
                        GPMultiCompany company = new GPMultiCompany(gpCompanies.GetString("INTERID").Trim(), gpCompanies.GetString("CMPNYNAM").Trim(), gpCompanies.GetString("PHONE1").Trim(), gpCompanies.GetString("TAXREGTN").Trim());
                        MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("Created TheirCompany. Null?: {0}, ID: {1}, Name: {2}", company is null, company.TheirCompanyID, company.TheirCompanyName));
                        MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("CurrentlySyncingGPIDs count: {0}", settings.CurrentlySyncingGPIDs.Count));
                        // The second argument sets the check state, so companies that are already
                        // synchronized start checked.
                        clbMultiCompany.Items.Add(company, settings.CurrentlySyncingMultiCompanyCompanies.Contains(company));
                    }
                }
            }
            // Check state changes after ItemCheck returns, so the rebuild is queued to run afterwards.
            clbMultiCompany.ItemCheck += (s, ev) => BeginInvoke(new MethodInvoker(() => clbMultiCompany_SelectedIndexChanged(s, ev)));
        }
        /// <summary>
        /// Both settings lists are cleared and refilled on every change. They then always hold the
        /// same companies, in checked-list order.
        /// </summary>
        private void clbMultiCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuild the synced company selections on change.
            settings.CurrentlySyncingGPIDs.Clear();
            settings.CurrentlySyncingMultiCompanyCompanies.Clear();
            settings.CurrentlySyncingMultiCompanyCompanies.AddRange(clbMultiCompany.CheckedItems.OfType<GPMultiCompany>().ToArray());
            foreach (GPMultiCompany company in settings.CurrentlySyncingMultiCompanyCompanies)
            {
                settings.CurrentlySyncingGPIDs.Add(company);
                MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("Adding MultiCompany after checkbox selected. CurrentlySyncingGPIDs count: {0}", settings.CurrentlySyncingGPIDs.Count));
            }
        }
    }
}
