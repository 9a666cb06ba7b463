/*
 * Loads the parent company's contacts for the selected certificate from the sign-on service and
 * shows them in a grid, where the user ticks who is an administrator and who gets sync
 * notifications. Entering the page loads the grid and saves the shared GOWizState. Leaving the
 * page copies the ticked rows' contact IDs back into that state's two lists. Toggling the partner
 * checkbox or clicking refresh reloads the grid, and InitContactsTable re-applies the stored ticks
 * by contact ID. Grid cells are read by column position: 0 is the contact ID, 1 is administrator
 * and 2 is notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using QuaraNo.GSSSOSecureService;
using Syvetix.GSUtils;
using Syvetix.WizardControl;


using QuaraNo;

namespace GOSync
{
    public class VerifyContacts : WizardPage 
    {
        /// <summary>
        /// Array last returned by GetAllContacts and bound to the grid. It stays null until the
        /// first load, and FindContactByID searches it.
        /// </summary>
        private WSSSOContact[] contacts;
        private IContainer components;
        private DataGridView grid;
        private BindingSource wSCRMContactBindingSource;
        private LinkLabel linkNewContact;
        private CheckBox ckIncludeResellers;
        private BindingSource wSSSOContactBindingSource;
        private Label label1;
        private LinkLabel linkLabelRefreshContacts;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn ckAccess;
        private DataGridViewCheckBoxColumn ckReceiveSyncNotifications;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn titleDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn phoneDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn isDeletedDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn isDealerDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn companyIDDataGridViewTextBoxColumn;
        private DataGridViewLinkColumn columnEmail;
        /// <summary>
        /// Passed as the first argument to every GetAllContacts call.
        /// </summary>
        private string ssoWebKey = "YOUR_SSO_WEB_KEY";
        public VerifyContacts()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base first, then loads contacts, then saves state. Any exception is logged and
        /// not rethrown.
        /// </summary>
        public override void WizPerformPageAction(NavigationDirection nd) {
            try
            {
                base.WizPerformPageAction(nd);
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Calling InitContactsTable");
                InitContactsTable();
                var s = (GOWizState) base.State; 
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Saving the state");
                s.SaveState();
            }
            catch(Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error performing page action on Verify Contacts wiz page", e);
            }
        }

        /// <summary>
        /// Fetches contacts, binds them, then re-ticks rows whose IDs appear in the state lists.
        /// Errors are logged, and the cursor is reset in every case.
        /// </summary>
        private void InitContactsTable()
        {
            try {
                this.Cursor = Cursors.WaitCursor;
                var page = (GOWizState) base.State; 
                var ss = new SignOnService();
                if (page.IncludeDealer)
                {
                    // If this changes Checked, CheckedChanged runs and re-enters this method while
                    // IncludeDealer is still true. That is why the handler skips KeepSelections on
                    // that path.
                    ckIncludeResellers.Checked = true;
                    contacts = ss.GetAllContacts(ssoWebKey, CertManager.Instance.SelectedCert.ParentCompanyID, ckIncludeResellers.Checked, true);
                    page.IncludeDealer = false;
                }
                
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting Contacts " + CertManager.Instance.SelectedCert.ParentCompanyID);
                // Runs whether or not the branch above ran, and this result is the one bound to
                // the grid.
                contacts = ss.GetAllContacts(ssoWebKey, CertManager.Instance.SelectedCert.ParentCompanyID, ckIncludeResellers.Checked, true);

                grid.DataSource = contacts;
                grid.CurrentCell = null;
                // Ticks are only set to true, never cleared. Example: if AdministratorContactIDs
                // holds 12, the row whose hidden ID cell is 12 gets Administrator ticked.
                if (page.AdministratorContactIDs != null)
                {
                    for (int i = 0; i < grid.Rows.Count; i++)
                    {
                        // Column 0 is the hidden ContactID column, and the cast needs an int value
                        // there.
                        int x = (int)grid[0, i].Value;
                        DataGridViewCheckBoxCell ck = (DataGridViewCheckBoxCell)grid[1, i];
                        if (page.AdministratorContactIDs.Contains(x))
                        {
                            ck.Value = true;
                        }
                        DataGridViewCheckBoxCell email = (DataGridViewCheckBoxCell)grid[2, i];
                        if (page.EmailOnSyncContactIDs.Contains(x))
                        {
                            email.Value = true;
                        }
                    }
                }
                grid.CurrentCell = null; //bizarre redraw issue (see http://stackoverflow.com/questions/303731/datagridview-not-updating-display-until-mouse-hovers)
                grid.Visible = true;
                
                return;
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error while getting contacts for contacts csreen.", e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return;
        }

        /// <summary>
        /// Linear scan by ContactID that returns null when nothing matches. If contacts is null,
        /// the resulting exception is logged and null is returned.
        /// </summary>
        private WSSSOContact FindContactByID(int contactid)
        {
            try 
            {
                foreach (WSSSOContact c in contacts)
                {
                    if (c.ContactID == contactid)
                    {
                        return c;
                    }
                }
            }
            catch (Exception x)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error finding contact given a contact ID", x);
            }
            return null;
        }

        /// <summary>
        /// Acts only on link cells. The row's ID, name and email are read by column position before
        /// branching on the column name.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var s = (GOWizState) base.State;
                var cell = grid[e.ColumnIndex, e.RowIndex]; //this will work in all rows
                if (cell is DataGridViewLinkCell)
                {
                    int contactid = int.Parse(grid[0, e.RowIndex].Value.ToString()); //which row was clicked?
                    // Columns 3 and 4 are Name and Email in the order set in InitializeComponent.
                    string name = grid[3, e.RowIndex].Value.ToString();
                    string email = grid[4, e.RowIndex].Value.ToString();

                    if (grid.Columns[e.ColumnIndex].Name == "columnEmail")
                    {
                        Cursor = Cursors.WaitCursor;
                        try
                        {
                            // Opens the password reset page in the default browser. The wait
                            // cursor is restored even if Process.Start throws.
                            Process.Start("https://sso.example/SSO/admin/default.aspx#password-reset-request");
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                    else if (grid.Columns[e.ColumnIndex].Name == "columnDelete")
                    {
                        var c = FindContactByID(contactid);
                        c.IsDeleted = true;
                        grid.CurrentCell = null; //bizarre redraw issue (see http://stackoverflow.com/questions/303731/datagridview-not-updating-display-until-mouse-hovers)
                        // The row is hidden, not removed, so SaveContacts still walks it and reads
                        // its ticks.
                        grid.Rows[e.RowIndex].Visible = false;
                    }
                } 
            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error handling cell click on Verify Contacts screen", ex);
            }
        }

        private void linkNewContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                var s = (GOWizState) base.State;
                // Opens the web contacts page in the default browser.
                Process.Start("https://portal.example/account/Contacts.aspx");
            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error adding New Contact", ex);
            }
        }

        /// <summary>
        /// Returns SaveContacts' result. Any exception is logged and yields false.
        /// </summary>
        public override bool WizLeavingPage(NavigationDirection nd)
        {
            try
            {
                return SaveContacts();
            }
            catch(Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving VerifyContacts page", e);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds both ID lists from scratch on each call, so unticked rows drop out. Only rows
        /// with at least one administrator pass.
        /// </summary>
        bool SaveContacts()
        {
            var s = (GOWizState) base.State;
            s.EmailOnSyncContactIDs = new List<int>();
            s.AdministratorContactIDs = new List<int>();
            for (int i = 0; i < grid.Rows.Count; i++)
            {

                var ck = (DataGridViewCheckBoxCell)grid[1, i];
                // An unbound check cell the user never touched may hold null instead of a bool,
                // hence the type test.
                if (ck.Value is bool)
                {
                    if ((bool)ck.Value == true)
                    {
                        s.AdministratorContactIDs.Add((int)grid[0, i].Value);
                    }
                }
                var cke = (DataGridViewCheckBoxCell)grid[2, i];
                if (cke.Value is bool)
                {
                    if ((bool)cke.Value == true)
                    {
                        s.EmailOnSyncContactIDs.Add((int)grid[0, i].Value);
                    }
                }
            }
            
            // The state lists and IncludeDealer are written before the check below, so they change
            // even when this returns false.
            s.IncludeDealer = ckIncludeResellers.Checked;
            // Notification recipients may be empty, but at least one administrator is required.
            if (s.AdministratorContactIDs.Count == 0)
            {
                VisualUtils.ShowInfo("You must authorize at least one contact within your company to adminster these forms on SyvetixOnline.com.", "No Authorized Contact Found");
                return false;
            }
            SignOnService ss = new SignOnService();

            return true;
        }

        /// <summary>
        /// When IncludeDealer is false, the change came from the user, so current ticks are saved
        /// to state before the reload overwrites the grid. When it is true, the change came from
        /// InitContactsTable itself.
        /// </summary>
        private void ckIncludeResellers_CheckedChanged(object sender, EventArgs e)
        {
            var s = (GOWizState) base.State;
            if (!s.IncludeDealer)
            {
                KeepSelections(s);
            }
            InitContactsTable();
        }

        /// <summary>
        /// Same collection as SaveContacts, but with no minimum-administrator check and no write to
        /// IncludeDealer.
        /// </summary>
        private void KeepSelections(GOWizState s)
        {
            s.AdministratorContactIDs = new List<int>();
            s.EmailOnSyncContactIDs = new List<int>();
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (grid[1, i].Value is bool && (bool)grid[1, i].Value)
                {
                    s.AdministratorContactIDs.Add((int)grid[0, i].Value);
                }
                if (grid[2, i].Value is bool && (bool)grid[2, i].Value)
                {
                    s.EmailOnSyncContactIDs.Add((int)grid[0, i].Value);
                }
            }
        }

        private void linkLabelRefreshContacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reloads only if saving succeeds. A grid with no administrator shows the notice and
            // keeps its current rows.
            if (SaveContacts())
            {
                InitContactsTable();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the order of columns added here fixes the positions used
        /// elsewhere. The Administrator and Sync Notifications columns have no DataPropertyName, so
        /// their values live only in the grid cells and persist through the state ID lists.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            grid = new DataGridView();
            wSSSOContactBindingSource = new BindingSource(components);
            linkNewContact = new LinkLabel();
            ckIncludeResellers = new CheckBox();
            wSCRMContactBindingSource = new BindingSource(components);
            label1 = new Label();
            linkLabelRefreshContacts = new LinkLabel();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ckAccess = new DataGridViewCheckBoxColumn();
            ckReceiveSyncNotifications = new DataGridViewCheckBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            titleDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            phoneDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            isDeletedDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            isDealerDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            companyIDDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            columnEmail = new DataGridViewLinkColumn();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)wSSSOContactBindingSource).BeginInit();
            ((ISupportInitialize)wSCRMContactBindingSource).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = Color.AliceBlue;
            alternatingRowStyle.SelectionBackColor = Color.AliceBlue;
            alternatingRowStyle.SelectionForeColor = Color.Black;
            grid.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.False;
            grid.ColumnHeadersDefaultCellStyle = headerStyle;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] {
                dataGridViewTextBoxColumn1,
                ckAccess,
                ckReceiveSyncNotifications,
                dataGridViewTextBoxColumn2,
                dataGridViewTextBoxColumn3,
                titleDataGridViewTextBoxColumn,
                phoneDataGridViewTextBoxColumn,
                isDeletedDataGridViewCheckBoxColumn,
                isDealerDataGridViewCheckBoxColumn,
                companyIDDataGridViewTextBoxColumn,
                columnEmail});
            grid.DataSource = wSSSOContactBindingSource;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Window;
            defaultCellStyle.SelectionForeColor = SystemColors.WindowText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = defaultCellStyle;
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grid.Location = new Point(19, 93);
            grid.Name = "grid";
            grid.RowHeadersVisible = false;
            grid.Size = new Size(655, 301);
            grid.TabIndex = 1;
            grid.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            // 
            // wSSSOContactBindingSource
            // 
            wSSSOContactBindingSource.DataSource = typeof(WSSSOContact);
            // 
            // linkNewContact
            // 
            linkNewContact.ActiveLinkColor = Color.Blue;
            linkNewContact.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkNewContact.AutoSize = true;
            linkNewContact.Location = new Point(583, 74);
            linkNewContact.Name = "linkNewContact";
            linkNewContact.Size = new Size(91, 13);
            linkNewContact.TabIndex = 2;
            linkNewContact.TabStop = true;
            linkNewContact.Text = "Add New Contact";
            linkNewContact.VisitedLinkColor = Color.Blue;
            linkNewContact.LinkClicked += new LinkLabelLinkClickedEventHandler(linkNewContact_LinkClicked);
            // 
            // ckIncludeResellers
            // 
            ckIncludeResellers.AutoSize = true;
            ckIncludeResellers.Location = new Point(19, 70);
            ckIncludeResellers.Name = "ckIncludeResellers";
            ckIncludeResellers.Size = new Size(143, 17);
            ckIncludeResellers.TabIndex = 3;
            ckIncludeResellers.Text = "Include Partner Contacts";
            ckIncludeResellers.UseVisualStyleBackColor = true;
            ckIncludeResellers.CheckedChanged += new EventHandler(ckIncludeResellers_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(19, 4);
            label1.Name = "label1";
            label1.Size = new Size(516, 13);
            label1.TabIndex = 4;
            label1.Text = "Use the checkboxes below to grant administrator rights to a contact and enable synchronization notifications";
            // 
            // linkLabelRefreshContacts
            // 
            linkLabelRefreshContacts.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkLabelRefreshContacts.AutoSize = true;
            linkLabelRefreshContacts.Location = new Point(488, 74);
            linkLabelRefreshContacts.Name = "linkLabelRefreshContacts";
            linkLabelRefreshContacts.Size = new Size(89, 13);
            linkLabelRefreshContacts.TabIndex = 5;
            linkLabelRefreshContacts.TabStop = true;
            linkLabelRefreshContacts.Text = "Refresh Contacts";
            linkLabelRefreshContacts.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelRefreshContacts_LinkClicked);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "ContactID";
            dataGridViewTextBoxColumn1.HeaderText = "ContactID";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Visible = false;
            dataGridViewTextBoxColumn1.Width = 80;
            // 
            // ckAccess
            // 
            ckAccess.HeaderText = "Administrator";
            ckAccess.Name = "ckAccess";
            ckAccess.Width = 80;
            // 
            // ckReceiveSyncNotifications
            // 
            ckReceiveSyncNotifications.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            ckReceiveSyncNotifications.HeaderText = "Sync Notifications";
            ckReceiveSyncNotifications.Name = "ckReceiveSyncNotifications";
            ckReceiveSyncNotifications.Width = 98;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            dataGridViewTextBoxColumn2.FillWeight = 127.1574f;
            dataGridViewTextBoxColumn2.HeaderText = "Name";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 170;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "Email";
            dataGridViewTextBoxColumn3.FillWeight = 127.1574f;
            dataGridViewTextBoxColumn3.HeaderText = "Email";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 165;
            // 
            // titleDataGridViewTextBoxColumn
            // 
            titleDataGridViewTextBoxColumn.DataPropertyName = "Title";
            titleDataGridViewTextBoxColumn.HeaderText = "Title";
            titleDataGridViewTextBoxColumn.Name = "titleDataGridViewTextBoxColumn";
            titleDataGridViewTextBoxColumn.Visible = false;
            // 
            // phoneDataGridViewTextBoxColumn
            // 
            phoneDataGridViewTextBoxColumn.DataPropertyName = "Phone";
            phoneDataGridViewTextBoxColumn.HeaderText = "Phone";
            phoneDataGridViewTextBoxColumn.Name = "phoneDataGridViewTextBoxColumn";
            phoneDataGridViewTextBoxColumn.Visible = false;
            // 
            // isDeletedDataGridViewCheckBoxColumn
            // 
            isDeletedDataGridViewCheckBoxColumn.DataPropertyName = "IsDeleted";
            isDeletedDataGridViewCheckBoxColumn.HeaderText = "IsDeleted";
            isDeletedDataGridViewCheckBoxColumn.Name = "isDeletedDataGridViewCheckBoxColumn";
            isDeletedDataGridViewCheckBoxColumn.Visible = false;
            // 
            // isDealerDataGridViewCheckBoxColumn
            // 
            isDealerDataGridViewCheckBoxColumn.DataPropertyName = "IsDealer";
            isDealerDataGridViewCheckBoxColumn.HeaderText = "IsDealer";
            isDealerDataGridViewCheckBoxColumn.Name = "isDealerDataGridViewCheckBoxColumn";
            isDealerDataGridViewCheckBoxColumn.Visible = false;
            // 
            // companyIDDataGridViewTextBoxColumn
            // 
            companyIDDataGridViewTextBoxColumn.DataPropertyName = "CompanyID";
            companyIDDataGridViewTextBoxColumn.HeaderText = "CompanyID";
            companyIDDataGridViewTextBoxColumn.Name = "companyIDDataGridViewTextBoxColumn";
            companyIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // columnEmail
            // 
            columnEmail.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnEmail.FillWeight = 45.68528f;
            columnEmail.HeaderText = "";
            columnEmail.Name = "columnEmail";
            columnEmail.ReadOnly = true;
            columnEmail.Resizable = DataGridViewTriState.False;
            columnEmail.Text = "Reset Password";
            columnEmail.TrackVisitedState = false;
            columnEmail.UseColumnTextForLinkValue = true;
            // 
            // VerifyContacts
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(linkLabelRefreshContacts);
            Controls.Add(label1);
            Controls.Add(ckIncludeResellers);
            Controls.Add(linkNewContact);
            Controls.Add(grid);
            Name = "VerifyContacts";
            Size = new Size(688, 404);
            StateName = "FormsWizardState";
            WizDescription = "Review and select administrators from contact list";
            WizTitle = "Verify Eligible Contacts";
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)wSSSOContactBindingSource).EndInit();
            ((ISupportInitialize)wSCRMContactBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
