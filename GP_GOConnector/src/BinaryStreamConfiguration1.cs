/*
 * Lets the user pick, per company database, which facilities sync. LoadGPDatabases fills the
 * company combo box from one or more system connections, keeping only databases that contain an
 * object named B3980108. FillFacilities then lists the selected database's facilities and
 * pre-ticks those already in settings.CurrentlySyncingGPIDs. Ticking items records the checked
 * facilities per company and writes the combined set for all companies back into the shared
 * settings object. isSettingUp stops the combo box's change handler from refilling during the
 * first fill, and two link labels open separate SQL and truncation tools built from the same
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix;

namespace GP_GOConnector
{
    public partial class BinaryStreamConfiguration1 : UserControl
    {
        /// <summary>
        /// The caller's settings object: this control reads connection strings from it and writes
        /// CurrentlySyncingGPIDs and _showSpecialMapping back into it, so the caller sees those
        /// changes on the same instance.
        /// </summary>
        private GPConnectorSettings settings;
        /// <summary>
        /// True until the first facility fill. While it is true, cmbDatabases_SelectedIndexChanged
        /// clears it instead of refilling, so the programmatic SelectedIndex = 0 inside
        /// FillFacilities does not start a second fill.
        /// </summary>
        private bool isSettingUp = true;

        /// <summary>
        /// The company whose facilities are listed; it is also the key used when storing checked
        /// facilities.
        /// </summary>
        private GP_BS_CompanyInfo currentlySelectedGPCompany = null;

        /// <summary>
        /// Facilities read for the current company during the latest query. It is cleared before
        /// each query and used to drop rows equal to one already listed.
        /// </summary>
        private List<GPBinaryStreamFacility> binaryStreamFacilityIds = new List<GPBinaryStreamFacility>();
        /// <summary>
        /// Checked facilities per company. GP_BS_CompanyInfo overrides only ToString, so keys match
        /// by reference. An entry is found only through the same object held in cmbDatabases, and
        /// objects rebuilt by a later LoadGPDatabases start with no entry.
        /// </summary>
        private Dictionary<GP_BS_CompanyInfo, List<GPBinaryStreamFacility>> SyncingFacilitiesPerCompany = new Dictionary<GP_BS_CompanyInfo, List<GPBinaryStreamFacility>>();
        /// <summary>
        /// Per-company facility lists. When FillFacilities finds the selected company here, it
        /// rebuilds the list from these without querying the database.
        /// </summary>
        private Dictionary<GP_BS_CompanyInfo, List<GPBinaryStreamFacility>> GPFacilityCache = new Dictionary<GP_BS_CompanyInfo, List<GPBinaryStreamFacility>>();
        /// <summary>
        /// True while Select All and the item checks are being updated from code.
        /// </summary>
        private bool updatingChecks = false;

        public BinaryStreamConfiguration1(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
            LoadGPDatabases();

            // Only the first entry is tested. If it is not a GPBinaryStreamFacility the whole list
            // is cleared; a list whose first entry is a facility is kept as it is.
            if (settings.CurrentlySyncingGPIDs.Count > 0)
            {
                if (!(settings.CurrentlySyncingGPIDs[0] is GPBinaryStreamFacility))
                {
                    settings.CurrentlySyncingGPIDs.Clear();
                }
            }
        }

        /// <summary>
        /// Rebuilds the company combo box from scratch, then fills facilities for the selected or
        /// first company. If no company qualifies, it shows a message and returns before the
        /// facility list is touched.
        /// </summary>
        private void LoadGPDatabases()
        {
            cmbDatabases.Items.Clear();


            // When ParentCompanyID is 36856, every connection in SystemConnectionStrings is
            // scanned and its companies are appended in that order; otherwise only
            // SystemConnectionString is used.
            if (settings.ParentCompanyID == 36856)
            {
                foreach (string connection in settings.SystemConnectionStrings)
                {
                    FillDatabases(connection);
                }
            }
            else
            {
                FillDatabases(settings.SystemConnectionString);
            }

            // Empty covers both cases: no rows came back, or every row was skipped or failed
            // inside FillDatabases. Those row failures are only logged, so this message is the
            // only visible sign.
            if (cmbDatabases.Items.Count == 0)
            {
                MessageBox.Show("There were no Dynamics GP Companies found. Please try to reconnect to your Dynamics server by verifying your log-in credentials on the previous screen. If you continue to experience this problem, please contact Syvetix Support at:\r\n\r\nsupport@vendor.example\r\n555.010.0100", "No GP Companies Found");
                return;
            }

            FillFacilities();
        }

        /// <summary>
        /// Appends one GP_BS_CompanyInfo per row of the system query to cmbDatabases. An exception
        /// opening conString itself is not caught here and reaches the caller; errors for a single
        /// company are logged and only skip that row.
        /// </summary>
        private void FillDatabases(string conString)
        {
            using (SqlConnection con = new SqlConnection(conString))
            {
                con.Open();
                // Joining on sys.databases keeps only companies whose INTERID names a database on
                // this server. Rows are ordered by INTERID, so with several connections the combo
                // box is sorted within each connection, not overall.
                SqlCommand cmd = new SqlCommand("select INTERID, CMPNYNAM, CMPANYID, PHONE1, ADRCNTCT, TAXREGTN from SY01500 gps JOIN sys.databases dbs ON gps.INTERID = dbs.name order by INTERID", con);
                using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        try
                        {
                            // A second connection is opened per row because the reader still holds
                            // con. The company database is reached through
                            // settings.CompanyConnectionString with the INTERID.
                            using (SqlConnection ncon = new SqlConnection(settings.CompanyConnectionString(reader.GetString("INTERID"))))
                            {
                                ncon.Open();

                                // Companies whose database has no object named B3980108 are
                                // skipped by continue; the using block still closes ncon.
                                if (SqlUtils.ExecuteScalarInt("SELECT COUNT(*) FROM sysobjects WHERE name LIKE 'B3980108'", ncon) == 0)
                                {
                                    continue;
                                }
                            }
                            GP_BS_CompanyInfo info = new GP_BS_CompanyInfo();
                            info.Database = reader.GetString("INTERID");
                            info.CompanyID = reader.GetShort("CMPANYID");
                            info.Name = reader.GetString("CMPNYNAM");
                            info.Phone = reader.GetString("PHONE1");
                            // The ADRCNTCT column is stored in Email, and FillFacilities passes it
                            // on as every facility's email.
                            info.Email = reader.GetString("ADRCNTCT");
                            cmbDatabases.Items.Add(info);
                        }
                        catch (Exception e)
                        {
                            // Logging and moving on lets the remaining rows load when one
                            // company's database cannot be opened or queried.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Error gathering company database ({0}) for Binary Stream integration", reader.GetString("INTERID")), e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the per-company lists in the dictionary's key order. For example, two
        /// facilities checked in one company and one in another give a list of three; duplicates
        /// across companies are kept.
        /// </summary>
        private List<GPBinaryStreamFacility> SyncingFacilities
        {
            get
            {
                List<GPBinaryStreamFacility> ret = new List<GPBinaryStreamFacility>();
                foreach (GP_BS_CompanyInfo info in SyncingFacilitiesPerCompany.Keys)
                {
                    ret.AddRange(SyncingFacilitiesPerCompany[info]);
                }
                return ret;
            }
        }

        /// <summary>
        /// Rebuilds clbBSCompanies for the selected company, or the first one if none is selected.
        /// Items come from GPFacilityCache when present and otherwise from a query, and each starts
        /// ticked when it matches an entry in settings.CurrentlySyncingGPIDs. Errors are logged and
        /// leave the list partly or wholly empty.
        /// </summary>
        private void FillFacilities()
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Binary Stream Facilities");
            try
            {
                try
                {
                    clbBSCompanies.Items.Clear();
                    cmbDatabases.Focus();
                    currentlySelectedGPCompany = (GP_BS_CompanyInfo)cmbDatabases.SelectedItem;
                    if (currentlySelectedGPCompany == null)
                    {
                        if (cmbDatabases.Items.Count > 0)
                        {
                            currentlySelectedGPCompany = (GP_BS_CompanyInfo)cmbDatabases.Items[0];
                            // Setting SelectedIndex raises cmbDatabases_SelectedIndexChanged.
                            // While isSettingUp is true that handler only clears the flag, so this
                            // method is not re-entered.
                            cmbDatabases.SelectedIndex = 0;
                        }
                        else
                        {
                            // With no company at all, the list stays cleared and isSettingUp is
                            // left unchanged.
                            return;
                        };
                    }
                }
                catch (Exception e)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "exception when grabbing the currentlyselectedGPCompany", e);
                }

                // On a cache hit, items come from the stored list without touching the database,
                // and ticking follows the same rule as the query path below.
                if (GPFacilityCache.ContainsKey(currentlySelectedGPCompany))
                {
                    foreach (GPBinaryStreamFacility facility in GPFacilityCache[currentlySelectedGPCompany])
                    {
                        bool SyncChosen = false;
                        // Ticking needs two tests. Contains uses GPBinaryStreamFacility's own
                        // equality, and then some facility in the list must also match both
                        // TheirCompanyID and Database.
                        if (settings.CurrentlySyncingGPIDs.Contains(facility))
                        {
                            foreach (IGOConnector.TheirCompany company in settings.CurrentlySyncingGPIDs)
                            {
                                if (company is GPBinaryStreamFacility)
                                {
                                    GPBinaryStreamFacility companyWithConacts = (GPBinaryStreamFacility)company;
                                    if (companyWithConacts.TheirCompanyID == facility.TheirCompanyID)
                                    {
                                        if (companyWithConacts.Database == facility.Database)
                                        {
                                            SyncChosen = true;
                                        }
                                    }
                                }
                            }
                        }
                        clbBSCompanies.Items.Add(facility, SyncChosen);
                    }
                }
                else
                {
                    try
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Loading Binary Stream Entities");
                        if (currentlySelectedGPCompany == null)
                        {
                            currentlySelectedGPCompany = (GP_BS_CompanyInfo)cmbDatabases.Items[0];
                        }
                        // A null Database throws here and the catch below logs it, so no query
                        // runs and the list stays empty.
                        object nullIdSuspect = currentlySelectedGPCompany.Database;
                        if (nullIdSuspect == null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Current selected item has a null database attribute.  Throwing the exception");
                            throw new Exception(string.Format("Null database.  {0}", currentlySelectedGPCompany.CompanyID));
                        }

                        string databaseName = currentlySelectedGPCompany.Database;

                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Running the SQL to grab the facilities on {0}", databaseName));

                        using (SqlConnection ConBSS = new SqlConnection(settings.CompanyConnectionString(databaseName)))
                        {
                            ConBSS.Open();
                            // The command starts with empty text and is filled below. The UNION
                            // merges two ways of finding a facility's address and drops identical
                            // rows.
                            SqlCommand cmdBSS = new SqlCommand("", ConBSS);

                            // Both halves take segment IDs from GL40200 whose segment is the one
                            // named in B3900100 with SETUPKEY 1. The first half reaches SY00600
                            // through B3900400's LOCATNID for the facility; the second joins
                            // SY00600 where LOCATNID equals the segment ID itself. All tables are
                            // read with NOLOCK hints.
                            cmdBSS.CommandText =
                                "SELECT g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY]\n" +
                                "FROM [dbo].[GL40200] g (NOLOCK)\n" +
                                "JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB \n" +
                                "JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1\n" +
                                "JOIN [dbo].[B3900400] bss (NOLOCK) ON g.SGMNTID = bss.BSSI_Facility_ID\n" +
                                "JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = bss.LOCATNID\n" +
                                "UNION\n" +
                                "SELECT g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY]\n" +
                                "FROM [dbo].[GL40200] g (NOLOCK)\n" +
                                "JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB \n" +
                                "JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1\n" +
                                "JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = g.SGMNTID";

                            // Cleared per query, so duplicate detection covers only rows from this
                            // company's database.
                            binaryStreamFacilityIds.Clear();

                            using (GSSqlDataReader rsBSS = (GSSqlDataReader)cmdBSS.ExecuteReader())
                            {
                                while (rsBSS.Read())
                                {
                                    // The facility ID and address fields are trimmed of
                                    // surrounding whitespace, while the description from
                                    // CompanyName is passed as read.
                                    string bssiFacilityID = rsBSS.GetString("BSSI_Facility_ID").Trim();
                                    // Phone and Email come from the company, not the row, so every
                                    // facility of one database carries the same values. Database
                                    // is upper-cased, so a database named abc is stored as ABC.
                                    GPBinaryStreamFacility newFac = new GPBinaryStreamFacility(
                                        bssiFacilityID, // id is the Entity ID (eid)
                                        rsBSS.GetString("CompanyName"), // this is now the description
                                        currentlySelectedGPCompany.Phone, // use the company's phone because we don't have access to it in GP
                                        currentlySelectedGPCompany.Database.ToUpper(), // actually the "DATABASE"
                                        rsBSS.GetString("ADDRESS1").Trim(),
                                        rsBSS.GetString("CITY").Trim(),
                                        rsBSS.GetString("ZIPCODE").Trim(),
                                        rsBSS.GetString("STATE").Trim(),
                                        rsBSS.GetString("COUNTY").Trim(),
                                        currentlySelectedGPCompany.Email); //  we need SOME email address.  Because of GP's setup, we sort of need the email address at the COMPANY level

                                    // A row equal to a facility already added is skipped, leaving
                                    // the first one and its tick state.
                                    if (binaryStreamFacilityIds.Contains(newFac))
                                    {

                                    }
                                    else
                                    {
                                        binaryStreamFacilityIds.Add(newFac);
                                        bool SyncChosen = false;
                                        if (settings.CurrentlySyncingGPIDs.Contains(newFac))
                                        {
                                            foreach (IGOConnector.TheirCompany company in settings.CurrentlySyncingGPIDs)
                                            {
                                                if (company is GPBinaryStreamFacility)
                                                {
                                                    GPBinaryStreamFacility companyWithConacts = (GPBinaryStreamFacility)company;
                                                    if (companyWithConacts.TheirCompanyID == newFac.TheirCompanyID)
                                                    {
                                                        if (companyWithConacts.Database == newFac.Database)
                                                        {
                                                            SyncChosen = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        clbBSCompanies.Items.Add(newFac, SyncChosen);
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception e2)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception when buidling the facilities using our SQL", e2);
                    }

                }

                // If the selection change during this fill did not clear the flag, it is cleared
                // here, so every later combo change refills the list.
                if (isSettingUp)
                {
                    isSettingUp = false;
                }

            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Global Exception when filing binary stream entities", e);
            }
        }

        /// <summary>
        /// Retries loading when the constructor found no companies; if there are still none, the
        /// no-companies message appears again.
        /// </summary>
        private void BinaryStreamConfiguration1_Load(object sender, EventArgs e)
        {
            if (cmbDatabases.Items.Count == 0)
            {
                LoadGPDatabases();
            }
        }

        /// <summary>
        /// Runs when the list's selected item changes. It stores the checked items for the current
        /// company and then rewrites settings.CurrentlySyncingGPIDs from every company recorded so
        /// far.
        /// </summary>
        private void clbBSCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentlySelectedGPCompany == null)
            {
                currentlySelectedGPCompany = (GP_BS_CompanyInfo)cmbDatabases.SelectedItem;
                if (currentlySelectedGPCompany == null)
                {
                    return;
                }
            }

            if (SyncingFacilitiesPerCompany.ContainsKey(currentlySelectedGPCompany))
            {
                // Only this company's entry is replaced; other companies' entries stay, so
                // facilities checked in one database survive switching to another.
                SyncingFacilitiesPerCompany[currentlySelectedGPCompany] = clbBSCompanies.CheckedItems.OfType<GPBinaryStreamFacility>().ToList();
            }
            else
            {
                SyncingFacilitiesPerCompany.Add(currentlySelectedGPCompany, clbBSCompanies.CheckedItems.OfType<GPBinaryStreamFacility>().ToList());
            }


            // The settings list is rebuilt from SyncingFacilitiesPerCompany plus the saved
            // facilities of databases that have no entry there.
            List<string> visitedDatabases = SyncingFacilitiesPerCompany.Keys.Select(k => k.Database).ToList();
            settings.CurrentlySyncingGPIDs = settings.CurrentlySyncingGPIDs.OfType<GPBinaryStreamFacility>()
                .Where(f => !visitedDatabases.Contains(f.Database, StringComparer.OrdinalIgnoreCase))
                .Concat(SyncingFacilities).OfType<IGOConnector.TheirCompany>().ToList();
        }

        /// <summary>
        /// A null SelectedItem, for example after Items.Clear, returns without touching the
        /// facility list.
        /// </summary>
        private void cmbDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentlySelectedGPCompany = (GP_BS_CompanyInfo)cmbDatabases.SelectedItem;
            if (currentlySelectedGPCompany == null)
            {
                return;
            }

            // The first change, raised by FillFacilities itself during setup, only clears the
            // flag; later changes refill the facility list for the new company.
            if (isSettingUp)
            {
                isSettingUp = false;
            }
            else
                FillFacilities();
        }

        /// <summary>
        /// Opens the SQL tool with the server, catalog, credentials and connection string from
        /// settings; any failure building or showing it is only logged.
        /// </summary>
        private void sqlinkedLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SqlRunner sqlrunner = new SqlRunner(settings.Server, settings.SystemCatalogName, settings.Username, settings.Password, settings.SystemConnectionString);
                sqlrunner.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running Sql Runner", ex);
                ex.ToString();
            }

        }

        private void truncateLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Truncate Support button has been selected");
            // An empty list means no facility was chosen, so the tool is not opened.
            if (settings.CurrentlySyncingGPIDs.Count == 0)
            {
                MessageBox.Show("Please create a company to sync.", "No Companies Available");
                return;
            }
            try
            {
                // The connection string comes from the first entry's Database only. The cast
                // throws if that entry is not a GPBinaryStreamFacility, and the catch below logs
                // it.
                TruncateScreen trs = new TruncateScreen(settings.CurrentlySyncingGPIDs, settings.CompanyConnectionString(((GPBinaryStreamFacility)settings.CurrentlySyncingGPIDs[0]).Database), settings.Server);
                trs.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Opening Trucate Screen", ex);
            }

        }

        /// <summary>
        /// Any item check change unticks Select All. ItemCheck fires before the item's state
        /// changes, and it fires for clicks and SetItemChecked calls alike.
        /// </summary>
        private void cmbCompanies_ItemCheck(object sender, EventArgs e)
        {
            if (updatingChecks)
            {
                return;
            }
            updatingChecks = true;
            selectAllBox.Checked = false;
            updatingChecks = false;
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => clbBSCompanies_SelectedIndexChanged(clbBSCompanies, EventArgs.Empty)));
            }
        }

        /// <summary>
        /// Ticking Select All checks every item. Unticking it clears every item only when all are
        /// checked at that moment; otherwise items keep their state.
        /// </summary>
        private void selectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingChecks)
            {
                return;
            }
            CheckBox selectAll = (CheckBox)sender;
            if (selectAll.Checked)
            {
                updatingChecks = true;
                for (int i = 0; i < clbBSCompanies.Items.Count; i++)
                {
                    clbBSCompanies.SetItemChecked(i, true);
                }
                updatingChecks = false;
            }
            else
            {
                bool AllChecked = true;
                for (int i = 0; i < clbBSCompanies.Items.Count; i++)
                {
                    if (!clbBSCompanies.GetItemChecked(i))
                    {
                        AllChecked = false;
                        break;
                    }
                }
                if (AllChecked)
                {
                    for (int i = 0; i < clbBSCompanies.Items.Count; i++)
                    {
                        clbBSCompanies.SetItemChecked(i, false);
                    }
                }
            }
            clbBSCompanies_SelectedIndexChanged(clbBSCompanies, EventArgs.Empty);
        }

        private void cb_MapSpecialTaxCodes_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state into settings each time it changes.
            settings._showSpecialMapping = cb_MapSpecialTaxCodes.Checked;
        }

    }
}
