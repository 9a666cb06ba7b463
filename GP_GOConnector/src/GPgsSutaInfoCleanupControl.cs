/*
 * Lets the user find and delete report records for one company at a time, working against that
 * company's database. The constructor takes the company list from the settings. It fills a company
 * picker, but only when there is more than one company. It then loads the grid for the first
 * company. Choosing another company swaps the connection string and the currentCompany value, then
 * reloads. LoadMappingDGV rebuilds the grid from the distinct rows of gsSutaTotals. By default it
 * lists only the rows that share quarter, year and state with another row; the Show All box lists
 * every row. A click on a Remove link deletes that row's key from gsSutaTotals and gsSutaInfo and
 * reloads the grid.
 */
using Syvetix.GSUtils;
using Syvetix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IGOConnector;
using System.Data.SqlClient;

namespace GP_GOConnector
{
    public partial class GPgsSutaInfoCleanupControl : UserControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used. Nothing here loads the grid in
        /// that case.
        /// </summary>
        GPConnectorSettings settings;
        public string currentCompany = null;
        List<TheirCompany> companies;
        /// <summary>
        /// Both this and currentCompany are read by every query, so they must be changed together
        /// before LoadMappingDGV runs.
        /// </summary>
        String companyConnectionString = null;
        

        public GPgsSutaInfoCleanupControl()
        {
            InitializeComponent();
        }

        public GPgsSutaInfoCleanupControl(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
            removeGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //The company table
            companies = settings.CurrentlySyncingGPIDs.ToList();

            //Fill the comobox if there are multiple
            if (companies.Count > 1)
            {
                foreach (TheirCompany company in companies)
                {
                    // Items are added in the same order as companies, so the combo box's
                    // SelectedIndex can index companies directly.
                    companyComboBox.Items.Add(company);
                }
            }
            else
            {
                //Only show the name label and make the combobox the name otherwise.
                companySelectionPanel.Visible = false;
                companyNameLabel.Visible = true;
                companyNameLabel.Text = companies[0].ToString();
            }

            //For consistency.
            companyConnectionString = 
                settings.CompanyConnectionString(companies[0].TheirCompanyID);

            currentCompany = companies[0].TheirCompanyID;

            // Passes false to match the Show All box, which starts unchecked, so the first view
            // shows only the clashing rows.
            LoadMappingDGV(false);
        }

        private void companyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Returning here keeps the companies
            // lookup below in range.
            if (companyComboBox.SelectedIndex < 0)
            {
                return;
            }
            //Change the connection string and load the grid.
            this.companyConnectionString =
                 settings.CompanyConnectionString(companies[companyComboBox.SelectedIndex].TheirCompanyID);

            currentCompany = companies[companyComboBox.SelectedIndex].TheirCompanyID;

            // Keeps the Show All view the user already chose.
            LoadMappingDGV(showallCB.Checked);
        }

        private void removeGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex below zero means the column header was clicked, not a row.
            if(e.RowIndex < 0)
            {
                return;
            }
            DataGridView senderGrid = (DataGridView)sender;

            DataGridViewColumn column = senderGrid.Columns[e.ColumnIndex];
            DataGridViewCell cell = senderGrid[e.ColumnIndex, e.RowIndex];
            DataGridViewRow row = senderGrid.Rows[e.RowIndex];

            // Matches the header text of the link column. Clicks in the four data columns do
            // nothing.
            if (column.HeaderText == "Remove")
            {
                string statename = senderGrid.Rows[e.RowIndex].Cells[0].Value.ToString();

                using (SqlConnection connection = new SqlConnection(companyConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = "DELETE FROM gsSutaTotals WHERE RPTQTR = @quarter AND RPTYR = @year AND STATENAME = @statename AND SUTAID = @sutaid AND CPNYID = @company AND ACTIVE = 1";
                    // Cells 0 to 3 follow the grid's column order: quarter, year, state, SutaID.
                    // The query parameters depend on that order.
                    command.Parameters.AddWithValue("@quarter", row.Cells[0].Value ?? DBNull.Value);
                    command.Parameters.AddWithValue("@year", row.Cells[1].Value ?? DBNull.Value);
                    command.Parameters.AddWithValue("@statename", row.Cells[2].Value ?? DBNull.Value);
                    command.Parameters.AddWithValue("@sutaid", row.Cells[3].Value ?? DBNull.Value);
                    command.Parameters.AddWithValue("@company", currentCompany ?? string.Empty);

                    // A failure in the first delete is logged and shown, and the gsSutaInfo delete
                    // below is skipped.
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception SQLE)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", SQLE.Message);
                        MessageBox.Show(SQLE.Message);
                        return;
                    }


                    // Reuses the same parameters. This delete has no ACTIVE filter, so it removes
                    // every gsSutaInfo row with this key.
                    command.CommandText = "DELETE FROM gsSutaInfo WHERE RPTQTR = @quarter AND RPTYR = @year AND STATENAME = @statename AND SUTAID = @sutaid AND CPNYID = @company";

                    command.ExecuteNonQuery();

                    // Rebuilds the grid so the deleted row disappears, keeping the current Show
                    // All setting.
                    LoadMappingDGV(showallCB.Checked);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from the active gsSutaTotals rows of currentCompany. When showall is
        /// true it lists every row. Otherwise it lists only the rows whose quarter, year and state
        /// also appear on another row.
        /// </summary>
        void LoadMappingDGV(bool showall)
        {
            //For safety.
            if (companyConnectionString == null)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Tried to load the bad reports without a connection string");
                return;
            }

            // Clears the grid before anything is read, so the old rows never stay mixed with new
            // ones.
            removeGrid.Rows.Clear();

            List<BadReport> BadList = new List<BadReport>();
            using (SqlConnection connection = new SqlConnection(companyConnectionString))
            {
                connection.Open();

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // DISTINCT collapses rows that are identical in all four columns, so only rows
                // that differ in SutaID can still share quarter, year and state.
                command.CommandText = "SELECT DISTINCT RPTQTR, RPTYR, STATENAME, SUTAID FROM gsSutaTotals WHERE CPNYID = @company AND ACTIVE = 1";
                command.Parameters.AddWithValue("@company", currentCompany ?? string.Empty);

                using (GSSqlDataReader reader = new GSSqlDataReader(command.ExecuteReader()))
                {
                    while (reader.Read())
                    {
                        // Every report gets currentCompany, so the Company comparison below always
                        // matches. The grouping therefore rests on quarter, year and state.
                        BadList.Add(new BadReport(reader.GetInt("RPTQTR"), reader.GetInt("RPTYR"), reader.GetString("STATENAME"), reader.GetString("SUTAID"), currentCompany));
                    }
                }
            }

                        //If we want to see all of the rows, we just put everything into the grid.
            if (showall)
            {
                foreach (BadReport report in BadList)
                {
                    removeGrid.Rows.Add(new object[]{report.Quarter, 
                        report.Year,
                        report.StateName,
                        report.SutaID,
                        "Remove"
                        });
                }
            }

            else
            {
                //Start by making a best guess of the right values. Same quarter, same state, same year, different id. OOF! O(n^2) search. There's probably away to make this faster,
                //But we're really looking at tiny tables overall
                List<BadReport> ReportsToRemove = new List<BadReport>();
                // Compares every pair and collects both sides of each match. For example, take (1,
                // 2020, OH, A), (1, 2020, OH, B) and (2, 2020, OH, A). The first two are listed
                // and the third is not.
                foreach (BadReport report in BadList)
                {
                    foreach (BadReport checkReport in BadList)
                    {
                        // BadReport does not override equality, so == compares references. This
                        // skips only the report being compared with itself.
                        if (report == checkReport)
                        {
                            continue;
                        }

                        if (report.Quarter == checkReport.Quarter &&
                            report.StateName == checkReport.StateName &&
                            report.Year == checkReport.Year &&
                            report.Company == checkReport.Company)
                        {

                            //Preventing duplicates
                            if (!ReportsToRemove.Contains(report))
                            {

                                // Contains also compares references. That stops a report from
                                // being added again when it matches several others.
                                ReportsToRemove.Add(report);
                            }

                            if (!ReportsToRemove.Contains(checkReport))
                            {
                                ReportsToRemove.Add(checkReport);
                            }
                        }
                    }
                }

                //Now pust the Reports that we determined to be problematic into the grid.
                foreach (BadReport report in ReportsToRemove)
                {
                    removeGrid.Rows.Add(new object[]{report.Quarter,
                        report.Year,
                        report.StateName,
                        report.SutaID,
                        "Remove"
                    });
                }
            }
        }

        /// <summary>
        /// Holds one distinct gsSutaTotals row, plus the company it was loaded for. Equality is by
        /// reference.
        /// </summary>
        class BadReport
        {
            public int Quarter { get; set; }
            public int Year { get; set; }
            public string StateName { get; set; }
            public string SutaID { get; set; }
            public string Company { get; set; }
            

            public BadReport() { }

            public BadReport(int quarter, int year, string statename, string sutaID, string company)
            {
                Quarter = quarter;
                Year = year;
                StateName = statename;
                SutaID = sutaID;
                Company = company;
            }
        }

        /// <summary>
        /// Toggling the box reloads the grid in the chosen mode from the database.
        /// </summary>
        private void showallCB_CheckedChanged(object sender, EventArgs e)
        {
            LoadMappingDGV(showallCB.Checked);
        }
    }
}
