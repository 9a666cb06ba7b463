/*
 * Lets the user split each syncing parent company into child companies, where each child owns a
 * set of department, location, class or division codes. The constructor makes sure the two
 * child-company tables exist in every parent's database, loads the active children and their codes
 * into the shared settings, and rebuilds the flat sync list. Selecting a tree node sets the two
 * shared selection fields, and the setup panel then moves through three states: pick codes, enter
 * contact details, then create another child or finish. Each save rewrites every child row and its
 * codes, and two links open support tools for clearing data and running SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GP_GOConnector.Properties;
using Syvetix;
using Syvetix.GSUtils;
using IGOConnector;

namespace GP_GOConnector
{
    public partial class GPMultiCompanyConfiguration2 : UserControl
    {
        /// <summary>
        /// Shared wizard settings. This page reads parent companies and connection strings from it,
        /// and rewrites its list of syncing IDs whenever children change.
        /// </summary>
        GPConnectorSettings settings;
        /// <summary>
        /// The parent chosen in the tree, or the parent of the chosen child. Every setup step and
        /// the save path read it, so it must be set before the setup panel opens.
        /// </summary>
        GPMultiCompany currentlySelectedMultiCompany = null;
        /// <summary>
        /// The child being created or edited. Tree selection points it at an existing child, and
        /// btnCreateCompany_Click_2 replaces it with a new object once all checked codes pass the
        /// duplicate check.
        /// </summary>
        GPInnerCompany currentlySelectedInnerCompany = null;
        /// <summary>
        /// True from Edit until that edit is saved or cancelled. While true, saved codes are
        /// pre-checked, the contact boxes are filled from the child, the existing ID is kept on
        /// save, and AddCurrentlySelectedMultiCompany replaces the child instead of adding a second
        /// copy.
        /// </summary>
        bool isEditing = false;

        /// <summary>
        /// The order of steps matters. Tables are created before they are read, the Division option
        /// is pruned before any selection can use it, children are loaded, and only then is the
        /// sync list rebuilt from those children.
        /// </summary>
        public GPMultiCompanyConfiguration2(GPConnectorSettings settings)
        {
            this.settings = settings;
            InitializeComponent();
            CreateInnerCompanyTablesIfNotExists();
            RemoveDivisionOptionIfHRModuleIsNotInstalled();
            // Replaces the designer's single-line text with a two-line version so the checkbox
            // label wraps.
            checkBox1.Text = "Map my GP Code(s) that I have setup" + Environment.NewLine + "for special state taxes on the next screen.";
            
            //Load inner companies from the database
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Loading Inner Companies from database");
            LoadInnerCompaniesFromDatabase();

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Reloading inner companies to sync");
            // Must run after the load: a parent that now has children is replaced in the sync list
            // by those children.
            SetCompaniesToSync();

            // Both option boxes start disabled, and tvSyncingCompanies_AfterSelect_1 enables
            // exactly one of them once a node is selected.
            gbMainCompanyOptions.Enabled = false;
            gbInnerCompanyOptions.Enabled = false;
            panMultiComp.BringToFront();
            tvSyncingCompanies.Focus();
        }

        /// <summary>
        /// Checks each syncing parent's database for the HR2DIV02 table. The first time a parent
        /// lacks it, the fifth combo item, Employee Division, is removed and the loop stops. One
        /// parent without the table therefore hides Division for every parent on this page.
        /// </summary>
        private void RemoveDivisionOptionIfHRModuleIsNotInstalled()
        {
            // With four items the Division entry is already gone, so checking the count prevents
            // removing a second item.
            if(cbSeperatorOptions.Items.Count == 5)
            {
                foreach(GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
                {
                    using(SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(comp.TheirCompanyID)))
                    {
                        conn.Open();
                        int count = SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HR2DIV02' AND TABLE_SCHEMA = 'dbo'", conn);
                        if (count == 0)
                        {
                            cbSeperatorOptions.Items.RemoveAt(4);
                            return;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reuses one connection object and swaps its connection string for each parent. That is
        /// only allowed while the connection is closed, which is why each pass closes it at the
        /// end. The CREATE scripts for both tables come from application settings and run only when
        /// the table is missing.
        /// </summary>
        private void CreateInnerCompanyTablesIfNotExists()
        {
            using (SqlConnection conn = new SqlConnection())
            {
                foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
                {
                    conn.ConnectionString = settings.CompanyConnectionString(comp.TheirCompanyID);
                    conn.Open();
                    int count = SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'GO_InnerCompanies'", conn);
                    if (count == 0)
                    {
                        SqlUtils.ExecuteNonQuery(Settings.Default.InnerCompaniesSQL, conn);
                    }
                    count = SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'GO_InnerCompanyValues'", conn);
                    if (count == 0)
                    {
                        SqlUtils.ExecuteNonQuery(Settings.Default.InnerCompanyValues, conn);
                    }


                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds each parent's child list from its own database in two passes. The first pass
        /// reads the active children whose Catalog equals the parent's ID. The second pass reads
        /// each child's grouping codes. One command object is reused across both, so its parameters
        /// are cleared before each code query, and a null ID is sent as an empty string.
        /// </summary>
        private void LoadInnerCompaniesFromDatabase()
        {
            using (SqlConnection conn = new SqlConnection())
            {
                for (int i = 0; i < settings.CurrentlySyncingMultiCompanyCompanies.Count; i++)
                {
                    GPMultiCompany comp = settings.CurrentlySyncingMultiCompanyCompanies[i];
                    // Cleared first so that reloading never duplicates children already held in
                    // memory.
                    comp.InnerCompanies.Clear();
                    conn.ConnectionString = settings.CompanyConnectionString(comp.TheirCompanyID);
                    conn.Open();
                    SqlCommand command = new SqlCommand("", conn);

                    command.CommandText = "SELECT * FROM GO_InnerCompanies where [Catalog] = @Catalog and Active = 1";
                    command.Parameters.AddWithValue("@Catalog", comp.TheirCompanyID ?? string.Empty);
                    using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            GPInnerCompany innerComp = new GPInnerCompany(reader);
                            comp.InnerCompanies.Add(innerComp);
                        }
                    }

                    // The code queries run after the child reader has been disposed, so only one
                    // reader is open on the connection at a time.
                    for (int j = 0; j < comp.InnerCompanies.Count; j++)
                    {
                        GPInnerCompany innerComp = comp.InnerCompanies[j];


                        command.Parameters.Clear();
                        command.CommandText = "SELECT InnerCompanyValue from GO_InnerCompanyValues WHERE InnerCompanyID = @InnerCompanyID";
                        command.Parameters.AddWithValue("@InnerCompanyID", innerComp.TheirCompanyID ?? string.Empty);
                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Codes are trimmed before storing. These are the values compared
                                // against Seperater.Code when the code list is pre-checked and
                                // when duplicates are checked.
                                innerComp.GroupingValues.Add(reader.GetString("InnerCompanyValue").Trim());
                            }
                        }
                        comp.InnerCompanies[j] = innerComp;

                    }
                    

                    settings.CurrentlySyncingMultiCompanyCompanies[i] = comp;


                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Fills the checked list with every code for the parent's current separator, each wrapped
        /// as a Seperater. The codes come from HR2DIV02, UPR40300, SY00600 or UPR41200 in the
        /// parent's database. In edit mode, codes already in the child's GroupingValues start
        /// checked. The connection is chosen by the parent's ID, so the same ID serves as both
        /// catalog key and database selector.
        /// </summary>
        private void SetSeperatorCheckedListBox()
        {
            // Builds the plural for the instructions. Class becomes "class" plus "e", so the
            // "{0}s" format yields "classes", while Location simply yields "locations".
            lblSetupInstructions.Text = string.Format("Please select the {0}s that you would like this company to be comprised of then click the 'Create Company' button.", currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Class ? currentlySelectedMultiCompany.Seperator.ToString().ToLower() + "e": currentlySelectedMultiCompany.Seperator.ToString().ToLower());
            cklbSeperatorValues.Items.Clear();
            try
            {
                using (SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(currentlySelectedMultiCompany.TheirCompanyID)))
                {
                    conn.Open();

                    // If the separator is none of these four, no query runs and the list stays
                    // empty, so the Create Company button is disabled below.
                    if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Division)
                    {
                        SqlCommand command = new SqlCommand("", conn);
                        command.CommandText = "SELECT DIVISIONCODE_I, DIVISION_I FROM [dbo].[HR2DIV02]";
                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The first argument names the separator type. Membership in the
                                // child is tested on the code, not on the description shown in the
                                // list.
                                Seperater s = new Seperater("Division", reader);
                                bool isChecked = false;
                                if (isEditing)
                                {
                                    isChecked = currentlySelectedInnerCompany.GroupingValues.Contains(s.Code);
                                }


                                cklbSeperatorValues.Items.Add(s, isChecked);
                            }
                        }
                    }
                    else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Department)
                    {
                        SqlCommand command = new SqlCommand("", conn);
                        command.CommandText = "SELECT DEPRTMNT, DSCRIPTN FROM UPR40300";

                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                Seperater s = new Seperater("Department", reader);
                                bool isChecked = false;
                                if (isEditing)
                                {
                                    isChecked = currentlySelectedInnerCompany.GroupingValues.Contains(s.Code);
                                }
                                cklbSeperatorValues.Items.Add(s, isChecked);
                            }
                        }
                    }
                    else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Location)
                    {
                        SqlCommand command = new SqlCommand("", conn);
                        // Only the location query also selects address and phone columns.
                        // btnCreateCompany_Click_2 copies LocationInfo into the contact boxes
                        // whenever it is set on a checked item.
                        command.CommandText = "SELECT LOCATNID, LOCATNNM, ADDRESS1, STATE, CITY, ZIPCODE, PHONE1 FROM SY00600";

                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                Seperater s = new Seperater("Location", reader);
                                bool isChecked = false;
                                if (isEditing)
                                {
                                    isChecked = currentlySelectedInnerCompany.GroupingValues.Contains(s.Code);


                                }


                                cklbSeperatorValues.Items.Add(s, isChecked);
                            }
                        }
                    }
                    else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Class)
                    {
                        SqlCommand command = new SqlCommand("", conn);
                        // Only this query is ordered; the other lists appear in whatever order the
                        // server returns the rows.
                        command.CommandText = "select EMPLCLAS, DSCRIPTN from UPR41200 order by EMPLCLAS";

                        using (GSSqlDataReader reader = (GSSqlDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                Seperater s = new Seperater("Class", reader);
                                bool isChecked = false;
                                if (isEditing)
                                {
                                    isChecked = currentlySelectedInnerCompany.GroupingValues.Contains(s.Code);
                                }


                                cklbSeperatorValues.Items.Add(s, isChecked);
                            }
                        }
                    }
                }

                // Creating a child is possible only when there is at least one code to choose.
                btnCreateCompany.Enabled = cklbSeperatorValues.Items.Count > 0;

            }
            catch (Exception e)
            {
                // On failure the list keeps the rows added before the error, and the Create
                // Company button keeps its previous enabled state because the line above is
                // skipped.
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Error grabbing {0}s", cbSeperatorOptions.SelectedText), e);
            }

        }

        /// <summary>
        /// Blanks the eight contact boxes. It runs before a new child's details are shown and after
        /// a save, so the next child starts empty.
        /// </summary>
        private void ClearCompanyInfo()
        {
            tbAddress.Text = "";
            tbCity.Text = "";
            tbEIN.Text = "";
            tbEmail.Text = "";
            tbName.Text = "";
            tbPhone.Text = "";
            tbState.Text = "";
            tbZip.Text = "";

        }

        /// <summary>
        /// Rebuilds the flat list of IDs to sync. A parent with children contributes each child
        /// instead of itself, and a parent without children contributes itself. Example: parent P
        /// with children P_1 and P_2, plus parent Q with none, gives [P_1, P_2, Q].
        /// </summary>
        private void SetCompaniesToSync()
        {
            settings.CurrentlySyncingGPIDs.Clear();
            foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
            {
                if (comp.HasInnerCompanies)
                {
                    foreach (GPInnerCompany inner in comp.InnerCompanies)
                    {
                        settings.CurrentlySyncingGPIDs.Add(inner);
                    }
                }
                else
                {
                    settings.CurrentlySyncingGPIDs.Add(comp);
                }
            }
        }

        /// <summary>
        /// Copies the selected child's saved details into the contact boxes. With no child selected
        /// it does nothing, leaving the boxes as they were.
        /// </summary>
        private void FillInnerCompanyInfoBoxes()
        {
            if (currentlySelectedInnerCompany != null)
            {
                tbAddress.Text = currentlySelectedInnerCompany.InnerCompanyAddress;
                tbCity.Text = currentlySelectedInnerCompany.InnerCompanyCity;
                tbEIN.Text = currentlySelectedInnerCompany.InnerCompanyEIN;
                tbEmail.Text = currentlySelectedInnerCompany.InnerCompanyEmail;
                tbName.Text = currentlySelectedInnerCompany.TheirCompanyName;
                tbPhone.Text = currentlySelectedInnerCompany.TheirMainPhoneNumber;
                tbState.Text = currentlySelectedInnerCompany.InnerCompanyState;
                tbZip.Text = currentlySelectedInnerCompany.InnerCompanyZip;
            }



        }


        private void ShowMultiCompanyPanel()
        {
            panMultiComp.BringToFront();
            tvSyncingCompanies.Focus();
        }

        /// <summary>
        /// Puts the setup split view in front of the tree panel and resets it to the code-picking
        /// state.
        /// </summary>
        private void ShowSetupMultiCompanyPanel()
        {
            panSetupInnerCompanies.BringToFront();
            splitContainer1.BringToFront();
            ShowSetupPanelSetup1State();
        }

        /// <summary>
        /// State 1: the code list and the Create/Cancel options are usable, and the contact form
        /// and the after-create choices are hidden.
        /// </summary>
        private void ShowSetupPanelSetup1State()
        {
            panSetupInnerCompanies.BringToFront();
            panSeperatorConstituents.BringToFront();
            panCompanyInfo.SendToBack();
            panCreateAnotherOrFinish.SendToBack();
            panSelectInnerCompanyConstituents.BringToFront();
            lblSetupInstructions.Enabled = true; // Setup Instructions label
            cklbSeperatorValues.Enabled = true; // Seperator checked list box
            gbOptions.Visible = true; // group box containing cancel and create company buttons
            gbOptions.Enabled = true;
            gbCompanyInfo.Visible = false;
            gbAfterCreateOptions.Visible = false;
        }

        /// <summary>
        /// State 2: the code list is locked so the codes picked for this child cannot change while
        /// contact details are entered. When editing, the boxes are filled from the saved child.
        /// </summary>
        private void ShowSetupPanelSetup2State()
        {
            panSetupInnerCompanies.BringToFront();
            panCreateAnotherOrFinish.SendToBack();
            panSelectInnerCompanyConstituents.SendToBack();
            panCompanyInfo.BringToFront();
            lblSetupInstructions.Enabled = false;
            cklbSeperatorValues.Enabled = false;
            gbOptions.Visible = false;
            gbAfterCreateOptions.Visible = false;
            gbCompanyInfo.Visible = true;
            gbCompanyInfo.Enabled = true;
            if (isEditing)
            {
                FillInnerCompanyInfoBoxes();
            }
        }

        /// <summary>
        /// State 3 is reached only after a new child has been stored on
        /// currentlySelectedInnerCompany. Nothing is in settings or the database yet; only Create
        /// Another or Finish commits it.
        /// </summary>
        private void ShowSetupPanelSetup3State()
        {
            panSetupInnerCompanies.BringToFront();
            panSelectInnerCompanyConstituents.SendToBack();
            panCompanyInfo.SendToBack();
            panCreateAnotherOrFinish.BringToFront();
            gbAfterCreateOptions.Visible = true;
            gbAfterCreateOptions.Enabled = true;
            gbOptions.Visible = false;
            gbCompanyInfo.Visible = false;
        }

        /// <summary>
        /// Exactly one option box is usable: parent options for a parent node, and Edit/Delete for
        /// a child node.
        /// </summary>
        private void SetGroupBoxEnabling(bool isGPMultiClient)
        {
            gbMainCompanyOptions.Enabled = isGPMultiClient;
            gbInnerCompanyOptions.Enabled = !isGPMultiClient;
        }

        /// <summary>
        /// Rebuilds the tree from settings, with parents at the top level and their children
        /// beneath. Each child's tooltip comes from GroupingValuesSql. The previous selection is
        /// restored by Equals against the two selection fields, and the last matching node in the
        /// loop wins, so a selected child normally takes precedence over its parent. Setting
        /// SelectedNode raises AfterSelect, which resyncs the fields and option boxes.
        /// </summary>
        public void RefreshTreeView()
        {
            tvSyncingCompanies.Nodes.Clear();
            TreeNode selectedNode = null;
            foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
            {
                TreeNode treeNode = new TreeNode(comp.ToString());
                treeNode.Tag = comp;
                tvSyncingCompanies.Nodes.Add(treeNode);

                if (currentlySelectedMultiCompany != null)
                {
                    if (currentlySelectedMultiCompany.Equals(comp))
                    {
                        selectedNode = treeNode;
                    }
                }

                foreach (GPInnerCompany innerComp in comp.InnerCompanies)
                {
                    TreeNode innerNode = new TreeNode(innerComp.ToString());
                    innerNode.ToolTipText = innerComp.GroupingValuesSql();
                    innerNode.Tag = innerComp;
                    // The index lookup returns treeNode itself, so the child is added under the
                    // parent node just created.
                    tvSyncingCompanies.Nodes[tvSyncingCompanies.Nodes.IndexOf(treeNode)].Nodes.Add(innerNode);

                    if (currentlySelectedInnerCompany != null)
                    {
                        if (currentlySelectedInnerCompany.Equals(innerComp))
                        {
                            selectedNode = innerNode;
                        }
                    }
                }


            }
            // Expanded so every child is visible without clicking.
            tvSyncingCompanies.ExpandAll();
            if (selectedNode != null)
            {
                tvSyncingCompanies.SelectedNode = selectedNode;
            }
            else if (tvSyncingCompanies.Nodes.Count > 0)
            {
                // With no previous match the first parent is selected, so one option box is always
                // enabled when the tree is not empty.
                tvSyncingCompanies.SelectedNode = tvSyncingCompanies.Nodes[0];
            }

            tvSyncingCompanies.Focus();
        }

        /// <summary>
        /// The tree is built at load time, after the constructor has already filled settings with
        /// the children.
        /// </summary>
        private void GPMultiCompanyConfiguration2_Load(object sender, EventArgs e)
        {
            RefreshTreeView();
        }

        private void cklbSeperatorValues_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void panSetupInnerCompanies_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Used when the tree has no selection, so neither option set can act on a stale node.
        /// </summary>
        private void DisablePanel1GroupBoxes()
        {
            gbInnerCompanyOptions.Enabled = false;
            gbMainCompanyOptions.Enabled = false;
        }

        /// <summary>
        /// Updates the shared selection fields from the chosen node. For a parent, its separator is
        /// cast to an int and used as the combo index, so the enum's values must follow the combo
        /// order used in btnSeperateCompany_Click_1 (1 Department through 4 Division). Selecting a
        /// parent leaves currentlySelectedInnerCompany unchanged.
        /// </summary>
        private void tvSyncingCompanies_AfterSelect_1(object sender, TreeViewEventArgs e)
        {
            if (tvSyncingCompanies.SelectedNode != null)
            {
                TreeNode node = tvSyncingCompanies.SelectedNode;

                if (node.Tag is GPMultiCompany)
                {
                    SetGroupBoxEnabling(true);
                    currentlySelectedMultiCompany = (GPMultiCompany)node.Tag;
                    cbSeperatorOptions.SelectedIndex = (int)currentlySelectedMultiCompany.Seperator;
                }
                else if (node.Tag is GPInnerCompany)
                {
                    SetGroupBoxEnabling(false);
                    currentlySelectedInnerCompany = (GPInnerCompany)node.Tag;

                    //This is to fix the bug where users are editing the inner company but they currently selected multicompany is null
                    TreeNode parent = node.Parent;
                    currentlySelectedMultiCompany = (GPMultiCompany)parent.Tag;
                    // Copies the child's stored separator string back onto its parent so that Edit
                    // loads the matching code list. An unrecognised string leaves the parent's
                    // separator unchanged.
                    if (currentlySelectedInnerCompany.Seperater == "Division")
                    {
                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Division;
                    }
                    else if (currentlySelectedInnerCompany.Seperater == "Department")
                    {
                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Department;
                    }
                    else if (currentlySelectedInnerCompany.Seperater == "Location")
                    {
                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Location;
                    }
                    else if (currentlySelectedInnerCompany.Seperater == "Class")
                    {
                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Class;
                    }
                }
            }
            else
            {
                DisablePanel1GroupBoxes();
            }
        }

        /// <summary>
        /// Validates the combo choice and the selected parent, then enforces one separator per
        /// parent: once a parent has children, only its existing separator may be chosen. Example:
        /// for a parent with a Location child, choosing Department shows the warning and changes
        /// nothing. On success the code list is filled, the setup panel is shown, and the wizard's
        /// Next button is disabled until Finish re-enables it.
        /// </summary>
        private void btnSeperateCompany_Click_1(object sender, EventArgs e)
        {
            // Index 0 is the blank item and -1 means nothing is chosen; both are rejected.
            if (cbSeperatorOptions.SelectedIndex < 1)
            {
                VisualUtils.ShowInfo("Please select a company separator option.", "No Separator Selected");
                return;
            }
            else if (currentlySelectedMultiCompany == null)
            {
                VisualUtils.ShowInfo("Please select a company from the left to perform this action on.", "No Company Selected");
                return;
            }
            else
            {
                switch (cbSeperatorOptions.SelectedIndex)
                {
                    case 1:
                        //department
                        if (currentlySelectedMultiCompany.InnerCompanies.Count > 0
                            && currentlySelectedMultiCompany.Seperator != MultiCompanySeperatorOption.Department)
                        {
                            VisualUtils.ShowInfo("You are trying to create an child company using department however you have already " +
                            "created an child company using a different separator option. This is not allowed. Your separator option must remain consistent.", "Invalid Selection");
                            return;
                        }

                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Department;
                        break;
                    case 2:
                        //location
                        if (currentlySelectedMultiCompany.InnerCompanies.Count > 0
                            && currentlySelectedMultiCompany.Seperator != MultiCompanySeperatorOption.Location)
                        {
                            VisualUtils.ShowInfo("You are trying to create an child company using location however you have already " +
                            "created an child company using a different separator option. This is not allowed. Your separator option must remain consistent.", "Invalid Selection");
                            return;
                        }
                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Location;
                        break;
                    case 3:
                        //class
                       
                        if (currentlySelectedMultiCompany.InnerCompanies.Count > 0
                            && currentlySelectedMultiCompany.Seperator != MultiCompanySeperatorOption.Class)
                        {
                            VisualUtils.ShowInfo("You are trying to create an child company using employee class however you have already " +
                            "created an child company using a different separator option. This is not allowed. Your separator option must remain consistent.", "Invalid Selection");
                            return;
                        }

                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Class;
                        break;
                    case 4:
                        //division
                        if (currentlySelectedMultiCompany.InnerCompanies.Count > 0
                            && currentlySelectedMultiCompany.Seperator != MultiCompanySeperatorOption.Division)
                        {
                            VisualUtils.ShowInfo("You are trying to create an child company using division however you have already " +
                            "created an child company using a different separator option. This is not allowed. Your separator option must remain consistent.", "Invalid Selection");
                            return;
                        }

                        currentlySelectedMultiCompany.Seperator = MultiCompanySeperatorOption.Division;
                        break;
                    default:
                        break;
                }

                // Must follow the switch, because the list is filled from the separator that was
                // just assigned.
                SetSeperatorCheckedListBox();
                ShowSetupMultiCompanyPanel();
                ((Syvetix.WizardControl.WizardPage)Parent.Parent).WizButtonsDisableNext();
            }
        }

        /// <summary>
        /// Enters edit mode for the child selected in the tree and goes straight to the
        /// contact-details state. The code list is shown pre-checked but locked, so only contact
        /// details can be changed here.
        /// </summary>
        private void btnEditInnerCompany_Click(object sender, EventArgs e)
        {
            isEditing = true;
            // isEditing is already true here, which is what makes the saved codes come up checked.
            SetSeperatorCheckedListBox();
            ShowSetupPanelSetup2State();
        }

        /// <summary>
        /// After confirmation, removes the child from its parent in memory, moves the parent to the
        /// end of the settings list, calls DeativateInnerCompany on a connection chosen by the
        /// child's Database, and redraws the tree. The loader reads only rows with Active = 1.
        /// </summary>
        private void btnDeleteInnerCompany_Click_1(object sender, EventArgs e)
        {
            TreeNode selectedNode = tvSyncingCompanies.SelectedNode;
            if (selectedNode == null)
                return;

            // Parent nodes fall through, so this button acts on child nodes only.
            if (selectedNode.Tag is GPInnerCompany)
            {
                GPInnerCompany reduxComp = (GPInnerCompany)selectedNode.Tag;
                if (MessageBox.Show(string.Format("You are about to delete the selected company ({0}). This will not delete any Syvetix Online workspace that may exist. Do you want to proceed?", reduxComp.TheirCompanyName), "Delete this?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    TreeNode parent = selectedNode.Parent;

                    GPMultiCompany multiComp = (GPMultiCompany)parent.Tag;
                    multiComp.InnerCompanies.Remove(reduxComp);
                    // Removing and then re-adding moves the parent to the end of the list, which
                    // changes the tree order on redraw.
                    settings.CurrentlySyncingMultiCompanyCompanies.Remove(multiComp);
                    settings.CurrentlySyncingMultiCompanyCompanies.Add(multiComp);
                    SetCompaniesToSync();

                    using (SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(reduxComp.Database)))
                    {
                        conn.Open();
                        GPInnerCompany.DeativateInnerCompany(reduxComp, conn);
                    }

                    RefreshTreeView();
                }

            }
        }

        /// <summary>
        /// Builds a new in-memory child from the checked codes. Any code already owned by another
        /// child of the same parent is refused, and the first refusal stops the whole operation
        /// without changing the selection. Contact boxes are filled from the first checked item
        /// that carries LocationInfo; items before it clear the boxes, so if no item has it they
        /// end up blank.
        /// </summary>
        private void btnCreateCompany_Click_2(object sender, EventArgs e)
        {
            if (cklbSeperatorValues.CheckedItems.Count == 0)
            {
                // With nothing checked, only a message is shown and the page stays on code
                // picking.
                MessageBox.Show(string.Format("Please select the {0}s that you would like to include in this company.", currentlySelectedMultiCompany.Seperator.ToString().ToLower()));
            }
            else
            {
                //Check to see if any of these checked items have already been added to another InnerCompany
                GPInnerCompany thisInnerCompany = new GPInnerCompany();
                bool setCompanyInfo = false;
                foreach (object cklbItem in cklbSeperatorValues.CheckedItems)
                {
                    Seperater sep = (Seperater)cklbItem;
                    foreach (GPInnerCompany comp in currentlySelectedMultiCompany.InnerCompanies)
                    {
                        // Example: if child P_1 already holds code SALES and SALES is checked
                        // again, the message names P_1 and no child is created.
                        if (comp.GroupingValues.Contains(sep.Code))
                        {
                            MessageBox.Show(string.Format("This {0} ({1}) cannot be added to this company because it is already a part of a different company ({2}).", comp.Seperater.ToLower(), cklbItem.ToString(), comp.TheirCompanyName), "Cannot add value");
                            return;
                        }
                    }
                    if (sep.LocationInfo != null && !setCompanyInfo)
                    {
                        tbAddress.Text = sep.LocationInfo.Address;
                        tbCity.Text = sep.LocationInfo.City;
                        tbName.Text = sep.Description;
                        tbState.Text = sep.LocationInfo.State;
                        tbZip.Text = sep.LocationInfo.Zip;
                        tbPhone.Text = sep.LocationInfo.Phone;
                        setCompanyInfo = true;
                    }
                    else if (!setCompanyInfo)
                    {
                        ClearCompanyInfo();
                    }
                    thisInnerCompany.GroupingValues.Add(sep.Code);

                }

                // The selection field is replaced only after every code has passed the check, so a
                // refusal leaves the earlier selection intact.
                currentlySelectedInnerCompany = thisInnerCompany;
                ShowSetupPanelSetup2State();
            }
        }


        /// <summary>
        /// Abandons code picking. Nothing has been added to settings or saved at this point.
        /// </summary>
        private void btnCancel_Click_2(object sender, EventArgs e)
        {
            ShowSetupPanelSetup1State();
            ShowMultiCompanyPanel();
            ((Syvetix.WizardControl.WizardPage)Parent.Parent).WizButtonsEnableNext();
        }

        /// <summary>
        /// Steps back from the contact form. A new child returns to code picking with its checks
        /// intact, while an edit returns to the tree and leaves edit mode.
        /// </summary>
        private void btnCancelInfo_Click_2(object sender, EventArgs e)
        {
            ShowSetupPanelSetup1State();
            if (isEditing)
            {
                isEditing = false;
                ShowMultiCompanyPanel();
            }
        }

        /// <summary>
        /// Requires every contact field except city, checking them in form order and stopping at
        /// the first blank one. It then stamps the child with the parent's ID as Database, the
        /// separator as a string, and a fresh ID when new, and copies the trimmed values onto the
        /// object. An edit is written to the database at once; a new child waits in state 3.
        /// </summary>
        private void btnSave_Click_2(object sender, EventArgs e)
        {
            if (tbName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a company name.", "No Company Name");
            }
            else if (tbEmail.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a company email.", "No Company Email");
            }
            else if (tbAddress.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a company address.", "No Company Address");
            }
            else if (tbEIN.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a company EIN.", "No Company EIN");
            }
            else if (tbPhone.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a company phone number", "No Company Phone Number");
            }
            else if (tbState.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the state abbreviation for the company address", "No Company State");
            }
            else if (tbZip.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the zip code for the company address", "No Zip Code");
            }
            else
            {
                // Database ties the child to its parent. It is saved as the Catalog column and
                // chooses the connection used when the child is deleted.
                currentlySelectedInnerCompany.Database = currentlySelectedMultiCompany.TheirCompanyID;
                if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Department)
                {
                    currentlySelectedInnerCompany.Seperater = "Department";
                }
                else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Location)
                {
                    currentlySelectedInnerCompany.Seperater = "Location";
                }
                else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Class)
                {
                    currentlySelectedInnerCompany.Seperater = "Class";
                }
                else if (currentlySelectedMultiCompany.Seperator == MultiCompanySeperatorOption.Division)
                {
                    currentlySelectedInnerCompany.Seperater = "Division";
                }

                // Editing keeps the stored ID, so the save finds the existing row and updates it
                // instead of inserting.
                if (!isEditing)
                {
                    currentlySelectedInnerCompany.TheirCompanyID = GetNewInnerCompanyID(currentlySelectedMultiCompany.TheirCompanyID);


                }

                currentlySelectedInnerCompany.TheirCompanyName = tbName.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyEmail = tbEmail.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyEIN = tbEIN.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyAddress = tbAddress.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyCity = tbCity.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyState = tbState.Text.Trim();
                currentlySelectedInnerCompany.InnerCompanyZip = tbZip.Text.Trim();
                currentlySelectedInnerCompany.TheirMainPhoneNumber = tbPhone.Text.Trim();

               

                // Cleared only after the values have been copied onto the child.
                ClearCompanyInfo();

                if (isEditing)
                {
                    AddCurrentlySelectedMultiCompany();
                    RefreshTreeView();
                    ShowMultiCompanyPanel();
                }
                else
                {
                    ShowSetupPanelSetup3State();
                }




            }
        }

        /// <summary>
        /// Builds the ID as "&lt;parent&gt;_&lt;n&gt;". n is 1 when the parent's database has no
        /// child rows at all, active or not. Otherwise n is MAX(Id)+1 over the whole table, not
        /// just this parent's rows. Example: parent P whose table's highest Id is 7 gets "P_8".
        /// </summary>
        private string GetNewInnerCompanyID(string multiCompanyID)
        {
            using (SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(multiCompanyID)))
            {
                conn.Open();
                int count = 1;
                int existing;
                using (SqlCommand countCommand = new SqlCommand("SELECT count(*) from GO_InnerCompanies WHERE Catalog = @Catalog", conn))
                {
                    countCommand.Parameters.AddWithValue("@Catalog", multiCompanyID ?? string.Empty);
                    existing = Convert.ToInt32(countCommand.ExecuteScalar());
                }
                if (existing > 0)
                {
                    count = SqlUtils.ExecuteScalarInt("Select MAX(Id) from GO_InnerCompanies", conn) + 1;
                }
                return string.Format("{0}_{1}", multiCompanyID, count);

            }
        }

        /// <summary>
        /// Commits the pending child, redraws the tree, unchecks every code, and returns to state 1
        /// for another child under the same parent. The code list is not reloaded, so codes just
        /// used stay listed but are refused as duplicates.
        /// </summary>
        private void btnCreateAnotherCompany_Click_3(object sender, EventArgs e)
        {
            AddCurrentlySelectedMultiCompany();
            RefreshTreeView();
            foreach (int i in cklbSeperatorValues.CheckedIndices)
            {
                cklbSeperatorValues.SetItemChecked(i, false);
            }

            ShowSetupPanelSetup1State();
        }

        /// <summary>
        /// Commits currentlySelectedInnerCompany into its parent, removing the old entry first when
        /// editing and then ending edit mode. The parent moves to the end of the settings list, and
        /// the sync ID list is rebuilt the same way SetCompaniesToSync does it. Finally, every
        /// child of every parent is written to the database.
        /// </summary>
        private void AddCurrentlySelectedMultiCompany()
        {
            // With no pending child, the lists are only reordered and rebuilt before saving.
            if (currentlySelectedInnerCompany != null)
            {
                if (isEditing)
                {
                    // The edited child is removed and added back, so it moves to the end of its
                    // parent's children.
                    currentlySelectedMultiCompany.InnerCompanies.Remove(currentlySelectedInnerCompany);
                    isEditing = false;
                }

                currentlySelectedMultiCompany.InnerCompanies.Add(currentlySelectedInnerCompany);
            }

            settings.CurrentlySyncingMultiCompanyCompanies.Remove(currentlySelectedMultiCompany);
            settings.CurrentlySyncingMultiCompanyCompanies.Add(currentlySelectedMultiCompany);

            settings.CurrentlySyncingGPIDs.Clear();
            foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
            {
                if (comp.HasInnerCompanies)
                {
                    foreach (GPInnerCompany inner in comp.InnerCompanies)
                    {
                        settings.CurrentlySyncingGPIDs.Add(inner);
                    }

                }
                else
                {
                    settings.CurrentlySyncingGPIDs.Add(comp);
                }
            }

            SaveInnerCompaniesToDatabase();


        }

        /// <summary>
        /// For each parent with children, opens that parent's database on one reused connection and
        /// upserts each child. A count on InnerCompanyID chooses between an INSERT with Active = 1
        /// and an UPDATE. The child's code rows are then deleted and reinserted, so after a save
        /// GO_InnerCompanyValues mirrors GroupingValues. Any exception stops the remaining writes
        /// and is logged and shown; statements already run are not rolled back, as no transaction
        /// is used.
        /// </summary>
        private void SaveInnerCompaniesToDatabase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
                    {
                        if (comp.HasInnerCompanies)
                        {
                            // The connection string can be changed only on a closed connection, so
                            // the previous parent's connection is closed first.
                            if (conn.State == ConnectionState.Open)
                            {
                                conn.Close();
                            }
                            conn.ConnectionString = settings.CompanyConnectionString(comp.TheirCompanyID);
                            conn.Open();
                            foreach (GPInnerCompany innerComp in comp.InnerCompanies)
                            {
                                bool isNew;
                                using (SqlCommand countCommand = new SqlCommand("Select count(*) from GO_InnerCompanies where InnerCompanyID = @InnerCompanyID", conn))
                                {
                                    countCommand.Parameters.AddWithValue("@InnerCompanyID", innerComp.TheirCompanyID ?? string.Empty);
                                    isNew = Convert.ToInt32(countCommand.ExecuteScalar()) == 0;
                                }
                                using (SqlCommand cmd = new SqlCommand("", conn))
                                {

                                    // The UPDATE leaves Active alone, so the row keeps its stored
                                    // flag.
                                    if (isNew)
                                    {
                                        cmd.CommandText = "INSERT INTO GO_InnerCompanies (InnerCompanyID, Active, CompanyName, Catalog, Seperator, PhoneNumber, EIN, Address, Email, City, State, Zip) VALUES (@InnerCompanyID, 1, @CompanyName, @Catalog, @Seperator, @PhoneNumber, @EIN, @Address, @Email, @City, @State, @Zip)";
                                    }
                                    else
                                    {
                                        cmd.CommandText = "UPDATE GO_InnerCompanies set CompanyName = @CompanyName, Catalog = @Catalog, Seperator = @Seperator, PhoneNumber = @PhoneNumber, EIN = @EIN, Address = @Address, Email = @Email, City = @City, State = @State, Zip = @Zip WHERE InnerCompanyID = @InnerCompanyID";
                                    }
                                    

                                    cmd.Parameters.AddWithValue("@InnerCompanyID", innerComp.TheirCompanyID);
                                    cmd.Parameters.AddWithValue("@CompanyName", innerComp.TheirCompanyName);
                                    cmd.Parameters.AddWithValue("@Catalog", innerComp.Database);
                                    cmd.Parameters.AddWithValue("@Seperator", innerComp.Seperater);
                                    cmd.Parameters.AddWithValue("@PhoneNumber", innerComp.TheirMainPhoneNumber);
                                    cmd.Parameters.AddWithValue("@EIN", innerComp.InnerCompanyEIN);
                                    cmd.Parameters.AddWithValue("@Address", innerComp.InnerCompanyAddress);
                                    cmd.Parameters.AddWithValue("@Email", innerComp.InnerCompanyEmail);
                                    cmd.Parameters.AddWithValue("@City", innerComp.InnerCompanyCity);
                                    cmd.Parameters.AddWithValue("@State", innerComp.InnerCompanyState);
                                    cmd.Parameters.AddWithValue("@Zip", innerComp.InnerCompanyZip);
                                    cmd.ExecuteNonQuery();
                                    // Cleared so the DELETE can reuse the command with only its
                                    // own parameter.
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "DELETE FROM GO_InnerCompanyValues where InnerCompanyID = @InnerCompanyID";
                                    cmd.Parameters.AddWithValue("@InnerCompanyID", innerComp.TheirCompanyID);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = "INSERT INTO GO_InnerCompanyValues(InnerCompanyID, InnerCompanyValue) VALUES (@InnerCompanyID, @InnerCompanyValue)";
                                    // Added once as a placeholder, and then only its Value changes
                                    // for each code, while @InnerCompanyID stays bound from the
                                    // DELETE. Example: codes [A, B] produce two inserts, and an
                                    // empty list leaves the child with no code rows.
                                    cmd.Parameters.AddWithValue("@InnerCompanyValue", "");
                                    foreach (string val in innerComp.GroupingValues)
                                    {
                                        cmd.Parameters["@InnerCompanyValue"].Value = val;
                                        cmd.ExecuteNonQuery();
                                    }

                                }


                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error during SaveInnerCompaniesToDatabase", ex);
                MessageBox.Show("Error saving companies. Please contact Syvetix Support at 1-800-555-0100", "Add Company Error");
            }
        }
        /// <summary>
        /// Commits the pending child the same way as Create Another, then returns to the tree and
        /// re-enables the Next button that btnSeperateCompany_Click_1 disabled.
        /// </summary>
        private void btnFinish_Click_3(object sender, EventArgs e)
        {
            AddCurrentlySelectedMultiCompany();
            RefreshTreeView();
            ShowMultiCompanyPanel();
            ((Syvetix.WizardControl.WizardPage)Parent.Parent).WizButtonsEnableNext();
        }

        /// <summary>
        /// Before opening the truncate screen, overwrites the sync list with the parents only,
        /// dropping any children from it. The first parent's connection string is passed along.
        /// Errors while opening are only logged.
        /// </summary>
        private void llTruncateSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Truncate Support button has been selected");

            // Also guards the [0] index used below.
            if (settings.CurrentlySyncingMultiCompanyCompanies.Count == 0)
            {
                MessageBox.Show("Please select a Dynamics company to sync using the previous wizard page.", "No Company Selected");
            }
            else
            {
                settings.CurrentlySyncingGPIDs.Clear();

                foreach (GPMultiCompany comp in settings.CurrentlySyncingMultiCompanyCompanies)
                {
                    settings.CurrentlySyncingGPIDs.Add(comp);
                }

                try
                {
                    TruncateScreen ts = new TruncateScreen(settings.CurrentlySyncingGPIDs, settings.CompanyConnectionString(settings.CurrentlySyncingGPIDs[0].TheirCompanyID), settings.Server);
                    ts.Show();
                }
                catch (Exception exc)
                {

                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Opening Trucate Screen", exc);
                }
            }
        }

        /// <summary>
        /// Opens the SQL runner with the server, system catalog and credentials from settings.
        /// Failures are only logged.
        /// </summary>
        private void llSqlSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SqlRunner sqlRunner = new SqlRunner(settings.Server, settings.SystemCatalogName, settings.Username, settings.Password, settings.SystemConnectionString);
                sqlRunner.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running Sql Runner", ex);
                ex.ToString();
            }

        }

        /// <summary>
        /// Stores the checkbox state in settings for the special state-tax mapping on the next
        /// page.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            settings._showSpecialMapping = checkBox1.Checked;
        }
    }
}
