/*
 * Lets a user pair each special state tax code fetched from the web service with a local tax,
 * deduction or benefit of a chosen company, and stores each pair as a row of GO_TAXCODEMAPPING in
 * that company's database. It can also upload the rows of the company's gslmapping table to the
 * service. The constructor downloads the codes, fills the drop-downs and selects the first
 * company; that selection runs the company handler into LoadMappingDGV, which makes sure the table
 * and its key exist, fills the grid and then shows or hides the local tax panel. Every database
 * action opens a fresh connection from CompanyConnectionString, so a company must be selected
 * before any handler runs. Choosing a source type refills the code list, Create replaces clashing
 * rows and inserts one, and the grid's Remove link deletes rows and reloads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ElreNo;
using Syvetix.GSUtils;
using System.Data;
using IGOConnector;
using Syvetix;
using QuaraNo.GOSyncWebSecureService;

namespace GP_GOConnector
{
    public partial class GPSpecialTaxMappingControl : UserControl
    {
        /// <summary>
        /// Supplies the company list, the per-database connection strings and the multi-company
        /// setup. The parameterless constructor leaves it null, so only the other constructor
        /// yields a control whose handlers can reach a database.
        /// </summary>
        public GPConnectorSettings settings;

        /// <summary>
        /// One entry per special code from the web service, in download order. These same objects
        /// are the items of ddlSpecialCodes, so SelectedItem there is always a CodeDesc.
        /// </summary>
        List<CodeDesc> specialCodesToMap;
        /// <summary>
        /// Kept in the same order as ddlCompanies.Items, which lets btnImportLocalTaxes_Click turn
        /// the combo's SelectedIndex into a list position.
        /// </summary>
        List<TheirCompany> companies;

        /// <summary>
        /// Gets the company connection string.
        /// </summary>
        private string CompanyConnectionString
        {
            // Asks the settings for a connection string to the selected company's database. The
            // as-cast gives null when nothing is selected, so every caller needs ddlCompanies to
            // have a selection first.
            get { return settings.CompanyConnectionString((ddlCompanies.SelectedItem as TheirCompany).GetDatabaseName()); }
        }

        /// <summary>
        /// Gets the company identifier.
        /// </summary>
        private string CompanyID
        {
            // Reads from the same selected company as the connection string, so an inserted row
            // carries the ID of the company whose database it is written to.
            get { return ((IGOConnector.TheirCompany)ddlCompanies.SelectedItem).TheirCompanyID; }
        }

        /// <summary>
        /// Intializes a new instance of the GPSpecialTaxMappingControl class.
        /// </summary>
        public GPSpecialTaxMappingControl()
        {
            // Builds only the designed layout; no data is loaded and settings stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Intializes a new instance of the GPSpecialTaxMappingControl class.
        /// </summary>
        /// <param name="settings">The user's GP Connector settings.</param>
        public GPSpecialTaxMappingControl(GPConnectorSettings settings)
        {
            InitializeComponent();
            this.settings = settings;

            // ToList takes a copy, so companies that start or stop syncing later show up only when
            // the control is rebuilt.
            companies = settings.CurrentlySyncingGPIDs.ToList();
          
            //Configure data grid view to take up all available space.
            mappingsDataGridView.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.Fill;

            //Configure the data grid view selection mode to select the row, not the cell.
            mappingsDataGridView.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;

            //Create a object to store the codes and their descriptions.
            specialCodesToMap = new List<CodeDesc>();

            //Create array of strings to store the various tax codes.
            string[] taxCodes;

            //Pull the special tax codes from the GOSync web service.
            taxCodes = GOSyncWebServiceHandler.GetSpecialTaxCodes();

            //Iterate through the tax codes and store them inside of our code description object.
            for (int x = 0; x < taxCodes.Length; x += 7)
            {
                // The service returns a flat array with seven strings per code in a fixed order,
                // so its length must be a multiple of seven. For example, 14 strings give two
                // codes, one from positions 0 to 6 and one from 7 to 13. Only the exact string "1"
                // at offset five marks a code as employee visible.
                specialCodesToMap.Add(
                    new CodeDesc()
                    {
                        Code = taxCodes[x],
                        OptionalSubtypeDescriptionPrefix = taxCodes[x + 1],
                        SubTypeDescription = taxCodes[x + 2],
                        TaxType = taxCodes[x + 3],
                        SubType = taxCodes[x + 4],
                        EmployeeVisible = taxCodes[x + 5] == "1",
                        Jurisdiction = taxCodes[x + 6],
                    }
                );
            }

            //Add the codes we just found to our combo box.
            ddlSpecialCodes.Items.AddRange(specialCodesToMap.ToArray());

            //If there is exactly one company, then hide the company drop down and show its name instead.
            if (companies.Count == 1)
            {
                // With a single company there is nothing to choose, so the combo panel is hidden
                // and the label panel, drawn at almost the same spot, shows that company's name.
                // The hidden combo is still filled and selected below, so the connection string
                // properties keep working.
                comboBoxPanel.Visible = false;
                comboBoxPanel.Enabled = false;

                labelPanel.Visible = true;
                labelPanel.Enabled = true;
                companyLabel.Text = companies.ElementAt(0).ToString();
                label1.Visible = false;
            }
            else
            {
                // Any other count shows the prompt and the company combo instead of the name
                // label.
                label1.Visible = true;
                labelPanel.Enabled = false;
                labelPanel.Visible = false;

                comboBoxPanel.Visible = true;
                comboBoxPanel.Enabled = true;
            }

            //Display all companies.
            foreach (TheirCompany item in companies)
            {
                ddlCompanies.Items.Add(item);
            }

            //set selected indexes
            ddlCompanies.SelectedIndex = 0;
            // Selecting the first company on the line above already raised
            // comboBox4_SelectedIndexChanged and loaded the grid. It has to happen before the
            // source type is set, because that handler reads CompanyConnectionString. Index 0 here
            // also needs at least one code from the service, or the assignment throws.
            ddlSpecialCodes.SelectedIndex = 0;
            // Choosing index 0 raises comboBox2_SelectedIndexChanged, which fills ddlMappedCodes
            // with the company's local taxes before the user touches anything.
            ddlSourceTypes.SelectedIndex = 0;

            // DropDownList is set only after the selections are made, so the user cannot type free
            // text. Keys typed into ddlMappedCodes still reach ddlMappedCodes_KeyPress for the
            // type-ahead search.
            ddlSpecialCodes.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlSourceTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlMappedCodes.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlCompanies.DropDownStyle = ComboBoxStyle.DropDownList;

            //Show mapping.
            using (SqlConnection con = new SqlConnection(CompanyConnectionString))
            {
                // The grid is loaded again on this connection, which also makes sure
                // GO_TAXCODEMAPPING exists before the drop below runs.
                con.Open();
                LoadMappingDGV(con);
                // We only need these to be up to date during the wizard
                using (var cmd = new SqlCommand("DROP TABLE GO_TAXCODEMAPPING_CheckSums", con))
                {
                    try
                    {
                        // A failed drop, such as when the table is absent, is only logged, so
                        // opening the control never fails on this step.
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception dropping tax mapping checksums", ex);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reloads the mapping DGV.
        /// </summary>
        /// <param name="con">The connection to use.</param>
        private void LoadMappingDGV(SqlConnection con)
        {
            //Clear out the data grid view for re-population.
            mappingsDataGridView.Rows.Clear();

            // One command is reused for every statement below; each new CommandText replaces the
            // previous one. It runs on the caller's open connection, which this method leaves
            // open.
            using (SqlCommand sqlCommand = new SqlCommand("", con))
            {
                sqlCommand.Connection = con;
                // Creates the mapping table on first use in this company's database. The check
                // runs on every grid load, so any handler that reloads the grid also guarantees
                // the table.
                sqlCommand.CommandText = "IF NOT EXISTS (Select name from sysobjects where name = 'GO_TAXCODEMAPPING')" +
                    "CREATE TABLE [dbo].[GO_TAXCODEMAPPING](" +
                        "\t[SpecialTaxCode] [varchar](150) NOT NULL," +
                        "\t[LocalMapping] [varchar](150) NOT NULL," +
                        "\t[Description] [varchar](150) NULL," +
                        "\t[Type] [varchar](90) NOT NULL, [CompanyID][varchar](150) NOT NULL," +
                        "[DescriptivePrefix][varchar](150) NULL, [RecordTypeID][int] NULL, [Jurisdiction][varchar](50) NOT NULL," +
                        "[TaxType][varchar](150) NOT NULL," +
                        "[SubType][varchar](150) NOT NULL, [EmployeeVisible][int] NOT NULL," +
                    ")";
                sqlCommand.ExecuteNonQuery();

                // Runs on every load and forces Jurisdiction to varchar(50) NOT NULL, whatever
                // definition the existing table has.
                sqlCommand.CommandText = "ALTER TABLE [dbo].[GO_TAXCODEMAPPING] ALTER COLUMN [Jurisdiction] varchar(50) NOT NULL;";
                sqlCommand.ExecuteNonQuery();

                // Any existing key of this name is dropped so that the next statement can always
                // re-add it on the same three columns.
                sqlCommand.CommandText = "IF EXISTS (select * from sysobjects where name = 'PK_GO_TAXCODEMAPPING')" +
                    "BEGIN " +
                    " ALTER TABLE GO_TAXCODEMAPPING " +
                    " DROP CONSTRAINT PK_GO_TAXCODEMAPPING " +
                    " END ";
                sqlCommand.ExecuteNonQuery();

                // With this key, a second row with the same special code, local code and type is
                // rejected. That is why createButton_Click deletes clashing rows before it
                // inserts.
                sqlCommand.CommandText = "IF NOT EXISTS (select * from sysobjects where name = 'PK_GO_TAXCODEMAPPING')" +
                " BEGIN " +
                " ALTER TABLE GO_TAXCODEMAPPING " +
                " ADD CONSTRAINT PK_GO_TAXCODEMAPPING PRIMARY KEY (SpecialTaxCode,LocalMapping,Type) " +
                " END";
                sqlCommand.ExecuteNonQuery();


                //Set the text.
                sqlCommand.CommandText =
                    string.Format(
                        "Select * from GO_TAXCODEMAPPING");

                //Put a list of tax items pulled down from the underlying database.
                using (var reader = (GSSqlDataReader)sqlCommand.ExecuteReader())
                {
                    //Iterate through the list and pull all of the individual items for this code.
                    while (reader.Read())
                    {
                        // The grid's first column gets LocalMapping, the value the Remove link
                        // deletes by. The second column joins prefix and description with a space,
                        // the same text CodeDesc.ToString shows; prefix P and description D
                        // display as "P D".
                        string optionalPrefixInfo = reader.GetString("DescriptivePrefix");
                        optionalPrefixInfo += " ";

                        //Add the individual code information into the sub types to map data grid view.
                        mappingsDataGridView.Rows.Add(reader.GetString("LocalMapping"), optionalPrefixInfo + reader.GetString("Description"));
                    }
                }
            }

            // Runs after the grid is filled and on the same connection, so the local tax panel
            // follows the current company every time the grid reloads.
            showLocalTaxMapping(con);
        }

        /// <summary>
        /// 
        /// Configures the data source combo box to pull in all available data relative to the user's choice.
        /// Example: If the user picks a deduction, then the user will see all deductions and types.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list stays disabled while no source type is selected. Index 0 reads UPR41400, 1
            // reads UPR40900, 2 reads UPR40800 and 3 reads UPR40600. Each entry is built as code,
            // colon, description and sorted as plain strings, because createButton_Click later
            // splits on the colon to get the code back.
            ddlMappedCodes.Enabled = ddlSourceTypes.SelectedIndex > -1;

            //If we are using taxes:
            if (ddlSourceTypes.SelectedIndex == 0)
            {
                //clear out the combo box.
                ddlMappedCodes.Items.Clear();

                //Create a place for our information.
                List<string> taxItems = new List<string>();

                // Each branch reads the whole table before it touches the combo. A query failure
                // therefore throws out of the handler with the list already cleared.
                using(SqlConnection con = new SqlConnection(CompanyConnectionString))
                {
                    con.Open();

                    //Create a new SQL command.
                    var cmd = new SqlCommand();
                    cmd.Connection = con;

                    //Execute the query and create a reader for the information.
                    cmd.CommandText = string.Format("SELECT * FROM dbo.UPR41400");

                    //Put a list of tax items pulled down from the underlying database.
                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        //Iterate through the list and pull all of the individual items out for the 'Item ID'
                        while (reader.Read())
                        {
                            //Populate information into the tax items list.
                            taxItems.Add(reader.GetString("LOCALTAX") + " :  " + reader.GetString("DSCRIPTN"));
                        }
                    }
                }


                //Sort the list of items and add the items into the combo box for the user to select from.
                foreach (var item in taxItems.OrderBy(i => i))
                {
                    //Add items to the combo box.
                    ddlMappedCodes.Items.Add(item);
                }

                // Items.Clear dropped the old selection and adding items selects nothing. The list
                // therefore starts with no entry chosen, and Create does nothing until the user
                // picks one.
                ddlMappedCodes.Text = "";
            }

            //If we are using deductions.
            else if (ddlSourceTypes.SelectedIndex == 1)
            {
                //clear out the combo box.
                ddlMappedCodes.Items.Clear();

                //Create a place for our information.
                List<string> deductions = new List<string>();

                using (SqlConnection con = new SqlConnection(CompanyConnectionString))
                {
                    con.Open();
                    //Create a new SQL command.
                    SqlCommand cmd = new SqlCommand();

                    //Execute the query and create a reader for the information.
                    cmd.Connection = con;
                    // Deduction entries have one space before the colon, while local taxes have
                    // one space before it and two after. In both formats the code sits before the
                    // first colon.
                    cmd.CommandText = string.Format("Select * from UPR40900");
                    
                    //Put a list of deduction items pulled down from the underlying database.
                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        //Iterate through the list and pull all of the individual items out for the 'Item ID'
                        while (reader.Read())
                        {
                            //Populate information into the deductions list.
                            deductions.Add(reader.GetString("DEDUCTON") + " : " + reader.GetString("DSCRIPTN"));
                        }
                    }
                }

                //Sort the list of items and add the items into the combo box for the user to select from.
                foreach (var item in deductions.OrderBy(i => i))
                {
                    //Add items to the combo box.
                    ddlMappedCodes.Items.Add(item);
                }

                // Same reset as in the local tax branch: nothing is chosen until the user picks an
                // entry.
                ddlMappedCodes.Text = "";
            }

            //If we are using benefits.
            else if (ddlSourceTypes.SelectedIndex == 2)
            {
                //clear out the combo box.
                ddlMappedCodes.Items.Clear();
                
                //Create a place for our information.
                List<string> benefits = new List<string>();

                using (SqlConnection con = new SqlConnection(CompanyConnectionString))
                {
                    con.Open();
                    //Create a new SQL command.
                    SqlCommand cmd = new SqlCommand();

                    //Execute the query and create a reader for the information.
                    cmd.Connection = con;
                    // Benefits use the same code, colon, description format, so the same split
                    // recovers their code.
                    cmd.CommandText = string.Format("select * from dbo.UPR40800");

                    //Put a list of benefit items pulled down from the underlying database.
                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        //Iterate through the list and pull all of the individual items out for the 'Item ID'
                        while (reader.Read())
                        {
                            //Populate information into the benefit items list.
                            benefits.Add(reader.GetString("BENEFIT") + " : " + reader.GetString("DSCRIPTN"));
                        }
                    }
                }

                //Sort the list of items and add the items into the combo box for the user to select from.
                foreach (var item in benefits.OrderBy(i => i))
                {
                    //Add items to the combo box.
                    ddlMappedCodes.Items.Add(item);
                }

                ddlMappedCodes.Text = "";
            }

            //If we are using pay codes.
            else if (ddlSourceTypes.SelectedIndex == 3)
            {
                //clear out the combo box.
                ddlMappedCodes.Items.Clear();

                //Create a place for our information.
                List<string> payCodes = new List<string>();

                using (SqlConnection con = new SqlConnection(CompanyConnectionString))
                {
                    con.Open();

                    //Create a new SQL command.
                    SqlCommand cmd = new SqlCommand();

                    //Execute the query and create a reader for the information.
                    cmd.Connection = con;
                    // Pay codes use the same format; createButton_Click stores Type 1 for this
                    // index.
                    cmd.CommandText = string.Format("Select * from UPR40600");

                    //Put a list of paycode items pulled down from the underlying database.
                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        //Iterate through the list and pull all of the individual items out for the 'Item ID'
                        while (reader.Read())
                        {
                            //Populate information into the paycode items list.
                            payCodes.Add(reader.GetString("PAYRCORD") + " : " + reader.GetString("DSCRIPTN"));
                        }
                    }
                }

                //Sort the list of items and add the items into the combo box for the user to select from.
                foreach (var item in payCodes.OrderBy(i => i))
                {
                    //Add items to the combo box.
                    ddlMappedCodes.Items.Add(item);
                }

                ddlMappedCodes.Text = "";
            }
        }

        /// <summary>
        /// 
        /// Clears the mapped codes and reloads the mapping grid for the selected company.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Clear out items for reconfiguration relative to the currently selected company.
            ddlMappedCodes.Items.Clear();

            //Configure the mapping DGV relative to the selected company.
            mappingsDataGridView.Rows.Clear();
            // A different company means a different database. The code list is emptied and
            // refilled below, and the grid is reloaded from that company's table.
            using (var cn = new SqlConnection(CompanyConnectionString))
            {
                cn.Open();
                LoadMappingDGV(cn);
            }

            // Refill the code list for the current source type from the newly selected company.
            comboBox2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 
        /// Allows users to delete rows when clicking delete.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void mappingsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //If we are not deleting anything return.
            if (e.RowIndex < 0)
            {
                // Clicks on a header report row index -1 and carry no mapping, so they are
                // ignored.
                return;
            }

            //Grab the current data grid view and column.
            DataGridView dgv = (DataGridView)sender;
            // The Remove column is the only one with an empty header, so the header text is enough
            // to recognise it.
            DataGridViewColumn column = dgv.Columns[e.ColumnIndex];

            //If we are clicking the Remove link text (whose header is empty).
            if (column.HeaderText == "")
            {
                //Get the selected special tax code to be removed.
                string specialTaxCode = dgv.Rows[e.RowIndex].Cells[0].Value.ToString();

                //Establish a connection and delete the special tax code from the GO tables.
                using (SqlConnection con = new SqlConnection(CompanyConnectionString))
                {
                    // Cell 0 holds LocalMapping, so every row with that local code is deleted,
                    // whatever its special code or type. The grid is then rebuilt on the
                    // connection that is still open.
                    con.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con;
                    cmd.CommandText = "Delete from GO_TAXCODEMAPPING where LocalMapping = @LocalMapping";
                    cmd.Parameters.AddWithValue("@LocalMapping", specialTaxCode);
                    cmd.ExecuteNonQuery();

                    //Reload the mapping DGV.
                    LoadMappingDGV(con);
                }
            }
        }

        /// <summary>
        /// 
        /// Allows users to remove mapping information via the remove button.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void removeButton_Click(object sender, EventArgs e)
        {
            //If we have selected rows to be removed.
            if (mappingsDataGridView.SelectedRows.Count > 0)
            {
                //Iterate through the rows and remove them from the special tax code to mapping table.
                foreach (DataGridViewRow row in mappingsDataGridView.SelectedRows)
                {
                    //Establish a connection and remove the selected row for the selection company.
                    using (SqlConnection con = new SqlConnection(CompanyConnectionString))
                    {
                        // Each selected row gets its own connection, its own delete and its own
                        // grid reload. A null cell value is matched as an empty string.
                        con.Open();
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = con;
                        cmd.CommandText = "Delete from GO_TAXCODEMAPPING where LocalMapping = @LocalMapping";
                        cmd.Parameters.AddWithValue("@LocalMapping", row.Cells[0].Value ?? string.Empty);
                        cmd.ExecuteNonQuery();

                        //Reload the mapping DGV.
                        LoadMappingDGV(con);
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// When the user clicks the create button, then a mapping will be created relative to their selection choices.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void createButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a chosen entry in ddlMappedCodes, which is the state
                // every source type refill leaves.
                if (ddlMappedCodes.SelectedIndex == -1) return;
                if (ddlMappedCodes.Items[ddlMappedCodes.SelectedIndex].ToString() == "" || ddlMappedCodes.Items[ddlMappedCodes.SelectedIndex].ToString() == null)
                    return;

                //grab the maped code GP Code or deduction
                string[] test = ddlMappedCodes.Text.Split(':');

                //see what codes we are mapping
                string codeInfo = "Code information:";
                foreach(var i in test)
                {
                    codeInfo += " " + i;
                }
                // The log line lists the pieces of the split entry. For an entry "X : Y" the
                // pieces are "X " and " Y", and the first one becomes source.
                MultiLogger.WriteToLog("ABRIDGED_LOG", codeInfo);

                //This is the code we need to map to the special tax
                string source = test[0];

                //This will be our type when writing to the database
                int type = 0;

                //Set our type for what source will be written
                if (ddlSourceTypes.SelectedIndex == 0)
                {
                    // The source type index sets the stored Type: 0 gives 5, 1 gives 2, 2 gives 3
                    // and 3 gives 1. Any other index leaves 0.
                    type = 5;
                }
                else if (ddlSourceTypes.SelectedIndex == 1)
                {
                    type = 2;
                }
                else if (ddlSourceTypes.SelectedIndex == 2)
                {
                    type = 3;
                }
                else if (ddlSourceTypes.SelectedIndex == 3)
                {
                    type = 1;
                }

                //Open the connection.
                using (SqlConnection conn = new SqlConnection(CompanyConnectionString))
                {
                    conn.Open();

                    //Create a command to be re-used.
                    using (var cmd = conn.CreateCommand())
                    {
                        // AND binds tighter than OR. The delete therefore removes every row for
                        // the trimmed local code that has either the selected special code or the
                        // same Type. Afterwards the insert cannot collide with an existing row on
                        // the three-column key.
                        try
                        {
                            //Delete any previous mapping of this code.
                            cmd.CommandText = "Delete from dbo.GO_TAXCODEMAPPING where SpecialTaxCode = @OldSpecialTaxCode AND LocalMapping = @OldLocalMapping OR ([Type] = @OldType and LocalMapping = @OldLocalMapping)";
                            cmd.Parameters.AddWithValue("@OldLocalMapping", source.Trim());
                            cmd.Parameters.AddWithValue("@OldType", type);
                            cmd.Parameters.AddWithValue("@OldSpecialTaxCode", ((GPSpecialTaxMappingControl.CodeDesc)ddlSpecialCodes.SelectedItem).Code ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception deleteEx)
                        {
                            // A failed delete is logged, and the insert is still attempted.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Delete Exception", deleteEx);
                        }
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished removing the previously mapped codes");

                        //Insert the new mapping if a special code is selected.
                        CodeDesc cd = (CodeDesc)ddlSpecialCodes.SelectedItem;
                        // SelectedItem is null only when ddlSpecialCodes has no selection. In that
                        // case nothing is inserted, but the delete above has already run and the
                        // grid is still reloaded.
                        if (cd != null)
                        {
                            try
                            {
                                // The same command is reused. The delete parameters stay attached,
                                // but they have different names from the ones added here, so
                                // nothing collides.
                                cmd.CommandText = "\nINSERT INTO dbo.GO_TAXCODEMAPPING (\nSpecialTaxCode, LocalMapping, Description, Type, CompanyID, DescriptivePrefix, Jurisdiction, TaxType, SubType, EmployeeVisible\n) values (@SpecialTaxCode, @LocalMapping, @Description, @Type, @CompanyID, @DescriptivePrefix, @Jurisdiction, @TaxType, @SubType, @EmployeeVisible);";
                                cmd.Parameters.AddWithValue("@SpecialTaxCode", cd.Code ?? string.Empty);
                                cmd.Parameters.AddWithValue("@LocalMapping", source ?? string.Empty);
                                // A null description or prefix is stored as database NULL,
                                // matching the nullable columns. The other null strings become
                                // empty strings because their columns are NOT NULL.
                                cmd.Parameters.AddWithValue("@Description", cd.SubTypeDescription ?? (object)DBNull.Value);
                                cmd.Parameters.AddWithValue("@Type", type);
                                cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
                                cmd.Parameters.AddWithValue("@DescriptivePrefix", cd.OptionalSubtypeDescriptionPrefix ?? (object)DBNull.Value);
                                cmd.Parameters.AddWithValue("@Jurisdiction", cd.Jurisdiction ?? string.Empty);
                                cmd.Parameters.AddWithValue("@TaxType", cd.TaxType ?? string.Empty);
                                cmd.Parameters.AddWithValue("@SubType", cd.SubType ?? string.Empty);
                                // The bool is sent as a bit, and SQL Server converts it to 1 or 0
                                // for the int column.
                                cmd.Parameters.AddWithValue("@EmployeeVisible", cd.EmployeeVisible);

                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception insertEx)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception inserting", insertEx);
                                // Rethrowing sends control to the outer catch, which shows the
                                // error and skips the grid reload below.
                                throw insertEx;
                            }
                        }
                    }

                    //Reload the DGV for the wizard after all databse actions.
                    LoadMappingDGV(conn);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the method, including a missing company selection, ends here: it
                // is logged and shown to the user in a message box.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception adding a tax code mapping", ex);
                MessageBox.Show("Error mapping a tax code, please contact Syvetix Support.", "Tax Code Mapping Error");
            }
        }

        /// <summary>
        /// 
        /// Uploads the company's local tax mappings to the web service.
        /// </summary>
        /// <param name="sender">The sender of the request.</param>
        /// <param name="e">Event arguments associated with user selection.</param>
        private void btnImportLocalTaxes_Click(object sender, EventArgs e)
        {
            // The selected company's ID is sent with every upload batch below.
            try
            {
                // Check for multi-company sys
                TheirCompany company = companies.ElementAt(ddlCompanies.SelectedIndex);
                if (companies.Count > 1)
                {
                    company = companies.ElementAt(ddlCompanies.SelectedIndex);
                }
                else
                {
                    company = companies.ElementAt(0);
                }

                string theirCompanyID = company.TheirCompanyID;

                using (SqlConnection conn = new SqlConnection(CompanyConnectionString))
                {
                    // The panel holding this button is visible only when gslmapping exists and has
                    // rows. If the table is missing here anyway, the read throws into the catch at
                    // the end.
                    conn.Open();

                    // First check to see if there is a gs mapping table
                    List<gslMapClient> maps = new List<gslMapClient>();
                    gslMapClient map;
                    gslMap realMap;
                    int count = 0;
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = @"SELECT gpLocalTax, gsLocalTax FROM gslmapping";
                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            // Each row gets a running index starting at 0, which the batching
                            // below uses to split the list into groups of 1000.
                            while (reader.Read())
                            {
                                realMap = new gslMap();
                                map = new gslMapClient();
                                realMap.GPLocalTax = reader.GetString(0);
                                realMap.GSLocalTax = reader.GetString(1);
                                map.map = realMap;
                                map.index = count;
                                maps.Add(map);
                                count++;
                            }
                        }
                    }

                    
                    // Modifier n selects the indices from (n-1)*1000 up to n*1000-1; each inner
                    // company starts again from the first batch.
                    bool keepGoing = true;
                    int modifier = 1;
                    // Call the WS
                    if (maps.Count > 0)
                    {
                        List<string> importedCompanies = new List<string>();

                        // Selects the multi-company groups whose inner companies include this
                        // company's ID. The returned names are collected only in one-to-many mode
                        // and when at least one such group exists.
                        List<GPMultiCompany> relatedMultiCompanies = settings.CurrentlySyncingMultiCompanyCompanies.Where(i => i.InnerCompanies.Any(j => j.TheirCompanyID == theirCompanyID)).ToList();
                        if (settings.IsMultiCompanyOneToMany && relatedMultiCompanies.Count > 0)
                        {
                            
                            foreach (GPMultiCompany multiCompany in relatedMultiCompanies)
                            {
                                foreach (GPInnerCompany innerCompany in multiCompany.InnerCompanies)
                                {
                                    keepGoing = true;
                                    modifier = 1;
                                    while (keepGoing)
                                    {
                                        // For 2500 rows the batches cover indices 0-999, 1000-1999
                                        // and 2000-2499. With modifier 4 no rows match, so
                                        // keepGoing turns false and the loop ends.
                                        gslMap[] mapsToSync = maps.Where(i => i.index < (modifier * 1000) && !(i.index < ((modifier - 1) * 1000))).Select(i => i.map).ToArray();
                                        if (mapsToSync.Length > 0)
                                        {
                                            // Each upload returns a name, which is added to the
                                            // list that the message joins.
                                            importedCompanies.Add(GOSyncWebServiceHandler.ImportLocalMappings(mapsToSync, innerCompany.TheirCompanyID));
                                            modifier++;
                                        }
                                        else
                                        {
                                            keepGoing = false;
                                        }
                                    }
                                }
                            }

                            // The count shown is the total number of rows read from gslmapping,
                            // not the number per batch.
                            MessageBox.Show(string.Format("{0} Local Taxes Imported into \"{1}\"", maps.Count, string.Join(" ,", importedCompanies.ToArray())), "Local Tax Codes Imported");
                        }
                        else
                        {
                            // Each upload in the loop replaces this value with the name it
                            // returns, so the message shows the last one.
                            string importedCompany = "workspace";
                            while (keepGoing)
                            {
                                // Same slicing as in the multi-company branch, 1000 rows per call.
                                gslMap[] mapsToSync = maps.Where(i => i.index < (modifier * 1000) && !(i.index < ((modifier - 1) * 1000))).Select(i => i.map).ToArray();
                                if (mapsToSync.Length > 0)
                                {
                                    importedCompany = GOSyncWebServiceHandler.ImportLocalMappings(mapsToSync, theirCompanyID);
                                    modifier++;
                                }
                                else
                                {
                                    keepGoing = false;
                                }

                            }

                            MessageBox.Show(string.Format("{0} Local Taxes Imported into \"{1}\"", maps.Count, importedCompany), "Local Tax Codes Imported");
                        }
                    }
                    else
                    {
                        // An empty gslmapping table gives this message, and the service is not
                        // called.
                        MessageBox.Show("No Local Taxes found", "Local Tax Code Mapping Error");
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing table, a failed connection and a service error all end here.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception updating local tax code mapping using GOWebService", ex);
                MessageBox.Show("Error importing local tax code mappings, please contact Syvetix Support.", "Local Tax Code Mapping Error");
            }
        }

        /// <summary>
        /// Shows the local tax panel only when a gslmapping table exists in the company database
        /// and holds at least one row. Both branches of the query return the int 1 or 0, so the
        /// cast of ExecuteScalar holds.
        /// </summary>
        private void showLocalTaxMapping(SqlConnection con)
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = con;

                // INFORMATION_SCHEMA is checked first, so the count never runs against a missing
                // table.
                cmd.CommandText = @"IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE Table_Name = 'gslmapping')
                                        BEGIN
                                            SELECT
                                                CASE
                                                WHEN COUNT(*) > 0
                                                THEN 1
                                                ELSE 0 
                                                END
                                            FROM gslmapping
                                        END
                                    ELSE
                                        BEGIN
                                            SELECT 0
                                        END";

                if ((int)cmd.ExecuteScalar() == 1)
                {
                    pnlLocalTaxes.Visible = true;
                }
                else
                {
                    pnlLocalTaxes.Visible = false;
                }
            }
            
        }
        /// <summary>
        /// Holds one special code as downloaded. The combo displays its ToString, and
        /// createButton_Click copies every field into the inserted row.
        /// </summary>
        private class CodeDesc
        {
            public string Code { get; set; }

            public string OptionalSubtypeDescriptionPrefix { get; set; }

            public string SubTypeDescription { get; set; }

            public string TaxType { get; set; }

            public string SubType { get; set; }

            public bool EmployeeVisible { get; set; }

            public string Jurisdiction { get; set; }


            /// <summary>
            /// Prefix P and description D display as "P D". A null prefix concatenates as empty,
            /// which leaves a leading space.
            /// </summary>
            public override string ToString()
            {
                return this.OptionalSubtypeDescriptionPrefix + " " + this.SubTypeDescription;
            }
        }

        /// <summary>
        /// Pairs an upload map with its position in read order, so that batches can be chosen by
        /// index range.
        /// </summary>
        private class gslMapClient
        {
            public gslMap map { get; set; }

            public int index { get; set; }
        }

        /// <summary>
        /// Runs the type-ahead search on the mapped code list without limiting typed keys to the
        /// list.
        /// </summary>
        private void ddlMappedCodes_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoComplete(this.ddlMappedCodes, e);
        }

        public void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            AutoComplete(cb, e, false);
        }

        /// <summary>
        /// Works out the text the combo would hold after this key, finds the first item whose text
        /// starts with it, ignoring case, selects that item and highlights the part not yet typed.
        /// When there is no match, blnLimitToList decides whether the key is swallowed.
        /// </summary>
        public void AutoComplete(ComboBox cb, KeyPressEventArgs e, Boolean blnLimitToList)
        {
            //This event handles autocompleting the combo box as the user types.
            string fullText = "";

            //Check to see if backspace was pressed...
            if (e.KeyChar == 8)
            {
                //if we've only got one character, clear the box
                if (cb.SelectionStart <= 1)
                {
                    // KeyChar 8 is backspace. With the caret at or before the first character, the
                    // text is cleared and the key is left unhandled, so the control still
                    // processes it.
                    cb.Text = "";
                    return;
                }
                //Otherwise, we have to parse it a bit, depending on what's selected
                else if (cb.SelectionLength == 0)
                    fullText = cb.Text.Substring(0, cb.Text.Length - 1);
                else
                    fullText = cb.Text.Substring(0, cb.SelectionStart - 1);
            }
            else
            {
                //Add the keystroke to our string...
                if (cb.SelectionLength == 0)
                    fullText = cb.Text + e.KeyChar;
                else
                    fullText = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
            }

            //Set up a variable to hold the index we find...
            int intIdx = -1;

            //Search for the string in our combobox...
            intIdx = cb.FindString(fullText);

            //It we found the text, set that as the currently selected item, and set the index so only the text the user didn't type shows up highlighted.
            if (intIdx != -1)
            {
                // Example: for the item "ABCDEF", with "AB" typed and "CDEF" highlighted, typing C
                // gives fullText "ABC", the caret moves to 3 and "DEF" is highlighted. A backspace
                // in that state cuts the text to SelectionStart minus one, giving "AB". Emptying
                // SelectedText first drops the highlighted remainder before the item is selected.
                cb.SelectedText = "";
                cb.SelectedIndex = intIdx;
                cb.SelectionStart = fullText.Length;
                cb.SelectionLength = cb.Text.Length;
                // Marking the key handled stops the control from adding it a second time, because
                // the selected item's text already includes it.
                e.Handled = true;
            }
            //Otherwise we should set the handled so we can't type other than what is in the list
            else
                e.Handled = blnLimitToList;
        }

    }
}
