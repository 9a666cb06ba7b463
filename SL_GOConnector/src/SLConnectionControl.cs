/*
 * Provides a panel where the user types a SQL Server name and credentials, and turns them into a
 * checked list of system databases held in the shared settings object. On load, the text boxes are
 * filled from the settings. When no server is stored, values from ConnectionAndRegKeyInfo are used
 * instead. AttemptConnection copies the boxes back into the settings and calls GetSystemDatabase
 * to find candidate databases through a connection to master. It then tries to open each candidate
 * and drops those that fail. Callers read its returned message, where null means success, together
 * with the Connected and ConnectionError fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using GP_GOConnector;

namespace SL_GOConnector
{
    public class SLConnectionControl : UserControl
    {
        // reference to settings
        SLConnectorSettings settings;

        private PictureBox pbGPIcon;
        private TextBox txtServer;
        private TextBox txtPassword;
        private TextBox txtUsername;
        private Label lPassword;
        private Label lUserName;
        private Label label1;

        // state info
        public bool Connected = false;
        /// <summary>
        /// Connected and ConnectionError are written only by AttemptConnection; ConnectionError
        /// holds the message of the latest failed open and is cleared by a successful one.
        /// </summary>
        public string ConnectionError = null;

        private IContainer components = null;

        /// <summary>
        /// constructor requires reference to settings
        /// </summary>
        /// <param name="settings"></param>
        public SLConnectionControl(SLConnectorSettings settings)
        {
            // The Load handler wired here runs only when the control is first shown, so settings
            // has been assigned by then.
            InitializeComponent();

            this.settings = settings;
        }

        /// <summary>
        /// Load any settings.
        /// </summary>
        private void SLConnectionControl_Load(object sender, EventArgs e)
        {
            if (settings.Server.Length == 0)
            {
                string[] gpSqlInfo = ConnectionAndRegKeyInfo.GetConnectionInfoFromTORVORIOLogs();
                settings.Server = gpSqlInfo[0];
                settings.Username = gpSqlInfo[1];
                settings.Password = gpSqlInfo[2];
            }

            this.txtServer.Text = settings.Server;
            this.txtUsername.Text = settings.Username;
            this.txtPassword.Text = settings.LoadedStateFromUserSpace() ? settings.Password : "";
        }

        /// <summary>
        /// Creates a connection string to the master database from the values entered in the control.
        /// </summary>
        /// <returns></returns>
        string CreateConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = this.txtServer.Text;
            // Connects to master because the candidate list below is read from
            // master.dbo.sysdatabases; the per-database checks switch away from it later.
            builder.InitialCatalog = "master";
            builder.UserID = this.txtUsername.Text;
            builder.Password = this.txtPassword.Text;
            // The timeout is in seconds, so opening waits up to 45 seconds before failing.
            builder.ConnectTimeout = 45;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns the names of the databases on the server that hold a company table. If none is found, returns an empty list.
        /// </summary>
        /// <returns></returns>
        List<string> GetSystemDatabase()
        {
            List<string> finalListOfSystems = new List<string>();

            string ConnectionString = CreateConnectionString();
            // Loop through all choices:
            string mySQLBuilder = "select name\n";
            mySQLBuilder += "\tfrom master.dbo.sysdatabases mdb\n";
            // Without wildcards, not like acts as an exact-name exclusion, while the patterns
            // wrapped in % exclude any name containing that text.
            mySQLBuilder += "\twhere mdb.name not like 'master'\n";
            mySQLBuilder += "\tand mdb.name not like 'model'\n";
            mySQLBuilder += "\tand mdb.name not like 'msdb'\n";
            mySQLBuilder += "\tand mdb.name not like 'tempdb'\n";
            mySQLBuilder += "\tand mdb.name not like 'Northwind'\n"; // Remove system DBs from the list.
            mySQLBuilder += "\tand mdb.name not like 'pubs'\n";
            mySQLBuilder += "\tand mdb.name not like '%testdatabase%'\n";
            mySQLBuilder += "    and mdb.name not like '%DemoStandard%'\n";
            mySQLBuilder += "    and mdb.name not like '%TEST70Compass%'\n";
            MultiLogger.WriteToLog("ABRIDGED_LOG", "I'm looking for a system database for SL by looping through all databases and looking for the company table.");

            // An exception from opening this connection is not caught here, so it reaches the
            // caller of AttemptConnection.
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.ConnectionString = ConnectionString;
                con.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    // Fill a table with all the company databases.
                    DataTable theTable = new DataTable();
                    // Fill runs on the already open connection and leaves it open, so the same
                    // connection can be switched between databases below.
                    SqlDataAdapter theTableFillAdapter = new SqlDataAdapter(mySQLBuilder, con);
                    theTableFillAdapter.Fill(theTable);
                    theTableFillAdapter.Dispose();

                    //Loop through the database names and collect every one that has a company table.
                    cmd.Connection = con;
                    cmd.CommandType = CommandType.Text;

                    foreach (DataRow dirtyCompDB in theTable.Rows)
                    {
                        try
                        {
                            // Switching the open connection's database avoids opening a new
                            // connection for each candidate; a database that cannot be entered is
                            // logged and skipped.
                            con.ChangeDatabase(dirtyCompDB[0].ToString());
                        }
                        catch (Exception eFromChangingDatabase)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error changing to database " + dirtyCompDB[0].ToString() + " to see if it's my system db", eFromChangingDatabase);
                            continue;
                        }
                        // Count the company table columns named DatabaseName.
                        cmd.CommandText = "SELECT COUNT(*) FROM sysobjects so JOIN syscolumns sc ON so.id=sc.id WHERE so.name='Company' AND sc.name='DatabaseName'";
                        // The COUNT query returns 1 when the current database has an object named
                        // Company with a DatabaseName column, and 0 otherwise; the cast holds
                        // because COUNT(*) returns int.
                        int compatDBFieldCount;
                        try
                        {
                            compatDBFieldCount = (Int32)cmd.ExecuteScalar();
                        }
                        catch (Exception eFromQueryingDatabase)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "I had trouble checking " + dirtyCompDB[0].ToString() + " to see if it was my system database.", eFromQueryingDatabase);
                            continue;
                        }

                        // If the count is 1, the current database is a system database.
                        if (compatDBFieldCount == 1)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "It looks like " + dirtyCompDB[0].ToString() + " is my company database because i found a company table.");
                            finalListOfSystems.Add(dirtyCompDB[0].ToString());
                        }
                        else
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "It looks like " + dirtyCompDB[0].ToString() + " is NOT my company database because i did NOT find a company table.");
                        }
                    }
                }
            }

            // An empty list is returned rather than an error; AttemptConnection turns it into a
            // message.
            if (finalListOfSystems.Count == 0)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Couldn't find SL System Database");
            }


            this.Cursor = Cursors.Default;
            return finalListOfSystems;
        }

        /// <summary>
        /// This method attempts to connect with the settings specified in the user control.  If it succeeds it will return null back in the call.
        /// </summary>
        /// <returns></returns>
        public string AttemptConnection()
        {
            // Mark that no connection has been established at this point.
            Connected = false;
            // update settings
            settings.Server = txtServer.Text;
            // The text boxes are copied into settings before any check, so settings keep these
            // values even when the connection fails.
            settings.Username = txtUsername.Text;
            settings.Password = txtPassword.Text;

            // System Database
            settings.SystemDatabases = GetSystemDatabase();

            // Problems are reported as a returned message string rather than thrown; a null return
            // means success.
            if (settings.SystemDatabases.Count == 0)
            {
                return "Could not locate Dynamics SL system database.";
            }
            List<string> BadDBs = new List<string>();
            foreach (string DB in settings.SystemDatabases)
            {
                // Each candidate is stored in SystemDatabase before DynamicsConnectionString is
                // read for the open attempt.
                settings.SystemDatabase = DB;
                try
                {
                    // The connection is opened only to prove access and is disposed right
                    // afterwards.
                    using (SqlConnection sqlConnection = new SqlConnection(settings.DynamicsConnectionString))
                    {
                        sqlConnection.Open();
                        ConnectionError = null;
                        Connected = true;
                    }
                }
                catch (Exception ex)
                {
                    this.ConnectionError = ex.Message;
                    // Failures are collected rather than removed here, because changing
                    // SystemDatabases while the foreach walks it would throw
                    // InvalidOperationException.
                    BadDBs.Add(settings.SystemDatabase);
                }
            }
            if (!Connected)
                return "Could not connect to Dynamics SL";
            else
            {
                if (BadDBs.Count > 0)
                {
                    foreach (string s in BadDBs)
                    {
                        // Example: with candidates A, B and C, where B fails and C opens,
                        // Connected ends true and SystemDatabases is left as A and C.
                        settings.SystemDatabases.Remove(s);
                    }
                    settings.SystemDatabase = settings.SystemDatabases[settings.SystemDatabases.Count - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Load any settings.
        /// </summary>
        private void SLConnectionControl_Load_1(object sender, EventArgs e)
        {
            if (settings.Server.Length == 0)
            {
                // Stored values win: the fallback from ConnectionAndRegKeyInfo is used only when
                // no server is saved, and it takes elements 0 to 2 of the returned array.
                string[] gpSqlInfo = ConnectionAndRegKeyInfo.GetConnectionInfoFromTORVORIOLogs();
                settings.Server = gpSqlInfo[0];
                settings.Username = gpSqlInfo[1];
                settings.Password = gpSqlInfo[2];
            }

            this.txtServer.Text = settings.Server;
            this.txtUsername.Text = settings.Username;
            // The password box is always filled from settings, and PasswordChar masks the stored
            // value on screen.
            this.txtPassword.Text = settings.Password;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases designer-managed components before the base class disposes the control
                // and its children.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the panel and hooks Load to SLConnectionControl_Load_1, which fills the boxes;
        /// TabIndex values 19, 21 and 23 give the tab order server, user name, password.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbGPIcon = new PictureBox();
            this.txtServer = new TextBox();
            this.txtPassword = new TextBox();
            this.txtUsername = new TextBox();
            this.lPassword = new Label();
            this.lUserName = new Label();
            this.label1 = new Label();
            ((ISupportInitialize)this.pbGPIcon).BeginInit();
            this.SuspendLayout();
            // 
            // pbGPIcon
            // 
            this.pbGPIcon.Image = SL_GOConnector.Properties.Resources.sl_icon;
            this.pbGPIcon.Location = new Point(324, 13);
            this.pbGPIcon.Name = "pbGPIcon";
            this.pbGPIcon.Size = new Size(100, 73);
            this.pbGPIcon.TabIndex = 25;
            this.pbGPIcon.TabStop = false;
            // 
            // txtServer
            // 
            this.txtServer.AutoCompleteMode = AutoCompleteMode.Append;
            this.txtServer.Location = new Point(102, 13);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(210, 20);
            this.txtServer.TabIndex = 19;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(102, 66);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(210, 20);
            this.txtPassword.TabIndex = 23;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(102, 40);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(210, 20);
            this.txtUsername.TabIndex = 21;
            // 
            // lPassword
            // 
            this.lPassword.AutoSize = true;
            this.lPassword.Location = new Point(13, 69);
            this.lPassword.Name = "lPassword";
            this.lPassword.Size = new Size(56, 13);
            this.lPassword.TabIndex = 24;
            this.lPassword.Text = "Password:";
            // 
            // lUserName
            // 
            this.lUserName.AutoSize = true;
            this.lUserName.Location = new Point(13, 43);
            this.lUserName.Name = "lUserName";
            this.lUserName.Size = new Size(61, 13);
            this.lUserName.TabIndex = 22;
            this.lUserName.Text = "User name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Server name:";
            // 
            // SLConnectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pbGPIcon);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lPassword);
            this.Controls.Add(this.lUserName);
            this.Controls.Add(this.label1);
            this.Name = "SLConnectionControl";
            this.Size = new Size(502, 146);
            this.Load += new EventHandler(this.SLConnectionControl_Load_1);
            ((ISupportInitialize)this.pbGPIcon).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
