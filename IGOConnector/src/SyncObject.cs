/*
 * Describes one table copy: an origin table, a destination name and the key columns. The names of
 * the origin's checksum and temporary tables are derived from the origin name.
 */
using System;
using System.Data.SqlClient;

namespace IGOConnector
{
    [Serializable()]
    public class SyncObject
    {
        string from;
        string to;
        string[] keys;

        /// <summary>
        /// For an origin of Checks this gives Checks_CheckSums, and TempTable gives ChecksTABLE.
        /// </summary>
        public string CheckSumTable { get { return from + "_CheckSums"; } }
        public string TempTable { get { return from + "TABLE"; } }

        public SyncObject()
        {
            from = "";
            to = "";
            keys = null;
        }

        public SyncObject(string from, string to, string[] keys)
        {
            this.from = from;
            this.to = to;
            this.keys = keys;
        }

        public string Origin { get { return from; } }
        public string Destination { get { return to; } }

        public string[] KeyValues { get { return keys; } }

        /// <summary>
        /// Counts rows in INFORMATION_SCHEMA.TABLES that match the origin name in the connection's
        /// current database, so the connection must already be open. Any failure returns true, so
        /// callers treat an error as the table existing.
        /// </summary>
        public bool Exists(SqlConnection con)
        {
            try
            {
                using (SqlCommand com = con.CreateCommand())
                {
                    com.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TableName";
                    com.Parameters.AddWithValue("@TableName", this.from);
                    return (int)com.ExecuteScalar() > 0;
                }
            }
            catch
            {
                return true;
            }
        }
    }
}
