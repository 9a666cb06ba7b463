/*
 * Support tool: runs the SQL text typed in the box against the database chosen in the list (the
 * server's databases, starting on the given catalog), split on GO lines, and shows the rows or the
 * number of rows affected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace GP_GOConnector
{
    public partial class SqlRunner : Form
    {
        private string server, user, password;

        public SqlRunner(string server, string catalog, string user, string password, string systemConnectionString)
        {
            this.server = server;
            this.user = user;
            this.password = password;
            InitializeComponent();
            labServer.Text = server;
            using (SqlConnection con = new SqlConnection(systemConnectionString))
            {
                con.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT name FROM master.dbo.sysdatabases ORDER BY name", con))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        cbDatabases.Items.Add(dr.GetString(0));
                    }
                }
            }
            cbDatabases.SelectedItem = catalog;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            string catalog = cbDatabases.Text;
            labMessage.Text = "";
            try
            {
                using (SqlConnection con = new SqlConnection("Data Source=" + server + ";Integrated Security=no;Initial Catalog=" + catalog + ";User Id=" + user + ";Password=" + password + ";"))
                {
                    con.Open();
                    int affected = 0;
                    DataTable lastResult = null;
                    foreach (string batch in System.Text.RegularExpressions.Regex.Split(txtSql.Text, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        if (batch.Trim().Length == 0) continue;
                        using (SqlCommand cmd = new SqlCommand(batch, con))
                        {
                            cmd.CommandTimeout = 0;
                            DataTable result = new DataTable();
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                result.Load(dr);
                                affected += Math.Max(dr.RecordsAffected, 0);
                            }
                            if (result.Columns.Count > 0) lastResult = result;
                        }
                    }
                    dgvResults.DataSource = lastResult;
                    labMessage.Text = lastResult != null ? lastResult.Rows.Count + " row(s) returned." : affected + " row(s) affected.";
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running sql in " + catalog, ex);
                labMessage.Text = ex.Message;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
