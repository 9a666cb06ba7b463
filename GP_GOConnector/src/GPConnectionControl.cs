/*
 * Backs a user control that edits a shared GPConnectorSettings object for a SQL Server connection
 * and then checks that connection. On load, a thread-pool worker lists the SQL Server instances on
 * the network and passes each name to the UI thread, which adds it to the server box's
 * autocomplete list. At the same time, the form fields are filled from the saved settings, or from
 * values read from logs when no server is saved. The three company-layout check boxes exclude one
 * another, and each change to them or to the photo choice is written back to the settings at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace GP_GOConnector
{
  [Serializable]
  public partial class GPConnectionControl : UserControl
  {
    /// <summary>
    /// Held by reference and changed in place, so the caller sees every edit made here.
    /// </summary>
    GPConnectorSettings settings;

    AutoCompleteStringCollection networkSqlServers = new AutoCompleteStringCollection();
    /// <summary>
    /// Set only by AttemptConnection.
    /// </summary>
    public bool Connected = false;
    public string ConnectionError = null;

    public GPConnectionControl(GPConnectorSettings settings)
    {
      this.settings = settings;
      InitializeComponent();
    }

    /// <summary>
    /// Runs on a thread-pool thread, because GetDataSources blocks while it scans the network;
    /// controls are touched only through Invoke.
    /// </summary>
    private void PopulateSqlServers(object state)
    {
      DataTable dataSources;
      try
      {
        dataSources = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
      }
      catch (NotImplementedException)
      {
        // Mono has no server browsing; the name is then typed in.
        return;
      }

      string serverName = string.Empty;
      foreach (DataRow dataSource in dataSources.Rows)
      {
        // A row with no instance name gives "SQL01\", which is trimmed to "SQL01"; with instance
        // "GP" the name stays "SQL01\GP".
        serverName = string.Format("{0}\\{1}", dataSource["ServerName"], dataSource["InstanceName"]);

        if (serverName.EndsWith("\\"))
        {
          serverName = serverName.Substring(0, serverName.Length - 1);
        }

        try
        {
          txtServerName.Invoke(new EventHandler(this.AddGpServer), new Object[] { serverName });
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Runs on the UI thread through Invoke. Empty names are skipped, and the list is reassigned
    /// after each add.
    /// </summary>
    private void AddGpServer(object server, EventArgs e)
    {
      txtServerName.Enabled = true;

      string serverToAdd = server as string;

      if (string.IsNullOrEmpty(serverToAdd))
      {
        return;
      }

      this.networkSqlServers.Add(serverToAdd);

      this.Cursor = Cursors.Default;
      this.txtServerName.AutoCompleteCustomSource = this.networkSqlServers;

      return;
    }

    private void GPConnectionControl_Load(object sender, EventArgs e)
    {
      // Replaced before the worker is queued, so every name the worker finds goes into this new
      // collection.
      this.networkSqlServers = new AutoCompleteStringCollection();
      ThreadPool.QueueUserWorkItem(this.PopulateSqlServers);

      MultiLogger.WriteToLog("ABRIDGED_LOG", "Loading GP Sql Settings");

      // Used only when no server is saved: entries 0, 1 and 2 of the returned array become server,
      // user name and password.
      if (settings.Server.Length == 0)
      {
        MultiLogger.WriteToLog("ABRIDGED_LOG", "We don't have settings from the PPState. Trying to get them from TFC now.");
        string[] tfcSettings = ConnectionAndRegKeyInfo.GetConnectionInfoFromTORVORIOLogs();
        settings.Server = tfcSettings[0];
        settings.Username = tfcSettings[1];
        settings.Password = tfcSettings[2];
      }

      txtServerName.Text = settings.Server;
      txtUserName.Text = settings.Username;
      MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Load State from User Space? {0}", settings.LoadedStateFromUserSpace()));
      // The password is shown only when the settings were loaded from user space; otherwise the
      // box starts empty.
      txtPassword.Text = settings.LoadedStateFromUserSpace() ? settings.Password : "";

      gbMultiOptions.Visible = (GeneralProperties.AtParks || settings.IsBinaryStream);
      cbMultiCompany.Checked = settings.IsMultiCompanyOneToMany;
      cbCombinedCompanies.Checked = settings.IsMultiCompanyManyToOne;
      cbBinaryStream.Checked = settings.IsBinaryStream;

      //Set the radio buttons for our profile photo sync
      if (settings.SyncEmployeePhotos)
      {
        this.rbPhotoSyncYes.Checked = true;
      }
      else
      {
        this.rbPhotoSyncNo.Checked = true;
      }
    }

    /// <summary>
    /// Returns null when the check passes and a message when it fails. It also sets ConnectionError
    /// on failure.
    /// </summary>
    public string AttemptConnection()
    {
      this.Connected = false;

      MultiLogger.WriteToLog("ABRIDGED_LOG", "Attempting to connect to dynamics");

      // The text box values are stored in the settings before the connection is tried, and they
      // stay stored even if it fails.
      settings.Server = txtServerName.Text;
      settings.Username = txtUserName.Text;
      settings.Password = txtPassword.Text;
      try
      {
        using (SqlConnection dbConnection = new SqlConnection(settings.SystemConnectionString))
        {
          dbConnection.Open();

          try
          {
            using (SqlCommand command = dbConnection.CreateCommand())
            {
              // A nonzero count of sysobjects named TW000020 rejects the database.
              command.CommandText = @"SELECT count(*) FROM sysobjects where name like 'TW000020'";
              int result = (int)command.ExecuteScalar();
              if (result != 0)
              {
                this.ConnectionError = "You are trying to connect to a database that is not Dynamics GP.";
                this.Connected = false;
                return "Could not connect to Dynamics";
              }
              this.Connected = true;
              return null;
            }
          }
          catch (Exception e)
          {
            // If the check query itself throws, the error is logged and the connection is still
            // reported as made.
            MultiLogger.WriteToLog("ABRIDGED_LOG", "The following error occurred while trying to check for Darwin", e);
            this.ConnectionError = null;
            this.Connected = true;
            return null;
          }
        }
      }
      catch (Exception e)
      {
        MultiLogger.WriteToLog("ABRIDGED_LOG", "The following error occurred while trying to connect to dynamics", e);
        this.ConnectionError = e.Message;
        this.Connected = false;
        return "Could not connect to Dynamics";
      }
    }

    private void SetMultiCompanyFlags()
    {
      this.settings.IsBinaryStream = cbBinaryStream.Checked;
      this.settings.IsMultiCompanyManyToOne = cbCombinedCompanies.Checked;
      this.settings.IsMultiCompanyOneToMany = cbMultiCompany.Checked;
    }

    /// <summary>
    /// Checking one box clears the other two. Each cleared box raises its own handler, which only
    /// saves the flags again.
    /// </summary>
    private void cbCombinedCompanies_CheckedChanged(object sender, EventArgs e)
    {
      if (cbCombinedCompanies.Checked)
      {
        cbBinaryStream.Checked = false;
        cbMultiCompany.Checked = false;
      }
      this.SetMultiCompanyFlags();
    }

    private void cbMultiCompany_CheckedChanged(object sender, EventArgs e)
    {
      if (cbMultiCompany.Checked)
      {
        cbCombinedCompanies.Checked = false;
        cbBinaryStream.Checked = false;
      }
      this.SetMultiCompanyFlags();
    }

    private void cbBinaryStream_CheckedChanged(object sender, EventArgs e)
    {
      if (cbBinaryStream.Checked)
      {
        cbMultiCompany.Checked = false;
        cbCombinedCompanies.Checked = false;
      }
      this.SetMultiCompanyFlags();
    }

    private void gbMultiOptions_Enter(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Both radio buttons share this handler, which also fires for the button turning off. Reading
    /// the Yes button gives the final choice either way.
    /// </summary>
    private void rbPhotoSync_CheckedChanged(object sender, EventArgs e)
    {
      settings.SyncEmployeePhotos = this.rbPhotoSyncYes.Checked;
    }
  }
}
