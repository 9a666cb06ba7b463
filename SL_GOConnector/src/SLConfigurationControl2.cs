/*
 * Lets a user pick, for each syncing company, which pay groups to exclude. It also sets timesheet
 * inclusion and special tax code mapping on a shared settings object. SetupConfigControl2 must run
 * first: it matches the per-company limiting value dictionaries to the syncing company list and
 * reads each company's pay group IDs from its database. It then fills the factor and company combo
 * boxes, and their change events fill the checked list. While settingsUpTheScreen is true those
 * events only load state; after that, any change to a company's checked pay groups deletes that
 * company's stored lookback dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using Syvetix;
using GP_GOConnector;

namespace SL_GOConnector
{
    public partial class SLConfigurationControl2 : UserControl
    {
        /// <summary>
        /// Shared with the caller, and every handler reads and writes it directly, so each edit
        /// lands on the caller's object at once; this control has no separate save step.
        /// </summary>
        SLConnectorSettings settings;
        /// <summary>
        /// True only while SetupConfigControl2 fills the controls. The handlers check it so that
        /// selections made in code neither delete lookback dates nor re-enter the company handler.
        /// </summary>
        bool settingsUpTheScreen;
        /// <summary>
        /// Pay group IDs read from each company's database during setup, keyed by company. The set
        /// is rebuilt on every setup and handed to the single limiting factor item in
        /// cbLimitingFactor.
        /// </summary>
        private Dictionary<SLTheirCompany, List<string>> payGroupLimitingValues = new Dictionary<SLTheirCompany, List<string>>();
        /// <summary>
        /// The value dictionary of the factor selected in cbLimitingFactor; it decides which
        /// entries the checked list shows for each company. It starts empty, so until a factor is
        /// selected the list shows nothing.
        /// </summary>
        Dictionary<SLTheirCompany, List<string>> currentLimitingValues = new Dictionary<SLTheirCompany, List<string>>();
        int currentLFIndex = 0;

        /// <summary>
        /// Only stores settings; the controls stay empty until SetupConfigControl2 is called.
        /// </summary>
        public SLConfigurationControl2(SLConnectorSettings settings)
        {
            InitializeComponent();
            this.settings = settings;
            clbLimitingValues.ItemCheck += (s, ev) => { if (!settingsUpTheScreen && IsHandleCreated) BeginInvoke(new MethodInvoker(() => clbLimitingValues_SelectedIndexChanged_1(s, ev))); };
        }


        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// New configuration screen 2
        /// </summary>
        public void SetupConfigControl2()
        {


            try
            {
                // Set before any control is touched, because the SelectedIndex assignments below
                // raise the change handlers synchronously.
                settingsUpTheScreen = true;



                // Needed because the Add further down throws on a key that is already present when
                // setup runs a second time.
                payGroupLimitingValues.Clear();
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Initializing Limiting Values for newly found companies");

                //Logic to add any new companies to the limiting values dict
                foreach (SLTheirCompany company in settings.CurrentlySyncingSLIDs)
                {
                    if (!settings.LimitingFactor.LimitingValues.ContainsKey(company))
                    {
                        settings.LimitingFactor.LimitingValues.Add(company, new List<string>());

                    }
                }

                // Removals are collected first and applied in a second loop, because removing keys
                // while enumerating Keys throws InvalidOperationException. Together with the add
                // pass above, this leaves the dictionary keyed by exactly the syncing companies.
                List<SLTheirCompany> companiesToRemove = new List<SLTheirCompany>();

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Finding companies to remove from the limiting values dict.");
                foreach (SLTheirCompany compa in settings.LimitingFactor.LimitingValues.Keys)
                {
                    if (!settings.CurrentlySyncingSLIDs.Contains(compa))
                    {
                        companiesToRemove.Add(compa);
                    }
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Removing companies from limiting values dict.");
                foreach (SLTheirCompany comp in companiesToRemove)
                {
                    if (settings.LimitingFactor.LimitingValues.ContainsKey(comp))
                    {
                        settings.LimitingFactor.LimitingValues.Remove(comp);
                    }
                }


                // Assigning Checked raises cbIncludeTimeSheet_CheckedChanged_1 only if the value
                // differs. That handler writes to whichever company cbTheirCompanies has selected
                // at that moment, and on first load none is selected.
                cbIncludeTimeSheet.Checked = settings.IncludeTimesheetData;
                // When neither restricted mode is set, the combined mode is switched on as the
                // default.
                if (settings.IncludeDirectDepositOnly == false && settings.IncludePaystubsOnly == false)
                    settings.IncludeDDandPaystubs = true;

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Cycling through syncing databases and gathering paygrpids");
                foreach (SLTheirCompany company in settings.CurrentlySyncingSLIDs)
                {
                    // One connection per syncing company. Any failure to open or query jumps to
                    // the catch at the end, which leaves the combo boxes below unfilled.
                    using (SqlConnection cn = new SqlConnection(settings.CompanyConnectionString(company.Database)))
                    {
                        cn.Open();
                        cn.ChangeDatabase(company.Database);

                        payGroupLimitingValues.Add(company, new List<string>());

                        // Pay groups with a blank CpnyId are included for every company.
                        SqlCommand payGroupIDCmd = new SqlCommand(@"select distinct PayGrpId from PayGroup where CpnyId = @CompanyID or CpnyId = ''", cn);
                        payGroupIDCmd.Parameters.AddWithValue("@CompanyID", company.CompanyId);

                        using (GSSqlDataReader reader = (GSSqlDataReader)payGroupIDCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (payGroupLimitingValues.ContainsKey(company))
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Adding Paygroup {0} for company {1}", reader.GetString(0), company.Database));
                                    payGroupLimitingValues[company].Add(reader.GetString(0).Trim());
                                }
                            }
                        }


                    }
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Limiting factors to the combo box");
                cbLimitingFactor.Items.Clear();
                // Only one factor is offered: pay group, tied to the column name UserDefinedTwo,
                // so LimitingFactorIndex always resolves to 0.
                cbLimitingFactor.Items.Add(new LimitingFactor("Employee Pay Group", "UserDefinedTwo", payGroupLimitingValues));
                //Determine which item is selected
                for (int x = 0; x < cbLimitingFactor.Items.Count; x++)
                {
                    if (((LimitingFactor)cbLimitingFactor.Items[x]).Equals(settings.LimitingFactor))
                    {
                        // Items.Clear reset SelectedIndex to -1, so this assignment raises
                        // cbLimitingFactor_SelectedIndexChanged_1. With the setup flag set, that
                        // handler only points currentLimitingValues at the pay groups just read
                        // and copies the name and column into settings. If Equals matches nothing,
                        // no item is selected and currentLimitingValues keeps its previous
                        // contents.
                        cbLimitingFactor.SelectedIndex = x;
                        break;
                    }
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Limiting Values for the Limiting Factors for each syncing company.\r\nLimitingFactorsCount: " + settings.LimitingFactors.Count.ToString());
                // Must finish before companies are selected below, because the company handler
                // indexes settings.LimitingFactors[company][index].LimitingValues[company] and
                // would throw on a missing key. Each new company gets one default pay group factor
                // with an empty value list.
                foreach (SLTheirCompany company in settings.CurrentlySyncingSLIDs)
                {
                    if (!settings.LimitingFactors.ContainsKey(company))
                    {
                        settings.LimitingFactors.Add(company, new List<LimitingFactor>());
                        settings.LimitingFactors[company].Add(new LimitingFactor("Employee Pay Group", "UserDefinedTwo", new Dictionary<SLTheirCompany, List<string>>()));
                    }

                    for (int i = 0; i < settings.LimitingFactors[company].Count; i++)
                    {
                        if (!settings.LimitingFactors[company][i].LimitingValues.ContainsKey(company))
                        {
                            settings.LimitingFactors[company][i].LimitingValues.Add(company, new List<string>());
                        }
                    }
                }


                //Load the companies that have been selected to be setup into the combox
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding their companies to the company combo list");
                cbTheirCompanies.Items.Clear();

                string message = "About to add Companies...\r\n";
                foreach (SLTheirCompany company in settings.CurrentlySyncingSLIDs)
                {
                    message += company.TheirCompanyID + "\r\n";
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", message);

                // Selecting a company raises the company handler, which fills the checked list.
                // The last company edited is reselected; otherwise the first company is chosen.
                cbTheirCompanies.Items.AddRange(settings.CurrentlySyncingSLIDs.ToArray());
                for (int x = 0; x < cbTheirCompanies.Items.Count; x++)
                {
                    if (((SLTheirCompany)cbTheirCompanies.Items[x]).Equals(settings.LastLimitingFactorCompanyEdited))
                    {
                        cbTheirCompanies.SelectedIndex = x;
                        break;
                    }
                }


                MultiLogger.WriteToLog("ABRIDGED_LOG", "Company items added");
                if (cbTheirCompanies.Items.Count > 0 && cbTheirCompanies.SelectedIndex == -1)
                    cbTheirCompanies.SelectedIndex = 0;

                settingsUpTheScreen = false;

            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Loading SLConfigControl2", ex);
                settingsUpTheScreen = false;
            }


        }

        /// <summary>
        /// Maps the factor combo's selection to an index into each company's LimitingFactors list,
        /// treating no selection as 0. With the single factor item it always yields 0.
        /// </summary>
        private int LimitingFactorIndex()
        {
            if (cbLimitingFactor.SelectedIndex < 0)
            {
                return 0;
            }
            return cbLimitingFactor.SelectedIndex;
        }


        private void btnSqlSupport_Click(object sender, EventArgs e)
        {
            string s = settings.CurrentlySyncingSLIDs[0].Database;
            SqlRunner runner = new SqlRunner(settings.Server,s, settings.Username, settings.Password, settings.CompanyConnectionString(s));
            runner.Show();
        }



        /// <summary>
        /// Deletes the stored check lookback dates for the company
        /// </summary>
        /// <param name="company"></param>
        public void RefreshChecksumsWhenChangingUploadStubType(SLTheirCompany company)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(settings.CompanyConnectionString(company.Database)))
                {
                cn.Open();
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Deleting LookBack date because the client wants to upload a new stub type or has changed filter settings...");

                using (SqlCommand command = cn.CreateCommand())
                {
                    // LIKE with a trailing % removes every row whose Name starts with
                    // "CheckLookbackDate " followed by the company's TheirCompanyID. For ID ABC it
                    // matches "CheckLookbackDate ABC" and any longer name that begins with it.
                    command.CommandText = @"DELETE FROM [GO_Extras] WHERE [Name] LIKE @CheckLookBackDate";
                    command.Parameters.AddWithValue("@CheckLookBackDate", "CheckLookbackDate " + company.TheirCompanyID + "%");
                    // CommandTimeout counts seconds, so this is 3,600,000 seconds.
                    command.CommandTimeout = 60 * 1000 * 60;
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                    cn.Close();
                }
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Successfully truncated pay run checksums");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers never see a failure from this
                // method.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Truncating Payrun Checksum tables", ex);
            }

        }

        private void cbTheirCompanies_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (cbTheirCompanies.SelectedItem != null)
                {
                    SLTheirCompany company = (SLTheirCompany)cbTheirCompanies.SelectedItem;

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "We have a company: "
                        + company.TheirCompanyID);

                    if (company != null)
                    {
                        // Cleared and refilled from currentLimitingValues for this company. Each
                        // entry is checked if the saved list for the selected factor contains it.
                        clbLimitingValues.Items.Clear();
                       
                        if (currentLimitingValues.ContainsKey(company))
                        {

                            MultiLogger.WriteToLog("ABRIDGED_LOG",string.Format("currentLimitingValuesCount: {0}, ContainsCompany?: {1}",
                                currentLimitingValues[company].Count, currentLimitingValues.ContainsKey(company)));

                            foreach (string limitingValue in currentLimitingValues[company])
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Adding value {0} to company {1}\r\n LimitingFactorIndex(): {2}\r\n LimitingValuesCount: {3}",
                                    limitingValue, company.TheirCompanyID, LimitingFactorIndex(), settings.LimitingFactors[company][LimitingFactorIndex()].LimitingValues.Count
                                    ));
                                clbLimitingValues.Items.Add(limitingValue, settings.LimitingFactors[company][LimitingFactorIndex()].LimitingValues[company].Contains(limitingValue));

                            }
                        }

           
                        // Writes the checked entries back, so saved values that are not shown in
                        // the list are dropped. Example: saved {A, X} with pay groups found {A, B}
                        // shows A checked and B unchecked, and the saved list becomes {A}. A
                        // company missing from currentLimitingValues ends with an empty saved
                        // list.
                        settings.LimitingFactors[company][LimitingFactorIndex()].LimitingValues[company] = clbLimitingValues.CheckedItems.OfType<string>().ToList();

                        // Remembered so the next setup reselects this company.
                        settings.LastLimitingFactorCompanyEdited = company;

                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error changing new company on advanced settings screen", ex);
            }
        }

        private void cbLimitingFactor_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (cbLimitingFactor.SelectedItem != null)
            {
                LimitingFactor selectedLF = (LimitingFactor)cbLimitingFactor.SelectedItem;
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("LimitingFactor: {0}", selectedLF.Name));
                // Holds the factor's own dictionary; no copy is made here.
                currentLimitingValues = selectedLF.LimitingValues;
                // Only the name and column are copied; the settings factor object and its values
                // dictionary stay the same.
                settings.LimitingFactor.Name = selectedLF.Name;
                settings.LimitingFactor.ColumnName = selectedLF.ColumnName;

                //This if statement is here to determine if we're opening up the configcontrol2 screen
                //where settingsUpTheScreen == true.
                if (!settingsUpTheScreen)
                {
                    for (int i = 0; i < settings.LimitingFactors.Count; i++)
                    {
                        if (settings.LimitingFactors[(SLTheirCompany)cbTheirCompanies.SelectedItem][i].ColumnName == selectedLF.ColumnName
                            )
                        {
                            currentLFIndex = i;
                            break;
                        }
                    }

                    // Re-runs the company handler to rebuild the checked list for the new factor.
                    // This is skipped during setup, where the company selection does it later.
                    cbTheirCompanies_SelectedIndexChanged_1(sender, e);
                }
            }

        }

        private void clbLimitingValues_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            SLTheirCompany companySelected = (SLTheirCompany)cbTheirCompanies.SelectedItem;

            // Holds the list object currently saved. The assignment below replaces the dictionary
            // entry with a new list instead of changing this one, so originalValue still has the
            // old selection to compare against.
            List<string> originalValue = originalValue = settings.LimitingFactors[companySelected][LimitingFactorIndex()].LimitingValues[companySelected];
            List<string> newValues = clbLimitingValues.CheckedItems.OfType<string>().ToList();

            // Saved even during setup; only the lookback reset waits for the flag.
            settings.LimitingFactors[companySelected][LimitingFactorIndex()].LimitingValues[companySelected] = newValues;

            if (!settingsUpTheScreen) //Don't check if we're actually setting up the form
            {
                bool changedPaystubType = false;
                // A different count, or the same count with an old value missing, means the
                // selection changed. Example: {A, B} to {A, C} keeps count 2 but B is missing, so
                // lookback dates are deleted; {A, B} to {B, A} deletes nothing.
                if (originalValue.Count != newValues.Count)
                {
                    changedPaystubType = true;
                }

                if (!changedPaystubType)
                {
                    foreach (string s in originalValue)
                    {
                        if (!newValues.Contains(s))
                        {
                            changedPaystubType = true;
                            break;
                        }
                    }
                }
                if (changedPaystubType)
                {
                    try
                    {
                        RefreshChecksumsWhenChangingUploadStubType(companySelected);
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Error refreshing checksums", ex);
                    }
                }
            }
        }

        private void btnTruncateScreen_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Passes the whole company list but the first syncing company's connection string;
                // at least one syncing company is needed.
                TruncateScreen truncateScreen = new TruncateScreen(settings.CurrentlySyncingSLIDs, settings.CompanyConnectionString(settings.CurrentlySyncingSLIDs[0].Database),settings.Server);
                truncateScreen.Show();

            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error showing Truncate Support Screen", ex);
            }

        }

        private void btnSqlSupport_Click_1(object sender, EventArgs e)
        {
            // Always opens the first syncing company's database, not the one selected in the box;
            // at least one syncing company is needed.
            string s = settings.CurrentlySyncingSLIDs[0].Database;
            SqlRunner runner = new SqlRunner(settings.Server, s, settings.Username, settings.Password, settings.CompanyConnectionString(s));
            runner.Show();
        }

        private void cbIncludeTimeSheet_CheckedChanged_1(object sender, EventArgs e)
        {


            settings.IncludeTimesheetData = cbIncludeTimeSheet.Checked;

            SLTheirCompany first = null;
            // Persisted only in the selected company's database. With no company selected, only
            // the settings object changes.
            if (cbTheirCompanies.SelectedIndex > -1) first = (SLTheirCompany)cbTheirCompanies.SelectedItem;
            if (first != null)
            {
                using (SqlConnection cn = new SqlConnection(settings.CompanyConnectionString(first.Database)))
                {
                    cn.Open();
                    // Delete then insert leaves a single IncludeTimesheets row holding 1 or 0.
                    string q = @"DELETE FROM GO_Extras where Name = 'IncludeTimesheets'";
                    SqlUtils.ExecuteNonQuery(q, cn);
                    q = @"INSERT into GO_Extras ([Name], [Value]) VALUES ('IncludeTimesheets', " + (settings.IncludeTimesheetData == true ? 1 : 0) + ")";
                    SqlUtils.ExecuteNonQuery(q, cn);
                }
            }
        }

        private void cbShowSpecialMapping_CheckedChanged(object sender, EventArgs e)
        {
            // Kept only on the settings object; nothing is written to a database here.
            settings._showSpecialMapping = cbShowSpecialMapping.Checked;
        }



    }
}
