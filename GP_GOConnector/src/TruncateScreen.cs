/*
 * Fills a combo box with the distinct databases of the syncing companies, and on each selection
 * moves the one shared SqlConnection to that database and rebuilds a checkbox tree of its checksum
 * tables, grouped under fixed areas with unmapped tables under "Other". The Truncate button
 * collects the checked leaf table names and empties each table, either in the selected database or
 * in every listed database in turn. When TRUNCATE fails with a replication error, it falls back to
 * DELETE. The connection is opened on load, used by every handler and disposed when the form
 * closes.
 */
using Syvetix;
using Syvetix.GSUtils;
using IGOConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GP_GOConnector
{
    public partial class TruncateScreen : Form
    {
        /// <summary>
        /// Shared by every handler; its current database, switched with ChangeDatabase, decides
        /// where the schema query and every truncation run.
        /// </summary>
        SqlConnection con;
        private List<TheirCompany> companies;
        private string Server;
        /// <summary>
        /// Set in the load handler; while it is true, the selection handler does not open a closed
        /// connection.
        /// </summary>
        private bool loading;
        /// <summary>
        /// The same five names as the Evaluations area. In single-database mode, a replication
        /// failure on any one of them deletes the rows of all five.
        /// </summary>
        private List<string> TablesThatAllMustBeTruncatedTogether = new List<string>();

        public TruncateScreen( List<TheirCompany> syncingCompanies, string connectionString, string server )
        {
            InitializeComponent();
            // Created here but opened in the load handler, before anything queries it.
            con = new SqlConnection( connectionString );
            companies = syncingCompanies;
            Server = server;
            labMessage.Text = "";
            TablesThatAllMustBeTruncatedTogether.Add( "GO_EmployeeEvaluationHeader_CheckSums" );
            TablesThatAllMustBeTruncatedTogether.Add( "GO_EmployeeCriteriaScores_CheckSums" );
            TablesThatAllMustBeTruncatedTogether.Add( "GO_EVL_Scores_CheckSums" );
            TablesThatAllMustBeTruncatedTogether.Add( "GO_EVL_CRITERIA_CheckSums" );
            TablesThatAllMustBeTruncatedTogether.Add( "GO_EvalDocuments_CheckSums" );
        }

        private void TruncateScreen_Load( object sender, EventArgs e )
        {
            // Opening the connection before setting SelectedIndex matters, because that assignment
            // raises cbDatabases_SelectedIndexChanged, which changes database and queries the
            // schema.
            try
            {
                loading = true;
                if( con.State == ConnectionState.Closed )
                {
                    con.Open();
                }
                cbDatabases.Items.Clear();
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Grabbing companies to fill the companies list on the truncate screen" );
                foreach( var comp in companies )
                {
                    var db = GP_Connector.GetDatabase( comp );
                    // Several companies can map to the same database; each database is listed
                    // once.
                    if( !cbDatabases.Items.Contains( db ) )
                    {
                        cbDatabases.Items.Add( db );
                    }
                }
                // Raises the selection handler, which builds the tree for the first database. With
                // no companies this assignment throws and the catch below only logs it.
                cbDatabases.SelectedIndex = 0;
            }
            catch( Exception ex )
            {
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Exception loading truncate screen", ex );
            }
        }

        private void FillTruncateTree()
        {
            try
            {
                // Maps each area node to the exact table names that belong under it.
                Dictionary<TreeNode, List<string>> topLevelWithMapping = new Dictionary<TreeNode, List<string>>();
                treeView1.Nodes.Clear();
                treeView1.CheckBoxes = true;
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Creating Root and top level nodes" );
                TreeNode root = new TreeNode( "Full" );
                TreeNode paystubs = new TreeNode( "Paystubs" );
                TreeNode timeoff = new TreeNode( "TimeOff" );
                TreeNode evaluations = new TreeNode( "Evaluations" );
                TreeNode benefits = new TreeNode( "Benefits" );
                TreeNode pts = new TreeNode( "PTS" );
                TreeNode ebe = new TreeNode( "Employee Benefit Elections" );
                TreeNode other = new TreeNode( "Other" );
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Adding top level nodes to table mapping" );
                topLevelWithMapping.Add( paystubs, new List<string>() { "GO_EarningsDetail_CheckSums", "GO_TaxDetail_CheckSums", "GO_DeductionDetail_CheckSums", "GO_BenefitDetail_CheckSums", "GO_PayRecordsView_CheckSums" } );
                topLevelWithMapping.Add( timeoff, new List<string>() { "GO_TimeOffCodes_CheckSums", "GO_TimeOffValues_CheckSums", "GO_TOH_TimeOffValues_CheckSums" } );
                topLevelWithMapping.Add( evaluations, new List<string>() { "GO_EmployeeEvaluationHeader_CheckSums", "GO_EmployeeCriteriaScores_CheckSums", "GO_EVL_Scores_CheckSums", "GO_EVL_CRITERIA_CheckSums", "GO_EvalDocuments_CheckSums" } );
                topLevelWithMapping.Add( benefits, new List<string>() { "GO_BFT_Benefits_CheckSums", "GO_BenefitOptions_CheckSums", "GO_BenefitOptionCoverages_CheckSums", "GO_LifeInsuranceAgeTiers_CheckSums", "GO_EmployeeRetirementElections_CheckSums", "GO_BenefitEmployeeElections_CheckSums", "GO_EmployeeRetirementElectionTiers_CheckSums" } );
                topLevelWithMapping.Add( pts, new List<string>() { "GO_CompanyFutaInfos_CheckSums", "GO_CompanySutaInfos_CheckSums", "GO_EmployeBenefitAdvisedStatus_CheckSums", "GO_CompanyStateW2Infos_CheckSums", "GO_Company940_CheckSums", "GO_Company941_CheckSums", "GO_TAXCODEMAPPING_CheckSums", "GO_EmployeeSutaInfos_CheckSums", "GO_Liabilities_CheckSums" } );
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Adding top level nodes to root");
                root.Nodes.Add( paystubs );
                root.Nodes.Add( timeoff );
                root.Nodes.Add( evaluations );
                root.Nodes.Add( benefits );
                root.Nodes.Add( pts );
                root.Nodes.Add( other );
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Adding nodes to the other section" );
                // Runs in the connection's current database, so the tree shows only tables that
                // exist there; mapped names missing from this database never appear.
                var quer = new SqlCommand( "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE 'GO%CheckSums'", con );
                using( GSSqlDataReader reader = (GSSqlDataReader)quer.ExecuteReader() )
                {
                    while( reader.Read() )
                    {
                        var table = reader.GetString( "TABLE_NAME" );
                        bool otherNeeded = true;
                        // A table goes under every area whose list contains it. For example,
                        // GO_TaxDetail_CheckSums lands under Paystubs, and a name in no list, such
                        // as GO_Foo_CheckSums, lands under Other.
                        foreach( var key in topLevelWithMapping )
                        {
                            if( key.Value.Contains( table ) )
                            {
                                otherNeeded = false;
                                key.Key.Nodes.Add( table );
                            }
                        }
                        if( otherNeeded )
                        {
                            other.Nodes.Add( table );
                        }
                    }
                }
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Remove empty nodes" );
                // Nodes are collected first and removed afterwards, because removing from
                // root.Nodes while enumerating it would throw. An area with no tables in this
                // database, such as TimeOff when none of its three tables exist, is dropped.
                List<TreeNode> childrenToRemove = new List<TreeNode>();
                foreach( TreeNode node in root.Nodes )
                {
                    if( node != null )
                    {
                        MultiLogger.WriteToLog( "ABRIDGED_LOG", $"Checking node {node.Text}" );
                        if( node.Nodes != null )
                        {
                            if( node.Nodes.Count == 0 )
                            {
                                childrenToRemove.Add( node );
                            }
                        }
                        else
                        {
                            MultiLogger.WriteToLog( "ABRIDGED_LOG", "This Node has no nodes" );
                        }
                    }
                    else
                    {
                        MultiLogger.WriteToLog( "ABRIDGED_LOG", "Node is Null" );
                    }
                }
                foreach( TreeNode child in childrenToRemove )
                {
                    root.Nodes.Remove( child );
                }
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Adding Root node to tree" );
                // The root is always the only top node, which the Truncate and Check All handlers
                // rely on through Nodes[0].
                treeView1.Nodes.Add( root );
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Adding top level nodes to root" );
                root.Expand();
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Set Server Text" );
                labServer.Text = Server;
            }
            catch( Exception ex )
            {
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Error filling truncate tree", ex );
                labMessage.Text = ex.Message;
                if( treeView1.Nodes.Count == 0 )
                {
                    treeView1.Nodes.Add( new TreeNode( "Full" ) );
                }
            }
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket, so a]b becomes [a]]b] and
        /// the name cannot end the identifier early.
        /// </summary>
        private static string QuoteIdentifier( string name )
        {
            return "[" + name.Replace( "]", "]]" ) + "]";
        }

        private void btnTruncate_Click( object sender, EventArgs e )
        {
            labMessage.Text = string.Empty;
            // This count includes checked root and area nodes, while GetTableToTruncate below
            // takes only checked leaves.
            var count = GetCheckedTreeNodeCount( treeView1.Nodes[0] );
            if( count == 0 )
            {
                labMessage.Text = "Please select a table to truncate";
                return;
            }
            try
            {
                List<string> tables = new List<string>();
                GetTableToTruncate( treeView1.Nodes[0], tables );
                if( tables.Count == 0 )
                {
                    labMessage.Text = "Please select a table to truncate";
                    return;
                }
                MultiLogger.WriteToLog( "ABRIDGED_LOG", $"Truncating tables: {string.Join(", ",tables)}" );
                if( cb_all_companies.Checked )
                {
                    // Every listed database is processed with the same table list, taken from the
                    // tree of the selected database.
                    foreach( var dbItem in cbDatabases.Items )
                    {
                        MultiLogger.WriteToLog( "ABRIDGED_LOG", $"Truncating on DB {dbItem}" );
                        try
                        {
                            // A failure here is logged and ends the run through the outer catch,
                            // so no table is emptied in the wrong database.
                            con.ChangeDatabase( dbItem.ToString() );
                        }
                        catch( Exception ex )
                        {
                            MultiLogger.WriteToLog( "ABRIDGED_LOG", "Error changing database", ex );
                            throw;
                        }
                        foreach( var table in tables )
                        {
                            MultiLogger.WriteToLog( "ABRIDGED_LOG", $"Truncate Table {table}" );
                            try
                            {
                                // A table chosen from the selected database's tree may be missing
                                // in another database, so it is truncated only when the check
                                // returns 1. A null or non-int result counts as missing.
                                // Apostrophes are doubled so the name stays inside the string
                                // literal.
                                if( SqlUtils.ExecuteScalar( $"IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{table.Replace( "'", "''" )}') BEGIN SELECT 1 END ELSE BEGIN SELECT 0 END", con ) as int? == 1 )
                                {
                                    SqlUtils.ExecuteNonQuery( "TRUNCATE TABLE " + QuoteIdentifier( table ), con );
                                }
                            }
                            catch( Exception ex )
                            {
                                // TRUNCATE is refused on a table published for replication, so
                                // DELETE removes all rows instead. In this mode only the failing
                                // table is deleted, not the whole evaluation group. Any other
                                // error goes to the outer catch and stops all remaining tables and
                                // databases.
                                if( ex.Message.ToLower().Contains( "published for replication" ) )
                                {
                                    SqlUtils.ExecuteNonQuery( $"DELETE FROM {QuoteIdentifier( table )}", con );
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                        // Set after each database finishes.
                        labMessage.Text = "Truncation Complete";
                    }
                }
                else
                {
                    // An all-databases run leaves the connection on the last listed database.
                    con.ChangeDatabase( cbDatabases.SelectedItem.ToString() );
                    MultiLogger.WriteToLog( "ABRIDGED_LOG", $"Truncating on DB {con.Database}" );
                    // No existence check here: these names were read from this database's schema
                    // when the tree was built.
                    foreach( var tb in tables )
                    {
                        try
                        {
                            SqlUtils.ExecuteNonQuery( "TRUNCATE TABLE " + QuoteIdentifier( tb.ToString() ), con );
                        }
                        catch( Exception ex )
                        {
                            if( ex.Message.ToLower().Contains( "published for replication" ) )
                            {
                                // If one evaluation table hits the replication error, all five that
                                // exist in this database are emptied with DELETE, including ones
                                // not checked or already truncated. The loop then goes on with the
                                // remaining checked tables.
                                if( TablesThatAllMustBeTruncatedTogether.Contains( tb.ToString() ) )
                                {
                                    foreach( var forcedTB in TablesThatAllMustBeTruncatedTogether )
                                    {
                                        SqlUtils.ExecuteNonQuery( $"IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{forcedTB.Replace( "'", "''" )}') DELETE FROM {QuoteIdentifier( forcedTB )}", con );
                                    }
                                }
                                else
                                {
                                    SqlUtils.ExecuteNonQuery( $"DELETE FROM {QuoteIdentifier( tb.ToString() )}", con );
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    labMessage.Text = "Truncation Complete";
                }
            }
            catch( Exception ex )
            {
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Error Truncating", ex );
                // Nothing runs in a transaction, so tables emptied before the error stay empty.
                labMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Walks the tree depth-first and adds only checked leaves, skipping names already added.
        /// Check marks on the root and area nodes themselves are ignored.
        /// </summary>
        private void GetTableToTruncate( TreeNode treeNode, List<string> tables )
        {
            if( treeNode.Nodes.Count > 0 )
            {
                foreach( TreeNode node in treeNode.Nodes )
                {
                    GetTableToTruncate( node, tables );
                }
            }
            else if( treeNode.Checked && !tables.Contains( treeNode.Text ) )
            {
                tables.Add( treeNode.Text );
            }
        }

        /// <summary>
        /// Counts every checked node in the subtree, the node itself included. For example, a
        /// checked root with only Paystubs and its five tables checked gives 1 + 1 + 5 = 7.
        /// </summary>
        private int GetCheckedTreeNodeCount( TreeNode treeNode )
        {
            int count = 0;

            foreach( TreeNode childNode in treeNode.Nodes )
            {
                count = count + GetCheckedTreeNodeCount( childNode );
            }
            if( treeNode.Checked )
            {
                count = count + 1;
            }
            return count;
        }

        private void cbDatabases_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // The load handler opens the connection before the first selection, so this switch
                // runs on an open connection.
                con.ChangeDatabase( cbDatabases.SelectedItem.ToString() );
                if( con.State == ConnectionState.Closed && !loading )
                {
                    con.Open();
                }
                labMessage.Text = "";
                // Rebuilding drops all check marks from the previous database.
                FillTruncateTree();
            }
            catch( Exception ex )
            {
                MultiLogger.WriteToLog( "ABRIDGED_LOG", "Error switching databases", ex );
            }
        }

        private void btnCancel_Click( object sender, EventArgs e )
        {
            // Closes before the form closes; OnFormClosing then disposes the connection on this
            // path and on every other way of closing.
            if( con.State == ConnectionState.Open )
            {
                con.Close();
            }
            this.Close();
        }

        private void btnCheckAll_Click( object sender, EventArgs e )
        {
            // The caption holds the state. "Check All" checks the root and every descendant, then
            // the caption flips to "Check None" for the next click.
            CheckChildTreeNodes( treeView1.Nodes[0], btnCheckAll.Text == "Check All" );
            btnCheckAll.Text = btnCheckAll.Text == "Check All" ? "Check None" : "Check All";
        }

        private void treeView1_NodeMouseClick( object sender, TreeNodeMouseClickEventArgs e )
        {
            // Pushes the clicked node's current check state down to all its descendants, so
            // checking an area or the root checks every table under it.
            CheckChildTreeNodes( e.Node, e.Node.Checked );
        }

        private void CheckChildTreeNodes( TreeNode node, bool isChecked )
        {
            // Setting Checked here does not raise NodeMouseClick, so the recursion does not
            // re-enter the click handler.
            node.Checked = isChecked;
            foreach( TreeNode child in node.Nodes )
            {
                CheckChildTreeNodes( child, isChecked );
            }
        }

        protected override void OnFormClosing( FormClosingEventArgs e )
        {
            // Runs on every close path, including the window's close box, so the connection is
            // released even when Done is not used.
            con.Dispose();
            base.OnFormClosing( e );
        }
    }
}
