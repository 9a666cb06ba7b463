/*
 * Lets the user choose, for each payroll company database, which values of an employee category
 * exclude employees, and stores those choices in the shared settings object. SetupConfigControl2
 * must run first. It reconciles the saved per-database entries with the companies being synced,
 * queries each company database for the values each category can take, and then fills the two
 * dropdowns. Their selection events rebuild the checklist. The category dropdown's LimitingFactor2
 * items hold every available value per database, while settings.LimitingFactors2 holds the ticked
 * values per database and category column. Every handler keys by database name, using Database
 * instead of TheirCompanyID for combined companies.
 */
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GP_GOConnector
{
    /// <summary>
    /// Settings page holding no data of its own until SetupConfigControl2 runs; all choices are
    /// written straight into the settings instance passed to the constructor.
    /// </summary>
    [Serializable()]
    public class GPConfigurationControl2 : UserControl
    {
        /// <summary>
        /// Shared settings object; this control changes it in place, so edits are visible to
        /// whoever holds the same instance.
        /// </summary>
        private GPConnectorSettings settings;
        /// <summary>
        /// True only during SetupConfigControl2; the catch block also resets it so later user
        /// events behave normally after a failed setup.
        /// </summary>
        private bool settingUpTheScreen;

        private ComboBox cbLimitingFactor;
        private Label label2;
        private Label label1;
        private ComboBox cbTheirCompanies;
        private CheckedListBox clbLimitingValues;

        /// <summary>
        /// Available values per category, keyed by database name and filled by
        /// fillLimitingFactorsLists; the category dropdown items hold these same dictionary
        /// instances, so filling them after the items are created still reaches the items.
        /// </summary>
        private Dictionary<string, List<string>> departmentLimitingValues = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> classLimitingValues = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> typeLimitingValues = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> locationLimitingValues = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> positionLimitingValues = new Dictionary<string, List<string>>();
        /// <summary>
        /// Points at the available-values dictionary of the selected category; it is reassigned on
        /// each category change, not copied.
        /// </summary>
        private Dictionary<string, List<string>> currentLimitingValues = new Dictionary<string, List<string>>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores settings before building the controls; no database work happens until
        /// SetupConfigControl2 is called.
        /// </summary>
        public GPConfigurationControl2(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
            clbLimitingValues.ItemCheck += (s, ev) => { if (!settingUpTheScreen && IsHandleCreated) BeginInvoke(new MethodInvoker(() => clbLimitingValues_SelectedIndexChanged(s, ev))); };
        }

        // This is called when the screen initialized and when the company changes (a different database).
        public void SetupConfigControl2()
        {
            // Order matters: the value dictionaries are cleared before being refilled, because
            // fillLimitingFactorsLists uses Add and would throw on a key left from an earlier run.
            try
            {
                settingUpTheScreen = true;
                clearLimitingFactorsLists();

                // Make sure that all companies exist. If someone unselects a company, it can happen.
                foreach (IGOConnector.TheirCompany tc in settings.CurrentlySyncingGPIDs)
                {
                    string dbName = tc.TheirCompanyID;
                    if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                        dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;
                    
                    // If the combined company doesn't exist then we create it, so our procedures still work.
                    if (!settings.LimitingFactor2.DBNameAndLimitingValues.ContainsKey(dbName))
                        settings.LimitingFactor2.DBNameAndLimitingValues.Add(dbName, new List<string>());
                }

                // If there are databases not in thier company then remove them.
                var emptyList = new List<string>();
                // Stale keys are gathered first and removed afterwards, since removing from a
                // Dictionary while enumerating its Keys throws InvalidOperationException.
                foreach (string db in settings.LimitingFactor2.DBNameAndLimitingValues.Keys)
                {
                    if (!settings.CurrentlySyncingGPIDs.Select(tc => tc is GP_GOConnector.GPCombinedCompany ? (tc as GP_GOConnector.GPCombinedCompany).Database : tc.TheirCompanyID).Contains(db))
                        emptyList.Add(db);
                }
                foreach (string db in emptyList)
                    settings.LimitingFactor2.DBNameAndLimitingValues.Remove(db);

                // Creates the category items before the queries run; since the items share the
                // dictionaries, the values loaded next appear in them.
                fillLimitingFactors();
                fillLimitingFactorsLists();
                
                // Selecting a category raises cbLimitingFactor_SelectedIndexChanged while
                // settingUpTheScreen is still true.
                setCurrentLimitingFactor();

                // Checking for if they have the companies setup. These might no be setup yet and if we load 
                // the config control it will break as it is using indexes of the list items and they might not exist yet.
                foreach (IGOConnector.TheirCompany tc in settings.CurrentlySyncingGPIDs)
                {
                    string dbName = tc.TheirCompanyID;
                    if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                        dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;
                    // If the combined company doesn't exist then we create it, so our procedures still work.
                    if (!settings.LimitingFactors2.ContainsKey(dbName))
                    {
                        // Also fill the limiting factors with defaults.
                        settings.LimitingFactors2.Add(dbName, new List<LimitingFactor2>());
                        // Default saved entries start with empty dictionaries; here
                        // DBNameAndLimitingValues stores the ticked values, unlike the dropdown
                        // items, which store the available ones.
                        settings.LimitingFactors2[dbName].Add(new LimitingFactor2("Employee Position", "Position", new Dictionary<string, List<string>>()));
                        settings.LimitingFactors2[dbName].Add(new LimitingFactor2("Employee Department", "Department", new Dictionary<string, List<string>>()));
                        settings.LimitingFactors2[dbName].Add(new LimitingFactor2("Employee Class", "Class", new Dictionary<string, List<string>>()));
                        settings.LimitingFactors2[dbName].Add(new LimitingFactor2("Employee Type", "EmploymentType", new Dictionary<string, List<string>>()));
                        settings.LimitingFactors2[dbName].Add(new LimitingFactor2("Employee Location", "Location", new Dictionary<string, List<string>>()));
                    }
                    
                    // Every handler reads DBNameAndLimitingValues[dbName] by indexer, so each
                    // category must have this key or the lookup throws KeyNotFoundException.
                    for (int i = 0; i < settings.LimitingFactors2[dbName].Count; i++)
                    {
                        if (!settings.LimitingFactors2[dbName][i].DBNameAndLimitingValues.ContainsKey(dbName))
                            settings.LimitingFactors2[dbName][i].DBNameAndLimitingValues.Add(dbName, new List<string>());
                    }
                }
                // Runs last because selecting a company builds the checklist from the category,
                // values and saved entries prepared above.
                fillCompaniesAndGetLastCompanySelected();

                settingUpTheScreen = false;
            }
            catch(Exception e)
            {
                MultiLogger.WriteToLog("MASTER_LOG", "Error loading GPConfigControl2", e);
                settingUpTheScreen = false;
            }
        }

        /// <summary>
        /// Sets the description of the hosting wizard page, found as this control's parent's
        /// parent.
        /// </summary>
        private void GPConfigurationControl2_Load(object sender, EventArgs e)
        {
            (this.Parent.Parent as Syvetix.WizardControl.WizardPage).WizDescription = "Configure how to exclude employees by catagory";
        }

        /// <summary>
        /// Column name of the selected category, or empty with nothing selected; the handlers look
        /// up the saved entry by it with Single, which throws if no entry or more than one entry
        /// matches.
        /// </summary>
        private string limitingFactorColumn
        {
            get
            {
                if (cbLimitingFactor.SelectedIndex < 0)
                    return string.Empty;
                else
                    return (cbLimitingFactor.SelectedItem as LimitingFactor2).ColumnName;
            }
        }

        /// <summary>
        /// Category change: repoints currentLimitingValues, records the category in
        /// settings.LimitingFactor2 so it is reselected later, then redraws the checklist through
        /// the company handler.
        /// </summary>
        private void cbLimitingFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // this chage the data that the clbLimitingValues is filled with.
                if (cbLimitingFactor.SelectedItem != null)
                {
                    LimitingFactor2 lf = (LimitingFactor2)cbLimitingFactor.SelectedItem;
                    currentLimitingValues = lf.DBNameAndLimitingValues;
                    settings.LimitingFactor2.Name = lf.Name;
                    settings.LimitingFactor2.ColumnName = lf.ColumnName;

                    if (!settingUpTheScreen)
                    {
                        IGOConnector.TheirCompany selectedTheirCompany = (IGOConnector.TheirCompany)cbTheirCompanies.SelectedItem;
                        string dbName = selectedTheirCompany.TheirCompanyID;

                        if (selectedTheirCompany is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                            dbName = (selectedTheirCompany as GP_GOConnector.GPCombinedCompany).Database;

                        for (int i = 0; i < settings.LimitingFactors2[dbName].Count; i++)
                        {
                            if (settings.LimitingFactors2[dbName][i].ColumnName == lf.ColumnName)
                            {
                                break;
                            }
                        }
                    }
                    cbTheirCompanies_SelectedIndexChanged(sender, e);
                }
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error changing limiting factors", ex);
            }
        }

        /// <summary>
        /// Rebuilds the checklist for the selected company and category, ticking saved values, then
        /// writes the ticked items back to settings.
        /// </summary>
        private void cbTheirCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            IGOConnector.TheirCompany tc = (IGOConnector.TheirCompany)cbTheirCompanies.SelectedItem;
            if (tc != null)
            {
                string dbName = tc.TheirCompanyID;

                if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                    dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;

                clbLimitingValues.Items.Clear();
                
                // Saved exclusions for this database and the selected category column.
                List<string> selectedValues = settings.LimitingFactors2[dbName].Single(i => i.ColumnName == limitingFactorColumn).DBNameAndLimitingValues[dbName];
                
                // This makes sure the the combined item exists.
                if (currentLimitingValues.ContainsKey(dbName))
                {
                    // Example: saved Department list ["", "SALES"] with available ["ADMIN",
                    // "SALES", "[Blank]"] gives ADMIN unticked, SALES ticked and [Blank] ticked,
                    // because the blank entry accepts either spelling.
                    foreach (string s in currentLimitingValues[dbName])
                    {
                        // This is the checkbox where we mark all the limitingvalues that are exluded. 
                        // s is all possible limiting values and selectedValues are ones selected.
                        // The string.Empty is for the blank value.
                        if (s == "[Blank]")
                            clbLimitingValues.Items.Add(s, selectedValues.Contains(string.Empty) || selectedValues.Contains("[Blank]"));
                        else
                            clbLimitingValues.Items.Add(s, selectedValues.Contains(s));
                    }
                }
                // This keeps the checkedbox current in the settings.
                settings.LimitingFactors2[dbName].Single(i => i.ColumnName == limitingFactorColumn).DBNameAndLimitingValues[dbName] = clbLimitingValues.CheckedItems.OfType<string>().ToList();
                // Remembered so fillCompaniesAndGetLastCompanySelected reselects this company on
                // the next setup.
                settings.LastLimitingFactorDBNameEdited = dbName;
            }
        }

        /// <summary>
        /// Saves the ticked items for the selected company and category whenever the checklist
        /// selection changes.
        /// </summary>
        private void clbLimitingValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            IGOConnector.TheirCompany tc = (IGOConnector.TheirCompany)cbTheirCompanies.SelectedItem;
            string dbName = tc.TheirCompanyID;

            if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;

            // Move the blank "" to "[Blank]" so that it will be easier to edit in the config file.
            List<string> lst = clbLimitingValues.CheckedItems.OfType<string>().ToList();
            // Stored as an empty string instead; following the example above, ticking ADMIN gives
            // ["ADMIN", "SALES", ""].
            if (lst.Contains("[Blank]"))
            {
                lst.Remove("[Blank]");
                lst.Add(string.Empty);
            }

            settings.LimitingFactors2[dbName].Single(i => i.ColumnName == limitingFactorColumn).DBNameAndLimitingValues[dbName] = lst;
        }

        /// <summary>
        /// Selects the dropdown item whose LimitingFactor2.Equals matches the saved category,
        /// falling back to index 0 (Employee Position) when none matches.
        /// </summary>
        private void setCurrentLimitingFactor()
        {
            // This selects the limiting factor.
            for (int i = 0; i < cbLimitingFactor.Items.Count; i++)
            {
                if (((LimitingFactor2)cbLimitingFactor.Items[i]).Equals(settings.LimitingFactor2))
                {
                    cbLimitingFactor.SelectedIndex = i;
                    break;
                }
            }
            // This is in case there is no it happens at selecting the value on format below.
            if (cbLimitingFactor.SelectedIndex == -1)
                cbLimitingFactor.SelectedIndex = 0;
        }

        // This is the cboCompanies dropdown.
        private void fillCompaniesAndGetLastCompanySelected()
        {
            // Clearing leaves no selection, so the SelectedIndex set below always changes and
            // raises the company handler that fills the checklist.
            cbTheirCompanies.Items.Clear();
            cbTheirCompanies.Items.AddRange(settings.CurrentlySyncingGPIDs.ToArray());
            // This was to pre select in the cbTheirCompanies dropdown the company that was last saved.
            for (int i = 0; i < cbTheirCompanies.Items.Count; i++)
            {
                IGOConnector.TheirCompany tc = (IGOConnector.TheirCompany)cbTheirCompanies.Items[i];
                string dbName = tc.TheirCompanyID;

                if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                {
                    dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;
                    // Combined company items are displayed by their Database property instead of
                    // the default ToString text.
                    cbTheirCompanies.DisplayMember = "Database";
                }

                if (dbName == settings.LastLimitingFactorDBNameEdited)
                {
                    // A saved name matching no company falls through to the first item below.
                    cbTheirCompanies.SelectedIndex = i;
                    break;
                }
            }
            // if there is a loaded item then pick the first one.
            if (cbTheirCompanies.Items.Count > 0 && cbTheirCompanies.SelectedIndex == -1)
                cbTheirCompanies.SelectedIndex = 0;
        }

        /// <summary>
        /// The order here sets the dropdown order; index 0 is the fallback used by
        /// setCurrentLimitingFactor.
        /// </summary>
        private void fillLimitingFactors()
        {
            cbLimitingFactor.Items.Clear();
            cbLimitingFactor.Items.Add(new LimitingFactor2("Employee Position", "Position", positionLimitingValues));
            cbLimitingFactor.Items.Add(new LimitingFactor2("Employee Department", "Department", departmentLimitingValues));
            cbLimitingFactor.Items.Add(new LimitingFactor2("Employee Class", "Class", classLimitingValues));
            cbLimitingFactor.Items.Add(new LimitingFactor2("Employee Type", "EmploymentType", typeLimitingValues));
            cbLimitingFactor.Items.Add(new LimitingFactor2("Employee Location", "Location", locationLimitingValues));
        }
        
        /// <summary>
        /// Clears contents only, so the dropdown items and currentLimitingValues keep referring to
        /// the same dictionaries.
        /// </summary>
        private void clearLimitingFactorsLists()
        {
            departmentLimitingValues.Clear();
            classLimitingValues.Clear();
            typeLimitingValues.Clear();
            locationLimitingValues.Clear();
            positionLimitingValues.Clear();
        }
        
        // Creates the string lists of all the limiting values for each company. Positions, Departments, Classes, Types and Locations.
        private void fillLimitingFactorsLists()
        {
            // One connection serves all companies; ChangeDatabase switches it to each company's
            // database before its queries.
            using (SqlConnection sysCon = new SqlConnection(settings.SystemConnectionString))
            {
                sysCon.Open();
                // Here we go through all the companies that are listed at the top. This wll load all the limiting factor values for them.
                foreach (IGOConnector.TheirCompany tc in settings.CurrentlySyncingGPIDs)
                {
                    string dbName = tc.TheirCompanyID;

                    if (tc is GP_GOConnector.GPCombinedCompany) // This makes sure that with the old "combined" version that it still works.
                        dbName = (tc as GP_GOConnector.GPCombinedCompany).Database;

                    sysCon.ChangeDatabase(GP_Connector.GetDatabase(tc));

                    // Add throws ArgumentException if two synced companies resolve to the same
                    // database name.
                    departmentLimitingValues.Add(dbName, new List<string>());
                    classLimitingValues.Add(dbName, new List<string>());
                    typeLimitingValues.Add(dbName, new List<string>());
                    locationLimitingValues.Add(dbName, new List<string>());
                    positionLimitingValues.Add(dbName, new List<string>());

                    // Values are trimmed and stored in query order; a "[Blank]" entry is appended
                    // after them so employees with an empty value can also be ticked.
                    using (SqlCommand c = new SqlCommand("select JOBTITLE from UPR40301 order by JOBTITLE", sysCon))
                    using (SqlDataReader dr = c.ExecuteReader()) // This automatically closes the dr when it's done. No need fo .Close()
                    {
                        while (dr.Read())
                        {
                            positionLimitingValues[dbName].Add(dr.GetString(0).Trim());
                        }
                        positionLimitingValues[dbName].Add("[Blank]");
                    }

                    using (SqlCommand c = new SqlCommand("select DEPRTMNT from UPR40300 order by DEPRTMNT", sysCon))
                    using (SqlDataReader dr = c.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            departmentLimitingValues[dbName].Add(dr.GetString(0).Trim());
                        }
                        departmentLimitingValues[dbName].Add("[Blank]");
                    }

                    using (SqlCommand c = new SqlCommand("select EMPLCLAS from UPR41200 order by EMPLCLAS", sysCon))
                    using (SqlDataReader dr = c.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            classLimitingValues[dbName].Add(dr.GetString(0).Trim());
                        }
                        classLimitingValues[dbName].Add("[Blank]");
                    }

                    // Employment types come from this fixed list, not from the database.
                    typeLimitingValues[dbName].Add("Full Time Regular");
                    typeLimitingValues[dbName].Add("Full Time Temp");
                    typeLimitingValues[dbName].Add("Part Time Regular");
                    typeLimitingValues[dbName].Add("Part Time Temp");
                    typeLimitingValues[dbName].Add("Intern");
                    typeLimitingValues[dbName].Add("Other");

                    // Only return locations of the company that's selected. A client had too many locations (from lots of companies) and it failed.
                    // A default "[Blank]" is added so that this would be able to be blank.
                    string sql = string.Format("select l.LOCATNID from SY00600 l inner join {0}SY01500 s on s.CMPANYID = l.CMPANYID where s.INTERID = @interId order by l.LOCATNID", dbName.StartsWith("FAKEGP") ? "" : $@"{settings.SystemCatalogName}.dbo.");
                    // The full SQL text is logged before it runs.
                    MultiLogger.WriteToLog("ABRIDGED_LOG", $@"Sql we are running to get this companies locations: {sql}");
                    using (SqlCommand c = new SqlCommand(sql, sysCon))
                    {
                        c.Parameters.AddWithValue("@interId", dbName);
                        using (SqlDataReader dr = c.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                locationLimitingValues[dbName].Add(dr.GetString(0).Trim());
                            }
                            locationLimitingValues[dbName].Add("[Blank]");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Standard dispose pattern: releases the designer components container when disposing,
        /// then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the three selection handlers; label2's text runs into the
        /// category dropdown to the right of it, and CheckOnClick makes one click toggle a
        /// checklist item.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbLimitingFactor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTheirCompanies = new System.Windows.Forms.ComboBox();
            this.clbLimitingValues = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // cbLimitingFactor
            // 
            this.cbLimitingFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLimitingFactor.FormattingEnabled = true;
            this.cbLimitingFactor.Location = new System.Drawing.Point(302, 42);
            this.cbLimitingFactor.Name = "cbLimitingFactor";
            this.cbLimitingFactor.Size = new System.Drawing.Size(204, 21);
            this.cbLimitingFactor.TabIndex = 1;
            this.cbLimitingFactor.SelectedIndexChanged += new System.EventHandler(this.cbLimitingFactor_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "I would like to EXCLUDE employees according to their ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Company:";
            // 
            // cbTheirCompanies
            // 
            this.cbTheirCompanies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTheirCompanies.FormattingEnabled = true;
            this.cbTheirCompanies.Location = new System.Drawing.Point(86, 7);
            this.cbTheirCompanies.Name = "cbTheirCompanies";
            this.cbTheirCompanies.Size = new System.Drawing.Size(196, 21);
            this.cbTheirCompanies.TabIndex = 8;
            this.cbTheirCompanies.SelectedIndexChanged += new System.EventHandler(this.cbTheirCompanies_SelectedIndexChanged);
            // 
            // clbLimitingValues
            // 
            this.clbLimitingValues.CheckOnClick = true;
            this.clbLimitingValues.FormattingEnabled = true;
            this.clbLimitingValues.Location = new System.Drawing.Point(17, 78);
            this.clbLimitingValues.Name = "clbLimitingValues";
            this.clbLimitingValues.Size = new System.Drawing.Size(489, 124);
            this.clbLimitingValues.TabIndex = 9;
            this.clbLimitingValues.SelectedIndexChanged += new System.EventHandler(this.clbLimitingValues_SelectedIndexChanged);
            // 
            // GPConfigurationControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbLimitingValues);
            this.Controls.Add(this.cbTheirCompanies);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbLimitingFactor);
            this.Name = "GPConfigurationControl2";
            this.Size = new System.Drawing.Size(734, 367);
            this.Load += new System.EventHandler(this.GPConfigurationControl2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
