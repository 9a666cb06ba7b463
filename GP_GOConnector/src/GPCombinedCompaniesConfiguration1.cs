/*
 * Lists the companies from the system database that are not yet syncing, lets the user tick
 * Include and Main to group them, and stores each group in settings.CurrentlySyncingGPIDs as one
 * main GPCombinedCompany plus subsidiaries. The settings object is the only shared state. The tree
 * is rebuilt from CurrentlySyncingGPIDs by RefreshSyncingCompanies, and the grid is rebuilt from
 * the database minus that list by LoadGPCompanies, so every change to the list is followed by both
 * calls. After a group is created, every database in a combined group is scanned for repeated
 * employee IDs and a warning dialog is shown if any turn up. The two checkboxes write their state
 * straight into settings.
 */
using IGOConnector;
using Syvetix;
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GP_GOConnector
{
    public partial class GPCombinedCompaniesConfiguration1 : UserControl
    {
        /// <summary>
        /// The settings object passed in is kept and changed in place, so added or removed syncing
        /// companies and checkbox choices reach whoever holds the same instance.
        /// </summary>
        private GPConnectorSettings settings;

        #region Constructors

        public GPCombinedCompaniesConfiguration1(GPConnectorSettings settings)
        {
            InitializeComponent();
            this.settings = settings;

            // Setting Checked raises chk_Restrict_CheckedChanged when the value changes, which
            // only writes the same value back to settings.AdvancedSettings.
            chk_Restrict.Checked = settings.AdvancedSettings;

            checkBox1.Text = "I want to map my GP Code(s) that I have setup for special state taxes on the next screen.";
            
            RefreshSyncingCompanies();
            LoadGPCompanies();
        }
        #endregion
        #region Internal Methods
        /// <summary>
        /// Loads the known GP Companies into the datagridview for them to select.
        /// </summary>
        private void LoadGPCompanies()
        {
            // The column names match the DataPropertyName of the grid columns, so binding fills
            // them. The hidden TheirCompany column keeps the whole object so
            // btnCreateCompany_Click can cast it back from a row.
            DataTable table = new DataTable();
            table.Columns.Add("TheirCompany", typeof(TheirCompany));
            table.Columns.Add("CompanyName", typeof(string));
            table.Columns.Add("Include", typeof(bool));
            table.Columns.Add("IsMainCompany", typeof(bool));

            // The empty table is bound before the query runs, so a failed or empty query still
            // leaves an empty grid rather than stale rows.
            dgvCombinedCompanies.DataSource = table;

            using (SqlConnection conn = new SqlConnection(settings.SystemConnectionString))
            {
                conn.Open();

                // Every value read is trimmed before use, so IDs compare equal to the trimmed IDs
                // stored in CurrentlySyncingGPIDs.
                SqlCommand comm = new SqlCommand("select INTERID, CMPNYNAM, PHONE1, TAXREGTN from SY01500 order by INTERID", conn);
                using (GSSqlDataReader dr = (GSSqlDataReader)comm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("ID: {0}, Name: {1}, Phone: {2}", dr.GetString("INTERID").Trim(), dr.GetString("CMPNYNAM").Trim(), dr.GetString("PHONE1").Trim()));
                        TheirCompany tc = new TheirCompany(dr.GetString("INTERID").Trim(), dr.GetString("CMPNYNAM").Trim(), dr.GetString("PHONE1").Trim(), dr.GetString("TAXREGTN").Trim());
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Created TheirCompany. Null?: {0}, ID: {1}, Name: {2}", tc == null, tc.TheirCompanyID, tc.TheirCompanyName));

                        // A company counts as already syncing if any stored entry points at it.
                        // For combined entries the match uses Database, because a subsidiary's
                        // TheirCompanyID holds its main company's ID. Plain entries match on
                        // TheirCompanyID.
                        bool isSyncingCompany = false;
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("CurrentlySyncingGPIDs count: {0}", settings.CurrentlySyncingGPIDs.Count));
                        foreach (TheirCompany tcc in settings.CurrentlySyncingGPIDs)
                        {
                            if (tcc is GPCombinedCompany)
                            {
                                GPCombinedCompany gpcc = (GPCombinedCompany)tcc;
                                if (tc.TheirCompanyID == gpcc.Database)
                                {
                                    isSyncingCompany = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (tc.TheirCompanyID == tcc.TheirCompanyID)
                                {
                                    isSyncingCompany = true;
                                    break;
                                }
                            }
                        }

                        // Already-syncing companies are left out of the grid, so the same company
                        // cannot be added to a second group.
                        if (isSyncingCompany) { continue; }

                        DataRow dRow = table.NewRow();
                        dRow["TheirCompany"] = tc;
                        dRow["CompanyName"] = tc.TheirCompanyName;
                        // Both checkboxes start unticked; btnCreateCompany_Click reads these cells
                        // as the strings "True" or "False".
                        dRow["Include"] = false;
                        dRow["IsMainCompany"] = false;

                        table.Rows.Add(dRow);
                    }
                }
            }

            // When no rows were added, the empty table bound above stays in place.
            if (table.Rows.Count > 0)
            {
                dgvCombinedCompanies.DataSource = table;
            }

        }
        /// <summary>
        /// Refreshes the tv of the syncing companies
        /// </summary>
        private void RefreshSyncingCompanies()
        {
            // The tree is rebuilt from scratch on every call, so it always mirrors
            // CurrentlySyncingGPIDs.
            tvSyncingCompanies.Nodes.Clear();
            GPCombinedCompany gpcc;
            List<GPCombinedCompany> mainCompanies = new List<GPCombinedCompany>();
            List<GPCombinedCompany> subsidiariesCompanies = new List<GPCombinedCompany>();

            foreach (TheirCompany tc in settings.CurrentlySyncingGPIDs)
            {
                if (tc is GPCombinedCompany)
                {
                    gpcc = (GPCombinedCompany)tc;
                    if (gpcc.IsMainCompany)
                    {
                        mainCompanies.Add(gpcc);
                    }
                    else
                    {
                        subsidiariesCompanies.Add(gpcc);
                    }
                }
                else
                {
                    gpcc = new GPCombinedCompany(tc.TheirCompanyID, tc.TheirCompanyName, tc.TheirMainPhoneNumber, tc.TheirCompanyID, true, tc.TheirCompanyName, tc.TheirCompanyEIN);
                    mainCompanies.Add(gpcc);
                }                
            }

            foreach (GPCombinedCompany tc in mainCompanies)
            {
                TreeNode tn = new TreeNode();
                tn.Text = tc.TheirCompanyName;
                tn.Tag = tc;

                // Subsidiaries are nested under the main whose TheirCompanyID equals theirs and
                // are shown by ActualName. A subsidiary with no matching main entry never appears
                // in the tree.
                foreach (GPCombinedCompany subCompany in subsidiariesCompanies)
                {
                    if (subCompany.TheirCompanyID == tc.TheirCompanyID)
                    {
                        TreeNode subNode = new TreeNode();
                        subNode.Text = subCompany.ActualName;
                        subNode.Tag = subCompany;
                        tn.Nodes.Add(subNode);
                    }
                }
                tvSyncingCompanies.Nodes.Add(tn);

            }

            tvSyncingCompanies.ExpandAll();
        }
        /// <summary>
        /// Creates a combined company from the selected information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateCompany_Click(object sender, EventArgs e)
        {
            int companyCount = 0;
            int mainCount = 0;
            List<int> ndx = new List<int>();
            // Defaults to 0 and is only used when more than one row is included, by which point
            // validation has ensured exactly one Main tick.
            int mainCompanyIndex = 0;

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Grabbing selected companies to include for combined companies");
            for (int i = 0; i < dgvCombinedCompanies.RowCount; i++)
            {
                // A bool cell gives "True" from ToString. Main ticks are counted on every row,
                // including rows whose Include is not ticked.
                if (dgvCombinedCompanies["Include", i].Value.ToString() == "True")
                {
                    companyCount++;
                    ndx.Add(i);
                }

                if (dgvCombinedCompanies["IsMainCompany", i].Value.ToString() == "True")
                {
                    mainCount++;
                    mainCompanyIndex = i;
                }
            }
            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("MainCount: {0}, companyCount: {1}", mainCount, companyCount));
            // Example: Include ticked on two rows with no Main tick is rejected. Include ticked on
            // one row passes without a Main tick, and that row becomes its own main company.
            if (companyCount == 0)
            {
                MessageBox.Show("Please check the checkbox in the 'Include' column next to the companies that you would like to combine/sync.", "Include At Least One Company");
                return;
            }

            if (companyCount > 1 && mainCount == 0)
            {
                MessageBox.Show("Please check the checkbox in the 'Main' column next to the company that will represent this group of combined companies", "Select Main Company");
                return;
            }
            else if (mainCount > 1)
            {
                MessageBox.Show("More than one company has been selected as the Main company. Please choose just one company to represent this group of combined companies.", "Too Many Main Companies");
                return;
            }

            // A single included company is stored as a main company of its own. Any Main tick on
            // another row is ignored in this branch.
            if (companyCount == 1)
            {
                // The -2 fallback cannot be logged here, because companyCount == 1 means ndx holds
                // exactly one index.
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("One Company. Index = {0}", ((ndx.Count > 0) ? ndx[0] : -2)));
                TheirCompany tc = (TheirCompany)dgvCombinedCompanies["TheirCompany", ndx[0]].Value;
                GPCombinedCompany gpc = new GPCombinedCompany(tc.TheirCompanyID, tc.TheirCompanyName, tc.TheirMainPhoneNumber, tc.TheirCompanyID, true, tc.TheirCompanyName, tc.TheirCompanyEIN);
                settings.CurrentlySyncingGPIDs.Add(gpc);
            }
            else
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Combined Company with mainindex: " + mainCompanyIndex.ToString());
                TheirCompany mainTc = (TheirCompany)dgvCombinedCompanies["TheirCompany", mainCompanyIndex].Value;
                GPCombinedCompany mainGpc = new GPCombinedCompany(mainTc.TheirCompanyID, mainTc.TheirCompanyName, mainTc.TheirMainPhoneNumber, mainTc.TheirCompanyID, true,
                    mainTc.TheirCompanyName, mainTc.TheirCompanyEIN);
                // The main entry is added before its subsidiaries.
                settings.CurrentlySyncingGPIDs.Add(mainGpc);
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Including subcompanies: " + ndx.Count.ToString());
                foreach (int currentSubIndex in ndx)
                {
                    // The main row is usually also ticked Include, so it is skipped here to avoid
                    // adding it a second time as a subsidiary.
                    if (currentSubIndex == mainCompanyIndex) { continue; }

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Subcompany Index: " + currentSubIndex.ToString());
                    TheirCompany subTc = (TheirCompany)dgvCombinedCompanies["TheirCompany", currentSubIndex].Value;
                    
                    // The subsidiary carries the main company's ID, name and phone together with
                    // its own ID, name and EIN. The shared TheirCompanyID is what groups it under
                    // the main in the tree and in CheckForDuplicateEmployeeID.
                    GPCombinedCompany subGpc = new GPCombinedCompany(mainTc.TheirCompanyID, mainTc.TheirCompanyName, mainTc.TheirMainPhoneNumber, subTc.TheirCompanyID, false, subTc.TheirCompanyName, subTc.TheirCompanyEIN);
                    settings.CurrentlySyncingGPIDs.Add(subGpc);
                }
            }
            // A failure in the duplicate scan is only logged. The new entries stay added and the
            // screen still refreshes.
            try
            {
                CheckForDuplicateEmployeeID();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "testing exception really", ex);
            }

            // The tree is rebuilt first, then the grid, which now hides the companies just added.
            RefreshSyncingCompanies();
            LoadGPCompanies();
        }

        /// <summary>
        /// Goes through each configured database and gets a Dictionary of employees by key (EmployID, GPHCM Database). If there are duplicates,
        /// then their EmployeeIDs are unique with our system so we'll present a message to the client and let them know things will work, but it's their choice.
        /// </summary>
        private bool CheckForDuplicateEmployeeID()
        {
            // firstDatabaseByEmployeeID maps each employee ID to the first database it was seen in. conflicts maps
            // a repeated ID to every database that holds it. Both span all combined groups
            // together, not one group at a time.
            Dictionary<string, string> firstDatabaseByEmployeeID = new Dictionary<string, string>();
            Dictionary<string, List<string>> conflicts = new Dictionary<string, List<string>>();
            List<string> employIDs = new List<string>();
            string query = "SELECT EMPLOYID FROM UPR00100";

            // With zero or one syncing entry nothing can be combined, so nothing is scanned.
            if (settings.CurrentlySyncingGPIDs.Count > 1)
            {
                Dictionary<string, int> mainCompanies = new Dictionary<string, int>();
                bool doingCombinedCompany = false;

                // Counts entries per TheirCompanyID. Example: main A and subsidiary B both store
                // A, giving a count of 2, while a standalone company C gives 1. Any count of 2 or
                // more sets doingCombinedCompany.
                foreach (TheirCompany tc in settings.CurrentlySyncingGPIDs)
                {
                    if (mainCompanies.ContainsKey(tc.TheirCompanyID))
                    {
                        mainCompanies[tc.TheirCompanyID] = mainCompanies[tc.TheirCompanyID] + 1;
                        doingCombinedCompany = true;
                    }
                    else
                    {
                        mainCompanies.Add(tc.TheirCompanyID, 1);
                    }


                }

                if (doingCombinedCompany)
                {
                    using (SqlConnection conn = new SqlConnection(settings.SystemConnectionString))
                    {
                        conn.Open();

                        foreach (TheirCompany tc in settings.CurrentlySyncingGPIDs)
                        {
                            //if this is the only TheirCompany made from that mainCompany, it won't show up as duplicate employees
                            if (mainCompanies[tc.TheirCompanyID] == 1) { continue; }

                            string curDatabase = GP_Connector.GetDatabase(tc);

                            // One open connection is switched to each company database in turn.
                            // The unqualified query then reads that database's UPR00100.
                            conn.ChangeDatabase(curDatabase);

                            SqlCommand comm = new SqlCommand(query, conn);
                            using (GSSqlDataReader dr = (GSSqlDataReader)comm.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    string empID = dr.GetString("EMPLOYID").Trim();

                                    // Example: EMP01 found in A, then B, then C. A is recorded on
                                    // the first read, conflicts gets [A, B] on the second, and C
                                    // is appended on the third.
                                    if (firstDatabaseByEmployeeID.ContainsKey(empID))
                                    {
                                        if (conflicts.ContainsKey(empID))
                                        {
                                            conflicts[empID].Add(curDatabase);
                                        }
                                        else
                                        {
                                            List<string> temp = new List<string>();
                                            temp.Add(firstDatabaseByEmployeeID[empID]);
                                            temp.Add(curDatabase);

                                            conflicts.Add(empID, temp);
                                        }
                                    }
                                    else
                                    {
                                        firstDatabaseByEmployeeID.Add(empID, curDatabase);
                                    }
                                }
                            }
                        }
                    }
                }
                // Only a generic warning dialog is shown; the conflict details are not passed to
                // it. The method returns true on every path that does not throw.
                if (conflicts.Count > 0)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Duplicate employees found in combined companies. Letting client know.");
                    GPCombinedCompaniesDuplicateIDsWarning gcdiw = new GPCombinedCompaniesDuplicateIDsWarning();
                    gcdiw.ShowDialog();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns only the padding, not the padded string. Example: "ab" with length 5 gives three
        /// spaces; a string already at or beyond length gives "".
        /// </summary>
        private string PadSpaces(string curString, int length)
        {
            string retString = "";
            if (curString.Length >= length) { return retString; }

            for (int i = 0; i < length - curString.Length; i++)
            {
                retString += " ";
            }

            return retString;
        }

        private void btnDeleteSyncingCompany_Click(object sender, EventArgs e)
        {
            if (tvSyncingCompanies.SelectedNode == null)
            {
                MessageBox.Show("Please select a Main Company to delete.", "No Company Selected");
                return;
            }

            // The cast holds because RefreshSyncingCompanies tags every node with a
            // GPCombinedCompany.
            GPCombinedCompany tc = (GPCombinedCompany)tvSyncingCompanies.SelectedNode.Tag;
            if (DialogResult.Yes == MessageBox.Show(string.Format("You are about to delete a syncing company ({0}). This will not delete any Syvetix Online workspace that may exist. Do you want to proceed?", tc.TheirCompanyName), "Delete this?", MessageBoxButtons.YesNo))
            {
                bool found = true;

                // Remove is called until it reports no match, so every entry equal to the selected
                // one is removed, not just the first.
                while (found)
                {
                    found = settings.CurrentlySyncingGPIDs.Remove(tc);
                }
            }

            // Both views are rebuilt even if the user answered No.
            RefreshSyncingCompanies();
            LoadGPCompanies();
        }
        /// <summary>
        /// User has selected on the treeview of syncing companies. Will disable the 'Delete' button if they have selected
        /// a sub company since that logic is more complex.  Subs can be delete by deleting the main.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvSyncingCompanies_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Disabled first, so deselecting or choosing a subsidiary node leaves Delete off. Only
            // main nodes enable it.
            btnDeleteSyncingCompany.Enabled = false;
            if (tvSyncingCompanies.SelectedNode != null)
            {
                GPCombinedCompany tc = (GPCombinedCompany)tvSyncingCompanies.SelectedNode.Tag;
                if (tc.IsMainCompany)
                {
                    btnDeleteSyncingCompany.Enabled = true;
                }
            }
        }

        private void llTruncateSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Truncate Support button has been selected");
            // Needs at least one syncing entry, because the connection string below is built from
            // the first entry's TheirCompanyID.
            if (settings.CurrentlySyncingGPIDs.Count == 0)
            {
                MessageBox.Show("Please create a company to sync.", "No Companies Available");
                return;
            }

            // Errors opening the screen are only logged; the user sees no message.
            try
            {
                TruncateScreen ts = new TruncateScreen(settings.CurrentlySyncingGPIDs, settings.CompanyConnectionString(settings.CurrentlySyncingGPIDs[0].TheirCompanyID), settings.Server);
                ts.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Opening Trucate Screen", ex);
            }
        }

        private void llSqlSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opened against the system catalog with the stored server credentials. Errors are
                // only logged.
                SqlRunner sr = new SqlRunner(settings.Server, settings.SystemCatalogName, settings.Username, settings.Password, settings.SystemConnectionString);
                sr.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running Sql Runner", ex);
                ex.ToString();
            }
        }

        #endregion

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Written to settings on every toggle; this control does no saving of its own.
            settings._showSpecialMapping = checkBox1.Checked;
        }

        private void chk_Restrict_CheckedChanged(object sender, EventArgs e)
        {
            settings.AdvancedSettings = chk_Restrict.Checked;
        }
    }
}
