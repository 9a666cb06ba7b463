/*
 * Moves table data between a local SQL Server database and a sync web service. Outbound,
 * CreateBulkToSyncPartialFile reshapes rows to match column definitions. GetTableDefinitions
 * caches those definitions in the static TableDefinitions until ClearTableDefinitions is called,
 * and CreatePartialFile zips the rows into tab-separated .dat files for SendBulkToSyncFile. Upload
 * and UploadFromTORVORIO queue row keys in tracker tables and send batches as zipped XML built by
 * CompressDataTable. Upload sends only rows whose CHECKSUM has no confirmed _CheckSums entry, and
 * the RefreshCheckSums overloads later confirm those entries. Inbound, Download pages data through
 * DecompressDataTable into InsertSyncDataTableIntoDatabase, which runs batched INSERT text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using QuaraNo.GOSyncWebSecureService;
using System.IO;
using System.Xml;
using ServiceStack.Text;
using Syvetix;
using Syvetix.GSUtils;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;

namespace ElreNo
{
    /// <summary>
    /// Static helpers only. The one piece of shared mutable state is the TableDefinitions cache,
    /// guarded by _lock. Other static fields are fixed sizes and timeouts, plus a lock that
    /// serializes file uploads.
    /// </summary>
    public class SyncUtils
    {
        /// <summary>
        /// Resets the cache under _lock so the next GetTableDefinitions call loads definitions
        /// again. The cache is not keyed by syncID, so without this call every later sync keeps
        /// using the definitions loaded for the first syncID.
        /// </summary>
        public static void ClearTableDefinitions()
        {
            lock(_lock)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling clear table definitions");
                TableDefinitions = null;
            }
        }
        /// <summary>
        /// Batch size for Upload and UploadFromTORVORIO: each loop pass copies at most this many
        /// pending keys into the _RowsToGrab table and sends them as one compressed upload. A table
        /// with 12000 pending rows takes three uploads (5000, 5000, 2000), and then a fourth pass
        /// that inserts 0 rows ends the loop.
        /// </summary>
        private static int NumberOfRowsToGrab = 5000;
        /// <summary>
        /// SqlCommand.CommandTimeout is in seconds, so 300000 allows about 83 hours per statement
        /// before SqlClient gives up.
        /// </summary>
        private static int COMMAND_TIMEOUT = 300000;
        /// <summary>
        /// Pairs a source column name with a destination column name.
        /// InsertSyncDataTableIntoDatabase, CreateKeysTableForSync and the key-table step compare
        /// FromColumn with plain ==, so the match is exact and case-sensitive.
        /// </summary>
        [Serializable]
        public class ColumnMap
        {
            /// <summary>
            /// Leaves both names null; callers set the properties afterwards.
            /// </summary>
            public ColumnMap() { }
            public ColumnMap(string fromColumn, string toColumn)
            {
                this.FromColumn = fromColumn;
                this.ToColumn = toColumn;
            }
            public string FromColumn { get; set; }
            public string ToColumn { get; set; }
        }

        /// <summary>
        /// Runs query on scon and opens the connection first if needed, leaving it open afterwards.
        /// The rows go into a DataTable named tableName, which is passed to the DataTable overload.
        /// Returns that overload's .dat path, or an empty string when the query fails, so callers
        /// must treat "" as failure.
        /// </summary>
        public static string CreateBulkToSyncPartialFile(int syncID, int pcid, int segment, string tableName, string query, string CompanyID, SqlConnection scon, ProgressBar prog = null)
        {
            try
            {
                if(scon.State != ConnectionState.Open)
                    scon.Open();

                var dtable = new DataTable(tableName);
                using(var da = new SqlDataAdapter())
                {
                    using(var com = new SqlCommand(query, scon))
                    {
                        // 1000 * 100 gives 100000 seconds, roughly 28 hours, for this single
                        // query.
                        com.CommandTimeout = 1000 * 100;
                        da.SelectCommand = com;
                        // FillSchema runs before Fill so the columns carry the database types and
                        // primary key. With a key present, Fill merges rows that share a key
                        // instead of adding duplicates.
                        da.FillSchema(dtable, SchemaType.Mapped);
                        da.Fill(dtable);
                    }
                }

                // The DataTable overload finds column definitions by the table's name. tableName
                // must therefore equal a definition key, or match one after "GO_" is removed, or
                // after its last four characters are cut off.
                return ElreNo.SyncUtils.CreateBulkToSyncPartialFile(syncID, pcid, dtable, segment, CompanyID, prog);
            }
            catch(Exception ex)
            {
                // The exception is logged together with the query text and swallowed; the empty
                // string is the only failure signal the caller gets.
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Exception filling the datatable using query \"{0}\"", query),ex);
                return string.Empty;
            }
        }
        
        /// <summary>
        /// InsertSyncDataTableIntoDatabase executes its accumulated INSERT text whenever the row
        /// index is a nonzero multiple of this value. With 2500 rows, the first command carries
        /// rows 0 to 1000 (1001 statements), the second rows 1001 to 2000, and the remainder runs
        /// after the loop.
        /// </summary>
        static int maxRecordsBeforeCommit = 1000;
        /// <summary>
        /// Lock object for TableDefinitions, taken by ClearTableDefinitions, GetTableDefinitions
        /// and the dictionary lookups in the DataTable overload of CreateBulkToSyncPartialFile.
        /// </summary>
        static object _lock = new object();
        /// <summary>
        /// Maps each TableName found in the downloaded column infos to that table's SyncColumnInfo
        /// list; null means not loaded yet.
        /// </summary>
        static Dictionary<string, List<SyncColumnInfo>> TableDefinitions = null;

        /// <summary>
        /// Builds destdt from the table's column definitions, in OrdinalPosition order and typed by
        /// each DataType string. Each source row is then copied by column name with per-type
        /// cleanup. Columns still blank are filled from DefaultValue or set to DBNull, and SyncID
        /// and CompanyID are stamped on every row. The result goes to CreatePartialFile. Source
        /// columns with no definition are dropped, and definition columns missing from the source
        /// are defaulted. Returns the file path, or "" on failure.
        /// </summary>
        public static string CreateBulkToSyncPartialFile(int syncID, int pcid, System.Data.DataTable dtable,
            int segment, string CompanyID, ProgressBar prog)
        {
            try
            {
                // A local switch: set it to true and every stage logs, including one line per
                // cell, which on large tables floods the log.
                bool extremeLogging = false;

                // Once the cache is loaded this returns the same dictionary whatever pcid and
                // syncID are passed, so these arguments only matter on the first load after
                // ClearTableDefinitions.
                TableDefinitions = GetTableDefinitions(pcid, syncID);
                DataTable destdt = new DataTable(dtable.TableName);
                List<SyncColumnInfo> cinfos = null;

                if (TableDefinitions == null)
                {
                    if (extremeLogging)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "we didn't have table definitions...");
                    }

                    TableDefinitions = GetTableDefinitions(pcid, syncID);
                }

                // Tries three keys in order: the exact table name; the name with every "GO_"
                // removed ("GO_Orders" becomes "Orders"); then the name minus its last four
                // characters ("Orders_Tmp" becomes "Orders"). A name shorter than four characters
                // makes Substring throw, which the outer catch turns into "".
                if (TableDefinitions.ContainsKey(dtable.TableName))
                {
                    if (extremeLogging)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "grabbed colinfos");
                    }
                    lock(_lock)
                    {
                        cinfos = TableDefinitions[dtable.TableName]; 
                    }
                        
                }
                else if (TableDefinitions.ContainsKey(dtable.TableName.Replace("GO_", "")))
                {
                    lock (_lock)
                    {
                        cinfos = TableDefinitions[dtable.TableName.Replace("GO_", "")];
                    }

                }
                else if (TableDefinitions.ContainsKey(dtable.TableName.Substring(0, dtable.TableName.Length - 4)))
                {
                    lock (_lock)
                    {
                        cinfos = TableDefinitions[dtable.TableName.Substring(0, dtable.TableName.Length - 4)];
                    }
                }
                else
                {
                    // With no matching definitions no file is written, and the empty result tells
                    // the caller so.
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception finding the correct tabledefinition object");
                    return string.Empty;
                }

                try
                {
                    if (extremeLogging)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "started to form the table");
                    }

                    int count = 1;
                    // Because columns are added in OrdinalPosition order, the tab-separated field
                    // order in the .dat file follows the definitions, not the column order of the
                    // source query.
                    foreach (SyncColumnInfo info in cinfos.OrderBy(c => c.OrdinalPosition))
                    {
                        if (extremeLogging)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Count is {0} of {1}", count, cinfos.Count));
                        }

                        {
                            {
                                // Add(name) creates a string column that the switch then retypes,
                                // which is allowed because destdt has no rows yet. "date" and
                                // "datetime" both become DateTime, "money" and "decimal" both
                                // Decimal, and unknown names stay String. If one table's
                                // definitions name the same column twice, Add throws and the catch
                                // below returns "".
                                destdt.Columns.Add(info.ColumnName);
                                switch (info.DataType)
                                {
                                    case "string":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.String);
                                        break;
                                    case "decimal":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Decimal);
                                        break;
                                    case "bool":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Boolean);
                                        break;
                                    case "int":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Int32);
                                        break;
                                    case "datetime":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.DateTime);
                                        break;
                                    case "date":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.DateTime);
                                        break;
                                    case "bigint":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Int64);
                                        break;
                                    case "money":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Decimal);
                                        break;
                                    case "image":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.Byte[]);
                                        break;
                                    case "nchar":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.String);
                                        break;
                                    case "nvarchar":
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.String);
                                        break;
                                    default:
                                        destdt.Columns[info.ColumnName].DataType = typeof(System.String);
                                        break;
                                }
                                count++;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception setting up the formatted datatable", ex);
                    return string.Empty;
                }
                if (extremeLogging)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "finished making the table");
                }

                // Only used in log messages, to identify the row being copied.
                int rowCounter = 0;

                // Each source row becomes exactly one destdt row. A failure while copying cells is
                // logged and the row is still added, holding whatever was set before the failure.
                foreach (DataRow row in dtable.Rows)
                {
                    DataRow newRow = destdt.NewRow();

                    try
                    {
                        // Walks the source columns, not the definitions. A column named RowNum is
                        // never copied, even when a definition names it.
                        foreach (DataColumn col in row.Table.Columns)
                        {
                            if (col.ColumnName == "RowNum") continue; 
                            if (extremeLogging)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Inserting the data.  Row: {0} Column: {1}", rowCounter, col.Ordinal));
                            }

                            // DataColumnCollection.Contains ignores case, so a source "companyid"
                            // still lands in a destination "CompanyID"; source columns with no
                            // destination counterpart are skipped.
                            if (destdt.Columns.Contains(col.ColumnName))
                            {

                                // typeof(bool).Name is "Boolean", so this branch takes every bool
                                // column. The tests use Contains and check "1" before "0": "10"
                                // and "true" give true, "0" and "False" give false, and anything
                                // else, including DBNull (whose text is empty), gives false.
                                if (destdt.Columns[col.ColumnName].DataType.Name.ToLower().Trim() == "boolean")
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Boolean Value");
                                    }

                                    if (row[col.ColumnName].ToString().Trim().Contains("1") || row[col.ColumnName].ToString().ToLower().Trim().Contains("true"))
                                    {
                                        newRow[col.ColumnName] = true;
                                    }
                                    else if (row[col.ColumnName].ToString().Trim().Contains("0") || row[col.ColumnName].ToString().ToLower().Trim().Contains("false"))
                                    {
                                        newRow[col.ColumnName] = false;
                                    }
                                    else
                                    {
                                        newRow[col.ColumnName] = false;
                                    }

                                }
                                else if (destdt.Columns[col.ColumnName].DataType.Name.ToLower() == "bool")
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Boolean Value");
                                    }

                                    if (row[col.ColumnName].ToString().Contains("1"))
                                    {
                                        newRow[col.ColumnName] = true;
                                    }
                                    else if (row[col.ColumnName].ToString().Contains("0"))
                                    {
                                        newRow[col.ColumnName] = false;
                                    }
                                    else
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                }
                                else if (destdt.Columns[col.ColumnName].DataType.Name.ToLower() == "datetime")
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Datetime Value");
                                    }

                                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    {
                                        newRow[col.ColumnName] = new DateTime(1900, 1, 1);
                                    }
                                    else
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                }
                                else if (destdt.Columns[col.ColumnName].DataType.Name.ToLower() == "decimal"
                                    || destdt.Columns[col.ColumnName].DataType.Name.ToLower() == "money")
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Decimal Value");
                                    }

                                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    {
                                        newRow[col.ColumnName] = new decimal(0.0);
                                    }
                                    else
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                }
                                else if (destdt.Columns[col.ColumnName].DataType.Name.ToLower().Contains("int"))
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Int Value");
                                    }

                                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    {
                                        newRow[col.ColumnName] = 0;
                                    }
                                    else
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                }
                                else if (destdt.Columns[col.ColumnName].DataType == typeof(byte[]))
                                {
                                    newRow[col.ColumnName] = row[col.ColumnName];
                                }
                                else
                                {
                                    if (extremeLogging)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Default Value");
                                    }

                                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    {
                                        newRow[col.ColumnName] = "";
                                    }
                                    else
                                    {
                                        string temp = row[col.ColumnName].ToString();

                                        temp = temp.Replace('\n', ' ');
                                        temp = temp.Replace('\r', ' ');
                                        temp = temp.Replace('\t', ' ');
                                        newRow[col.ColumnName] = temp;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only this row's copy is abandoned; the row is still added below with the
                        // cells set so far.
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception inserting data for a required column", ex);
                    }

                    try
                    {
                        // Iterates the definitions in list order, not OrdinalPosition. Since the
                        // copy step already turned empty numbers, dates and bools into 0,
                        // 1900-01-01 or false, the blank test below in practice catches string
                        // columns holding "" and columns the source did not supply at all.
                        foreach (SyncColumnInfo info in cinfos)
                        {

                            //Check to see if this column is not already given a valid value
                            if (string.IsNullOrEmpty(newRow[info.ColumnName].ToString()))
                            {
                                // A non-empty DefaultValue is converted by the destination type.
                                // "int32", "datetime" and "decimal" use Parse with the current
                                // culture, "boolean" is true only when the text contains "1", and
                                // other types take the raw text. A default that does not parse
                                // throws, and the catch below abandons the whole file with "".
                                if (!string.IsNullOrEmpty(info.DefaultValue))
                                {
                                    //If they didn't pass in a valid value, lets put the default value in
                                    if (row.Table.Columns.Contains(info.ColumnName))
                                    {
                                        //Yes, pcs passed a column, however, they didn't pass a valid value so use the default
                                        if (string.IsNullOrEmpty(row[info.ColumnName].ToString()))
                                        {
                                            // Type names come from Type.Name lowercased, so Int64
                                            // and Byte[] columns fall to the default case and
                                            // receive the raw default text.
                                            switch (destdt.Columns[info.ColumnName].DataType.Name.ToLower())
                                            {
                                                case "int32":
                                                    newRow[info.ColumnName] = int.Parse(info.DefaultValue);
                                                    break;
                                                case "datetime":
                                                    newRow[info.ColumnName] = DateTime.Parse(info.DefaultValue);
                                                    break;
                                                case "boolean":
                                                    if (info.DefaultValue.Contains("1"))
                                                    {
                                                        newRow[info.ColumnName] = true;
                                                    }
                                                    else
                                                    {
                                                        newRow[info.ColumnName] = false;
                                                    }

                                                    break;
                                                case "decimal":
                                                    newRow[info.ColumnName] = decimal.Parse(info.DefaultValue);
                                                    break;
                                                default:
                                                    if (extremeLogging)
                                                    {
                                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Default Value!! " + info.ColumnName);
                                                    }
                                                    newRow[info.ColumnName] = info.DefaultValue;
                                                    break;
                                            }
                                        }
                                        //Same as the if above except without the check for empty
                                        else
                                        {
                                            switch (destdt.Columns[info.ColumnName].DataType.Name.ToLower())
                                            {
                                                case "int32":
                                                    newRow[info.ColumnName] = int.Parse(info.DefaultValue);
                                                    break;
                                                case "datetime":
                                                    newRow[info.ColumnName] = DateTime.Parse(info.DefaultValue);
                                                    break;
                                                case "boolean":
                                                    if (info.DefaultValue.Contains("1"))
                                                    {
                                                        newRow[info.ColumnName] = true;
                                                    }
                                                    else
                                                    {
                                                        newRow[info.ColumnName] = false;
                                                    }

                                                    break;
                                                case "decimal":
                                                    newRow[info.ColumnName] = decimal.Parse(info.DefaultValue);
                                                    break;
                                                default:
                                                    if (extremeLogging)
                                                    {
                                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Default Value!! " + info.ColumnName);
                                                    }
                                                    newRow[info.ColumnName] = info.DefaultValue;
                                                    break;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The definition's column is absent from the source table,
                                        // so the default is applied unconditionally.
                                        switch (destdt.Columns[info.ColumnName].DataType.Name.ToLower())
                                        {
                                            case "int32":
                                                newRow[info.ColumnName] = int.Parse(info.DefaultValue);
                                                break;
                                            case "datetime":
                                                newRow[info.ColumnName] = DateTime.Parse(info.DefaultValue);
                                                break;
                                            case "boolean":
                                                if (info.DefaultValue.Contains("1"))
                                                {
                                                    newRow[info.ColumnName] = true;
                                                }
                                                else
                                                {
                                                    newRow[info.ColumnName] = false;
                                                }

                                                break;
                                            case "decimal":
                                                newRow[info.ColumnName] = decimal.Parse(info.DefaultValue);
                                                break;
                                            default:
                                                if (extremeLogging)
                                                {
                                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Default Value!! " + info.ColumnName);
                                                }
                                                newRow[info.ColumnName] = info.DefaultValue;
                                                break;
                                        }

                                    }

                                }

                                // Checked after the default block. Because it requires an empty
                                // DefaultValue, the two blocks never both apply to one column. A
                                // UseDefault column whose row value is still blank, such as a
                                // string given "", ends up DBNull rather than "".
                                if (info.UseDefault && string.IsNullOrEmpty(info.DefaultValue))
                                {
                                    //So, person didn't send a valid value and we're NOT using the default so lets pass NULL
                                    if (row.Table.Columns.Contains(info.ColumnName))
                                    {
                                        //They did pass the column, they just didnt pass a valid value so default to DBNull
                                        if (string.IsNullOrEmpty(row[info.ColumnName].ToString()))
                                        {
                                            newRow[info.ColumnName] = DBNull.Value;
                                            //So they did pass a value
                                        }
                                        else
                                        {
                                            switch (destdt.Columns[info.ColumnName].DataType.Name.ToLower())
                                            {
                                                case "int32":
                                                    newRow[info.ColumnName] = int.Parse(info.DefaultValue);
                                                    break;
                                                case "datetime":
                                                    newRow[info.ColumnName] = DateTime.Parse(info.DefaultValue);
                                                    break;
                                                case "boolean":
                                                    if (info.DefaultValue.Contains("1"))
                                                    {
                                                        newRow[info.ColumnName] = true;
                                                    }
                                                    else
                                                    {
                                                        newRow[info.ColumnName] = false;
                                                    }

                                                    break;
                                                case "decimal":
                                                    newRow[info.ColumnName] = decimal.Parse(info.DefaultValue);
                                                    break;
                                                default:
                                                    if (extremeLogging)
                                                    {
                                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Default Value!! " + info.ColumnName);
                                                    }
                                                    newRow[info.ColumnName] = info.DefaultValue;
                                                    break;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        newRow[info.ColumnName] = DBNull.Value;
                                    }

                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the copy step, a failure here aborts the whole file and returns
                        // "". One bad DefaultValue therefore stops every row of the table.
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception filling data for non required columns", ex);
                        return string.Empty;
                    }

                    //This column is required and we need to explicitly set this column
                    newRow["SyncID"] = syncID;

                    //Now lets check the CompanyID field
                    if (newRow.Table.Columns.Contains("CompanyID") && !row.Table.Columns.Contains("CompanyID"))
                    {
                        newRow["CompanyID"] = CompanyID;
                    }


                    destdt.Rows.Add(newRow);

                    rowCounter++;
                }

                // CreatePartialFile clears destdt's rows after serializing them, so destdt is
                // empty once this returns.
                string returnName = CreatePartialFile(syncID, dtable.TableName, segment, destdt, extremeLogging);

                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Finished creating a bulk to sync file for Table: {0} Segment: {1} \n With File Name: {2}", dtable.TableName, segment, returnName));

                return returnName;
            }
            catch (Exception ex)
            {
                // Catches anything not handled above, such as a Substring failure on a short table
                // name, and reports it as the empty-string result.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "EXECPTION Creating BULK FILE!  Table:" + dtable.TableName, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Serializes dt as text with one Environment.NewLine-terminated line per row and
        /// tab-separated fields, formatting each by its lowercased Type.Name. The text is encoded
        /// as UTF-8 and zipped into a single entry named after the table. It is written to
        /// "{syncid}_{table}_{segment}.dat" in a fixed Connector folder under Program Files, and
        /// the path is returned. An existing file with the same name is replaced.
        /// </summary>
        private static string CreatePartialFile(int syncid, string destinationTableName, int segment, DataTable dt, bool extremeLogging)
        {
            StringBuilder sb = new StringBuilder();

            //Form the actual strings/data
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (extremeLogging)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("row:{0} column:{1} datatype: {2} data: {3}", i, j, dt.Columns[j].DataType.Name.ToLower(), dt.Rows[i][j]));
                    }

                    switch (dt.Columns[j].DataType.Name.ToLower())
                    {
                        case "string":

                            // Strings are trimmed, and an empty or whitespace-only value becomes a
                            // single space, so "  " is written as " " and " ab " as "ab".
                            if (string.IsNullOrEmpty(dt.Rows[i][j].ToString().Trim()))
                            {
                                sb.Append(" ");
                            }
                            else
                            {
                                sb.Append(dt.Rows[i][j].ToString().Trim());
                            }

                            break;
                        case "int32":

                            // StringBuilder.Append(object) appends DBNull.Value.ToString(), which
                            // is the empty string, so a null Int32 gives an empty field between
                            // two tabs.
                            if (dt.Rows[i][j] == DBNull.Value)
                            {
                                sb.Append(DBNull.Value);
                            }
                            else
                            {
                                sb.Append(dt.Rows[i][j].ToString().Trim());
                            }

                            break;
                        // No DBNull test is needed for the text: a null Int64 also gives an empty
                        // field.
                        case "int64":

                            sb.Append(dt.Rows[i][j].ToString().Trim());

                            break;
                        // Type.Name of a byte array is "Byte[]", which matches this case once
                        // lowercased. Values are written as Base64, and DBNull leaves the field
                        // empty.
                        case "byte[]":

                            if (dt.Rows[i][j] != DBNull.Value)
                            {
                                sb.Append(Convert.ToBase64String((byte[])dt.Rows[i][j]));
                            }

                            break;
                        // Only month, day and year are kept, so the time of day is lost. In this
                        // custom format "/" is replaced by the current culture's date separator.
                        case "datetime":

                            if (dt.Rows[i][j] == DBNull.Value)
                            {
                                sb.Append(DBNull.Value);
                            }
                            else
                            {
                                sb.Append(((DateTime)dt.Rows[i][j]).ToString("MM/dd/yyyy").Trim());
                            }

                            break;
                        case "bool":

                            if ((bool)dt.Rows[i][j])
                            {
                                sb.Append("1");
                            }
                            else
                            {
                                sb.Append("0");
                            }
                            break;
                        // Booleans are written as 1 or 0, and DBNull as an empty field.
                        case "boolean":

                            if (dt.Rows[i][j] == DBNull.Value)
                            {
                                sb.Append(DBNull.Value);
                            }
                            else if ((bool)dt.Rows[i][j])
                            {
                                sb.Append("1");
                            }
                            else
                            {
                                sb.Append("0");
                            }
                            break;
                        // ToString uses the current culture, so 12.5m is written as "12.5" under
                        // en-US but as "12,5" under a culture with a comma decimal separator.
                        case "decimal":

                            sb.Append(dt.Rows[i][j].ToString().Trim());

                            break;
                        // Types not listed, such as Double or Guid, write nothing, but the
                        // separator below is still added, so later fields keep their positions.
                        default:
                            break;
                    }

                    // A tab goes between fields only, never after the last one: three columns give
                    // "a\tb\tc".
                    if (j < dt.Columns.Count - 1)
                    {
                        sb.Append("\t");
                    }
                }
                sb.Append(Environment.NewLine);
            }
            // Removes the rows of the caller's table, which here is destdt from
            // CreateBulkToSyncPartialFile.
            dt.Clear();

            if (extremeLogging)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished getting datatypes");
            }
            // Encoding.UTF8.GetBytes writes no byte-order mark, so the zipped text starts directly
            // with the first field.
            byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
            // The name combines syncid, table name and segment, so each segment of a table gets
            // its own file and rerunning the same segment overwrites it.
            string path = string.Format("{0}\\{1}_{2}_{3}.dat", Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software"), "Connector"), syncid, destinationTableName, segment);

            using (MemoryStream source = new MemoryStream(bytes))
            {
                using (MemoryStream memOut = new MemoryStream())
                {
                    using (ZipOutputStream zipout = new ZipOutputStream(memOut))
                    {
                        // The entry is named after the table with no extension. Its uncompressed
                        // size is recorded before writing, from the UTF-8 length.
                        ZipEntry entry = new ZipEntry(destinationTableName);
                        entry.DateTime = DateTime.UtcNow;
                        entry.Size = source.Length;
                        zipout.PutNextEntry(entry);

                        zipout.Write(source.ToArray(), 0, (int)source.Length);

                        zipout.Finish();

                        // The file is written after Finish has completed the zip directory, and
                        // before zipout.Close: by default SharpZipLib's Close also closes memOut.
                        FileStream fs = File.Create(path);
                        fs.Write(memOut.ToArray(), 0, (int)memOut.Length);
                        fs.Close();

                        zipout.Close();
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Loads the column definitions once per cache lifetime. The JSON for syncID is fetched
        /// from the web service handler, deserialized with ServiceStack into SyncColumnInfo[], and
        /// grouped by TableName. MethodImplOptions.Synchronized additionally locks on the type for
        /// the whole call. While TableDefinitions is non-null, every call returns that same
        /// dictionary whatever the arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Dictionary<string, List<SyncColumnInfo>> GetTableDefinitions(int pcid, int syncID)
        {
            lock(_lock)
            {
                if (TableDefinitions == null)
                {
                
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "TableDefinitions is null");

                    // The empty dictionary is stored before the fetch. If the download or parse
                    // throws, later calls find a non-null value and return this empty dictionary
                    // until ClearTableDefinitions resets it.
                    TableDefinitions = new Dictionary<string, List<SyncColumnInfo>>();
                    //Lets grab collections of synccolinfos arranged by table only once. Since this is a temp dict, we only honk the db once.

                    byte[] json = GOSyncWebServiceHandler.GetSyncColumnInfosJson(syncID);

                    // ServiceStack deserializes straight from the byte stream, so the JSON must be
                    // a top-level array of SyncColumnInfo objects.
                    SyncColumnInfo[] cinfos = null;

                    using(var ms = new MemoryStream(json))
                    {
                        cinfos = ServiceStack.Text.JsonSerializer.DeserializeFromStream<SyncColumnInfo[]>(ms);
                    }
                    

                    //Since we really dont care about the data itself, only the table names we can avoid spinning through it over and over again.
                    List<string> tablenames = new List<string>();
                    // Collects the distinct table names in first-seen order. The comparison is
                    // ordinal, so "Orders" and "orders" become separate keys.
                    foreach (SyncColumnInfo info in cinfos)
                    {
                        if (!tablenames.Contains(info.TableName))
                            tablenames.Add(info.TableName);
                    }

                    //Now step through our reduced collection of names and build our dict. Really only one iteration.
                    foreach (string name in tablenames)
                    {
                        // Each list keeps the order of the JSON array, which is why the file
                        // builder sorts by OrdinalPosition itself.
                        List<SyncColumnInfo> tempcInfos = new List<SyncColumnInfo>();
                        foreach (SyncColumnInfo info in cinfos)
                        {
                            if (info.TableName == name)
                            {
                                tempcInfos.Add(info);
                            }
                        }
                        TableDefinitions.Add(name, tempcInfos);
                    }

                    return TableDefinitions;
                }
                else
                {
                    return TableDefinitions;
                }
            }
        }

        /// <summary>
        /// Ensures that only one thread at a time reads and uploads a bulk file.
        /// </summary>
        static object _sendBulkFileLocker = new object();

        /// <summary>
        /// Reads the entire file into memory and passes the bytes, friendly name, encrypted flag
        /// and destination table to the web service handler. Failures are logged and rethrown,
        /// unlike the file builders, which return "".
        /// </summary>
        public static void SendBulkToSyncFile(int pcid, int syncid, string fileLocation, string friendlyname, bool encrypted,
            string destinationTable, Guid SyncSecretKey)
        {
            try
            {
                lock(_sendBulkFileLocker)
                {
                    // ReadAllBytes throws when the path is empty or missing. A failed
                    // CreateBulkToSyncPartialFile result ("") therefore surfaces here as an
                    // exception.
                    byte[] data = System.IO.File.ReadAllBytes(fileLocation);

                    GOSyncWebServiceHandler.UploadSyncDataFile(syncid, data, friendlyname, encrypted, destinationTable);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception sending " + destinationTable + " files", ex);
                throw;
            }

        }

        /// <summary>
        /// Creates {fromTable}_CheckSums when no user table of that name exists. It gets a CheckSum
        /// int, an Uploaded bit and each key column typed by GetSqlType, with a clustered primary
        /// key over the keys plus Uploaded. It uses the same naming and conflict rules as Upload,
        /// so Upload later finds the table it expects. Unlike Upload, it does not fall back to the
        /// table's primary key when keyColumns is empty.
        /// </summary>
        public static void InitiateCheckSumTable(SqlConnection con, string fromTable, string[] keyColumns)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            using (SqlDataAdapter da = new SqlDataAdapter())
            {
                using (SqlCommand com = new SqlCommand("select * from " + fromTable, con))
                {
                    com.CommandTimeout = COMMAND_TIMEOUT;

                    DataTable dtTemplate = new DataTable(fromTable);
                    da.SelectCommand = com;
                    // FillSchema reads only column metadata, so no rows of fromTable are fetched
                    // here.
                    da.FillSchema(dtTemplate, SchemaType.Mapped);

                    string uploadedColumnName = "Uploaded";
                    string checkSumTableName = fromTable + "_CheckSums";
                    string checkSumColumnName = "CheckSum";
                    string updatesTempTableName = checkSumTableName + "_Temp";

                    bool checkForConflicts = true;

                    // Appends "_" until neither helper name equals a column of fromTable, ignoring
                    // case. A table that has "Uploaded" and "Uploaded_" gets "Uploaded__". The
                    // scan restarts after each rename because the new name may clash with a column
                    // already passed.
                    while (checkForConflicts)
                    {
                        checkForConflicts = false;

                        foreach (DataColumn col in dtTemplate.Columns)
                        {
                            if (string.Compare(col.ColumnName, uploadedColumnName, true) == 0)
                            {
                                uploadedColumnName += "_";
                                checkForConflicts = true;
                                break;
                            }
                            if (string.Compare(col.ColumnName, checkSumColumnName, true) == 0)
                            {
                                checkSumColumnName += "_";
                                checkForConflicts = true;
                                break;
                            }
                        }
                    }

                    string keys = "";
                    string joinColumns = "";
                    string columns = "";

                    foreach (DataColumn col in dtTemplate.Columns)
                    {
                        if (columns.Length > 0)
                        {
                            columns += ",";
                        }

                        columns += "[" + col.ColumnName + "]";
                    }

                    string createCheckSumTable = string.Format("CREATE TABLE [dbo].[{0}] ([{1}] int NOT NULL, [{2}] bit NOT NULL", checkSumTableName, checkSumColumnName, uploadedColumnName);
                    string createTempUpdatesTable = string.Format("CREATE TABLE [dbo].[{0}] ([{1}] int NOT NULL", updatesTempTableName, checkSumColumnName);

                    string checkSumTablePrimaryKey = " PRIMARY KEY CLUSTERED (";

                    foreach (string key in keyColumns)
                    {
                        createCheckSumTable += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));
                        createTempUpdatesTable += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));

                        // The first key gets no leading comma because the clause still ends in
                        // "(": keys A and B give " PRIMARY KEY CLUSTERED ([A],[B]".
                        if (checkSumTablePrimaryKey[checkSumTablePrimaryKey.Length - 1] != '(')
                        {
                            checkSumTablePrimaryKey += ",";
                        }

                        checkSumTablePrimaryKey += string.Format("[{0}]", key);

                        if (keys.Length > 0)
                        {
                            keys += ",";
                        }

                        keys += "[" + key + "]";

                        if (joinColumns.Length > 0)
                        {
                            joinColumns += " AND ";
                        }

                        joinColumns += string.Format("t1.[{0}] = t2.[{0}]", key);
                    }

                    // Uploaded is part of the key, so one key can hold two rows, one with Uploaded
                    // 0 and one with 1. For table T with key Id this gives "... [Id] int NOT NULL,
                    // CONSTRAINT [PK_T_CheckSums] PRIMARY KEY CLUSTERED ([Id], [Uploaded]) ON
                    // [PRIMARY]) ON [PRIMARY]".
                    createCheckSumTable += string.Format(", CONSTRAINT [PK_{0}]", checkSumTableName) + checkSumTablePrimaryKey + string.Format(", [{0}]", uploadedColumnName) + ") ON [PRIMARY]) ON [PRIMARY]";
                    createTempUpdatesTable += string.Format(", CONSTRAINT [PK_{0}]", updatesTempTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";

                    // sysobjects with xtype 'U' restricts the test to user tables, so the CREATE
                    // runs only on the first call for this table.
                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') = 0) {1}", checkSumTableName, createCheckSumTable);
                    com.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Sends only new or changed rows. The tracker table is rebuilt, the checksum table created
        /// if missing, and leftover pending checksums deleted. CHECKSUM is then computed over every
        /// column into _Temp, and the keys lacking a confirmed (Uploaded 1) match are queued in the
        /// tracker. New checksums are stored as pending, and the queued rows are uploaded in
        /// batches of NumberOfRowsToGrab. The tracker, _RowsToGrab and _Temp tables are dropped at
        /// the end; the checksum table stays, so RefreshCheckSums can confirm the pending rows.
        /// </summary>
        public static void Upload(int parentCompanyID, int syncID, SqlConnection con, string fromTable, string[] keyColumns, string toTable, QuaraNo.GOSyncWebSecureService.ColumnMap[] columnMapping, ProgressBar prog, Guid SyncSecretKey)
        {
            if (con.State != ConnectionState.Open)
                con.Open();

            // A throwaway ProgressBar lets the progress updates below run without null checks.
            if (prog == null)
                prog = new ProgressBar();


                using (SqlDataAdapter da = new SqlDataAdapter())
                {
                    using (SqlCommand com = new SqlCommand("select * from " + fromTable, con))
                    {
                        com.CommandTimeout = COMMAND_TIMEOUT;

                        DataTable dtTemplate = new DataTable(fromTable);
                        da.SelectCommand = com;
                        da.FillSchema(dtTemplate, SchemaType.Mapped);//Get the schema (string columns come back as the proper length, some of these don't load in the main datatable when writing the xml)
                        if (fromTable == "GO_TimeOffValues")
                        {
                            dtTemplate.Locale = CultureInfo.InvariantCulture;//For some reason this table comes back with a different culture info, even if we form the datatable without using the FillSchema before hand. (I tested the diff between a datatable filled with fillschema and a datatable filled without fill schema and I didnt find anything) SEE TICKET 180171
                        }
                        // Tracker, checksum and staging table names are derived from fromTable, so
                        // two tables uploaded on the same database never share helper tables.
                        string uploadTrackTableName = "GOUploadTracker_" + fromTable;
                        string uploadedColumnName = "Uploaded";
                        string checkSumTableName = fromTable + "_CheckSums";
                        string checkSumColumnName = "CheckSum";
                        string updatesTempTableName = checkSumTableName + "_Temp";
                        string additionsTempTableName = fromTable + "_RowsToGrab";

                        bool checkForConflicts = true;

                        while (checkForConflicts)
                        {
                            checkForConflicts = false;

                            foreach (DataColumn col in dtTemplate.Columns)
                            {
                                if (string.Compare(col.ColumnName, uploadedColumnName, true) == 0)
                                {
                                    uploadedColumnName += "_";
                                    checkForConflicts = true;
                                    break;
                                }
                                if (string.Compare(col.ColumnName, checkSumColumnName, true) == 0)
                                {
                                    checkSumColumnName += "_";
                                    checkForConflicts = true;
                                    break;
                                }
                            }
                        }

                        string keys = "";
                        string joinColumns = "";
                        string columns = "";

                        foreach (DataColumn col in dtTemplate.Columns)
                        {
                            if (columns.Length > 0)
                            {
                                columns += ",";
                            }

                            columns += "[" + col.ColumnName + "]";
                        }

                        // Without explicit keys, the primary key read by FillSchema is used. A
                        // table with neither leaves keyColumns empty, and the helper tables are
                        // then built without key columns.
                        if (keyColumns == null || keyColumns.Length == 0)
                        {
                            List<string> list = new List<string>();

                            foreach (DataColumn col in dtTemplate.PrimaryKey)
                            {
                                list.Add(col.ColumnName);
                            }

                            keyColumns = list.ToArray();
                        }

                        // Every create statement starts with its fixed columns. Keys are appended
                        // in the loop below, and the constraint clauses are closed after it.
                        string createUploadTrack = string.Format("CREATE TABLE [{0}] ([{1}] bit NOT NULL", uploadTrackTableName, uploadedColumnName);
                        string createCheckSumTable = string.Format("CREATE TABLE [{0}] ([{1}] int NOT NULL, [{2}] bit NOT NULL", checkSumTableName, checkSumColumnName, uploadedColumnName);
                        string createTempUpdatesTable = string.Format("CREATE TABLE [{0}] ([{1}] int NOT NULL", updatesTempTableName, checkSumColumnName);
                        // The additions table starts with "(" so that the comma test below skips
                        // the first key.
                        string createTempAdditionsTable = string.Format("CREATE TABLE [{0}] (", additionsTempTableName, uploadedColumnName);
                        string checkSumTablePrimaryKey = " PRIMARY KEY CLUSTERED (";

                        foreach (string key in keyColumns)
                        {
                            createUploadTrack += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));
                            createCheckSumTable += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));
                            createTempUpdatesTable += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));
                            if (createTempAdditionsTable[createTempAdditionsTable.Length - 1] != '(')
                            {
                                createTempAdditionsTable += ",";
                            }

                            createTempAdditionsTable += string.Format("[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));

                            if (checkSumTablePrimaryKey[checkSumTablePrimaryKey.Length - 1] != '(')
                            {
                                checkSumTablePrimaryKey += ",";
                            }

                            checkSumTablePrimaryKey += string.Format("[{0}]", key);

                            if (keys.Length > 0)
                            {
                                keys += ",";
                            }

                            keys += "[" + key + "]";

                            if (joinColumns.Length > 0)
                            {
                                joinColumns += " AND ";
                            }

                            joinColumns += string.Format("t1.[{0}] = t2.[{0}]", key);
                        }

                        // The tracker and staging tables are keyed by the keys alone, while the
                        // checksum table also includes Uploaded, so it can hold a confirmed and a
                        // pending checksum for the same row.
                        createUploadTrack += string.Format(", CONSTRAINT [PK_{0}]", uploadTrackTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";
                        createCheckSumTable += string.Format(", CONSTRAINT [PK_{0}]", checkSumTableName) + checkSumTablePrimaryKey + string.Format(", [{0}]", uploadedColumnName) + ") ON [PRIMARY]) ON [PRIMARY]";
                        createTempUpdatesTable += string.Format(", CONSTRAINT [PK_{0}]", updatesTempTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";
                        createTempAdditionsTable += string.Format(", CONSTRAINT [PK_{0}]", additionsTempTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";

                        using (MemoryStream sqlLog = new MemoryStream())
                        {
                            using (StreamWriter swlog = new StreamWriter(sqlLog))
                            {
                                try
                                {
                                    swlog.WriteLine(string.Format("-- ****** Sql for Upload Table {0} ******", fromTable));

                                    DateTime tstart = DateTime.Now;
                                    DateTime tcommand = DateTime.Now;

                                    // The tracker is dropped and rebuilt on each run, so the
                                    // progress of an interrupted run is not resumed. Its rows are
                                    // found again because the pending checksums are deleted below.
                                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') > 0) drop table [{0}]", uploadTrackTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = createUploadTrack;
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    // The checksum table persists between runs and is only created
                                    // when missing.
                                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') = 0) {1}", checkSumTableName, createCheckSumTable);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') > 0) drop table [{0}]", updatesTempTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = createTempUpdatesTable;
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') > 0) drop table [{0}]", additionsTempTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = createTempAdditionsTable;
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    // Removes pending checksums left by earlier runs that were
                                    // never confirmed. The rows they described then compare as
                                    // changed again and are resent.
                                    com.CommandText = string.Format("delete from [{0}] where [{1}] = 0", checkSumTableName, uploadedColumnName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    com.ExecuteNonQuery();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    // Produces one row per source row, holding its checksum over
                                    // all columns in FillSchema order plus its keys. For columns
                                    // [Id],[Name] with key [Id] this is "insert into
                                    // [T_CheckSums_Temp] select CHECKSUM([Id],[Name]) as
                                    // [CheckSum], [Id] from [T] (NOLOCK)".
                                    com.CommandText = string.Format("insert into [{0}] select CHECKSUM({2}) as [{3}], {1} from [{4}] (NOLOCK)",
                                        updatesTempTableName, keys, columns, checkSumColumnName, fromTable);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    com.ExecuteNonQuery();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    // Queues a row only when no confirmed checksum row has both
                                    // its keys and its current checksum, so new rows and changed
                                    // rows are queued. The key lists are rewritten for the
                                    // aliases: keys "[A],[B]" become "t1.[A],t1.[B]", and the t1
                                    // join terms are switched to t3 for the checksum table.
                                    com.CommandText = string.Format("insert into [{0}] ([{1}], {2}) select 0, t1.{3} from [{4}] t1 (NOLOCK) join [{5}] t2 (NOLOCK) " +
                                        "on {6} left join [{7}] t3 (NOLOCK) on {8} and t3.[{9}] = t2.[{9}] and t3.[{10}] = 1 where t3.[{9}] is null",
                                        uploadTrackTableName, uploadedColumnName, keys, keys.Replace(",", ",t1."), fromTable, updatesTempTableName, joinColumns, checkSumTableName, joinColumns.Replace("t1.", "t3."), checkSumColumnName, uploadedColumnName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    com.ExecuteNonQuery();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    prog.Value = 0;
                                    com.CommandText = string.Format("select count(*) from [{0}]", uploadTrackTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    // count(*) comes back as a boxed int, so the cast is direct.
                                    // The bar's maximum becomes the number of queued rows.
                                    prog.Maximum = (int)com.ExecuteScalar();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                                    swlog.WriteLine(string.Format("-- Count = {0}", prog.Maximum));

                                    // Stores the new checksums of queued rows as pending (Uploaded
                                    // 0) next to any older confirmed checksum for the same key.
                                    // The composite key allows both to exist until
                                    // RefreshCheckSums resolves them.
                                    com.CommandText = string.Format("insert into [{0}] ([{1}], [{2}], {3}) select [{1}], 0 as [{2}], t1.{3} from [{4}] t1 " +
                                    "inner join [{5}] t2 on {6}", checkSumTableName, checkSumColumnName, uploadedColumnName, keys.Replace(",", ", t1."), updatesTempTableName, uploadTrackTableName, joinColumns);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    com.ExecuteNonQuery();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    //All rows should be inserted into the check sum table now.

                                    //Now start the loop
                                    while (true)
                                    {
                                        //Insert in batches
                                        com.CommandText = string.Format("insert into [{0}] select TOP {1} {2} from [{3}] (NOLOCK) where [{4}] = 0", additionsTempTableName, NumberOfRowsToGrab.ToString(), keys, uploadTrackTableName, uploadedColumnName);
                                        swlog.WriteLine();
                                        swlog.WriteLine(com.CommandText);
                                        tcommand = DateTime.Now;
                                        // TOP without ORDER BY takes any pending keys. Rows
                                        // already sent are excluded by the Uploaded = 0 filter,
                                        // because they are marked 1 after each batch.
                                        int rowsAffected = com.ExecuteNonQuery();
                                        swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                                        swlog.WriteLine(string.Format("-- Rows Affected = {0}", rowsAffected));

                                        //We dont need the uploaded column in the dataset, we just need the keys
                                        if (rowsAffected == 0)
                                        {
                                            // When no pending keys remain the staging table is
                                            // emptied and the loop ends.
                                            com.CommandText = string.Format("truncate table [{0}]", additionsTempTableName);
                                            swlog.WriteLine();
                                            swlog.WriteLine(com.CommandText);
                                            tcommand = DateTime.Now;
                                            com.ExecuteNonQuery();
                                            swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                            break;
                                        }

                                        // Fetches the full rows for the batch's keys. Rows.Clear
                                        // runs first so dtTemplate, which keeps the FillSchema
                                        // columns and key, holds only this batch when it is
                                        // compressed.
                                        com.CommandText = string.Format("select t1.* from {0} t1 (NOLOCK) join {1} t2 (NOLOCK) on {2}", fromTable, additionsTempTableName, joinColumns);
                                        da.SelectCommand = com;
                                        swlog.WriteLine();
                                        swlog.WriteLine(com.CommandText);
                                        dtTemplate.Rows.Clear();
                                        tcommand = DateTime.Now;
                                        if (fromTable == "GO_LBMSettlementsHeader")
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Filling datatable for LBM using: " + com.CommandText);
                                        da.Fill(dtTemplate);
                                        if (fromTable == "GO_LBMSettlementsHeader")
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished filling datatable with rows to upload");
                                        swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                        //Don't let the datatable mess us up due to the timezone
                                        foreach (DataColumn col in dtTemplate.Columns)
                                        {
                                            // DateTime columns are switched to Unspecified so the
                                            // XML carries no UTC offset and the receiver reads the
                                            // same clock value.
                                            if (col.DataType == typeof(DateTime))
                                            {
                                                col.DateTimeMode = DataSetDateTime.Unspecified;
                                            }
                                        }

                                        long rbs = 0;
                                        long cbs = 0;

                                        try
                                        {
                                            swlog.WriteLine();

                                            tcommand = DateTime.Now;

                                            // ASCII encoding means any character outside 7-bit
                                            // ASCII in the XML is written as '?'.
                                            DataTable dtCompressed = CompressDataTable(dtTemplate, toTable, out rbs, out cbs, System.Text.Encoding.ASCII);

                                            swlog.WriteLine(string.Format("-- Compressed DataTable in {0}.  Raw Bytes {1}.  Compressed Bytes {2}.",
                                                DateTime.Now.Subtract(tcommand).ToString(), rbs, cbs));

                                            tcommand = DateTime.Now;
                                            // The batch is marked as sent only after this call
                                            // returns. A thrown upload leaves the tracker
                                            // unchanged and propagates to the caller after
                                            // logging.
                                            GOSyncWebServiceHandler.UploadDataTable(syncID, dtCompressed, true, toTable, columnMapping);
                                            swlog.WriteLine(string.Format("-- Uploaded Compressed DataTable in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                                        }
                                        catch(Exception ex)
                                        {
                                            // Rethrows without retrying. The helper tables stay in
                                            // place until the next run drops and rebuilds them.
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Error uploading datatable {0}. Trying with a different encoding...", dtTemplate.TableName), ex);
                                            throw;
                                        }


                                        // Sets Uploaded to 1 in the tracker for the keys in this
                                        // batch, so the next TOP query skips them.
                                        com.CommandText = string.Format("update [{0}] set [{1}] = 1 from [{0}] t1 join {2} t2 (NOLOCK) on {3}", uploadTrackTableName, uploadedColumnName, additionsTempTableName, joinColumns);
                                        swlog.WriteLine();
                                        swlog.WriteLine(com.CommandText);
                                        tcommand = DateTime.Now;
                                        com.ExecuteNonQuery();
                                        swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                        // Emptying the staging table before the next pass keeps
                                        // its primary key from rejecting keys of the following
                                        // batch.
                                        com.CommandText = string.Format("truncate table [{0}]", additionsTempTableName);
                                        swlog.WriteLine();
                                        swlog.WriteLine(com.CommandText);
                                        tcommand = DateTime.Now;
                                        com.ExecuteNonQuery();
                                        swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                        //Now update progress bar
                                        prog.Increment(rowsAffected);
                                    }

                                    //Remove all the temporary tables
                                    com.CommandText = string.Format("drop table [{0}]", additionsTempTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    // The checksum table is left in place; its pending rows wait
                                    // for RefreshCheckSums or for the next Upload, which deletes
                                    // them.
                                    com.CommandText = string.Format("drop table [{0}]", uploadTrackTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    com.CommandText = string.Format("drop table [{0}]", updatesTempTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    com.ExecuteNonQuery();

                                    swlog.WriteLine();
                                    swlog.WriteLine(string.Format("-- ****** Finished Upload for Table {0}  in {1} ******", fromTable, DateTime.Now.Subtract(tstart).ToString()));
                                }
                                finally
                                {
                                    swlog.Flush();//Get the data from memory
                                }
                            }
                        }
                    }
                }
        }
        
        /// <summary>
        /// Same batched upload as Upload but with no checksum comparison: every row of fromTable is
        /// queued, so each call sends the whole table. It also logs each batch's compressed size
        /// and upload time.
        /// </summary>
        public static void UploadFromTORVORIO(int parentCompanyID, int syncID, SqlConnection con, string fromTable, string[] keyColumns, string toTable, QuaraNo.GOSyncWebSecureService.ColumnMap[] columnMapping, ProgressBar prog, Guid SyncSecretKey)
    {
        if (con.State != ConnectionState.Open)
            con.Open();

        if (prog == null)
            prog = new ProgressBar();


        using (SqlDataAdapter da = new SqlDataAdapter())
        {
            using (SqlCommand com = new SqlCommand("select * from " + fromTable, con))
            {
                com.CommandTimeout = COMMAND_TIMEOUT;

                DataTable dtTemplate = new DataTable(fromTable);
                da.SelectCommand = com;
                da.FillSchema(dtTemplate, SchemaType.Mapped);//Get the schema (string columns come back as the proper length, some of these don't load in the main datatable when writing the xml)
                if (fromTable == "GO_TimeOffValues")
                {
                    dtTemplate.Locale = CultureInfo.InvariantCulture;//For some reason this table comes back with a different culture info, even if we form the datatable without using the FillSchema before hand. (I tested the diff between a datatable filled with fillschema and a datatable filled without fill schema and I didnt find anything) SEE TICKET 180171
                }
                // Only the tracker and staging tables are needed here, so only the Uploaded column
                // name is checked for conflicts.
                string uploadTrackTableName = "GOUploadTracker_" + fromTable;
                string uploadedColumnName = "Uploaded";
                string additionsTempTableName = fromTable + "_RowsToGrab";

                bool checkForConflicts = true;

                while (checkForConflicts)
                {
                    checkForConflicts = false;

                    foreach (DataColumn col in dtTemplate.Columns)
                    {
                        if (string.Compare(col.ColumnName, uploadedColumnName, true) == 0)
                        {
                            uploadedColumnName += "_";
                            checkForConflicts = true;
                            break;
                        }
                    }
                }

                string keys = "";
                string joinColumns = "";
                string columns = "";

                foreach (DataColumn col in dtTemplate.Columns)
                {
                    if (columns.Length > 0)
                    {
                        columns += ",";
                    }

                    columns += "[" + col.ColumnName + "]";
                }

                // Falls back to the primary key read by FillSchema when no keys are given, as
                // Upload does.
                if (keyColumns == null || keyColumns.Length == 0)
                {
                    List<string> list = new List<string>();

                    foreach (DataColumn col in dtTemplate.PrimaryKey)
                    {
                        list.Add(col.ColumnName);
                    }

                    keyColumns = list.ToArray();
                }

                string createUploadTrack = string.Format("CREATE TABLE [{0}] ([{1}] bit NOT NULL", uploadTrackTableName, uploadedColumnName);
                string createTempAdditionsTable = string.Format("CREATE TABLE [{0}] (", additionsTempTableName, uploadedColumnName);
                string checkSumTablePrimaryKey = " PRIMARY KEY CLUSTERED (";

                foreach (string key in keyColumns)
                {
                    createUploadTrack += string.Format(",[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));
                    if (createTempAdditionsTable[createTempAdditionsTable.Length - 1] != '(')
                    {
                        createTempAdditionsTable += ",";
                    }

                    createTempAdditionsTable += string.Format("[{0}] {1} NOT NULL", key, GetSqlType(con, fromTable, key));

                    if (checkSumTablePrimaryKey[checkSumTablePrimaryKey.Length - 1] != '(')
                    {
                        checkSumTablePrimaryKey += ",";
                    }

                    checkSumTablePrimaryKey += string.Format("[{0}]", key);

                    if (keys.Length > 0)
                    {
                        keys += ",";
                    }

                    keys += "[" + key + "]";

                    if (joinColumns.Length > 0)
                    {
                        joinColumns += " AND ";
                    }

                    joinColumns += string.Format("t1.[{0}] = t2.[{0}]", key);
                }

                createUploadTrack += string.Format(", CONSTRAINT [PK_{0}]", uploadTrackTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";
                createTempAdditionsTable += string.Format(", CONSTRAINT [PK_{0}]", additionsTempTableName) + checkSumTablePrimaryKey + ") ON [PRIMARY]) ON [PRIMARY]";

                using (MemoryStream sqlLog = new MemoryStream())
                {
                    using (StreamWriter swlog = new StreamWriter(sqlLog))
                    {
                        try
                        {
                            swlog.WriteLine(string.Format("-- ****** Sql for Upload Table {0} ******", fromTable));

                            DateTime tstart = DateTime.Now;
                            DateTime tcommand = DateTime.Now;

                            com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') > 0) drop table [{0}]", uploadTrackTableName);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            com.CommandText = createUploadTrack;
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') > 0) drop table [{0}]", additionsTempTableName);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            com.CommandText = createTempAdditionsTable;
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            // Queues every key of fromTable with Uploaded 0. The key list is
                            // prefixed as in Upload, so "[A],[B]" becomes "t1.[A],t1.[B]".
                            com.CommandText = string.Format("insert into [{0}] ([{1}], {2}) select 0, t1.{3} from [{4}] t1 ",
                                uploadTrackTableName, uploadedColumnName, keys, keys.Replace(",", ",t1."), fromTable);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            tcommand = DateTime.Now;
                            com.ExecuteNonQuery();
                            swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                            prog.Value = 0;
                            com.CommandText = string.Format("select count(*) from [{0}]", uploadTrackTableName);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            tcommand = DateTime.Now;
                            // The bar's maximum is the full row count, since every row is queued.
                            prog.Maximum = (int)com.ExecuteScalar();
                            swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                            swlog.WriteLine(string.Format("-- Count = {0}", prog.Maximum));

                            //Now start the loop
                            while (true)
                            {
                                //Insert in batches
                                com.CommandText = string.Format("insert into [{0}] select TOP {1} {2} from [{3}] (NOLOCK) where [{4}] = 0", additionsTempTableName, NumberOfRowsToGrab.ToString(), keys, uploadTrackTableName, uploadedColumnName);
                                swlog.WriteLine();
                                swlog.WriteLine(com.CommandText);
                                tcommand = DateTime.Now;
                                int rowsAffected = com.ExecuteNonQuery();
                                swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                                swlog.WriteLine(string.Format("-- Rows Affected = {0}", rowsAffected));

                                //We dont need the uploaded column in the dataset, we just need the keys
                                if (rowsAffected == 0)
                                {
                                    com.CommandText = string.Format("truncate table [{0}]", additionsTempTableName);
                                    swlog.WriteLine();
                                    swlog.WriteLine(com.CommandText);
                                    tcommand = DateTime.Now;
                                    com.ExecuteNonQuery();
                                    swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    break;
                                }

                                com.CommandText = string.Format("select t1.* from {0} t1 (NOLOCK) join {1} t2 (NOLOCK) on {2}", fromTable, additionsTempTableName, joinColumns);
                                da.SelectCommand = com;
                                swlog.WriteLine();
                                swlog.WriteLine(com.CommandText);
                                dtTemplate.Rows.Clear();
                                tcommand = DateTime.Now;
                                if (fromTable == "GO_LBMSettlementsHeader")
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Filling datatable for LBM using: " + com.CommandText);
                                da.Fill(dtTemplate);
                                if (fromTable == "GO_LBMSettlementsHeader")
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished filling datatable with rows to upload");
                                swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                //Don't let the datatable mess us up due to the timezone
                                foreach (DataColumn col in dtTemplate.Columns)
                                {
                                    if (col.DataType == typeof(DateTime))
                                    {
                                        col.DateTimeMode = DataSetDateTime.Unspecified;
                                    }
                                }

                                long rbs = 0;
                                long cbs = 0;

                                try
                                {
                                    swlog.WriteLine();

                                    tcommand = DateTime.Now;

                                    // Compressed with ASCII, like Upload, so characters outside
                                    // 7-bit ASCII arrive as '?'.
                                    DataTable dtCompressed = CompressDataTable(dtTemplate, toTable, out rbs, out cbs, System.Text.Encoding.ASCII);

                                    swlog.WriteLine(string.Format("-- Compressed DataTable in {0}.  Raw Bytes {1}.  Compressed Bytes {2}.",
                                        DateTime.Now.Subtract(tcommand).ToString(), rbs, cbs));

                                    tcommand = DateTime.Now;
                                    GOSyncWebServiceHandler.UploadDataTable(syncID, dtCompressed, true, toTable, columnMapping);

                                    swlog.WriteLine(string.Format("-- Uploaded Compressed DataTable in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                    //Log it so that we can see how big the uploaded file is in the sync email.
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Table: {0} Compressed Bytes: {1}", toTable, cbs));
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("-- Uploaded Compressed DataTable in {0}", DateTime.Now.Subtract(tcommand).ToString()));
                                    
                                }
                                catch(Exception ex)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Error uploading datatable {0}. Trying with a different encoding...", dtTemplate.TableName), ex);
                                    throw;
                                }

                                // Marking and truncating follow the same order as in Upload, so a
                                // failed batch is never marked as sent.
                                com.CommandText = string.Format("update [{0}] set [{1}] = 1 from [{0}] t1 join {2} t2 (NOLOCK) on {3}", uploadTrackTableName, uploadedColumnName, additionsTempTableName, joinColumns);
                                swlog.WriteLine();
                                swlog.WriteLine(com.CommandText);
                                tcommand = DateTime.Now;
                                com.ExecuteNonQuery();
                                swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                com.CommandText = string.Format("truncate table [{0}]", additionsTempTableName);
                                swlog.WriteLine();
                                swlog.WriteLine(com.CommandText);
                                tcommand = DateTime.Now;
                                com.ExecuteNonQuery();
                                swlog.WriteLine(string.Format("-- Executed in {0}", DateTime.Now.Subtract(tcommand).ToString()));

                                //Now update progress bar
                                prog.Increment(rowsAffected);
                            }

                            //Remove all the temporary tables
                            com.CommandText = string.Format("drop table [{0}]", additionsTempTableName);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            com.CommandText = string.Format("drop table [{0}]", uploadTrackTableName);
                            swlog.WriteLine();
                            swlog.WriteLine(com.CommandText);
                            com.ExecuteNonQuery();

                            swlog.WriteLine();
                            swlog.WriteLine(string.Format("-- ****** Finished Upload for Table {0}  in {1} ******", fromTable, DateTime.Now.Subtract(tstart).ToString()));
                        }
                        finally
                        {
                            swlog.Flush();//Get the data from memory
                        }
                    }
                }
            }
        }
    }

        /// <summary>
        /// Does nothing unless GOMaster's COR_KeyTables registers tableName. If registered, it
        /// makes sure {tableName}_Keys exists, with an identity RowID and the mapped key columns as
        /// a clustered key. It then inserts key combinations from this sync's rows that are not yet
        /// present, and writes each row's RowID into the registered column. The result is one
        /// stable integer per key combination across syncs.
        /// </summary>
        public static void CreateKeysTableForSync(string tableName, List<string> primaryKeys, ColumnMap[] columnMappings, int syncID, SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            // A null mapping becomes an empty array, so the mapping loops below need no null test.
            if (columnMappings == null)
            {
                columnMappings = new ColumnMap[0];
            }

            string resultColumn = "";
            SqlCommand com = new SqlCommand("", con);

            // The parameterized lookup returns the name of the column in the sync table that
            // receives the generated RowID.
            com.CommandText = "SELECT * FROM [GOMaster].[dbo].[COR_KeyTables] where SyncTableName = @syncTableName";
            com.Parameters.AddWithValue("@syncTableName", tableName);

            using (GSSqlDataReader dr = (GSSqlDataReader)com.ExecuteReader())
            {
                // Only the first matching registration is used.
                if (dr.Read())
                {
                    resultColumn = dr.GetString("SyncColumnName");
                }
            }
            com.Parameters.Clear();

            // The key table is named after the sync table with "_Keys" appended.
            string keyTable = tableName + "_Keys";

            // An empty result means the table is not registered, and the method ends without
            // touching the database further.
            if (resultColumn.Length > 0)
            {
                com.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @keyTable";
                com.Parameters.AddWithValue("@keyTable", keyTable);
                int keyTableCount = (int)com.ExecuteScalar();
                com.Parameters.Clear();

                if (keyTableCount == 0)
                {
                    // RowID starts at 1 and increases by 1, giving each new key combination the
                    // next number.
                    string create = string.Format("CREATE TABLE [dbo].[{0}] ( [RowID] [int] IDENTITY (1, 1) NOT NULL, ", keyTable);
                    string primaryKey = string.Format("CONSTRAINT [{0}] PRIMARY KEY CLUSTERED ( ", "PK_" + keyTable);

                    foreach (string keyColumn in primaryKeys)
                    {
                        string newKeyColumn = keyColumn;
                        foreach (ColumnMap mapping in columnMappings)
                        {
                            // The first mapping whose FromColumn matches wins. In
                            // InsertSyncDataTableIntoDatabase the column list instead applies
                            // every matching mapping in turn.
                            if (mapping.FromColumn == newKeyColumn)
                            {
                                newKeyColumn = mapping.ToColumn;
                                break;
                            }
                        }
                        create += string.Format("[{0}] {1} NOT NULL, ", newKeyColumn, GetSqlType(con, tableName, newKeyColumn));
                        primaryKey += string.Format("[{0}] ASC, ", newKeyColumn);
                    }

                    // Drops the trailing ", " left by the loop: "( [A] ASC, [B] ASC, " becomes "(
                    // [A] ASC, [B] ASC".
                    primaryKey = primaryKey.Substring(0, primaryKey.Length - 2);
                    primaryKey += " ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = on, ALLOW_PAGE_LOCKS  = on) ON [PRIMARY] ) ON [PRIMARY]";
                    create += primaryKey;
                    com.CommandText = create;
                    com.ExecuteNonQuery();
                }

                // The insert copies key combinations that appear in this sync's rows but have no
                // RowID yet.
                string insertKeyTableInsertColumns = string.Format("INSERT INTO {0} (", keyTable);
                string insertKeyTableSelectColumns = "SELECT ";
                // The left join plus the "kt.RowID is null" filter keep only combinations missing
                // from the key table.
                string insertKeyTableFrom = string.Format("FROM {0} st (NOLOCK) left join {1} kt (NOLOCK) ON ", tableName, keyTable);
                string insertKeyTableOn = "";
                string insertKeyTableWhere = string.Format("WHERE st.SyncID = {0} and kt.RowID is null", syncID);

                foreach (string keyColumn in primaryKeys)
                {
                    string newKeyColumn = keyColumn;
                    foreach (ColumnMap mapping in columnMappings)
                    {
                        if (mapping.FromColumn == newKeyColumn)
                        {
                            newKeyColumn = mapping.ToColumn;
                            break;
                        }
                    }
                    insertKeyTableInsertColumns += string.Format(" {0},", newKeyColumn);
                    insertKeyTableSelectColumns += string.Format(" st.[{0}],", newKeyColumn);
                    insertKeyTableOn += string.Format(" st.[{0}] = kt.[{0}] and", newKeyColumn);
                }

                // Cuts the trailing comma from the two column lists and the trailing "and" from
                // the join: " st.[A] = kt.[A] and st.[B] = kt.[B] and" becomes " st.[A] = kt.[A]
                // and st.[B] = kt.[B] ".
                insertKeyTableInsertColumns = insertKeyTableInsertColumns.Substring(0, insertKeyTableInsertColumns.Length - 1);
                insertKeyTableSelectColumns = insertKeyTableSelectColumns.Substring(0, insertKeyTableSelectColumns.Length - 1);
                insertKeyTableOn = insertKeyTableOn.Substring(0, insertKeyTableOn.Length - 3);
                insertKeyTableInsertColumns += ") ";
                insertKeyTableSelectColumns += " ";
                insertKeyTableOn += " ";

                com.CommandText = insertKeyTableInsertColumns + insertKeyTableSelectColumns + insertKeyTableFrom + insertKeyTableOn + insertKeyTableWhere;
                com.ExecuteNonQuery();

                // Reuses the join text so each row of this sync receives the RowID of its own key
                // combination.
                com.CommandText = string.Format("UPDATE st set {0} = kt.RowID FROM {1} st JOIN {2} kt on {3} WHERE st.SyncId = {4}", resultColumn, tableName, keyTable, insertKeyTableOn, syncID);
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes dataTable into tableName as literal INSERT statements, each starting with SyncID
        /// = syncID. The column list is fixed on the first row: mappings are applied, each value's
        /// rendering is chosen by type, and source SyncID columns and columns missing from the
        /// destination are excluded. Statements run in batches at every 1000th row index, with the
        /// remainder after the loop. With checkIfKeysTableNeeded set, it then builds the key table
        /// from dataTable.PrimaryKey, as CreateKeysTableForSync does.
        /// </summary>
        public static void InsertSyncDataTableIntoDatabase(SqlConnection con, DataTable dataTable, string tableName, ColumnMap[] columnMappings, int syncID, bool checkIfKeysTableNeeded)
        {
            using (MemoryStream sqlLog = new MemoryStream())
            {
                using (StreamWriter swlog = new StreamWriter(sqlLog))
                {
                    DateTime start = DateTime.Now;
                    DateTime commandSliceStart = DateTime.Now;

                    if (tableName == "PayRunTransactionHistory")
                    {
                        swlog.WriteLine("Sync {0} - Entered InsertSyncDataTableIntoDatabase() for table {1} with {2} rows.", syncID, tableName, dataTable.Rows.Count);
                    }


                    // Both builders start with SyncID, so every statement inserts the syncID
                    // parameter first, whatever the source holds.
                    StringBuilder columnsToUse = new StringBuilder("insert into [" + tableName + "] ([SyncID]");
                    StringBuilder linesToUse = new StringBuilder(" values (" + syncID.ToString());

                    bool firstRow = true;
                    DataTable dTable = null;

                    using (SqlDataAdapter da = new SqlDataAdapter())
                    {
                        using (SqlCommand com = new SqlCommand("select * from " + tableName, con))
                        {
                            dTable = new DataTable(tableName);
                            da.SelectCommand = com;
                            // Only the destination's column names are needed;
                            // DataColumnCollection.Contains ignores case, so a mapped name
                            // differing only in case still matches.
                            da.FillSchema(dTable, SchemaType.Mapped);
                        }
                    }

                    // Holds source column positions that were dropped on the first row and are
                    // skipped on every later row.
                    List<int> excludedColumns = new List<int>();
                    StringBuilder sbInsert = new StringBuilder();

                    using (SqlCommand com = new SqlCommand("", con))
                    {
                        // CommandTimeout is in seconds, so 3600000 allows about 1000 hours per
                        // batch.
                        com.CommandTimeout = 3600000;//I'm thinking this size of dataset will take forever

                        // Indexed by source column position. An entry is added for every column,
                        // excluded ones included, so dType[x] stays aligned with x.
                        List<DataTypeHandlings> dType = new List<DataTypeHandlings>();

                        for (int y = 0; y < dataTable.Rows.Count; y++)
                        {
                            DataRow row = dataTable.Rows[y];

                            for (int x = 0; x < row.Table.Columns.Count; x++)
                            {
                                // Excluded positions are skipped, so later rows write values only
                                // for columns that are in the insert list.
                                if (excludedColumns.Contains(x))
                                    continue;

                                string columnName = row.Table.Columns[x].ColumnName;

                                // The column list is built only while firstRow is true. If every
                                // column is excluded, no statement is ever produced and nothing is
                                // inserted.
                                if (firstRow)
                                {

                                    if (columnMappings != null)
                                    {
                                        foreach (SyncUtils.ColumnMap mapping in columnMappings)
                                        {
                                            // There is no break, so every matching mapping applies
                                            // in turn: with mappings A to B and then B to C,
                                            // column A is inserted as C.
                                            if (mapping.FromColumn == columnName)
                                            {
                                                columnName = mapping.ToColumn;
                                            }
                                        }
                                    }

                                    string d_TypeName = row.Table.Columns[x].DataType.Name;
                                    // Chooses how values will be rendered: DateTime and String are
                                    // quoted, Boolean becomes a bit, and Byte[] becomes a hex
                                    // literal. Everything else is decided per value by
                                    // IsNumericValue.
                                    if (d_TypeName == "DateTime" || d_TypeName == "String")
                                    {
                                        dType.Add(DataTypeHandlings.AddQuotes);
                                    }
                                    else if (d_TypeName == "Boolean")
                                    {
                                        dType.Add(DataTypeHandlings.BoolToBit);
                                    }
                                    else if (d_TypeName == "Byte[]")
                                    {
                                        dType.Add(DataTypeHandlings.ByteArray);
                                    }
                                    else
                                    {
                                        dType.Add(DataTypeHandlings.None);
                                    }

                                    // A source SyncID column is dropped, compared without case,
                                    // because SyncID is always written from the parameter.
                                    if (string.Compare(columnName, "syncid", true) == 0)
                                    {
                                        excludedColumns.Add(x);
                                        continue;
                                    }

                                    // Columns that do not exist in the destination table, after
                                    // mapping, are dropped rather than failing the insert.
                                    if (!dTable.Columns.Contains(columnName))
                                    {
                                        excludedColumns.Add(x);
                                        continue;
                                    }

                                    columnsToUse.Append(", " + QuoteName(columnName));
                                }

                                string dataForColumn = "";

                                // Null cells become the SQL keyword NULL, unquoted, whatever their
                                // type.
                                if (row.IsNull(x))
                                {
                                    dataForColumn = "NULL";
                                }
                                else
                                {
                                    // Dates are written as year-month-day without zero padding and
                                    // without the time of day; the quoting step below then wraps
                                    // them in quotes.
                                    if (row.Table.Columns[x].DataType.Name == "DateTime")
                                    {
                                        DateTime? temp = row[x] as DateTime?;
                                        dataForColumn = string.Format("{0}-{1}-{2}", temp.Value.Year, temp.Value.Month, temp.Value.Day);
                                    }
                                    else
                                    {
                                        // ToString follows the thread culture. Download sets en-US
                                        // first, so decimals arrive with a '.' separator.
                                        dataForColumn = row[x].ToString();
                                    }


                                    if (dType[x] == DataTypeHandlings.AddQuotes)
                                    {//Use quotes
                                        // Embedded quotes are doubled and the value trimmed: "
                                        // it's " becomes "'it''s'".
                                        dataForColumn = "'" + dataForColumn.Replace("'", "''").Trim() + "'";
                                    }
                                    else if (dType[x] == DataTypeHandlings.BoolToBit)
                                    {//Convert to bit column
                                        // Boolean.ToString gives "True" or "False", so checking
                                        // the first character is enough.
                                        dataForColumn = (dataForColumn[0] == 'T' ? "1" : "0");
                                    }
                                    else if (dType[x] == DataTypeHandlings.ByteArray)
                                    {
                                        // Bytes become a T-SQL binary literal, so {0x0A, 0xFF}
                                        // gives "0x0AFF" and an empty array gives "0x".
                                        string insertLine = "0x";
                                        byte[] dataFromColumn = row[x] as byte[];

                                        foreach (byte b in dataFromColumn)
                                        {
                                            insertLine += b.ToString("X2");
                                        }

                                        dataForColumn = insertLine;
                                    }
                                    else if (!IsNumericValue(row[x]))
                                    {
                                        // Values of non-numeric types such as Guid or char are
                                        // quoted; boxed numeric types are written as their plain
                                        // ToString text.
                                        dataForColumn = "'" + dataForColumn.Replace("'", "''") + "'";
                                    }
                                }

                                linesToUse.Append("," + dataForColumn);
                            }


                            // A column list holding nothing beyond SyncID means every column was
                            // excluded, so no statement is added.
                            if (columnsToUse.ToString().Trim().EndsWith("[SyncID]"))
                            {//Don't insert
                            }
                            else
                            {
                                if (firstRow)
                                {
                                    firstRow = false; //Only do this once to save speed
                                }

                                //Append
                                sbInsert.Append(string.Format("\r\n\r\n {0}) {1});", columnsToUse.ToString(), linesToUse.ToString()));

                                //Reset                                
                                linesToUse = new StringBuilder(" \r\n values (" + syncID.ToString());

                                // Attempt 3? Gah! (We first tried inserting them one at a time, that had terrible performance so we changed to multi-insert
                                // we had to chunk it if we started to reach the 2100 argument limit, so we commit every 1k records.)
                                if (y != 0 && y % maxRecordsBeforeCommit == 0)
                                {
                                    //Insert what we got so far
                                    com.CommandText = sbInsert.ToString();

                                    if (tableName == "PayRunTransactionHistory")
                                    {
                                        swlog.WriteLine("Sync {0} - Generated {1} insert statements for table {2} in {3}.  We are on row number {4}.", syncID, maxRecordsBeforeCommit, tableName, DateTime.Now - commandSliceStart, y);
                                    }

                                    //Execute
                                    try
                                    {
                                        // The whole batch text is written to the log before it
                                        // runs, including every inserted value.
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "insert command 1: " + com.CommandText);

                                        commandSliceStart = DateTime.Now;

                                        com.ExecuteNonQuery();

                                        if (tableName == "PayRunTransactionHistory")
                                        {
                                            swlog.WriteLine("Sync {0} - Inserted {1} insert statements for table {2} in {3}.  We are on row number {4}.", syncID, maxRecordsBeforeCommit, tableName, DateTime.Now - commandSliceStart, y);
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                        // No transaction wraps the batches, so rows from batches
                                        // that already ran stay in the table when a later batch
                                        // fails.
                                        throw new Exception("Problem 1 with the insert (syncid " + syncID.ToString() + ")" + "\r\n" 
                                            + "Insert Command: " + com.CommandText, ex);
                                    }


                                    //Reset
                                    com.Parameters.Clear();
                                    sbInsert = new StringBuilder();
                                }
                            }

                        }

                        // Runs the statements added after the last full batch, or all of them when
                        // the table has 1000 rows or fewer.
                        if (sbInsert.Length > 0)
                        {//Last Run
                            com.CommandText = sbInsert.ToString();

                            if (tableName == "PayRunTransactionHistory")
                            {
                                swlog.WriteLine("Sync {0} - Generated remaining insert statements for table {1} in {2}.  We are on row number {3}.", syncID, tableName, DateTime.Now - commandSliceStart, dataTable.Rows.Count);
                            }

                            try
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "insert command 2: " + com.CommandText);
                                commandSliceStart = DateTime.Now;

                                com.ExecuteNonQuery();

                                if (tableName == "PayRunTransactionHistory")
                                {
                                    swlog.WriteLine("Sync {0} - Inserted {1} insert statements for table {2} in {3}.  We are on row number {4}.", syncID, maxRecordsBeforeCommit, tableName, DateTime.Now - commandSliceStart, dataTable.Rows.Count);
                                }
                            }
                            catch(Exception ex)
                            {
                                // This exception carries only the inner message, not the inner
                                // exception itself.
                                throw new Exception("Problem 2 with the insert (syncid " + syncID.ToString() + ")" + "\r\n" 
                                    + "Insert Command: " + com.CommandText + "\r\n"
                                    + "More Info: " + ex.Message);
                            }

                        }

                        // Mirrors CreateKeysTableForSync, but takes the key columns from
                        // dataTable.PrimaryKey and quotes names with QuoteName.
                        if (checkIfKeysTableNeeded)
                        {
                            //Look for a registered key table for this sync table. If there is one, create the key table
                            //and have the sync table hold a reference to the generated keys.
                            string resultColumn = "";

                            // A DataTable without a primary key skips the key-table step entirely.
                            if (dataTable.PrimaryKey.Length > 0)
                            {
                                com.CommandText = "SELECT * FROM [GOMaster].[dbo].[COR_KeyTables] where SyncTableName = @syncTableName";
                                com.Parameters.AddWithValue("@syncTableName", tableName);

                                using (GSSqlDataReader dr = (GSSqlDataReader)com.ExecuteReader())
                                {
                                    if (dr.Read())
                                    {
                                        resultColumn = dr.GetString("SyncColumnName");
                                    }
                                }
                                com.Parameters.Clear();

                                string keyTable = tableName + "_Keys";

                                // An empty column name means tableName has no registration in
                                // COR_KeyTables.
                                if (resultColumn.Length > 0)
                                {
                                    com.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @keyTable";
                                    com.Parameters.AddWithValue("@keyTable", keyTable);
                                    int keyTableCount = (int)com.ExecuteScalar();
                                    com.Parameters.Clear();

                                    if (keyTableCount == 0)
                                    {
                                        string create = string.Format("CREATE TABLE [dbo].[{0}] ( [RowID] [int] IDENTITY (1, 1) NOT NULL, ", keyTable);
                                        string primaryKey = string.Format("CONSTRAINT [{0}] PRIMARY KEY CLUSTERED ( ", "PK_" + keyTable);

                                        foreach (DataColumn keyColumn in dataTable.PrimaryKey)
                                        {
                                            string newKeyColumn = keyColumn.ColumnName;
                                            // The first matching mapping wins, as in
                                            // CreateKeysTableForSync.
                                            foreach (ColumnMap mapping in columnMappings)
                                            {
                                                if (mapping.FromColumn == newKeyColumn)
                                                {
                                                    newKeyColumn = mapping.ToColumn;
                                                    break;
                                                }
                                            }
                                            // QuoteName doubles any ']' in the name, so unusual
                                            // column names still form valid identifiers.
                                            create += string.Format("{0} {1} NOT NULL, ", QuoteName(newKeyColumn), GetSqlType(con, tableName, newKeyColumn));
                                            primaryKey += string.Format("{0} ASC, ", QuoteName(newKeyColumn));
                                        }

                                        primaryKey = primaryKey.Substring(0, primaryKey.Length - 2);
                                        primaryKey += " ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = on, ALLOW_PAGE_LOCKS  = on) ON [PRIMARY] ) ON [PRIMARY]";
                                        create += primaryKey;

                                        com.CommandText = create;
                                        com.ExecuteNonQuery();
                                    }

                                    string insertKeyTableInsertColumns = string.Format("INSERT INTO {0} (", keyTable);
                                    string insertKeyTableSelectColumns = "SELECT ";
                                    string insertKeyTableFrom = string.Format("FROM {0} st (NOLOCK) left join {1} kt (NOLOCK) ON ", tableName, keyTable);
                                    string insertKeyTableOn = "";
                                    string insertKeyTableWhere = string.Format("WHERE st.SyncID = {0} and kt.RowID is null", syncID);

                                    foreach (DataColumn keyColumn in dataTable.PrimaryKey)
                                    {
                                        string newKeyColumn = keyColumn.ColumnName;
                                        foreach (ColumnMap mapping in columnMappings)
                                        {
                                            if (mapping.FromColumn == newKeyColumn)
                                            {
                                                newKeyColumn = mapping.ToColumn;
                                                break;
                                            }
                                        }
                                        insertKeyTableInsertColumns += string.Format(" {0},", QuoteName(newKeyColumn));
                                        insertKeyTableSelectColumns += string.Format(" st.{0},", QuoteName(newKeyColumn));
                                        insertKeyTableOn += string.Format(" st.{0} = kt.{0} and", QuoteName(newKeyColumn));
                                    }

                                    insertKeyTableInsertColumns = insertKeyTableInsertColumns.Substring(0, insertKeyTableInsertColumns.Length - 1);
                                    insertKeyTableSelectColumns = insertKeyTableSelectColumns.Substring(0, insertKeyTableSelectColumns.Length - 1);
                                    insertKeyTableOn = insertKeyTableOn.Substring(0, insertKeyTableOn.Length - 3);
                                    insertKeyTableInsertColumns += ") ";
                                    insertKeyTableSelectColumns += " ";
                                    insertKeyTableOn += " ";

                                    com.CommandText = insertKeyTableInsertColumns + insertKeyTableSelectColumns + insertKeyTableFrom + insertKeyTableOn + insertKeyTableWhere;
                                    com.ExecuteNonQuery();

                                    com.CommandText = string.Format("UPDATE st set {0} = kt.RowID FROM {1} st JOIN {2} kt on {3} WHERE st.SyncId = {4}", resultColumn, tableName, keyTable, insertKeyTableOn, syncID);
                                    com.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // The total time is written to the in-memory log after all batches and the
                    // key-table step.
                    swlog.WriteLine("Sync {0} - Finished InsertSyncDataTableIntoDatabase() for table {1} with {2} rows in {3}.", syncID, tableName, dataTable.Rows.Count, DateTime.Now - start);
                    
                    swlog.Flush();
                    sqlLog.Flush();
                }
            }
        }

        /// <summary>
        /// Convenience overload that never builds a key table.
        /// </summary>
        public static void InsertSyncDataTableIntoDatabase(SqlConnection con, DataTable dataTable, string tableName, ColumnMap[] columnMappings, int syncID)
        {
            InsertSyncDataTableIntoDatabase(con, dataTable, tableName, columnMappings, syncID, false);
        }

        /// <summary>
        /// Asks the web service for the row count, then downloads pages of 500 rows. Each page is
        /// retried up to 10 times. Every page is unpacked with DecompressDataTable and merged into
        /// one table, which is inserted with InsertSyncDataTableIntoDatabase at the end. Nothing is
        /// inserted unless every page downloads.
        /// </summary>
        public static void Download(int parentCompanyID, int syncID, SqlConnection con, OutboundTable fromTable, string[] keyColumns, string toTable, ColumnMap[] columnMapping, ProgressBar prog, Guid SyncSecretKey)
        {
            //All downloaded data seems to be de/serialized on a United States culture. 
            //We need to temporarily set the culture to a US culture until the data is imported into the local database or the code will fail. SEE TICKET 919445
            CultureInfo currentcultureinfo = new CultureInfo("en-US");
            // Nothing restores the previous cultures, so this thread keeps en-US formatting and
            // parsing after the method returns.
            Thread.CurrentThread.CurrentCulture = currentcultureinfo;
            Thread.CurrentThread.CurrentUICulture = currentcultureinfo;

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            if (prog == null)
            {
                prog = new ProgressBar();
            }
            prog.Value = 0;
            // The service's row count sets both the page count and the progress bar's maximum.
            int count = prog.Maximum = GOSyncWebServiceHandler.GetTotalRowsForDownload(syncID, fromTable);
            int numberOfRowsPerPage = 500;

            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("{0} Changes Detected", count));

            // Rounds up so a partial last page is fetched: 1234 rows at 500 per page give 3 pages,
            // numbered 0 to 2.
            int numberOfPages = (int)Math.Ceiling((decimal)count / (decimal)numberOfRowsPerPage);

            // With nothing to download, no page is requested and no insert runs.
            if (count > 0)
            {
                DataTable compressedDataTable = new DataTable();
                DataTable decompressedDataTable = new DataTable();
                for (int p = 0; p < numberOfPages; p++)
                {
                    // Each page is requested until it succeeds, with no pause between attempts.
                    bool encounteredErrorDL = true;
                    int encounteredErrorCount = 0;

                    while (encounteredErrorDL)
                    {
                        try
                        {
                            // Pages are zero-based, and the secret key is sent as its string form.
                            compressedDataTable = GOSyncWebServiceHandler.DownloadDataTablePaged(syncID, fromTable, p, numberOfRowsPerPage, SyncSecretKey.ToString());
                            encounteredErrorDL = false;
                        }
                        catch (Exception ex)
                        {
                            encounteredErrorCount++;
                            // The tenth consecutive failure for a page is logged and rethrown,
                            // abandoning the whole download.
                            if (encounteredErrorCount > 9)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", ex, "We attempted to download the " + toTable + " changes 10 times and we still got errors.");
                                throw;
                            }
                        }
                    }

                    // Unpacks the page's single CompressedData row back into the XML table it was
                    // built from.
                    DataTable bla = DecompressDataTable(compressedDataTable);

                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("{0} number of t data rows", bla.Rows.Count));
                    // New columns are added by name with the type seen first. Pages can therefore
                    // add columns, and the column set is the union of all pages so far.
                    foreach (DataColumn col in bla.Columns)
                    {
                        if (!decompressedDataTable.Columns.Contains(col.ColumnName))
                        {
                            decompressedDataTable.Columns.Add(col.ColumnName, col.DataType);
                        }
                    }
                    // Every row is copied into the merged table column by column, by name.
                    foreach (DataRow row in bla.Rows)
                    {
                        DataRow newRow = decompressedDataTable.Rows.Add();

                        foreach (DataColumn col in decompressedDataTable.Columns)
                        {
                            newRow[col.ColumnName] = row[col.ColumnName];
                        }
                    }

                    // Tests the merged table, not this page. It is zero only when every page so
                    // far came back empty.
                    if (decompressedDataTable.Rows.Count == 0)
                        break; //Done there are no changes

                    prog.Increment(decompressedDataTable.Rows.Count);
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("{0} rows to insert", decompressedDataTable.Rows.Count));

                // All pages go in through one call, with no key-table step.
                InsertSyncDataTableIntoDatabase(con, decompressedDataTable, toTable, columnMapping, syncID);
            }
        }

        /// <summary>
        /// Creates {table}_CheckSums if missing, without NOT NULL columns or a key. Then, in one
        /// transaction, it deletes confirmed rows whose keys also have a pending row and marks
        /// every row confirmed. This turns the checksums Upload stored as pending into the ones the
        /// next Upload compares against. Errors are logged and rolled back, not thrown.
        /// </summary>
        [Obsolete("Don't use this method to refresh checksums. Use RefreshCheckSums(SqlConnection con, string table, string checkSumTable, string tempTable, string[] keyColumns)")]
        public static void RefreshCheckSums(SqlConnection con, string table, string[] keyColumns)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            using (SqlDataAdapter da = new SqlDataAdapter())
            {
                using (SqlCommand com = new SqlCommand("select * from " + table, con))
                {
                    com.CommandTimeout = COMMAND_TIMEOUT;

                    DataTable dtTemplate = new DataTable(table);
                    da.SelectCommand = com;
                    da.FillSchema(dtTemplate, SchemaType.Mapped);
                    string uploadedColumnName = "Uploaded"; //Yes I know it's backwards
                    string checkSumTableName = table + "_CheckSums";
                    string checkSumColumnName = "CheckSum";
                    bool checkForConflicts = true;

                    while (checkForConflicts)
                    {
                        checkForConflicts = false;

                        foreach (DataColumn col in dtTemplate.Columns)
                        {
                            if (string.Compare(col.ColumnName, uploadedColumnName, true) == 0)
                            {
                                uploadedColumnName += "_";
                                checkForConflicts = true;
                                break;
                            }
                            if (string.Compare(col.ColumnName, checkSumColumnName, true) == 0)
                            {
                                checkSumColumnName += "_";//Keep adding _ until there isn't a conflict
                                checkForConflicts = true;
                                break;
                            }
                        }
                    }

                    // Like Upload, falls back to the primary key when no keys are given.
                    if (keyColumns == null || keyColumns.Length == 0)
                    {
                        List<string> list = new List<string>();

                        foreach (DataColumn col in dtTemplate.PrimaryKey)
                        {
                            list.Add(col.ColumnName);
                        }

                        keyColumns = list.ToArray();
                    }

                    string keys = "";
                    string joinColumns = "";
                    string columns = "";

                    // Key columns here are nullable and the table has no primary key, unlike the
                    // table InitiateCheckSumTable creates.
                    string createCheckSumTable = string.Format("CREATE TABLE [{0}] ([{1}] int, [{2}] bit", checkSumTableName, checkSumColumnName, uploadedColumnName);
                   foreach (string key in keyColumns)
                    {
                        createCheckSumTable += string.Format(",[{0}] {1}", key, GetSqlType(con, table, key));
                        if (keys.Length > 0)
                        {
                            keys += ",";
                        }

                        keys += "[" + key + "]";

                        if (joinColumns.Length > 0)
                        {
                            joinColumns += " AND ";
                        }

                        joinColumns += string.Format("t1.[{0}] = t2.[{0}]", key);

                        if (columns.Length == 0)
                        {
                            columns = "[" + key + "]";
                        }
                    }

                    createCheckSumTable += ")";


                    foreach (DataColumn col in dtTemplate.Columns)
                    {
                        if (columns.Length > 0)
                        {
                            columns += ",";
                        }

                        columns += "[" + col.ColumnName + "]";
                    }

                    // Creates the table only when no user table of that name exists.
                    com.CommandText = string.Format("if ((select count(*) from sysobjects where name = '{0}' and xtype = 'U') = 0) {1}", checkSumTableName, createCheckSumTable);                    
                    com.ExecuteNonQuery();

                    // Once a local transaction is open on the connection, SqlClient requires every
                    // command on it to carry that transaction, so com.Transaction is set straight
                    // away.
                    SqlTransaction trans = con.BeginTransaction();
                    com.Transaction = trans;

                    try
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Deleting duplicate keys from checksum table " + checkSumTableName);
                        // Removes the old confirmed checksum for every key that has a pending one.
                        // If Id 7 has a confirmed row with the old checksum and a pending row with
                        // the new one, the confirmed row goes and the pending row survives.
                        com.CommandText = string.Format("delete t1 from [{0}] t1 inner join (select {1} from [{0}] where [{2}] = 0) t2 on {3} where t1.[{2}] = 1",
                                checkSumTableName, keys, uploadedColumnName, joinColumns);
                        com.ExecuteNonQuery();

                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating checksum table  " + checkSumTableName + " to upload status of 1");
                        // Marks every remaining row as confirmed, so each key now has exactly one
                        // confirmed checksum.
                        com.CommandText = string.Format("update [{0}] set [{1}] = 1", checkSumTableName, uploadedColumnName);
                        com.ExecuteNonQuery();

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The rollback leaves pending and confirmed rows as they were. Upload
                        // deletes the pending rows on its next run and resends those rows.
                        MultiLogger.WriteToLog("ABRIDGED_LOG", ex, "Exception refreshing checksums for table: " + checkSumTableName);
                        trans.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// This method assumes that the temp keys table exists and has been populated prior to calling this function
        /// (Populating means that the check sum table mimics the temp keys table, both in its schema and the data that it holds)
        /// </summary>
        /// <param name="con"></param>
        /// <param name="table"></param>
        /// <param name="checkSumTable"></param>
        /// <param name="tempTable"></param>
        /// <param name="isSplit"></param>
        /// <param name="keyColumns"></param>
        public static void RefreshCheckSums(SqlConnection con, string table, string checkSumTable, string tempTable, bool isSplit, string[] keyColumns)
        {

            //With Multicompany, we're now having an issue where there are 0 rows in the tempkeytable, but the checksumtable 
            //still has rows in it from the previous refresh. The code below will just delete all the rows from the chekcsumtable
            //if the tempkeytable has no records.

            StringBuilder sbGetColumns = new StringBuilder();
            // The method reads the table's columns from INFORMATION_SCHEMA, building the gs.
            // column list for CHECKSUM and this typed list of key columns. It then creates the
            // checksum table if needed and deletes checksums whose keys appear in tempTable.
            // Finally it inserts a confirmed checksum for each key group in tempTable, rebuilding
            // the table if that insert fails. tempTable must contain every column of table, since
            // the CHECKSUM refers to all of them through the gs alias.
            StringBuilder fmtdColumnList = new StringBuilder();
            StringBuilder sb;

            using (SqlCommand com = con.CreateCommand())
            {
                //This command gets the column names of the master table 
                com.CommandTimeout = 3600;
                // Reads only dbo columns of the named table. The parameterized name keeps the
                // lookup independent of how table is spelled in the later SQL text.
                com.CommandText = "SELECT DISTINCT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE  FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName and TABLE_SCHEMA = 'dbo' ";
                com.Parameters.AddWithValue("@tableName", table);

                using (GSSqlDataReader reader = (GSSqlDataReader)com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string columnName = reader.GetString("COLUMN_NAME");
                        string DataType = reader.GetString("DATA_TYPE");
                        int max = reader.GetInt("CHARACTER_MAXIMUM_LENGTH");
                        // SQL Server reports -1 as the maximum length of (max) columns, so an
                        // nvarchar(max) key becomes "nvarchar (MAX)".
                        string charLen = max.Equals(-1) ? "MAX" : max.ToString();

                        //Loop through all the columns in the master table and form a string of columns e.g. 
                        //"[LocationRowID], [OrderNum], [SyncId], [OrderRowID], [OrderType], [OriginalOrderNum], [Ponum], [OrderDescription], [OrderDate], [OrderTime], [OrderAuthorizedBy], [OrderTakenBy], [OrderReceivedBy], [Certified], [Category], [Source], [Terms], [OrderHoldOrCanceled...."
                        sbGetColumns.Append(" gs.[" + columnName + "], ");


                        //If the columme name is one of the key columns then form a string variable fmtdColumnList which contains datatypes of the master table e.g. 
                        //"LocationRowID" int, "OrderNum" int, "OrderType" char(1)
                        if (keyColumns.Contains(columnName))
                        {
                            // The key test uses exact, case-sensitive string equality, so a key
                            // passed as "ordernum" for column "OrderNum" gets no typed entry.
                            sb = fmtdColumnList;

                            sb.Append(columnName);
                            sb.Append(" " + DataType + " ");

                            // Character types get their length appended, for example "OrderType
                            // char (1) ".
                            if (DataType == "varchar" || DataType == "nvarchar" || DataType == "char")
                            {
                                sb.Append(("(" + charLen + ")"));
                            }
                            else if (DataType == "numeric" || DataType == "decimal")
                            {
                                // Exact numerics keep precision and scale, so a decimal(18,2) key
                                // is written as "decimal (18,2) ".
                                sb.Append("(" + reader.GetInt("NUMERIC_PRECISION") + "," + reader.GetInt("NUMERIC_SCALE") + ") ");
                            }
                            sb.Append(", ");
                        }
                    }
                }
            }

            // Drops the trailing ", ". If the table name matched no columns, the length would go
            // negative and this line would throw.
            sbGetColumns.Length -= 2;//Remove the last comma and space.

            StringBuilder colA = new StringBuilder();
            StringBuilder colB = new StringBuilder();
            StringBuilder keyList = new StringBuilder();
            StringBuilder notKeyList = new StringBuilder();

            // Builds four pieces from the keys: the join terms, the null tests for the left join,
            // the aliased select list and the GROUP BY list.
            foreach (string colName in keyColumns)
            {
                colA.Append("ck.[" + colName + "] = gs.[" + colName + "] and ");
                colB.Append("ck.[" + colName + "] is null and ");
                // Each key is aliased to its bare name, so the inserted columns line up with the
                // key columns of the checksum table.
                keyList.Append("gs.[" + colName + "] as " + colName + ",");
                notKeyList.Append("gs." + colName + ", ");
            }

            fmtdColumnList.Length -= 1; //Remove the last comma
            string createTable = string.Format("IF NOT EXISTS( SELECT * FROM sysobjects where name = '{0}') " +
                "CREATE TABLE {1} ( [CheckSum] int NOT NULL, Uploaded bit NOT NULL, {2} )", checkSumTable, checkSumTable, fmtdColumnList);//Ugh, this fails and creates an error in sql for multicompany... not sure why..

            using (SqlCommand com = con.CreateCommand())
            {
                try
                {
                    //This command creates a checksum table with the same datatypes as the master table e.g.
                    //"CheckSum" int NOT NULL, Uploaded bit NOT NULL, "LocationRowID" int NOT NULL, "OrderNum" int NOT NULL, "OrderType" char (1) NOT NULL
                    com.CommandText = createTable;
                }
                catch (Exception exTable)
                {
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception creating checksums table", exTable);
                }
                // A failed CREATE is logged and ignored, and the method goes on to use the table.
                try
                {
                    com.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Unable to create the checksums table for " + table + ".", ex);
                }

                // Trims the trailing separators: "ck.[A] = gs.[A] and " loses "and " and becomes
                // "ck.[A] = gs.[A] ".
                notKeyList.Length -= 2;//Remove the last comma and the space after the comma.
                colA.Length -= 4;//Remove the last " and "
                colB.Length -= 4;//Remove the last " and "
                keyList.Length -= 1;

                // By default only checksums whose keys appear in tempTable are removed, so they
                // can be recomputed below.
                com.CommandText = string.Format("delete ck FROM {0} ck JOIN {1} gs on {2}", checkSumTable, tempTable, colA);

                // This command only checks whether tempTable has any rows.
                SqlCommand testCommand = con.CreateCommand();
                testCommand.CommandText = "SELECT * FROM " + tempTable;

                try
                {
                    // For split tables, an empty tempTable replaces the keyed delete with one that
                    // empties the whole checksum table. Any error during the check is logged, and
                    // the keyed delete is kept.
                    if (isSplit)
                    {
                        using (SqlDataReader reader = testCommand.ExecuteReader())
                        {
                            if (!reader.HasRows)
                            {
                                com.CommandText = "delete ck FROM " + checkSumTable + " ck";
                                MultiLogger.WriteToLog("ABRIDGED_LOG", tempTable + " was empty, making sure " + checkSumTable + " is wiped.");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while trying to manually clear checksums for multicompany, table: " + table + " " + ex);
                }

                // The delete runs in its own transaction. If it fails it is rolled back and
                // logged, and the insert below still runs.
                SqlTransaction trans = con.BeginTransaction();
                com.Transaction = trans;

                try
                {
                    //This command deletes all the checksum for all the rows that have been updated and whose values have changed from the master table from the checksum table
                    //e.g. delete ck FROM Checksums_GO_Orders_1 ck JOIN GO_Orders_TempKeysCheckSum gs on ck.LocationRowID = gs.LocationRowID and ck.OrderNum = gs.OrderNum
                    //Deletes all checksums from the checksumtable for the columns OrderNum and LocationRowID of the modified rows
                    //Earlier version of this stored procedure used "gs.* everywhere in the command. That caused a data truncation error. This error seems to only occur randomly. 
                    //MSFT support says that there is a bug in this version of Sql server, and there is a hot fix which needs to applied to the server to avoid this error.
                    //We do not have access to the server to apply this fix so we use TRY CATCH at the appropriate places. 
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Clearing existing checksums for " + table + ": " + com.CommandText);
                    // Logging happens before execution, so the log shows the exact statement even
                    // when it fails.
                    com.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception updating checksums.  Rolling back the transaction. SQL that caused the error: " + com.CommandText, ex);
                    trans.Rollback();
                }

                // Used only by the retry path below, which drops and rebuilds the checksum table.
                string dropCommand = "DROP TABLE [dbo].[" + checkSumTable + "]";

                //This creates the checksums for all rows that were modified in the master table. Which is basically a repeat to calculate all checksums
                //for all modified rows in the master tbales. (Sames as the first command with the same time of JOIN).
                //e.g. INSERT INTO [dbo].[Checksums_GO_Orders_1] SELECT MAX(Checksum(*)) as [CheckSum], 1 as Uploaded,
                //gs.LocationRowID, gs.OrderNum FROM [dbo].[GO_Orders_TempKeysCheckSum] gs LEFT JOIN [dbo].[Checksums_GO_Orders_1] ck on ck.LocationRowID = gs.LocationRowID and ck.OrderNum = gs.OrderNum
                //where ck.LocationRowID is null and ck.OrderNum is null GROUP BY gs.LocationRowID, gs.OrderNum
                string insertCommand = string.Format("INSERT INTO [dbo].[{0}] SELECT MAX(Checksum({1})) as [CheckSum], 1 as Uploaded, {2} FROM [dbo].[{3}] gs LEFT JOIN [dbo].[{4}] ck on {5} WHERE {6} GROUP BY {7} ",
                    checkSumTable, sbGetColumns, keyList.ToString(), tempTable, checkSumTable, colA.ToString(), colB.ToString(), notKeyList.ToString());

                // The insert adds one confirmed row per key group in tempTable that no longer has
                // a checksum. MAX collapses duplicate keys, so two temp rows for key 5 with
                // checksums 10 and 42 give a single row with 42. Checksums for keys absent from
                // tempTable are left as they are.
                trans = con.BeginTransaction();
                com.Transaction = trans;
                com.CommandText = insertCommand;

                try
                {
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Creating new checksums for " + table + ": " + com.CommandText);
                    com.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    //Truncation of data again caused by mismatched type of bug. So just rebuilding the checksum table.
                    //The whole thing needs to be replaced sometime in the future.
                    MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception creating new checksums for: " + table + ". Attempting again.", ex);

                    try
                    {
                        // The retry drops the table, recreates it and inserts in one transaction.
                        // A successful retry leaves only the checksums of keys in tempTable; all
                        // others are lost.
                        trans.Rollback();

                        trans = con.BeginTransaction();
                        com.Transaction = trans;
                        com.CommandText = dropCommand;
                        com.ExecuteNonQuery();

                        com.CommandText = createTable;
                        com.ExecuteNonQuery();

                        com.CommandText = insertCommand;
                        com.ExecuteNonQuery();

                        trans.Commit();
                    }
                    catch (Exception ex2)
                    {
                        MultiLogger.WriteToLog("SCRIPTS_LOG", "Exception inserting new checksums. Rolling back transaction.  SQL that cause the error: " + com.CommandText, ex2);
                        trans.Rollback();
                    }
                }

            }
        }

        /// <summary>
        /// Returns the .NET type name, such as "Int32", not an SQL type. A missing column makes
        /// Columns[col] null, and the resulting exception is turned into "string".
        /// </summary>
        public static string GetSqlTypeFromDataTable(DataTable dt, string col)
        {
            
            try
            {
                return dt.Columns[col].DataType.Name;
                
            }
            catch(Exception)
            {
                return "string";
            }
        }

        /// <summary>
        /// Looks the column up in sysobjects, syscolumns and systypes by table and column name,
        /// across all schemas. Character types get their length, so a varchar column of length 50
        /// gives "varchar(50)". Other types return the bare name, so tables built from the result
        /// get SQL Server's default precision for types such as decimal. A column that is not found
        /// throws.
        /// </summary>
        public static string GetSqlType(SqlConnection con, string table, string col)
        {            
            using (SqlCommand com = new SqlCommand("", con))
            {
                // Both names are passed as parameters, so the lookup text is not built from the
                // arguments.
                com.CommandText = "select st.name, sc.length, sc.prec from sysobjects so join syscolumns sc on sc.id = so.id "
                    + "join systypes st on st.xtype = sc.xtype where so.name = @table and sc.name = @col";
                com.Parameters.AddWithValue("@table", table);
                com.Parameters.AddWithValue("@col", col);
                com.CommandTimeout = COMMAND_TIMEOUT;

                using (SqlDataReader dr = com.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        string result = dr.GetString(0);
                        // IndexOf("char") matches char, varchar, nchar and nvarchar; prec is read
                        // as an Int16 from the third column.
                        if (result.IndexOf("char") > -1)
                        {
                            return result + "(" + dr.GetInt16(2) + ")";
                        }
                        else
                        {
                            return result;
                        }
                    }
                    else
                    {
                        // Callers that build CREATE TABLE text let this exception propagate, so a
                        // misspelled key column stops the whole operation.
                        throw new Exception(string.Format("You attempted to retrieve the Sql Type of a Sql Column ({0}) that did not exist in the table ({1}) you specified.", col, table));
                    }
                }
            }
        }

        /// <summary>
        /// Copies the table into a DataSet named "compressed" and writes it as unindented XML with
        /// an inline schema, in the given encoding. The XML is zipped into a single entry named
        /// friendlyDataName. The result is a one-row table whose byte[] column "CompressedData"
        /// holds the zip. The out values give the XML size and the zip size. The single-row branch
        /// of DecompressDataTable reverses this.
        /// </summary>
        public static DataTable CompressDataTable(DataTable uncompressedDataTable, string friendlyDataName, out long rawByteSize, out long compressedByteSize, System.Text.Encoding encoding)
        {
            using (MemoryStream memOut = new MemoryStream())
            {
                using (DataSet ds = new DataSet("compressed"))
                {
                    // A DataTable can belong to only one DataSet, so a copy is added and the
                    // caller's table stays detached.
                    ds.Tables.Add(uncompressedDataTable.Copy());
                    using (XmlTextWriter xmlWt = new XmlTextWriter(memOut, encoding))
                    {
                        xmlWt.Formatting = System.Xml.Formatting.None;
                        // With WriteSchema the XML carries the column types, so DataSet.ReadXml
                        // can rebuild typed columns on the receiving side.
                        ds.WriteXml(xmlWt, XmlWriteMode.WriteSchema);
                        memOut.Position = 0;

                        //Compress
                        using (MemoryStream compressed = new MemoryStream())
                        {
                            using (ZipOutputStream zipout = new ZipOutputStream(compressed))
                            {
                                // The entry's recorded uncompressed size is the XML length, which
                                // DecompressDataTable uses to size its read buffer.
                                ZipEntry entry = new ZipEntry(friendlyDataName);
                                entry.DateTime = DateTime.UtcNow;
                                entry.Size = memOut.Length;
                                rawByteSize = memOut.Length;
                                zipout.PutNextEntry(entry);

                                zipout.Write(memOut.ToArray(), 0, (int)memOut.Length);

                                zipout.Finish();

                                // Close also closes the compressed stream, but
                                // MemoryStream.ToArray still works after closing, so the bytes are
                                // read afterwards.
                                zipout.Close();

                                //Done //Copy it to a datatable
                                DataTable dtCompressed = new DataTable(friendlyDataName);
                                // The single byte[] column lets the zip travel as an ordinary
                                // DataTable through the web service.
                                dtCompressed.Columns.Add("CompressedData", typeof(byte[]));
                                DataRow rowCompressedData = dtCompressed.NewRow();
                                byte[] data = compressed.ToArray();
                                rowCompressedData["CompressedData"] = data;
                                dtCompressed.Rows.Add(rowCompressedData);

                                compressedByteSize = data.Length;

                                return dtCompressed;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The row count of the input picks the format. One row is a zip produced by
        /// CompressDataTable. With two rows, the first row's CompressedData is expanded by
        /// Crypto.DecompressToBytes. Any other count returns null. In both formats the XML is read
        /// into a DataSet and its first table is returned.
        /// </summary>
        public static DataTable DecompressDataTable(DataTable compressedDataTable)
        {
            // A zip from CompressDataTable always arrives as exactly one row.
            if (compressedDataTable.Rows.Count == 1)
            {
                byte[] data = (byte[])compressedDataTable.Rows[0]["CompressedData"];

                MemoryStream memIn = new MemoryStream();

                memIn.Write(data, 0, data.Length);
                memIn.Position = 0;
                MemoryStream memOut = new MemoryStream();

                ZipInputStream zipin = new ZipInputStream(memIn);
                ZipEntry entry = zipin.GetNextEntry();
                entry.DateTime = DateTime.UtcNow;
                // The buffer is sized from the entry's recorded uncompressed size, which
                // CompressDataTable sets explicitly.
                byte[] datain = new byte[entry.Size];

                zipin.Read(datain, 0, datain.Length);
                memOut.Write(datain, 0, datain.Length);
                memOut.Position = 0;

                XmlTextReader xmlRd = new XmlTextReader(memOut);
                // Prohibiting DTD processing makes the reader reject any XML that contains a
                // document type declaration.
                xmlRd.DtdProcessing = DtdProcessing.Prohibit;

                DataSet ds = new DataSet();
                ds.ReadXml(xmlRd);

                return ds.Tables[0];
            }
            else if (compressedDataTable.Rows.Count == 2)
            {//Started after August 2009 for a few of the tables after I tested some on the timeoff download.
                int byteNum;
                // Crypto.DecompressToBytes yields the XML bytes directly; its byte count output is
                // not used.
                using (MemoryStream memOut = new MemoryStream(Crypto.DecompressToBytes((byte[])compressedDataTable.Rows[0]["CompressedData"], out byteNum)))
                {
                    using (XmlTextReader xmlRd = new XmlTextReader(memOut))
                    {
                        xmlRd.DtdProcessing = DtdProcessing.Prohibit;
                        DataSet ds = new DataSet();
                        ds.ReadXml(xmlRd);

                        return ds.Tables[0];
                    }
                }
            }
            else
            {
                // Callers that read Rows from the result fail on this null, so an unexpected row
                // count surfaces as an exception there.
                return null;
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, as T-SQL QUOTENAME does: "a]b"
        /// becomes "[a]]b]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Only boxed numeric primitives count, so a string holding digits such as "42" is not
        /// numeric here and gets quoted.
        /// </summary>
        private static bool IsNumericValue(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        /// <summary>
        /// Rendering rule for each source column in InsertSyncDataTableIntoDatabase, chosen once
        /// from the first row's column types and indexed by column position.
        /// </summary>
        public enum DataTypeHandlings
        {
            None,
            AddQuotes,
            BoolToBit,
            ByteArray
        }
    }
}
