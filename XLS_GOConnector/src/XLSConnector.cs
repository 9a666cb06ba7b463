/*
 * Loads a client's payroll files (.xls, .xlsx, .csv, .tab), checks them against per-sync column
 * definitions from the web service, and uploads each data table as ZIP-compressed, tab-separated
 * segments of up to 10,000 rows. A sync loads mappings and definitions, counts segments into the
 * static fileTotals and fileStatus with GetFileStats, then builds each segment through
 * FillDataSet, ValidateDataRow and CreatePartialFile. It waits until fileStatus marks every table
 * built, queues SendFile per segment only when the shared error list is empty, and then waits on
 * the upload flags. Company data is never segmented; GetCompanyInfo reads its first row instead.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuaraNo.GOSyncWebSecureService;
using Syvetix;
using Syvetix.GSUtils;
using Syvetix.GSUtils.IO;
using ElreNo;
using ICSharpCode.SharpZipLib.Zip;
using IGOConnector;
using System.Data.SqlClient;
using System.Data;
using System.Threading;

namespace XLS_GOConnector
{
    public partial class XLSConnector : IGOConnectorDataSource
    {
        /// <summary>
        /// InitDataSet replaces this with a freshly built set each time it runs, and because the
        /// field is static the replacement is seen by every instance of the connector.
        /// </summary>
        private static DataSet ConnectorDataSet = new DataSet();
        /// <summary>
        /// Pairs a column name as it appears in the client's file (fromColumnName) with the
        /// destination column it fills (toColumnName); genericToSyncColumnMapping keeps lists of
        /// these per destination table, and CreatePartialFile and GetColumnName walk them in both
        /// directions.
        /// </summary>
        private class ColumnMapping
        {
            public string fromColumnName;
            public string toColumnName;
        }
        /// <summary>
        /// Not serialized with the object and filled lazily by the ComplexSync getter;
        /// GetNewPayCheckData and HandleValidationErrors call SetImage on this field directly, so
        /// ComplexSync has to have been read before either runs.
        /// </summary>
        [NonSerialized]
        private XLSComplexSyncControl complexSync;
        /// <summary>
        /// Set by ValidateConnection to the ten table names that must each have a matching file in
        /// the configured folder.
        /// </summary>
        private String[] filesNeededToSync;
        /// <summary>
        /// Used to map out table names used in the application logic
        /// </summary>
        private Dictionary<string, string> tableNameMappings;
        public int ParentCompanyID { get; set; }
        private bool _cancelSync;
        public bool CancelSync
        {
            get => _cancelSync;
            set => _cancelSync = value;
        }
        /// <summary>
        /// Table name to "all segments built". GetFileStats recreates it with false for each table
        /// and removes Company; FillDataSet and CreatePartialFile set a table to true once its last
        /// segment has been processed, and both sync methods poll it until no false value remains.
        /// </summary>
        private static Dictionary<string, bool> fileStatus;
        /// <summary>
        /// Table name to the number of 10,000-row segments, filled by GetFileStats with Add, so it
        /// must be emptied before each run; two files that map to one table name, such as
        /// Employee.xls beside Employees.csv, make that Add throw.
        /// </summary>
        private static Dictionary<string, int> fileTotals;
        /// <summary>
        /// Paths of the compressed segment files written by CreatePartialFile; it must be non-null
        /// before any segment is built, which both sync methods ensure by recreating it before
        /// segments are built.
        /// </summary>
        private List<string> filesToUpload;
        private List<string> filesThatNeedToBeUploaded;
        public string DataSourceID => "Genertic";
        public string DataSourceName => "XLS,CSV,TAB";
        /// <summary>
        /// Static alias of settings.errorList, re-pointed by the constructor,
        /// InitializeFromSettings and both sync methods; ValidateDataFileStructure appends to it,
        /// and because it is the same list object the appends are visible through the settings as
        /// well.
        /// </summary>
        private static List<XLSError> errorList;
        /// <summary>
        /// Upload flags keyed by table name followed by segment number, e.g. table Employees and
        /// segment 1 give the key Employees1. FillDataSet adds a key with false when it writes a
        /// segment, and SendFile sets it to true under a lock once its upload call returns; the
        /// sync methods meanwhile poll UploadStatusValues until it holds no false value.
        /// </summary>
        private Dictionary<string, bool> individualFileUpLoadStatus;
        private string[] modulesToSync;
        /// <summary>
        /// Holds the folder, current company, sync ID and error list used throughout.
        /// InitializeFromSettings replaces the whole object, so controls created before that point
        /// were built from the previous instance.
        /// </summary>
        private XLSConnectorSettings settings = new XLSConnectorSettings();

        private List<TheirCompany> autosyncCompanies;
        /// <summary>
        /// The first read with no value assigned falls back to TheirCompaniesToSync and stores that
        /// list; later reads return the stored list rather than asking the settings again, until a
        /// new list is assigned.
        /// </summary>
        public List<TheirCompany> TheirCompaniesToAutoSync
        {
            get
            {
                if (autosyncCompanies == null)
                {
                    autosyncCompanies = TheirCompaniesToSync;
                }
                return autosyncCompanies;
            }
            set                             
            {
                autosyncCompanies = value;
            }
        }

        private List<TheirCompany> silentSyncCompanies;
        public List<TheirCompany> TheirCompaniesToSilentSync
        {
            get => silentSyncCompanies;
            set => silentSyncCompanies = value;
        }
        /// <summary>
        /// Created on first read of ConnectionControl from the settings object current at that
        /// moment; not serialized.
        /// </summary>
        [NonSerialized]
        XLSConnectionControl connectionControl = null;
        [NonSerialized]
        XLSErrorScreen errorScreen = null;
        /// <summary>
        /// Destination column definitions grouped by table name, rebuilt by GetTableDefinition for
        /// a sync ID. ValidateDataFileStructure, ValidateDataRow and CreatePartialFile index it
        /// directly, so a table name the service does not define raises KeyNotFoundException there.
        /// </summary>
        private Dictionary<string, List<SyncColumnInfoWithKeys>> TableDefinition;
        /// <summary>
        /// Destination table name to its column mappings; SetGenericToSyncColumnMappings replaces
        /// it with the single EmployeeDirectDepositHistory entry at the start of each sync.
        /// </summary>
        private Dictionary<string, List<ColumnMapping>> genericToSyncColumnMapping = new Dictionary<string, List<ColumnMapping>>();
        /// <summary>
        /// Per table, every key string already accepted during the current run, in the "~"-joined
        /// form built by ValidateDataRow; GetTableDefinition resets it, so duplicate checks span
        /// all segments of one run but not separate runs.
        /// </summary>
        private Dictionary<string, List<string>> tableKeyValues = new Dictionary<string, List<string>>();

        private List<string> filesThatFailedThatArentRequired = new List<string>();

        /// <summary>
        /// Points the static errorList at the fresh settings' list, creating that list when absent
        /// so appends always have a target. It also replaces the static fileStatus and fileTotals,
        /// so constructing another instance clears the progress state of any instance already in
        /// the middle of a sync.
        /// </summary>
        public XLSConnector()
        {
            if (settings.errorList == null)
            {
                settings.errorList = new List<XLSError>();
            }
            errorList = settings.errorList;
            fileStatus = new Dictionary<string, bool>();
            fileTotals = new Dictionary<string, int>();
            individualFileUpLoadStatus = new Dictionary<string, bool>();
            tableNameMappings = new Dictionary<string, string>();
            settings.AllFilesAreTabDelimited = false;
        }

        public bool ValidateDataFileStructure(string[] files)
        {
            // Reloads TableDefinition, and resets the duplicate-key store, for settings.SyncID
            // before any headers are compared.
            GetTableDefinition(settings.ParentCompanyID, settings.SyncID);
            bool hasErrors = false;

            foreach (string file in files)
            {
                string extension = Path.GetExtension(file);

                switch (extension)
                {
                    case ".xlsx":
                    case ".xls":
                        TableFileXLReader2 sr = null;
                        try
                        {
                            sr = new TableFileXLReader2(file);

                            string error = "";
                            // The file's base name is used directly as the table name, without
                            // GetTableName's mapping, so Employee.xls is looked up as Employee
                            // rather than Employees.
                            string table = Path.GetFileNameWithoutExtension(file);
                            // The Company file is exempt from header checks; continue here moves
                            // straight on to the next file of the outer loop.
                            if (table.ToLower() == "company")
                            {
                                continue;
                            }
                            // A base name the definitions do not contain throws
                            // KeyNotFoundException, which the catch below reports with the same
                            // "is empty" message it uses for a workbook the reader cannot open.
                            List<SyncColumnInfoWithKeys> tableStructure = TableDefinition[table];

                            foreach (SyncColumnInfoWithKeys scik in tableStructure)
                            {
                                //certain stuff is auto generated on the Syvetix side.  Its not cool to ask employers for these columns
                                if (scik.ColumnName.ToLower() == "syncid" || scik.ColumnName == "CompanyID")
                                {
                                    continue;
                                }

                                //employers may not provide a column in their structured data file IF it has a default value.  Don't check for it in that case
                                //is the column a required column in the workbook?
                                if (scik.IsKeyColumn || !scik.UseDefault)
                                {
                                    if (!sr.Headers.Contains(scik.ColumnName))
                                    {
                                        // Missing required columns accumulate as "Name, " pieces;
                                        // e.g. EmployeeID and CheckDate both missing give
                                        // "EmployeeID, CheckDate, ".
                                        error += scik.ColumnName + ", ";
                                    }
                                }

                            }

                            if (!string.IsNullOrEmpty(error))
                            {
                                XLSError header = new XLSError();
                                header.TableName = Path.GetFileNameWithoutExtension(file);
                                // Cutting at the last comma drops the trailing separator, turning
                                // "EmployeeID, CheckDate, " into "EmployeeID, CheckDate".
                                header.Message = "The following required columns are missing: " + error.Remove(error.LastIndexOf(','));
                                XLSConnector.errorList.Add(header);
                                hasErrors = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from opening or reading the workbook, or from the
                            // table lookup, is recorded as an empty-file error and flags the
                            // result, and the loop carries on with the next file rather than
                            // stopping.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception validating a files format", ex);
                            XLSError header = new XLSError();
                            header.TableName = Path.GetFileNameWithoutExtension(file);
                            header.Message = string.Format("File {0} is empty.", Path.GetFileNameWithoutExtension(file));
                            XLSConnector.errorList.Add(header);
                            hasErrors = true;
                        }

                        break;
                    case ".csv":
                    case ".tab":
                        try
                        {
                            // Same rules as the Excel branch; the using block disposes the reader,
                            // including when continue skips the Company file.
                            using (TableFileTabDelimitedReader2 sr2 = new TableFileTabDelimitedReader2(file))
                            {
                                string error = "";
                                string table = Path.GetFileNameWithoutExtension(file);
                                if (table.ToLower() == "company")
                                {
                                    continue;
                                }
                                List<SyncColumnInfoWithKeys> tableStructure = TableDefinition[table];
                                foreach (SyncColumnInfoWithKeys scik in tableStructure)
                                {
                                    //certain stuff is auto generated on the Syvetix side.  Its not cool to ask employers for these columns
                                    if (scik.ColumnName.ToLower() == "syncid" || scik.ColumnName == "CompanyID")
                                    {
                                        continue;
                                    }

                                    //employers may not provide a column in their structured data file IF it has a default value.  Don't check for it in that case
                                    //is the column a required column in the workbook?
                                    if (scik.IsKeyColumn || !scik.UseDefault)
                                    {
                                        if (!sr2.Headers.Contains(scik.ColumnName))
                                        {
                                            error += scik.ColumnName + ", ";
                                        }
                                    }

                                }

                                if (!string.IsNullOrEmpty(error))
                                {
                                    XLSError header = new XLSError();
                                    header.TableName = Path.GetFileNameWithoutExtension(file);
                                    header.Message = "The following required columns are missing: " + error.Remove(error.LastIndexOf(','));
                                    XLSConnector.errorList.Add(header);
                                    hasErrors = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception validating a files format", ex);
                            XLSError header = new XLSError();
                            header.TableName = Path.GetFileNameWithoutExtension(file);
                            header.Message = string.Format("File {0} is empty.", Path.GetFileNameWithoutExtension(file));
                            XLSConnector.errorList.Add(header);
                            hasErrors = true;
                        }

                        break;
                }
            }
            return hasErrors;
        }

        /// <summary>
        /// Adopts previously saved settings only when they are the connector's own settings type,
        /// otherwise starts from a fresh XLSConnectorSettings; the static errorList is then
        /// re-pointed at the adopted list so later appends land in these settings.
        /// </summary>
        public void InitializeFromSettings(IGOConnectorDataSourceSettings previouslySavedSettings)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "I am calling InitializeFromSettings, this log line is only in here because I want to verify that we are actually running the latest code.");
            try
            {
                if (previouslySavedSettings == null || !(previouslySavedSettings is XLSConnectorSettings))
                {
                    previouslySavedSettings = new XLSConnectorSettings();
                }
                settings = previouslySavedSettings as XLSConnectorSettings;
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception doing a settings cast, thats really strange", ex);
                settings = new XLSConnectorSettings();
            }
            errorList = settings.errorList;
        }

        /// <summary>
        /// Lists every file, whatever its extension, in the current company's subfolder of
        /// FileDirectory. When no company is set, or it is not a GenericTheirCompany, the result is
        /// empty and a sync then has no files to process. Each returned file later becomes a table
        /// through GetTableName and is counted by GetFileStats.
        /// </summary>
        public string[] GetTablesToUpload()
        {
            List<string> files = new List<string>();

            if (settings.CurrentlySyncingCompany != null)
            {
                if (settings.CurrentlySyncingCompany is GenericTheirCompany tc)
                {
                    files.AddRange(Directory.GetFiles(Path.Combine(settings.FileDirectory, tc.companyFileDirectory)));
                }
            }
            return files.ToArray();
        }

        /// <summary>
        /// Strips folder and extension and applies tableNameMappings: a path ending in
        /// Employee.xlsx gives Employees, DirectDepositInfo.csv gives EmployeeDirectDepositInfo,
        /// and any other base name comes back unchanged. The constructor leaves the mapping empty,
        /// so no renaming happens until GetTableNameMappings has run.
        /// </summary>
        private string GetTableName(string unfriendlyName)
        {
            string tableName = Path.GetFileNameWithoutExtension(unfriendlyName);
            return tableNameMappings.ContainsKey(tableName) ? tableNameMappings[tableName] : tableName;
        }

        /// <summary>
        /// Returns one placeholder SyncObject when the selected modules contain efp, EFP or emp-efp
        /// as exact entries, so a spelling like Efp is not recognised, and an empty list otherwise;
        /// a missing settings object is reported as a high-severity sync error.
        /// </summary>
        public List<SyncObject> GetObjectsToSyncUp()
        {
            if (settings == null)
            {
                throw new PPSyncException("An error occured while gathering your payroll data.  Please contact Syvetix support for further assistance.  ", null, "High");
            }

            List<SyncObject> ret = new List<SyncObject>();
            if (settings.ModsToSync.Contains("efp") || settings.ModsToSync.Contains("EFP") || settings.ModsToSync.Contains("emp-efp"))
            {
                ret.Add(new SyncObject("", "", null));
            }

            return ret;
        }

        /// <summary>
        /// Reads the first data row of the single file whose name starts with "Company." and
        /// returns an 11-slot array: 0 name, 1 Address1, 2 Address2, 3 empty, 4 City, 5 State, 6
        /// Zip, 7 empty, 8 Phone, 9 CompanyID, 10 EIN. A column absent from the file leaves its
        /// slot null. A GenericTheirCompany is read from its own subfolder; any other company, or
        /// none, from FileDirectory itself.
        /// </summary>
        public string[] GetCompanyInfo(TheirCompany company)
        {
            try
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Getting company info for {0}", company));
                string currentDir = settings.FileDirectory;
                if (company != null)
                {
                    if (company is GenericTheirCompany)
                    {
                        currentDir = Path.Combine(settings.FileDirectory, (company as GenericTheirCompany).companyFileDirectory);
                    }
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Current directory set to: {0}", currentDir));



                DirectoryInfo ourFiles = new DirectoryInfo(currentDir);
                // The name test is case-sensitive, and SingleOrDefault throws when more than one
                // file matches, e.g. Company.csv beside Company.xlsx, so exactly one Company file
                // may be present in the searched folder.
                FileInfo temp = ourFiles.GetFiles().Where(f => f.Name.StartsWith("Company.")).SingleOrDefault();
                string files = null;
                if (temp != null)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Found the Company structed file");
                    files = temp.FullName;
                }
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Files: " + (files == null).ToString());
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Files: " + files);

                if (files != null)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Files is not null");
                    // With no company given, the file alone supplies the identity; the else branch
                    // further down reads the same columns when a company is known.
                    if (company == null)
                    {
                        MultiLogger.WriteToLog("ABRIGED_LOG", "No TheirCompany was given so grabbing the data from the structured file");
                        // Every path that returns replaces this with an 11-slot array first.
                        string[] ret = new string[3];
                        string extension = Path.GetExtension(files);
                        if (extension == ".csv" || extension == ".tab")
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering company information from CSV file");
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Files: " + files.ToString());
                            //if we have a csv, we need to convert it into a tab
                            if (extension == ".csv")
                            {

                                // A .csv file is converted first, and the returned path is read as
                                // tab-delimited from here on.
                                files = BuildTabDelimitedFile(files, true, null);
                                extension = ".tab";
                            }
                            ret = new string[11];
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Current company was null");
                            string headers = "";
                            using (TableFileTabDelimitedReader2 companyReader = new TableFileTabDelimitedReader2(files, '\t'))
                            {
                                // Only the first row is read; it maps header names to cell values,
                                // and headers not handled by the switch, such as FAX, are ignored
                                // but still appear in the logged header list.
                                Dictionary<string, string> values = companyReader.ReadLine();
                                foreach (string key in values.Keys)
                                {
                                    switch (key)
                                    {

                                        case "CompanyName":
                                            ret[0] = values[key];
                                            break;
                                        case "Address1":
                                            // In this branch a null cell for address, city, state,
                                            // phone, CompanyID or EIN becomes an empty string,
                                            // while CompanyName and Zip keep whatever was read.
                                            ret[1] = values[key] == null ? string.Empty : values[key];
                                            break;
                                        case "Address2":
                                            ret[2] = values[key] == null ? string.Empty : values[key];
                                            // Slot 3 is filled with an empty string only when an
                                            // Address2 column is present, and slot 7 only with
                                            // Zip, so those slots stay null when the matching
                                            // column is absent.
                                            ret[3] = string.Empty;
                                            break;
                                        case "City":
                                            ret[4] = values[key] == null ? string.Empty : values[key];
                                            break;
                                        case "State":
                                            ret[5] = values[key] == null ? string.Empty : values[key];
                                            break;
                                        case "Zip":
                                            ret[6] = values[key];
                                            ret[7] = string.Empty;
                                            break;
                                        case "Phone":
                                            ret[8] = values[key] == null ? string.Empty : values[key];
                                            break;
                                        case "CompanyID":
                                            ret[9] = values[key] == null ? string.Empty : values[key];
                                            break;
                                        case "EIN":
                                            ret[10] = values[key] == null ? string.Empty : values[key];
                                            break;
                                    }
                                    headers += key + ", ";
                                }
                            }

                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("I had the following headers from their company.tab file: \n {0}", headers));
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Current CompanyID value is set to: {0}", ret[9]));

                            return ret;
                        }

                        try
                        {
                            TableFileXLReader2 xlReader = new TableFileXLReader2(files);
                            ret = new string[11];
                            Dictionary<string, string> values = xlReader.ReadLine(true);
                            foreach (string key in values.Keys)
                            {
                                switch (key)
                                {
                                    case "CompanyName":
                                        ret[0] = values[key];
                                        break;
                                    case "Address1":
                                        // Unlike the tab branch, Address1, City, State, CompanyID
                                        // and EIN are copied as read, so a null cell stays null in
                                        // the result.
                                        ret[1] = values[key];
                                        break;
                                    case "Address2":
                                        ret[2] = values[key] == null ? string.Empty : values[key];
                                        ret[3] = string.Empty;
                                        break;
                                    case "City":
                                        ret[4] = values[key];
                                        break;
                                    case "State":
                                        ret[5] = values[key];
                                        break;
                                    case "Zip":
                                        ret[6] = values[key];
                                        ret[7] = string.Empty;
                                        break;
                                    case "Phone":
                                        ret[8] = values[key] == null ? string.Empty : values[key];
                                        break;
                                    case "CompanyID":
                                        ret[9] = values[key];
                                        break;
                                    case "EIN":
                                        ret[10] = values[key];
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure opening or reading the workbook is logged and wrapped in
                            // a high-severity PPSyncException whose user message suggests the file
                            // is already open elsewhere.
                            Logger.WriteToLog("Exception filing the company information using the GSUtils table reader.", ex);
                            PPSyncException wrapper = new PPSyncException("Unable to open Company.xls file.  Please verify that you do not have this file already opened.", ex, "High");
                            throw wrapper;
                        }
                        return ret;
                    }
                    else
                    {
                        // Known-company path; it mirrors the no-company path and differs mainly in
                        // passing the company to BuildTabDelimitedFile when converting a .csv
                        // file.
                        string[] ret = new string[8];
                        OleDbConnection oleDbConnection = null;
                        string extension = Path.GetExtension(files);
                        if (extension == ".xlsx")
                        {
                            oleDbConnection = new OleDbConnection($"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{files}\";Extended Properties=\"Excel 12.0;HDR=YES;\"");
                        }
                        else if (extension == ".xls")
                        {
                            oleDbConnection = new OleDbConnection($"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{files}\";Extended Properties=Excel 8.0");
                        }
                        else if (extension == ".csv" || extension == ".tab")
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering company information from CSV file");

                            ret = new string[11];
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Files: " + files.ToString());
                            if (extension == ".csv")
                            {

                                // The cast requires the company to be a GenericTheirCompany; any
                                // other TheirCompany paired with a .csv Company file throws
                                // InvalidCastException, which the outer catch logs and rethrows.
                                files = BuildTabDelimitedFile(files, true, (GenericTheirCompany)company);
                                extension = ".tab";
                            }
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Current tab location: " + files);
                            TableFileTabDelimitedReader2 companyReader = new TableFileTabDelimitedReader2(files, '\t');
                            Dictionary<string, string> values = companyReader.ReadLine();
                            string headers = "";
                            foreach (string key in values.Keys)
                            {
                                headers += key + ", ";
                                switch (key)
                                {
                                    case "CompanyName":
                                        ret[0] = values[key];
                                        break;
                                    case "Address1":
                                        ret[1] = values[key];
                                        break;
                                    case "Address2":
                                        ret[2] = values[key] == null ? string.Empty : values[key];
                                        ret[3] = string.Empty;
                                        break;
                                    case "City":
                                        ret[4] = values[key];
                                        break;
                                    case "State":
                                        ret[5] = values[key];
                                        break;
                                    case "Zip":
                                        ret[6] = values[key];
                                        ret[7] = string.Empty;
                                        break;
                                    case "Phone":
                                        ret[8] = values[key] == null ? string.Empty : values[key];
                                        break;
                                    case "CompanyID":
                                        ret[9] = values[key];
                                        break;
                                    case "EIN":
                                        ret[10] = values[key];
                                        break;
                                }
                            }

                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("I had the following headers from their company.tab file: \n {0}", headers));
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Current CompanyID value is set to: {0}", ret[9]));

                            return ret;
                        }

                        try
                        {
                            TableFileXLReader2 xlReader = new TableFileXLReader2(files);
                            Dictionary<string, string> values = xlReader.ReadLine(true);
                            ret = new string[11];
                            foreach (string key in values.Keys)
                            {
                                switch (key)
                                {
                                    case "CompanyName":
                                        ret[0] = values[key];
                                        break;
                                    case "Address1":
                                        ret[1] = values[key];
                                        break;
                                    case "Address2":
                                        ret[2] = values[key] == null ? string.Empty : values[key];
                                        ret[3] = string.Empty;
                                        break;
                                    case "City":
                                        ret[4] = values[key];
                                        break;
                                    case "State":
                                        ret[5] = values[key];
                                        break;
                                    case "Zip":
                                        ret[6] = values[key];
                                        ret[7] = string.Empty;
                                        break;
                                    case "Phone":
                                        ret[8] = values[key];
                                        ret[3] = string.Empty;
                                        break;
                                    case "CompanyID":
                                        ret[9] = values[key];
                                        break;
                                    case "EIN":
                                        ret[10] = values[key];
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            Logger.WriteToLog("Exception filing the company information using the GSUtils table reader.", ex);
                            PPSyncException wrapper = new PPSyncException("Unable to open Company.xls file.  Please verify that you do not have this file already opened.", ex, "High");
                            throw wrapper;
                        }

                        return ret;
                    }
                }

                // Reached only when no Company file was found; the message names the last segment
                // of the searched folder, e.g. "Missing a Company.xls file Current Directory:
                // Client01".
                string extra = "";
                if (currentDir != null && currentDir.Length > 0)
                {
                    DirectoryInfo d = new DirectoryInfo(currentDir);
                    extra = "Current Directory: " + d.Name;
                }


                throw new Exception("Missing a Company.xls file " + extra);
            }
            catch (Exception ex)
            {
                // Logs and rethrows whatever arrived, so callers see the original exception type,
                // including the PPSyncException built for unreadable workbooks and the
                // missing-file exception above.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Global Exception when grabbing company data.", ex);
                throw ex;
            }
        }

        public void SetupSpecialTaxControl()
        {
        }

        public void SetupConfigControl2()
        {
        }

        /// <summary>
        /// No SQL Server connection is used for file-based data, so this and the other SQL-related
        /// getters below return null.
        /// </summary>
        public SqlConnection GetSystemSqlConnection()
        {
            return null;
        }

        public SqlConnection GetCompanySqlConnection(string database)
        {
            return null;
        }

        public List<string> GetCurrentlySyncingDatabaseNames()
        {
            return null;
        }

        /// <summary>
        /// For a GenericTheirCompany the returned name is its subfolder name; for any other
        /// company, or null, it is the CompanyID read from the Company file in the root
        /// FileDirectory.
        /// </summary>
        public string GetCurrentlySyncingDatabaseName(TheirCompany company)
        {
            if (company is GenericTheirCompany)
            {
                return (company as GenericTheirCompany).companyFileDirectory;
            }
            else
            {
                return GetTheirCompanyID(settings.FileDirectory);
            }
        }

        /// <summary>
        /// Finds the single Company.* file in the folder and returns its CompanyID. Tab files, and
        /// .csv files after conversion, give the first row's CompanyID value and throw
        /// KeyNotFoundException when that header is absent. More than one Company.* file makes
        /// SingleOrDefault throw, and none throws the "Missing a Company.xls file!" exception.
        /// </summary>
        private string GetTheirCompanyID(string directory)
        {
            var comapnyFile = Directory.GetFiles(directory).Where(s => Path.GetFileName(s).StartsWith("Company.")).SingleOrDefault();

            if (comapnyFile != null)
            {
                OleDbConnection oleDbConnection = null;
                string extension = Path.GetExtension(comapnyFile);
                // .xlsx and .xls go through different OLE DB Excel providers; HDR=YES makes the
                // first row the header row, so CompanyID can be selected by name.
                if (extension == ".xlsx")
                {
                    oleDbConnection = new OleDbConnection($"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{comapnyFile}\";Extended Properties=\"Excel 12.0;HDR=YES;\"");
                }
                else if (extension == ".xls")
                {
                    oleDbConnection = new OleDbConnection($"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{comapnyFile}\";Extended Properties=Excel 8.0");
                }
                else if (extension == ".csv" || extension == ".tab")
                {
                    //if we have a csv, we need to convert it into a tab
                    if (extension == ".csv")
                    {
                        comapnyFile = BuildTabDelimitedFile(comapnyFile, true, null);
                        extension = ".tab";
                    }
                    using (TableFileTabDelimitedReader2 companyReader = new TableFileTabDelimitedReader2(comapnyFile, '\t'))
                    {
                        Dictionary<string, string> values = companyReader.ReadLine();
                        return values["CompanyID"];
                    }
                }
                try
                {
                    oleDbConnection.Open();
                }
                catch (Exception ex)
                {
                }

                OleDbCommand myCommand = new OleDbCommand();
                myCommand.Connection = oleDbConnection;
                myCommand.CommandText = @"SELECT CompanyID from [Sheet1$]";
                // The query reads Sheet1, so the workbook's data must be on a sheet with that
                // name; ExecuteScalar returns the first row's CompanyID and the cast expects it to
                // come back as text.
                String CompanyID = (string)myCommand.ExecuteScalar();
                oleDbConnection.Close();
                oleDbConnection.Dispose();
                return CompanyID;

            }
            else
            {
                throw new Exception("Missing a Company.xls file!");
            }
        }

        /// <summary>
        /// Fixed answer: this source does not look for paycheck changes, so it reports none.
        /// </summary>
        public bool AreThereAnyObviousChangesOfPaycheckDataChanges(TheirCompany companyToCheckForChanges)
        {
            return false;
        }

        /// <summary>
        /// Returns true without doing any work.
        /// </summary>
        public bool UpdateObviousChangesOfPaycheckData(TheirCompany companyToSync)
        {
            return true;
        }

        public List<int> GetValidYearsForW2Data(List<TheirCompany> theirCompanies)
        {
            return null;
        }

        /// <summary>
        /// Returns null when the folder is usable, otherwise a message naming what is missing. A
        /// file is required for each of ten table names, but the check is skipped when the folder
        /// has company subfolders, where GetTablesToUpload reads files from each company's
        /// subfolder instead. Example: with Company and TimeOffCodes absent the result is "You are
        /// missing the following required files: Company, TimeOffCodes".
        /// </summary>
        public string ValidateConnection()
        {
            if (string.IsNullOrEmpty(settings.FileDirectory))
            {
                return "Please select a valid directory";
            }

            //track the stuff we need to sync
            filesNeededToSync = new String[] { "BenefitDetailBase", "Company", "DeductionDetailBase", "EmployeeDirectDepositHistory", "EarningsDetailBase", "Employees", "PayRecordsBase", "TaxDetailBase", "TimeOffCodes", "TimeOffValues" };
            string[] accessibleModules = GOSyncWebServiceHandler.WorkspaceModuleAccess2();
            Dictionary<string, bool> tableCheck = new Dictionary<string, bool>();
            foreach (var file in filesNeededToSync)
            {
                tableCheck.Add(file, false);
            }

            // MultipleCompanyLevelsExist lists subfolders of FileDirectory, so that folder must
            // exist or this throws.
            if (this.MultipleCompanyLevelsExist == true)
            {
                return null;
            }


            var allFiles = Directory.GetFiles(settings.FileDirectory);
            foreach (var file in allFiles)
            {
                // The filter is a substring test on the whole lower-cased path rather than the
                // extension, so .xlsx and .tab files pass, and a folder name containing "tab" or
                // "xls" lets every file through.
                if (file.ToLower().Contains("xls") || file.ToLower().Contains("csv") || file.ToLower().Contains("tab"))
                {
                    // Names come from GetTableName, so an Employee file only satisfies the
                    // Employees requirement after GetTableNameMappings has run on this instance;
                    // before that it is recorded under Employee.
                    string tablename = GetTableName(file);
                    try
                    {
                        // Indexer assignment adds an unknown name as a new entry set to true
                        // instead of throwing, so extra files neither fail the check nor appear in
                        // the message.
                        tableCheck[tablename] = true;
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }

            bool isValid = true;
            string msg = "You are missing the following required files: ";
            foreach (var v in tableCheck)
            {
                if (!v.Value)
                {
                    msg += v.Key + ", ";
                    isValid = false;
                }
            }

            if (isValid)
            {
                return null;
            }
            // Drops the final ", " after the last listed name.
            msg = msg.Remove(msg.LastIndexOf(','));
            return msg;
        }

        /// <summary>
        /// Fixed capability answers for the host: a configuration screen is needed, no sync
        /// selector is needed, and the multi-company and binary-stream flags always read false and
        /// ignore assignments.
        /// </summary>
        public bool NeedsConfigurationScreen => true;

        public bool IsMultiCompanyOneToMany
        {
            get => false;
            set { }
        }

        public bool IsBinaryStream
        {
            get => false;
            set { }
        }

        public bool IsMultiCompanyManyToOne
        {
            get => false;
            set { }
        }

        public bool NeedsSyncSelectorScreen => false;

        public string ValidateConfigurationControl2()
        {
            return null;
        }

        public IGOConnectorDataSourceSettings DataSourceSettings => settings;

        public void SetModulesToSync(string[] modulesToSync)
        {
            this.modulesToSync = modulesToSync;
        }

        /// <summary>
        /// Interactive sync for one company that drives the status controls of the complex-sync
        /// screen. It resets shared state, loads mappings and definitions, counts segments, builds
        /// every segment on this thread, and waits until fileStatus shows each table built. It then
        /// either queues the uploads and waits for them, or, when any row failed validation, shows
        /// the error link and page and returns those errors through the out list. Controls are
        /// found by Name, and missing ones are skipped.
        /// </summary>
        public void GetNewPayCheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar[] progressBars, Label[] statusLabels, LinkLabel[] errorLinkLabels, PictureBox[] pictureBoxes, out List<SyncError> errorList)
        {
            //initialize ALL THE THINGS
            PictureBox checkBox = null;
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating the Images");
            // Every picture box except the data-check one is reset to "None"; that one is kept as
            // checkBox and set to "Working", with any failure ignored, e.g. when no box carries
            // that name and checkBox stays null.
            foreach (PictureBox pb in pictureBoxes)
            {
                if (pb.Name == "checkDataPictureBox")
                {
                    checkBox = pb;
                    continue;
                }
                complexSync.SetImage(pb, "None");
            }
            try
            {
                complexSync.SetImage(checkBox, "Working");
            }
            catch (Exception) { };

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Getting the tables mappings to create bulk to sync files");
            // Mappings must exist before GetTableName is used below, and definitions before any
            // row is validated; GetTableDefinition also resets the duplicate-key store for this
            // run.
            GetTableNameMappings();
            SetGenericToSyncColumnMappings();
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Getting table definitions");
            GetTableDefinition(parentCompanyID, syncID);
            // A null or non-empty error list is replaced, so errors from a previous run are
            // dropped, while an existing empty list is reused as is.
            if (settings.errorList == null || settings.errorList.Count > 0)
            {
                settings.errorList = new List<XLSError>();
            }
            XLSConnector.errorList = settings.errorList;
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Setting the currently syncing ID");
            // GetTablesToUpload and FillDataSet both read the current company from settings, so it
            // is stored before either runs.
            settings.CurrentlySyncingCompany = companyToSync;

            try
            {
                // Each shared collection is replaced only when it already exists; filesToUpload is
                // then recreated unconditionally because CreatePartialFile adds to it.
                if (XLSConnector.fileStatus != null)
                {
                    XLSConnector.fileStatus = new Dictionary<string, bool>();
                }
                if (filesToUpload != null)
                {
                    filesToUpload = new List<string>();
                }
                if (filesThatNeedToBeUploaded != null)
                {
                    filesThatNeedToBeUploaded = new List<string>();
                }
                if (XLSConnector.fileTotals != null)
                {
                    XLSConnector.fileTotals = new Dictionary<string, int>();
                }
                if (individualFileUpLoadStatus != null)
                {
                    individualFileUpLoadStatus = new Dictionary<string, bool>();
                }
                filesToUpload = new List<string>();


                foreach (ProgressBar pb in progressBars)
                {
                    pb.Value = 0;

                }
                foreach (LinkLabel ll in errorLinkLabels)
                {
                    ll.Visible = false;
                }
                // Pumps the message loop so the reset bars and hidden links repaint before the
                // long work starts.
                Application.DoEvents();
            }
            catch (Exception) { }


            // This errorList is the out parameter, which hides the static field of the same name
            // inside this method; that is why the static one is written as XLSConnector.errorList
            // here. It stays null unless validation errors are handed back.
            errorList = null;
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Setting up GUI progressbars");

            // The status label and progress bar are located by Name; either may stay null, and
            // each later use either checks for that or sits inside a try.
            Label statusLabel2 = null;
            foreach (Label l in statusLabels)
            {
                if (l.Name == "uploadLabel")
                {
                    statusLabel2 = l;
                    break;
                }
            }


            ProgressBar fileProgressBar = null;
            foreach (ProgressBar pb in progressBars)
            {
                if (pb.Name == "uploadProg")
                {
                    fileProgressBar = pb;
                    break;
                }
            }

            if (statusLabel2 != null)
            {
                statusLabel2.Text = "Checking Data...";
            }
            Application.DoEvents();
            Logger.WriteToLog("Creating initial dataset");
            //need to set up some control variables


            settings.SyncID = syncID;
            // SyncID is stored in settings before the file list is taken from the current
            // company's subfolder.
            string[] filesToSync = this.GetTablesToUpload();


            MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating file stats");
            foreach (string xlFileToConvert in filesToSync)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "File: " + xlFileToConvert);
            }
            try
            {
                // Counts segments per table into fileTotals and recreates fileStatus; a
                // PPSyncException from a locked or unreadable file is logged and rethrown, which
                // ends the sync here.
                GetFileStats(filesToSync);
            }
            catch (PPSyncException ex2)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception getting file stats", ex2);
                throw ex2;
            }

            if (fileProgressBar != null)
            {
                // Maximum becomes the number of tables in fileTotals, Company included, not the
                // number of segments: Company, Employees with 3 segments and PayRecordsBase with 1
                // give a Maximum of 3.
                fileProgressBar.Maximum = GetTotalNumberOfFilesToUpload(XLSConnector.fileTotals);

            }
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating files");
            foreach (string file in filesToSync)
            {


                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Getting the table name for the following file: {0}", file));
                string tableName = GetTableName(file);
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Creating File for {0}", tableName));
                // Segments are built one after another on the calling thread; each runs
                // FillDataSet for its slice of rows and then nudges the progress bar.
                for (int i = 0; i < XLSConnector.fileTotals[tableName]; i++)
                {
                    XLSThreadState ts = new XLSThreadState();
                    // GetTableName has already applied tableNameMappings, so this second lookup
                    // only changes a name that is itself a mapping source.
                    if (tableNameMappings.ContainsKey(tableName))
                    {
                        ts.TableName = tableNameMappings[tableName];
                    }
                    else
                    {
                        ts.TableName = tableName;
                    }
                    ts.FileLocation = file;
                    ts.Section = i;
                    ts.ParentCompanyID = parentCompanyID;
                    ts.SyncID = syncID;
                    ts.TheirCompanyID = companyToSync.TheirCompanyID;
                    ts.ProgressBar = fileProgressBar;

                    CreatePartialFilesForTable(ts);
                    UpdateProgressBar(fileProgressBar, syncID);
                }
            }


            //blocking for all the files to finish building
            Logger.WriteToLog("Blocking while I finish building all of the files.  I don't want to send them as they finish building because I don't want to leave orphan files on our servers");
            // Waits until every table in fileStatus is true. FillDataSet marks a table true after
            // its last segment even when that segment had errors, and Company is absent from
            // fileStatus, so the loop ends once all segments above have run.
            bool stillWorking = true;
            while (stillWorking)
            {
                stillWorking = false;
                foreach (KeyValuePair<string, bool> kvp in fileStatus)
                {
                    if (!kvp.Value)
                    {
                        stillWorking = true;
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(500);
            }

            //start uploading our magic
            if (settings.errorList.Count == 0)
            {
                // Uploading starts only when no row in any table failed, so no file is sent while
                // any table has errors; segments from clean tables have already been written to
                // the working folder regardless.
                Logger.WriteToLog("There aren't any errors so I'm gonna send up my files");
                foreach (string file in filesToSync)
                {

                    string table = GetTableName(file);
                    int i = 0;
                    while (i < XLSConnector.fileTotals[table])
                    {
                        // Company has no segment file, because FillDataSet returns before writing
                        // one, so its counter is simply stepped past.
                        if (table == "Company")
                        {
                            i++;
                            continue;
                        }

                        XLSThreadState ts = new XLSThreadState();
                        ts.TableName = table;
                        ts.FileLocation = file;
                        ts.Section = i;
                        ts.ParentCompanyID = parentCompanyID;
                        ts.SyncID = syncID;
                        ts.TheirCompanyID = companyToSync.TheirCompanyID;
                        // Each segment carries the company's sync secret key, which SendFile hands
                        // to the upload call.
                        ts.SyncSecretKey = settings.GetSyncSecretKey(companyToSync);
                        // Uploads run on the thread pool; each SendFile sets its own flag in
                        // individualFileUpLoadStatus when its upload call returns.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SendFile), ts);
                        i++;
                    }
                }
            }
            else
            {
                //oh noes, someone did something dumb. Show errors
                if (errorLinkLabels != null)
                {
                    // The link label array is indexed by the errorLinkLabelType value, so the
                    // caller's array must follow that enum's order.
                    errorLinkLabels[(int)errorLinkLabelType.potential].Visible = true;
                }
                complexSync.SetImage(checkBox, "Errored");
                // The XLSError items are copied into the out list of SyncError, then written to
                // the HTML error page before returning without any upload.
                errorList = new List<SyncError>();

                foreach (XLSError err in settings.errorList)
                {
                    errorList.Add(err);
                }

                CreateErrorPage(settings.errorList);
                System.Windows.Forms.Application.DoEvents();
                return;
            }



            //change the status on the label
            if (statusLabel2 != null)
            {
                statusLabel2.Text = "Uploading Data Files....";
            }
            Application.DoEvents();
            //block until we finish
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Blocking while I upload files");


            // Polls until no upload flag is false; each pass pumps messages and sleeps 200 ms so
            // the window stays responsive while pool threads upload.
            bool stillWorkingBlock = true;
            while (stillWorkingBlock)
            {
                stillWorkingBlock = false;
                foreach (bool tempBool in UploadStatusValues)
                {
                    if (tempBool)
                    {
                        continue;
                    }

                    stillWorkingBlock = true;
                }

                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(200);
            }
            try
            {
                // fileProgressBar or statusLabel2 may be null here; the resulting exception is
                // caught so the finishing steps still run.
                fileProgressBar.Value = fileProgressBar.Maximum;
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("I set the fileProgressBar's value to max!  {0} of {1}", fileProgressBar.Value, fileProgressBar.Maximum));
                statusLabel2.Text = "Finished Uploading Files...";
            }
            catch (Exception ex)
            {

            }
            Application.DoEvents();
            // Reading ComplexSync creates the control if the field is still null.
            if (complexSync == null)
            {
                complexSync = ComplexSync as XLSComplexSyncControl;
            }
            complexSync.SetImage(checkBox, "Finished");
            // Marks the validating step as working; HandleValidationErrors switches that same box
            // to "Errored" when it is given errors.
            foreach (PictureBox pb in pictureBoxes)
            {
                if (pb.Name == "validatingPictureBox")
                {
                    complexSync.SetImage(pb, "Working");
                }
            }
            Application.DoEvents();


        }

        /// <summary>
        /// Maps a file's base name to the destination table it feeds: Employee files load Employees
        /// and DirectDepositInfo files load EmployeeDirectDepositInfo. The dictionary is rebuilt on
        /// each call, so calling it twice cannot hit a duplicate-key Add.
        /// </summary>
        private void GetTableNameMappings()
        {
            tableNameMappings = new Dictionary<string, string>();
            tableNameMappings.Add("DirectDepositInfo", "EmployeeDirectDepositInfo");
            tableNameMappings.Add("Employee", "Employees");
        }

        /// <summary>
        /// Only EmployeeDirectDepositHistory has a mapping: the client's DirectDepositTransactionID
        /// column supplies the destination DEX_ROW_ID, which CreatePartialFile and GetColumnName
        /// then use.
        /// </summary>
        private void SetGenericToSyncColumnMappings()
        {
            genericToSyncColumnMapping = new Dictionary<string, List<ColumnMapping>>();
            genericToSyncColumnMapping.Add("EmployeeDirectDepositHistory", new List<ColumnMapping>());
            genericToSyncColumnMapping["EmployeeDirectDepositHistory"].Add(new ColumnMapping() { toColumnName = "DEX_ROW_ID", fromColumnName = "DirectDepositTransactionID" });
        }

        /// <summary>
        /// This function counts the entries of the fileTotals dictionary variable
        /// so that we can show a progress bar
        /// </summary>
        /// <param name="fileTotals"></param>
        /// <returns></returns>
        private int GetTotalNumberOfFilesToUpload(Dictionary<string, int> fileTotals)
        {
            // Adds one per dictionary entry whatever segment count is stored, so entries Employees
            // 3 and PayRecordsBase 1 yield 2.
            int totalToUpload = 0;
            foreach (int val in fileTotals.Values)
            {
                totalToUpload += 1;
            }
            return totalToUpload;
        }



        /// <summary>
        /// Uploads the bulk to sync excel workbooks to Syvetix Online
        /// </summary>
        /// <param name="parentCompanyID">id of the parent company in Syvetix Online</param>
        /// <param name="syncID">id of the current sync</param>
        /// <param name="companyToSync">Their company to sync, if we are multi-company</param>
        /// <param name="OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo">number of minutes to wait if we are a historically realtime</param>
        /// <param name="yearIfW2Selected">year to sync if we are syncing W2 data</param>
        /// <param name="modsToSync">the modules to sync</param>
        /// <param name="pb">progress bar that needs to be updated</param>
        /// <param name="individualProgress">a label that might need to be updated with downloading status</param>
        /// <param name="cancelSyncButton">a cancel button.  Won't be null, but I don't know what the intended use is.  Was not null in the first version that we released</param>
        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton, bool isBulkToSync)
        {
            // The isBulkToSync flag is not passed on; this overload simply forwards every other
            // argument to the nine-argument version.
            GetNewPaycheckData(parentCompanyID, syncID, companyToSync, OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, yearIfW2Selected, modsToSync, pb, individualProgress, cancelSyncButton);
        }

        /// <summary>
        /// Non-interactive sync following the same build, validate and upload sequence as
        /// GetNewPayCheckData, but reporting only through individualProgress, which must not be
        /// null. On validation errors it writes the error page and throws a PPSyncException
        /// carrying the first error's message instead of returning. Unlike the interactive method
        /// it always starts a new error list and rebuilds the static ConnectorDataSet.
        /// </summary>
        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton)
        {
            individualProgress.Text = "Checking Data...";
            InitDataSet();
            GetTableNameMappings();
            SetGenericToSyncColumnMappings();
            GetTableDefinition(parentCompanyID, syncID);
            // A new list is created unconditionally and the static errorList re-pointed at it, so
            // every append during this run targets this list.
            settings.errorList = new List<XLSError>();
            errorList = settings.errorList;
            settings.CurrentlySyncingCompany = companyToSync;
            // fileTotals must be empty before GetFileStats adds to it; fileStatus is recreated
            // inside GetFileStats itself.
            fileTotals = new Dictionary<string, int>();
            individualFileUpLoadStatus = new Dictionary<string, bool>();
            filesToUpload = new List<string>();
            //need to set up some control variables

            settings.SyncID = syncID;
            // settings.SyncID has just been stored, and the file list comes from the current
            // company's subfolder.
            string[] filesToSync = this.GetTablesToUpload();


            //we need to create the file stats
            GetFileStats(filesToSync);

            foreach (string file in filesToSync)
            {
                string tableName = GetTableName(file);
                // No progress bar is passed, so FillDataSet runs without UI updates; segments are
                // built sequentially on this thread.
                for (int i = 0; i < XLSConnector.fileTotals[tableName]; i++)
                {
                    XLSThreadState ts = new XLSThreadState();
                    ts.TableName = tableName;
                    ts.FileLocation = file;
                    ts.Section = i;
                    ts.ParentCompanyID = parentCompanyID;
                    ts.SyncID = syncID;
                    ts.TheirCompanyID = companyToSync.TheirCompanyID;
                    ts.ProgressBar = null;
                    CreatePartialFilesForTable(ts);
                }
            }

            //blocking for all the files to finish building

            bool stillWorking = true;
            // Same wait as the interactive method: it ends once every table's last segment has
            // been processed, with or without errors.
            while (stillWorking)
            {
                stillWorking = false;
                foreach (KeyValuePair<string, bool> kvp in fileStatus)
                {
                    if (!kvp.Value)
                    {
                        stillWorking = true;
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }

            //start uploading our magic
            if (errorList.Count == 0)
            {
                // errorList here is the static field, the same list as settings.errorList, so any
                // row failure in any table prevents all uploads.
                foreach (string file in filesToSync)
                {

                    string table = GetTableName(file);
                    int i = 0;
                    while (i < XLSConnector.fileTotals[table])
                    {
                        if (table == "Company")
                        {
                            i++;
                            continue;
                        }

                        XLSThreadState ts = new XLSThreadState();
                        ts.TableName = table;
                        ts.FileLocation = file;
                        ts.Section = i;
                        ts.ParentCompanyID = parentCompanyID;
                        ts.SyncID = syncID;
                        ts.TheirCompanyID = companyToSync.TheirCompanyID;
                        ts.SyncSecretKey = settings.GetSyncSecretKey(companyToSync);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SendFile), ts);
                        i++;
                    }
                }
            }
            else
            {
                CreateErrorPage(settings.errorList);
                // Only the first error's message goes into the exception; the full list is on the
                // error page written just before.
                throw new PPSyncException("Your data files did not pass validation: " + errorList[0].Message, null, "High");
            }

            //change the status on the label
            individualProgress.Text = "Uploading Data Files....";
            //block until we finish
            stillWorking = true;
            // Stops scanning at the first false flag and retries every 200 ms until all queued
            // uploads have reported.
            while (stillWorking)
            {
                stillWorking = false;
                foreach (bool tempBool in UploadStatusValues)
                {
                    if (!tempBool)
                    {
                        stillWorking = true;
                        break;
                    }
                }

                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(200);
            }
            individualProgress.Text = "Finished Uploading Files...";
        }

        /// <summary>
        /// What creates the partial datasets.  This thread will be called x number of times depending on how many 
        /// partitions we need to create for a file
        /// </summary>
        /// <param name="state">state which will be cast into XLSThreadState, but needs to be passed in as an object for a callback</param>
        public void CreatePartialFilesForTable(object state)
        {
            // The object parameter fits a WaitCallback; the cast throws InvalidCastException for
            // any state that is not an XLSThreadState.
            XLSThreadState st = (XLSThreadState)state;
            FillDataSet(st.FileLocation, st.TableName, st.Section, st.ProgressBar, st.SyncID, st.TheirCompanyID);
        }



        /// <summary>
        /// Fetches the flat column list for the sync from the web service and groups it by
        /// TableName, keeping the service's order within each table. The dictionary is cleared
        /// rather than replaced when it already exists, and tableKeyValues is reset so duplicate
        /// detection starts fresh for this run.
        /// </summary>
        private void GetTableDefinition(int pcid, int syncID)
        {
            if (TableDefinition == null)
            {
                TableDefinition = new Dictionary<string, List<SyncColumnInfoWithKeys>>();
            }
            else
            {
                TableDefinition.Clear();
            }

            tableKeyValues = new Dictionary<string, List<string>>();

            // One service call per invocation; the grouping below scans the full array once for
            // each distinct table name.
            SyncColumnInfoWithKeys[] tableDefinition = GOSyncWebServiceHandler.GetSyncColumnInfosWithKeys(syncID);
            List<string> tableNames = new List<string>();
            foreach (SyncColumnInfoWithKeys scik in tableDefinition)
            {
                if (!tableNames.Contains(scik.TableName))
                {
                    tableNames.Add(scik.TableName);
                }
            }

            //for each datatype in our table, figure out what columns we are looking for

            foreach (string table in tableNames)
            {
                List<SyncColumnInfoWithKeys> columns = new List<SyncColumnInfoWithKeys>();
                foreach (SyncColumnInfoWithKeys scik in tableDefinition)
                {
                    if (scik.TableName == table)
                    {
                        columns.Add(scik);
                    }
                }

                TableDefinition.Add(table, columns);
            }




        }

        /// <summary>
        /// Returns a Sync Data folder two levels below Program Files, creating each missing level
        /// on every read, so callers can write into the returned path straight away.
        /// </summary>
        private static string _workingDirectory
        {
            get
            {
                string progFiles = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software");
                string ourWorkingDir = Path.Combine(progFiles, "Syvetix Online");
                if (!Directory.Exists(ourWorkingDir))
                {
                    Directory.CreateDirectory(ourWorkingDir);
                }

                ourWorkingDir = Path.Combine(ourWorkingDir, "Sync Data");

                if (!Directory.Exists(ourWorkingDir))
                {
                    Directory.CreateDirectory(ourWorkingDir);
                }
                return ourWorkingDir;
            }
        }

        /// <summary>
        /// Uploads one compressed segment. The name rebuilds exactly what CreatePartialFile wrote,
        /// e.g. sync 42, table Employees, section 1 gives 42_Employees_1.dat in the working folder.
        /// Only after the upload call returns is the flag keyed Employees1 set to true, under a
        /// lock on the dictionary shared with the other pool threads.
        /// </summary>
        public void SendFile(object state)
        {
            XLSThreadState st = (XLSThreadState)state;
            string fileName = string.Format("{0}_{1}_{2}.dat", st.SyncID, st.TableName, st.Section);
            string fileLocation = Path.Combine(_workingDirectory, fileName);
            SyncUtils.SendBulkToSyncFile(st.ParentCompanyID, st.SyncID, fileLocation, fileName, true, st.TableName, st.SyncSecretKey);
            lock (individualFileUpLoadStatus)
            {
                individualFileUpLoadStatus[st.TableName + st.Section.ToString()] = true;
            }
        }

        /// <summary>
        /// Converts each .csv file in the folder with BuildTabDelimitedFile and then records in
        /// settings that all files are tab-delimited; Excel files are not part of this step.
        /// </summary>
        private void ConvertAllCSVFilesToTab(string fileLocation)
        {
            string[] files = Directory.GetFiles(fileLocation, "*.csv");
            foreach (var csvFile in files)
            {
                this.BuildTabDelimitedFile(csvFile, true, null);
            }
            settings.AllFilesAreTabDelimited = true;
        }


        /// <summary>
        /// Builds one segment of a table, covering data rows start*10,000+1 through
        /// (start+1)*10,000. Each row is validated, given the company's ID when it lacks a
        /// CompanyID column, and kept when clean. The segment file is written only when none of its
        /// rows failed; failures go to the shared error list instead. Company is skipped entirely.
        /// </summary>
        private void FillDataSet(string fileLoc, string tableName, int start, ProgressBar pb, int syncID, string companyID)
        {

            if (tableName == "Company")
            {
                return;
            }

            Logger.WriteToLog(string.Format("Creating file {0}_{1}_{2}", syncID, tableName, start));
            string tempFile = "";

            // The source is converted to a tab file first; the .csv flag is a substring test on
            // the whole path, not just the extension.
            tempFile = this.BuildTabDelimitedFile(fileLoc, (fileLoc.Contains(".csv")), settings.CurrentlySyncingCompany as GenericTheirCompany);



            // Every segment reopens the converted file from the top and reads past earlier
            // segments, so segment 3 first discards 30,000 rows before reading its own.
            TableFileTabDelimitedReader2 sr2 = new TableFileTabDelimitedReader2(tempFile, '\t');
            for (int mylineskipper = 0; mylineskipper < start * 10000; mylineskipper++)
            {
                sr2.ReadLine();
            }

            List<Dictionary<string, string>> goodData = new List<Dictionary<string, string>>();
            List<XLSError> errors = new List<XLSError>();
            for (int j = 0; j < 10000; j++)
            {
                List<XLSError> errors2 = null;
                Dictionary<string, string> values = sr2.ReadLine();
                // A null row means end of file, so the final segment usually holds fewer than
                // 10,000 rows and may hold none at all.
                if (values == null)
                {
                    //then I need to end this working thread
                    break;
                }



                // Row numbers are 1-based within the data: in segment 2 the first row read (j = 0)
                // is reported as row 20,001.
                this.ValidateDataRow(values, tableName, (start * 10000) + (1 + j), out errors2);

                Application.DoEvents();

                //need to set the company id when it is missing
                if (!values.ContainsKey("CompanyID"))
                {
                    // CompanyID is added after validation, which is why ValidateDataRow does not
                    // report it as a missing required column.
                    values.Add("CompanyID", companyID);
                }

                // ValidateDataRow signals a clean row with null rather than with an empty list.
                if (errors2 == null)
                {
                    goodData.Add(values);
                }
                else
                {
                    errors.AddRange(errors2);
                }
            }

            // A single bad row keeps the whole segment from being written; the upload flag is
            // added only together with the file, so the upload wait covers only segments that
            // exist.
            if (errors.Count == 0)
            {
                CreatePartialFile(syncID, tableName, start, goodData, companyID);
                individualFileUpLoadStatus.Add(tableName + start.ToString(), false);
            }

            // The last segment marks the table built even when it had errors, so the wait loops in
            // the sync methods still end.
            if (start + 1 == XLSConnector.fileTotals[tableName])
            {
                XLSConnector.fileStatus[tableName] = true;
            }
            // This segment's errors join settings.errorList, which both sync methods check before
            // uploading anything.
            settings.errorList.AddRange(errors);
            sr2.Close();
            sr2.Dispose();


        }

        /// <summary>
        /// Turns validated rows into a DataTable whose columns follow the destination definition,
        /// then hands it to the file-writing overload. Columns are added in OrdinalPosition order
        /// from 1 to the column count, so ordinals need to be 1-based and contiguous; a column
        /// whose ordinal falls outside that range is left out. Every column is string-typed, so all
        /// values are carried as text.
        /// </summary>
        private void CreatePartialFile(int syncID, string tableName, int start, List<Dictionary<string, string>> data, string companyID)
        {
            List<SyncColumnInfoWithKeys> tableCols = TableDefinition[tableName];
            DataTable dt = new DataTable(tableName);
            for (int i = 1; i <= tableCols.Count; i++)
            {
                foreach (var scik in tableCols)
                {
                    if (scik.OrdinalPosition == i)
                    {
                        dt.Columns.Add(scik.ColumnName);
                    }
                }
            }
            int rowCount = 1;
            foreach (Dictionary<string, string> values in data)
            {


                // Source values whose header matches a destination column are copied with
                // surrounding spaces trimmed; other headers are looked up in the table's column
                // mappings.
                DataRow dr = dt.NewRow();
                foreach (string key in values.Keys)
                {
                    if (dr.Table.Columns.Contains(key))
                    {
                        dr[key] = values[key].Trim();
                    }
                    else if (genericToSyncColumnMapping.ContainsKey(tableName))
                    {
                        //have to go down mapping line
                        foreach (ColumnMapping cMap in genericToSyncColumnMapping[tableName])
                        {
                            if (cMap.toColumnName == key)
                            {
                                dr[key] = values[cMap.fromColumnName].Trim();
                                break;
                            }
                        }
                    }
                }

                // After copying, any column still empty receives its definition's DefaultValue; an
                // unset cell holds DBNull, whose ToString is empty, so it counts as empty here.
                foreach (SyncColumnInfoWithKeys scik in tableCols)
                {
                    //if we've got a column that doesn't have a value, but has a default value, 
                    //lets add it in!
                    if (!string.IsNullOrEmpty(scik.DefaultValue))
                    {
                        if (string.IsNullOrEmpty(dr[scik.ColumnName].ToString()))
                        {
                            dr[scik.ColumnName] = scik.DefaultValue;
                        }
                    }
                }
                // SyncID and CompanyID are stamped on every row, so the definition must include
                // both columns or the assignment throws ArgumentException.
                dr["SyncID"] = syncID;
                dr["CompanyID"] = companyID;
                if (tableName == "EmployeeDirectDepositHistory")
                {
                    Console.WriteLine("Foo");
                }
                // colname is the source column that feeds DEX_ROW_ID: DirectDepositTransactionID
                // for EmployeeDirectDepositHistory and DEX_ROW_ID itself for every other table.
                string colname = "DEX_ROW_ID";
                if (genericToSyncColumnMapping.ContainsKey(tableName))
                {
                    //have to go down mapping line
                    foreach (ColumnMapping cMap in genericToSyncColumnMapping[tableName])
                    {
                        if (cMap.toColumnName == "DEX_ROW_ID")
                        {
                            colname = cMap.fromColumnName;
                        }
                    }
                }
                // When the source lacks that column, rows are numbered 1, 2, 3 in file order;
                // rowCount restarts in each call, so the second segment numbers from 1 again. With
                // a mapping and the source column present, the mapped value is copied instead.
                if (dr.Table.Columns.Contains("DEX_ROW_ID") && !values.ContainsKey(colname))
                {
                    dr["DEX_ROW_ID"] = rowCount;
                    rowCount++;
                }
                else if (dr.Table.Columns.Contains("DEX_ROW_ID") && genericToSyncColumnMapping.ContainsKey(tableName))
                {
                    //have to go down mapping line
                    dr["DEX_ROW_ID"] = values[colname];
                }
                dt.Rows.Add(dr);
            }

            CreatePartialFile(syncID, tableName, start, dt);
        }


        /// <summary>
        /// Reverse lookup from a destination column to the source column that fills it; e.g.
        /// EmployeeDirectDepositHistory with DEX_ROW_ID gives DirectDepositTransactionID. An
        /// unmapped column returns its own name, and with several matches the last one wins.
        /// </summary>
        private string GetColumnName(string tableName, string toColumnName)
        {
            string fromColumn = toColumnName;
            if (genericToSyncColumnMapping.ContainsKey(tableName))
            {
                foreach (ColumnMapping cMap in genericToSyncColumnMapping[tableName])
                {
                    if (cMap.toColumnName == toColumnName)
                    {
                        fromColumn = cMap.fromColumnName;
                    }
                }
            }
            return fromColumn;
        }

        /// <summary>
        /// Validates one source row against the table definition and returns its problems through
        /// errors, or null when the row is clean. It checks int, datetime, bool and decimal values,
        /// reports required columns the row lacks, and, only when those pass, rejects a repeat of
        /// an earlier row's key within the same run. Any exception, such as a table missing from
        /// TableDefinition, is logged and rethrown to FillDataSet's caller.
        /// </summary>
        private void ValidateDataRow(Dictionary<string, string> values, string tableName, int rowNumber, out List<XLSError> errors)
        {
            try
            {
                errors = new List<XLSError>();
                // Required means the column does not use a default and has no DefaultValue; each
                // starts false and flips to true when the row supplies it. Add throws if the
                // definition lists the same column name twice.
                Dictionary<string, bool> mustContainColumns = new Dictionary<string, bool>();

                foreach (SyncColumnInfoWithKeys scik in TableDefinition[tableName])
                {
                    if (!scik.UseDefault && string.IsNullOrEmpty(scik.DefaultValue))
                    {
                        mustContainColumns.Add(scik.ColumnName, false);
                    }
                }


                //see if our values actually match our destination values

                foreach (string key in values.Keys)
                {
                    // Only headers that match a definition column are checked; extra source
                    // columns pass without comment.
                    foreach (SyncColumnInfoWithKeys scik in TableDefinition[tableName])
                    {

                        //if we've found our value...
                        if (scik.ColumnName == key)
                        {
                            if (!scik.UseDefault)
                            {
                                if (scik.DefaultValue == string.Empty || scik.DefaultValue == null)
                                {
                                    mustContainColumns[key] = true;
                                }
                            }

                            // DataType values other than int, datetime, bool and decimal, such as
                            // string columns, are not checked at all.
                            switch (scik.DataType)
                            {
                                case "int":
                                    int i = -1;
                                    string candidateInt = values[key];
                                    // A value that does not parse is still accepted when the
                                    // column's DefaultValue parses; e.g. "abc" in an int column
                                    // with default 0 passes, while an empty cell in a column with
                                    // no numeric default fails.
                                    if (!int.TryParse(candidateInt, out i))
                                    {
                                        if (!int.TryParse(scik.DefaultValue, out i))
                                        {
                                            XLSError firstError = new XLSError();
                                            firstError.EmployeeID = "N/A";
                                            firstError.ColumnName = key;
                                            firstError.TableName = tableName;
                                            firstError.ErrorType = "Invalid Datatype";

                                            firstError.Message = string.Format("You have a type mismatch in your Data Column {0} on Row {1}.  An Integer was expected.", key, rowNumber);
                                            errors.Add(firstError);
                                        }
                                    }
                                    break;
                                case "datetime":
                                    string candidateDateTime = values[key];
                                    try
                                    {
                                        DateTime d;
                                        // If the value does not parse, DateTime.Parse of the
                                        // default is tried; a null or unparsable default throws
                                        // and the catch records the mismatch. Both parses follow
                                        // the current culture's date format.
                                        if (!DateTime.TryParse(candidateDateTime, out d))
                                        {
                                            d = DateTime.Parse(scik.DefaultValue);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        XLSError firstError = new XLSError();
                                        firstError.EmployeeID = "N/A";
                                        firstError.ColumnName = key;
                                        firstError.TableName = tableName;
                                        firstError.ErrorType = "Invalid Datatype";

                                        firstError.Message = string.Format("You have a type mismatch in your Data Column {0} on Row {1}.  A Date/Time was expected in the following format \'MM/DD/YYYY hh:mm:ss\'.", key, rowNumber);
                                        errors.Add(firstError);
                                    }
                                    break;
                                case "bool":
                                    string candidateBool = values[key];
                                    string defaultBool = scik.DefaultValue;
                                    // Only the exact strings True, False, 1 and 0 are accepted, so
                                    // "true" or "yes" fail unless the column default is one of
                                    // those four.
                                    if (candidateBool != "True" && candidateBool != "False" && candidateBool != "1" && candidateBool != "0")
                                    {
                                        if (defaultBool != "True" && defaultBool != "False" && defaultBool != "1" && defaultBool != "0")
                                        {
                                            XLSError firstError = new XLSError();
                                            firstError.EmployeeID = "N/A";
                                            firstError.ColumnName = key;
                                            firstError.TableName = tableName;
                                            firstError.ErrorType = "Invalid Datatype";

                                            firstError.Message = string.Format("You have a type mismatch in your Data Column {0} on Row {1}.  A boolean was expected with one of the following values \'1/0\'.", key, rowNumber);
                                            errors.Add(firstError);
                                        }
                                    }
                                    break;
                                case "decimal":
                                    decimal d2 = -1;
                                    string candidateDecimal = values[key];
                                    // Decimal parsing follows the current culture, so the same
                                    // text such as 1,5 can read differently on machines with
                                    // different regional settings.
                                    if (!decimal.TryParse(candidateDecimal, out d2))
                                    {
                                        if (!decimal.TryParse(scik.DefaultValue, out d2))
                                        {
                                            XLSError xlsErrord = new XLSError();
                                            xlsErrord.EmployeeID = "N/A";
                                            xlsErrord.ColumnName = key;
                                            xlsErrord.TableName = tableName;
                                            xlsErrord.ErrorType = "Invalid Datatype";
                                            xlsErrord.Message = string.Format("You have a type mismatch in your Data Column {0} on Row {1}.  A decimal was expected.", key, rowNumber);

                                            errors.Add(xlsErrord);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }


                // Each required column the row never supplied yields one "Missing Column" error,
                // so a file lacking such a column reports it once for every row.
                foreach (String oneOfOurCols in mustContainColumns.Keys)
                {
                    if (!mustContainColumns[oneOfOurCols])
                    {
                        XLSError firstError = new XLSError();
                        firstError.EmployeeID = "N/A";
                        firstError.ColumnName = oneOfOurCols;
                        firstError.TableName = tableName;
                        firstError.ErrorType = "Missing Column";
                        firstError.Message = string.Format("You are missing a required Data Column ({0}) in your excel workbook.", oneOfOurCols);
                        //the CompanyID is filled in later
                        if (oneOfOurCols != "CompanyID")
                        {
                            errors.Add(firstError);
                        }

                    }
                }



                //wipe out errors if there are none
                if (errors.Count == 0)
                {
                    // Key values are joined with "~" in definition order, using the source column
                    // name from GetColumnName and skipping SyncID; e.g. EmployeeID E1 and
                    // CheckNumber 100 give "E1~100~". Key columns the row lacks are simply left
                    // out of the key.
                    string colValue = "";
                    string colName = "";
                    //for each column in this table, figure out what our key columns are
                    foreach (SyncColumnInfoWithKeys scik in TableDefinition[tableName])
                    {
                        if (scik.ColumnName.Trim().ToUpper() == "SYNCID")
                        {
                            continue;
                        }
                        if (scik.IsKeyColumn)
                        {
                            //so this is a key column, now we need to find it in our values, if it is in our values, add it to a list
                            string fromColName = GetColumnName(tableName, scik.ColumnName);
                            if (values.ContainsKey(fromColName))
                            {

                                colValue += values[fromColName].Trim() + "~";
                                colName += fromColName + "~";
                            }
                        }
                    }

                    if (colValue.Length > 0)
                    {
                        // The first row of a table seeds its key list; later rows are compared
                        // against all keys accepted so far in this run, across segments.
                        if (!tableKeyValues.ContainsKey(tableName))
                        {
                            tableKeyValues.Add(tableName, new List<string>());
                            tableKeyValues[tableName].Add(colValue);
                        }
                        else
                        {
                            // List.Contains scans every stored key, so each check takes longer as
                            // more rows of the table are accepted.
                            if (tableKeyValues[tableName].Contains(colValue))
                            {
                                XLSError xlsErrord = new XLSError();
                                xlsErrord.TableName = tableName;
                                if (values.ContainsKey("EmployeeID"))
                                {
                                    xlsErrord.EmployeeID = values["EmployeeID"].ToString();
                                }
                                //get rid of the last separator
                                colValue = colValue.Remove(colValue.LastIndexOf("~"));
                                // Trailing separators are trimmed for the message, which then
                                // reads like "(EmployeeID~CheckNumber),(E1~100)".
                                colName = colName.Remove(colName.LastIndexOf("~"));
                                String newMessage = string.Format("Duplicate data has been detected in your {0} file. The duplicate key value is ({1}),({2}).", tableName, colName, colValue);
                                xlsErrord.Message = newMessage;
                                xlsErrord.ErrorType = "Duplicates Found";
                                errors.Add(xlsErrord);
                            }
                            else
                            {
                                // Only rows that pass every other check register their key, so a
                                // rejected row cannot make a later row look like a duplicate.
                                tableKeyValues[tableName].Add(colValue);
                            }
                        }
                    }

                    //empty out if there are no results so I can use it as a flag value on the main check routine
                    if (errors.Count == 0)
                    {
                        // Null, not an empty list, tells FillDataSet the row is good.
                        errors = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Exception validating a data row.  TableName:  {0}", tableName), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Compares a DataRow's table with a template DataTable: the row must carry exactly two
        /// fewer values than the template has columns, e.g. 11 for a 13-column template, and
        /// columns with the same name must share a DataType. A count mismatch lists,
        /// space-separated, every template column the row's table lacks; errors is set to null when
        /// nothing is wrong.
        /// </summary>
        private void ValidateDataRow(DataRow dr, DataTable dataTable, out List<XLSError> error)
        {
            error = new List<XLSError>();
            //first test: do we have the correct number of columns
            if (!(dr.ItemArray.Length == dataTable.Columns.Count - 2))
            {
                XLSError cnte = new XLSError();
                cnte.ColumnName = "Missing Required Column(s)";
                cnte.EmployeeID = "N/A";
                string colNames = "";
                foreach (DataColumn dc in dataTable.Columns)
                {
                    if (!dr.Table.Columns.Contains(dc.ColumnName))
                    {
                        colNames += dc.ColumnName + " ";
                    }
                }
                cnte.Message = "You've got the wrong number of columns in your spread sheet!  You are missing: " + colNames;
                error.Add(cnte);

            }

            foreach (DataColumn dc in dataTable.Columns)
            {
                foreach (DataColumn dc2 in dr.Table.Columns)
                {
                    if (dc.ColumnName == dc2.ColumnName)
                    {
                        if (dc.DataType != dc2.DataType)
                        {
                            XLSError firstError = new XLSError();
                            firstError.EmployeeID = "N/A";
                            firstError.ColumnName = dc2.ColumnName;
                            firstError.TableName = dc2.Table.TableName;
                            firstError.Message = string.Format("You have a type mismatch in your Data Column {0}.  {1} was expected, but {2} was found", dc2.ColumnName, dc.DataType.ToString(), dc2.DataType.ToString());
                            error.Add(firstError);
                        }
                    }
                }
            }
            //wipe out errors if there are none
            if (error.Count == 0)
            {
                error = null;
            }
        }



        /// <summary>
        /// Shows server-reported validation errors: marks the validating step "Errored", clears the
        /// finalizing image, reveals the validation-errors link, sets the validation label's text
        /// and writes the errors as the HTML page through CreateErrorPage2. complexSync must
        /// already exist.
        /// </summary>
        public void HandleValidationErrors(SyncValidationError[] errors, PictureBox[] pics, LinkLabel[] links, Label[] labels, ProgressBar[] progs)
        {
            foreach (PictureBox pic in pics)
            {
                if (pic.Name == "validatingPictureBox")
                {
                    complexSync.SetImage(pic, "Errored");
                }
                if (pic.Name == "finalizingPictureBox")
                {
                    complexSync.SetImage(pic, "None");
                }
            }

            foreach (LinkLabel link in links)
            {
                if (link.Name == "validationErrorsLabel")
                {
                    link.Visible = true;
                }
            }


            foreach (Label l in labels)
            {
                if (l.Name == "validationLabel")
                {
                    l.Text = "An Error has occurred when validating your data.";
                }
            }

            this.CreateErrorPage2(errors.ToList());
        }

        /// <summary>
        /// Synchronized on the instance, so concurrent callers update the bar one at a time. With a
        /// nonzero sync ID the bar moves by one only when the working folder holds more files whose
        /// path contains the ID's digits than the current value; e.g. value 2 with three matching
        /// files gives 3. Sync ID 0 increments unconditionally. A value pushed past Maximum throws,
        /// which is logged and ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void UpdateProgressBar(ProgressBar pb, int syncID)
        {
            try
            {
                if (pb != null)
                {
                    if (syncID != 0)
                    {
                        int currentVal = pb.Value;
                        int valuesForThisSync = Directory.GetFiles(_workingDirectory).Where(s => s.Contains(syncID.ToString())).Count();
                        int diff = valuesForThisSync - currentVal;
                        if (diff > 0)
                        {
                            pb.Value++;
                        }
                    }
                    else
                    {
                        pb.Value++;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Exception incrementing the progress bar, I'm not gonna crash the app for this.", ex);
            }
        }


        /// <summary>
        /// Converts a row of raw strings into a new row of dt using each column's type, returning
        /// false on a column-count mismatch or on any value that does not convert. Only the last
        /// failing column survives in error, since each failure overwrites it. Empty inputs are
        /// first set to DBNull, but the type checks still run afterwards, so an empty cell fails
        /// for int, decimal, double, DateTime and bool columns and becomes an empty string in
        /// string columns.
        /// </summary>
        private static bool ValidateDataRow(string[] inputs, DataTable dt, int section, out XLSError error)
        {
            bool hasErrors = false;
            error = null;
            string employeeIDVal = null;
            if (!(inputs.Length == dt.Columns.Count))
            {
                error = new XLSError();
                error.ColumnName = "Missing a Required Column";
                error.EmployeeID = "N/A";
                error.TableName = dt.TableName;
                error.Message = "You've got the wrong number of columns in your spread sheet!";
                return false;
            }
            else
            {
                DataRow newRow = dt.NewRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    //if we are empty, it might mean that our temp worksheet hit it
                    if (inputs[i] == string.Empty)
                    {
                        newRow[i] = DBNull.Value;
                    }
                    //if the current item is a string, we can just add it into our row and skip the rest
                    Type t = dt.Columns[i].DataType;
                    // Reported row numbers are the count of rows already in dt plus one, which
                    // matches the position in the file only while no earlier row was rejected.
                    if (t == typeof(int))
                    {
                        try
                        {
                            int val = -1;
                            if (int.TryParse(inputs[i], out val))
                            {
                                newRow[i] = val;
                            }
                            else
                            {
                                error = new XLSError();
                                error.ColumnName = dt.Columns[i].ColumnName;
                                error.EmployeeID = "N/A";
                                error.TableName = dt.TableName;
                                error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of an integer.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                                hasErrors = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            error = new XLSError();
                            error.ColumnName = dt.Columns[i].ColumnName;
                            error.EmployeeID = "N/A";
                            error.TableName = dt.TableName;
                            error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of an integer.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                            hasErrors = true;
                        }
                        continue;
                    }
                    if (t == typeof(string))
                    {
                        newRow[i] = inputs[i];
                        if (dt.Columns[i].ColumnName == "EmployeeID")
                        {
                            employeeIDVal = inputs[i];
                        }
                        continue;
                    }
                    if (t == typeof(DateTime))
                    {
                        try
                        {
                            DateTime d = DateTime.Parse(inputs[i]);
                            newRow[i] = d;
                        }

                        catch (Exception ex)
                        {
                            error = new XLSError();
                            error.ColumnName = dt.Columns[i].ColumnName;
                            error.EmployeeID = "N/A";
                            error.TableName = dt.TableName;
                            error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a Date/Time.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                            hasErrors = true;
                        }
                        continue;
                    }
                    if (t == typeof(decimal))
                    {
                        try
                        {
                            decimal decVal = -1;
                            if (decimal.TryParse(inputs[i], out decVal))
                            {
                                newRow[i] = decVal;
                            }
                            else
                            {
                                error = new XLSError();
                                error.ColumnName = dt.Columns[i].ColumnName;
                                error.EmployeeID = "N/A";
                                error.TableName = dt.TableName;
                                error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a decimal.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                                hasErrors = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            error = new XLSError();
                            error.ColumnName = dt.Columns[i].ColumnName;
                            error.EmployeeID = "N/A";
                            error.TableName = dt.TableName;
                            error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a decimal.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                            hasErrors = true;
                        }
                        continue;
                    }
                    if (t == typeof(double))
                    {
                        try
                        {
                            double floatVal = -1;
                            if (double.TryParse(inputs[i], out floatVal))
                            {
                                newRow[i] = floatVal;
                            }
                            else
                            {
                                error = new XLSError();
                                error.ColumnName = dt.Columns[i].ColumnName;
                                error.EmployeeID = "N/A";
                                error.TableName = dt.TableName;
                                error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a double.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                                hasErrors = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            error = new XLSError();
                            error.ColumnName = dt.Columns[i].ColumnName;
                            error.EmployeeID = "N/A";
                            error.TableName = dt.TableName;
                            error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a double.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                            hasErrors = true;
                        }
                        continue;
                    }
                    // Boolean columns take integers: 1 becomes true and any other integer, e.g. 0
                    // or 2, becomes false, while text such as True fails.
                    if (t == typeof(bool))
                    {
                        try
                        {
                            int intWannabe = -1;
                            if (int.TryParse(inputs[i], out intWannabe))
                            {
                                newRow[i] = (intWannabe == 1);
                            }
                            else
                            {
                                error = new XLSError();
                                error.ColumnName = dt.Columns[i].ColumnName;
                                error.EmployeeID = "N/A";
                                error.TableName = dt.TableName;
                                error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a bit", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                                hasErrors = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            error = new XLSError();
                            error.ColumnName = dt.Columns[i].ColumnName;
                            error.EmployeeID = "N/A";
                            error.TableName = dt.TableName;
                            error.Message = string.Format("Values in column {0} in workbook {1} are not of the correct format on row {2}.  We were expecting a datatype of a bit.", dt.Columns[i].ColumnName, dt.TableName, dt.Rows.Count + 1);
                            hasErrors = true;
                        }
                    }
                }

                if (hasErrors)
                {
                    // The loop does not stop at the first failure, so a string EmployeeID column
                    // has been read wherever it sits; without one the error is tagged Missing.
                    error.EmployeeID = employeeIDVal ?? "Missing";
                    return false;
                }
                else
                {
                    try
                    {

                        dt.Rows.Add(newRow);
                    }

                    catch (ArgumentException)
                    {
                        error = new XLSError();
                        error.TableName = dt.TableName;
                        if (dt.Columns.Contains("EmployeeID"))
                        {
                            error.EmployeeID = newRow["EmployeeID"].ToString();
                        }
                        if (dt.PrimaryKey.Length != 0)
                        {
                            string colNames = "Duplicate data has been detected in your " + dt.TableName + " file. The duplicate key value is (";
                            foreach (DataColumn col in dt.PrimaryKey)
                            {
                                colNames += newRow[col].ToString() + ", ";
                            }
                            colNames = colNames.Remove(colNames.LastIndexOf(", "));
                            colNames += "). ";
                        }

                        hasErrors = true;

                    }
                    catch (Exception ex)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception validation data row inputs", ex);
                    }
                    return true;
                }
            }



        }

        /// <summary>
        /// This will take what we read in from the workbooks that we were passed and create
        /// partial files.  In this way, it will allow us to handle extremely large files
        /// </summary>
        /// <param name="destinationTableName">table we will be writing to</param>
        private void CreatePartialFile(int syncid, string destinationTableName, int segment, DataTable dt)
        {

            // Writes the segment as plain text to a file named table plus segment, e.g.
            // Employees0.dat, one line per row, a tab between columns and no header row, then
            // compresses it into the syncid_table_segment.dat file that SendFile uploads. The
            // uncompressed file is left in the working folder and overwritten by a later run with
            // the same table and segment.
            string partialFileName = destinationTableName + segment.ToString() + ".dat";
            string tempFolder = _workingDirectory;

            string file = Path.Combine(tempFolder, partialFileName);
            byte[] bytes;
            using (FileStream fs = File.Create(file))
            {

                using (StreamWriter sw = new StreamWriter(fs))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            object o = dt.Rows[i][j];
                            // A DBNull cell is not null and prints as an empty string; this check
                            // covers a real null.
                            if (o == null)
                            {
                                o = "";
                            }
                            // Whitespace runs, including tabs and line breaks inside a value,
                            // collapse to one space so a value cannot split a field or a line;
                            // e.g. A, a tab, then B followed by two spaces and C becomes "A B C".
                            string dataPoint = Regex.Replace(o.ToString(), @"\s+", " ");
                            // Matching quote pairs are peeled off repeatedly, double quotes first
                            // and then single quotes: x wrapped in two pairs of double quotes ends
                            // as x, and a single-quoted x wrapped in double quotes also ends as x.
                            while (dataPoint.StartsWith("\"") && dataPoint.EndsWith("\""))
                            {
                                dataPoint = dataPoint.Substring(1, dataPoint.Length - 2);
                            }
                            while (dataPoint.StartsWith("'") && dataPoint.EndsWith("'"))
                            {
                                dataPoint = dataPoint.Substring(1, dataPoint.Length - 2);
                            }

                            sw.Write(dataPoint);
                            // No tab follows the last column, so each line has one tab fewer than
                            // there are columns.
                            if (j < dt.Columns.Count - 1)
                            {
                                sw.Write("\t");
                            }
                        }
                        sw.WriteLine();
                    }
                    sw.Flush();
                }
            }
            // Clearing the rows releases the segment's data before the file is read back for
            // compression.
            dt.Clear();
            bytes = File.ReadAllBytes(file);
            using (MemoryStream ms6 = new MemoryStream(bytes))
            {
                //compress our files into memory
                using (MemoryStream ms = new MemoryStream())
                {
                    // The archive is built in memory with a single entry named after the table,
                    // holding the whole text file.
                    using (ZipOutputStream zOutStream = new ZipOutputStream(ms))
                    {
                        ZipEntry sr = new ZipEntry(destinationTableName);
                        sr.DateTime = System.DateTime.UtcNow;
                        sr.Size = ms6.Length;
                        zOutStream.PutNextEntry(sr);
                        zOutStream.Write(ms6.ToArray(), 0, (int)ms6.Length);
                        // Finish writes the archive's closing records without closing the memory
                        // stream, so ms holds a complete ZIP by the time it is copied to disk
                        // next.
                        zOutStream.Finish();
                        // This is the name SendFile rebuilds from sync ID, table and section, e.g.
                        // 42_Employees_0.dat.
                        string partialFile = Path.Combine(_workingDirectory, string.Format("{0}_{1}_{2}.dat", syncid, destinationTableName, segment));
                        string gsoFileName = string.Format("{0}_{1}_{2}.dat", syncid, destinationTableName, segment);
                        using (var fs2 = File.Create(partialFile))
                        {
                            fs2.Write(ms.ToArray(), 0, (int)ms.Length);
                        }
                        zOutStream.Close();
                        filesToUpload.Add(partialFile);
                        // The last segment of a table marks it built; FillDataSet sets the same
                        // flag, which also covers tables whose last segment had errors and wrote
                        // no file.
                        if (segment == XLSConnector.fileTotals[destinationTableName] - 1)
                        {
                            XLSConnector.fileStatus[destinationTableName] = true;
                        }
                    }
                }
            }


        }




        /// <summary>
        /// This will create an error page that is displayed in an webbrowser on the right side of the screen
        /// </summary>
        /// <param name="errors">a list of errors we need to dsiplay in a grid'ish arrangemenet</param>
        private void CreateErrorPage(List<XLSError> errors)
        {
            //build out the stuff on the table
            StringBuilder sb = new StringBuilder();
            // Builds an HTML table with one numbered row per error, starting at 1, in the column
            // order error number, error type, EmployeeID, column, table, message; the format
            // string places ErrorType (argument 5) second to match that header.
            sb.Append("<html><head><title>Sync Errors</title></head><body style = \"height: 152px\"> <br> <center> <table style = \"width: 90%;\" border = \"1\"> <thead> <tr> <td bgcolor=\"LightGreen\"><center>Error #</center></td> <td bgcolor=\"LightGreen\"><center>Error Type</center></td>  <td bgcolor=\"LightGreen\"><center> EmployeeID</center></td>                <td bgcolor=\"LightGreen\">                    <center> Column Name </center></td><td bgcolor=\"LightGreen\"><center> Table Name </center></td><td bgcolor=\"LightGreen\"><center> Error Message </center></td></tr></thead> ");
            int i = 1;

            foreach (XLSError err in errors)
            {
                sb.Append(string.Format(@"<tr><td>{0}</td><td>{5}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", i, err.EmployeeID, err.ColumnName, err.TableName, err.Message, err.ErrorType));
                i++;
            }

            sb.Append("</table></center></body></html>");
            // Any previous Errors.htm is deleted and the new page created in the Connector folder
            // under Program Files; unlike CreateErrorPage2 this method does not create that
            // folder, so it must already exist.
            if (File.Exists(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm")))
            {
                File.Delete(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm"));
            }
            System.IO.StreamWriter sr = System.IO.File.CreateText(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm"));
            sr.WriteLine(sb.ToString());
            sr.Close();
        }

        /// <summary>
        /// This will create an error page that is displayed in an webbrowser on the right side of the screen
        /// </summary>
        /// <param name="errors">a list of errors we need to dsiplay in a grid'ish arrangemenet</param>
        private void CreateErrorPage2(List<SyncValidationError> errors)
        {
            // Creates the Connector folder when missing, then writes to the same Errors.htm path
            // as CreateErrorPage, so whichever of the two ran last supplies the page.
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector")))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector"));
            }

            //build out the stuff on the table
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><title>Sync Errors</title></head><body style = \"height: 152px\"> <br> <center> <table style = \"width: 70%;\" border = \"1\"> <thead> <tr> <td bgcolor=\"LightGreen\"><center>Error #</center></td><td bgcolor=\"LightGreen\"><center> EmployeeID</center></td>                <td bgcolor=\"LightGreen\">                    <center> Check Number </center></td><td bgcolor=\"LightGreen\"><center> Severity </center></td><td bgcolor=\"LightGreen\"><center> Error Message </center></td></tr></thead> ");
            int i = 1;

            foreach (SyncValidationError err in errors)
            {

                // Columns per row: running number, EmployeeID, check number, severity and message.
                sb.Append(string.Format(@"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", i, err.EmployeeID, err.CheckNumber, err.Severity, err.Message));

                i++;
            }

            sb.Append("</table></center></body></html>");
            if (File.Exists(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm")))
            {
                File.Delete(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm"));
            }
            System.IO.StreamWriter sr = System.IO.File.CreateText(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm"));
            sr.WriteLine(sb.ToString());
            sr.Close();
        }

        /// <summary>
        /// gets our filestats for how much data is in them
        /// </summary>
        /// <param name="fileNames">The filenames of our data files</param>
        private void GetFileStats(string[] fileNames)
        {
            // Recreates fileStatus but only adds to fileTotals, so the caller must reset
            // fileTotals first or a table seen earlier throws on Add. For .csv and .tab files the
            // segment count is lines/10,000 + 1 with the header line counted: 25,001 lines give 3
            // segments, and 10,000 lines give 2, the second of which holds no rows.
            fileStatus = new Dictionary<string, bool>();
            foreach (string file in fileNames)
            {

                string tableName = GetTableName(file);
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Table Name: " + tableName);

                string ext = Path.GetExtension(file);
                OleDbConnection conn = null;
                if (ext.ToLower() == ".xlsx")
                {
                    conn = new OleDbConnection($"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{file}\";Extended Properties=\"Excel 12.0;HDR=YES;\"");
                }
                else if (ext.ToLower() == ".xls")
                {
                    conn = new OleDbConnection($"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{file}\";Extended Properties=Excel 8.0");
                }
                else if (ext.ToLower() == ".csv" || ext.ToLower() == ".tab")
                {
                    //count all the lines we have in our file
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Grabbing stats for a csv file");
                    // ReadAllLines loads the whole file just to count lines, so the header and any
                    // blank lines are part of the count.
                    int lines = File.ReadAllLines(file).Length;
                    XLSConnector.fileTotals.Add(tableName, (lines / 10000) + 1);
                    XLSConnector.fileStatus.Add(tableName, false);
                    // Company stays in fileTotals but leaves fileStatus, because FillDataSet
                    // returns for Company without setting a flag and the wait loops would
                    // otherwise keep waiting on it.
                    if (XLSConnector.fileStatus.ContainsKey("Company"))
                    {
                        XLSConnector.fileStatus.Remove("Company");
                    }
                    continue;
                }

                try
                {
                    // Excel files are counted by reading rows until null; i also counts that final
                    // null read, so 9,999 data rows give i = 10,000 and therefore 2 segments.
                    using (Syvetix.GSUtils.IO.TableFileXLReader2 tf = new Syvetix.GSUtils.IO.TableFileXLReader2(file))
                    {
                        int i = 0;
                        Dictionary<string, string> values;
                        do
                        {
                            i++;
                            values = tf.ReadLine();
                        } while (values != null);

                        XLSConnector.fileTotals.Add(tableName, (i / 10000) + 1);
                        XLSConnector.fileStatus.Add(tableName, false);
                        // Remove on an absent key returns false without throwing, so this works
                        // whether or not Company is among the files.
                        XLSConnector.fileStatus.Remove("Company");
                    }
                }
                catch (IOException ex)
                {
                    // A locked or unreadable file (IOException) stops the sync with a message box
                    // and a PPSyncException; that exception's InnerException, which may be null,
                    // is passed on as the cause.
                    MessageBox.Show("An access violation occurred while trying to read the " + tableName + " file. Please close the file if you have it open and retry. If you continue to receive this message, please contact Syvetix Support", "Access Violation", MessageBoxButtons.OK);
                    Syvetix.GSUtils.MultiLogger.WriteToLog("Unabridged", "Error while processing file with name: " + tableName, ex);
                    throw new PPSyncException("A file access violation occurred during sync. Please resolve the issue and retry. If additional assistance is needed, please contact Syvetix Support.", ex.InnerException, "Normal");
                }

                catch (Exception ex)
                {
                    // Other failures, including files with an extension the branches above do not
                    // name, fall back to reading the file as tab-delimited; only when that also
                    // fails is a PPSyncException thrown.
                    Logger.WriteToLog("Exception reading file using TableFileXLReader2.  trying TableFileTabDelimitedReader2.  ", ex);

                    //lets try out with the tab delimiter
                    try
                    {
                        using (Syvetix.GSUtils.IO.TableFileTabDelimitedReader2 tf = new Syvetix.GSUtils.IO.TableFileTabDelimitedReader2(file, '\t'))
                        {
                            int i = 0;
                            Dictionary<string, string> values;
                            do
                            {
                                i++;
                                values = tf.ReadLine();
                            } while (values != null);

                            XLSConnector.fileTotals.Add(tableName, (i / 10000) + 1);
                            XLSConnector.fileStatus.Add(tableName, false);
                            XLSConnector.fileStatus.Remove("Company");
                        }
                    }
                    catch (Exception ex3)
                    {
                        Logger.WriteToLog("Error occurred while trying to use the TableFileTabDelimitedReader2", ex3);
                        throw new PPSyncException("An error occurred while reading your " + tableName + " data file. Please review the data formatting documentation. If further assistance is needed, please contact Syvetix Support.", ex3.InnerException, "Normal");
                    }
                }
            }
        }


        /// <summary>
        /// The display text of the connector is its DataSourceName, "XLS,CSV,TAB".
        /// </summary>
        public override string ToString()
        {
            return DataSourceName;
        }

        /// <summary>
        /// lets, you know, create the stupid dataset
        /// </summary>
        private void InitDataSet()
        {

            // Rebuilds the static ConnectorDataSet with ten typed tables, each with a composite
            // primary key. Setting PrimaryKey makes those columns non-null and unique together, so
            // adding a row that repeats a key throws ConstraintException. If one of these tables
            // is passed to the string-array ValidateDataRow, its column types decide which
            // conversion each value goes through.
            ConnectorDataSet = new System.Data.DataSet();
            DataTable BenefitDetailBaseDataTable = new System.Data.DataTable("BenefitDetailBase");

            // SyncID is part of the key of every table below, so keys only have to be unique
            // within one sync.
            BenefitDetailBaseDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("CheckDate", typeof(System.DateTime)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("BatchCode", typeof(string)).AllowDBNull = false; ;
            BenefitDetailBaseDataTable.Columns.Add("Code", typeof(string)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("CodeDescription", typeof(string)).AllowDBNull = true;
            BenefitDetailBaseDataTable.Columns.Add("StartDate", typeof(System.DateTime)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("EndDate", typeof(System.DateTime)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("BenefitAmount", typeof(double)).AllowDBNull = false;
            BenefitDetailBaseDataTable.Columns.Add("UserDefined1", typeof(string)).AllowDBNull = true;
            BenefitDetailBaseDataTable.Columns.Add("UserDefined2", typeof(string)).AllowDBNull = true;
            BenefitDetailBaseDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns2 = new DataColumn[4];
            // One benefit row per sync, employee, code and check number.
            PrimaryKeyColumns2[0] = BenefitDetailBaseDataTable.Columns["SyncID"];
            PrimaryKeyColumns2[1] = BenefitDetailBaseDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns2[2] = BenefitDetailBaseDataTable.Columns["Code"];
            PrimaryKeyColumns2[3] = BenefitDetailBaseDataTable.Columns["CheckNumber"];

            BenefitDetailBaseDataTable.PrimaryKey = PrimaryKeyColumns2;
            ConnectorDataSet.Tables.Add(BenefitDetailBaseDataTable);
            DataTable DeductionDetailBaseDataTable = new System.Data.DataTable("DeductionDetailBase");
            //create the field stuff
            DeductionDetailBaseDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("CheckDate", typeof(System.DateTime)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("BatchCode", typeof(string)).AllowDBNull = false; ;
            DeductionDetailBaseDataTable.Columns.Add("Code", typeof(string)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("CodeDescription", typeof(string)).AllowDBNull = true;
            DeductionDetailBaseDataTable.Columns.Add("StartDate", typeof(System.DateTime)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("EndDate", typeof(System.DateTime)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("DeductionAmount", typeof(double)).AllowDBNull = false;
            DeductionDetailBaseDataTable.Columns.Add("UserDefined1", typeof(string)).AllowDBNull = true;
            DeductionDetailBaseDataTable.Columns.Add("UserDefined2", typeof(string)).AllowDBNull = true;
            DeductionDetailBaseDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns7 = new DataColumn[4];
            // Deductions use the same four-part key as benefits.
            PrimaryKeyColumns7[0] = DeductionDetailBaseDataTable.Columns["SyncID"];
            PrimaryKeyColumns7[1] = DeductionDetailBaseDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns7[2] = DeductionDetailBaseDataTable.Columns["Code"];
            PrimaryKeyColumns7[3] = DeductionDetailBaseDataTable.Columns["CheckNumber"];

            DeductionDetailBaseDataTable.PrimaryKey = PrimaryKeyColumns7;
            ConnectorDataSet.Tables.Add(DeductionDetailBaseDataTable);
            DataTable EarningsDetailBaseDataTable = new System.Data.DataTable("EarningsDetailBase");

            EarningsDetailBaseDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("CheckDate", typeof(System.DateTime)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("BatchCode", typeof(string)).AllowDBNull = false; ;
            EarningsDetailBaseDataTable.Columns.Add("Code", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("CodeDescription", typeof(string)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("PayRate", typeof(double)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("UnitsToPay", typeof(double)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("TipType", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("EarnedAmount", typeof(double)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("StateCode", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("SutaCode", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("StateJurisdiction", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("SutaStateJurisdiction", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("LocalTaxCode", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("WorkersCompCode", typeof(string)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("DaysWorked", typeof(int)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("WeeksWorked", typeof(int)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("UserDefined1", typeof(string)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("UserDefined2", typeof(string)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("MiscDate", typeof(System.DateTime)).AllowDBNull = false;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToFIT", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToEmployeeFICA", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToEmployerFICA", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToEmployeeMedicare", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToEmployerMedicare", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToFederalUnemployment", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToStateWithholding", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToStateSDI", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToStateUnemployment", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToLocalWithholding", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToLocalLDI", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToLocalUnemployment", typeof(bool)).AllowDBNull = true; ;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToLocalOther", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToEmployeeSUI", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("SubjectToWorkersComp", typeof(bool)).AllowDBNull = true;
            EarningsDetailBaseDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns3 = new DataColumn[5];
            // Earnings add BatchCode to the key, so the same code may appear on one check once per
            // batch.
            PrimaryKeyColumns3[0] = EarningsDetailBaseDataTable.Columns["SyncID"];
            PrimaryKeyColumns3[1] = EarningsDetailBaseDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns3[2] = EarningsDetailBaseDataTable.Columns["CheckNumber"];
            PrimaryKeyColumns3[3] = EarningsDetailBaseDataTable.Columns["Code"];
            PrimaryKeyColumns3[4] = EarningsDetailBaseDataTable.Columns["BatchCode"];

            EarningsDetailBaseDataTable.PrimaryKey = PrimaryKeyColumns3;
            ConnectorDataSet.Tables.Add(EarningsDetailBaseDataTable);
            DataTable EmployeeDataTable = new System.Data.DataTable("Employee");

            EmployeeDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            EmployeeDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            EmployeeDataTable.Columns.Add("Class", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Active", typeof(bool)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("LastName", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("FirstName", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("MiddleName", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("PrimaryAddressCode", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("SocialSecurityNumber", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("BirthDate", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Gender", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("EthnicOrigin", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Division", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Department", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("NativeSupervisorID", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Position", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("Location", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("HireDate", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("DateInactivated", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("ReasonEmployeeInactive", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("VacationTimeAvailable", typeof(int)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("SickTimeAvailable", typeof(int)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("UserDefinedOne", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("UserDefinedTwo", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("EmploymentType", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("MaritalStatus", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("BenefitAdjustedDate", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("LastDateWorked", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("SpouseName", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("SpouseSSN", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("HRStatus", typeof(int)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("BenefitExpireDate", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("UnionEmployee", typeof(bool)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("LastChangedBy", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("LastChangeDate", typeof(System.DateTime)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("UnionCode", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("ActiveEmployeeDirectDeposit", typeof(bool)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("WorkHoursPerYear", typeof(int)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("OfficerIndicator", typeof(bool)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = true;
            EmployeeDataTable.Columns.Add("SuffixName", typeof(string)).AllowDBNull = true;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns4 = new DataColumn[2];
            // Keyed on employee and sync only. The table is named Employee, the file's base name
            // before GetTableName maps it to Employees.
            PrimaryKeyColumns4[0] = EmployeeDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns4[1] = EmployeeDataTable.Columns["SyncID"];

            EmployeeDataTable.PrimaryKey = PrimaryKeyColumns4;
            ConnectorDataSet.Tables.Add(EmployeeDataTable);
            DataTable PayRecordsBaseDataTable = new System.Data.DataTable("PayRecordsBase");

            PayRecordsBaseDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("BatchCode", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("SequenceNumber", typeof(int)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeSSN", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeName", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeDepartment", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("CheckDate", typeof(System.DateTime)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("PeriodStartDate", typeof(System.DateTime)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("PeriodEndDate", typeof(System.DateTime)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("GrossWages", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("DeclaredTips", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("TotalBenefits", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("TotalDeductions", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("TotalTaxes", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("NetWages", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("VacationHoursAccrued", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("SickHoursAccrued", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("RecordType", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("IsVoided", typeof(bool)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeAddress1", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeAddress2", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeCity", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeState", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeePostal", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeCountry", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmployeeNotificationDate", typeof(System.DateTime)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("FederalExemptions", typeof(int)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("FederalAdditionalWithholding", typeof(double)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("FederalFilingStatus", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmpUserDefined1", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("EmpUserDefined2", typeof(string)).AllowDBNull = false;
            PayRecordsBaseDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = true;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns5 = new DataColumn[4];
            // One pay record per sync, batch, employee and check number.
            PrimaryKeyColumns5[0] = PayRecordsBaseDataTable.Columns["SyncID"];
            PrimaryKeyColumns5[1] = PayRecordsBaseDataTable.Columns["BatchCode"];
            PrimaryKeyColumns5[2] = PayRecordsBaseDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns5[3] = PayRecordsBaseDataTable.Columns["CheckNumber"];

            PayRecordsBaseDataTable.PrimaryKey = PrimaryKeyColumns5;
            ConnectorDataSet.Tables.Add(PayRecordsBaseDataTable);
            DataTable StateExemptionsDataTable = new System.Data.DataTable("StateExemptions");

            StateExemptionsDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("State", typeof(string)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("Exemptions", typeof(int)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("AdditionalWithholding", typeof(double)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("FilingStatus", typeof(string)).AllowDBNull = false;
            StateExemptionsDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = true;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns6 = new DataColumn[3];
            // One exemption row per sync, employee and state; CheckNumber is not in the key, so
            // the same state for one employee on two checks collides.
            PrimaryKeyColumns6[0] = StateExemptionsDataTable.Columns["SyncID"];
            PrimaryKeyColumns6[1] = StateExemptionsDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns6[2] = StateExemptionsDataTable.Columns["State"];

            StateExemptionsDataTable.PrimaryKey = PrimaryKeyColumns6;
            ConnectorDataSet.Tables.Add(StateExemptionsDataTable);
            DataTable TaxDetailBaseDataTable = new System.Data.DataTable("TaxDetailBase");

            TaxDetailBaseDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("CheckDate", typeof(System.DateTime)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("BatchCode", typeof(string)).AllowDBNull = false; ;
            TaxDetailBaseDataTable.Columns.Add("JurisdictionType", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("Jurisdiction", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("TaxType", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("SubType", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("Code", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("CodeDescription", typeof(string)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("StartDate", typeof(System.DateTime)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("EndDate", typeof(System.DateTime)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("TaxAmount", typeof(double)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("TaxAmountJustOnTips", typeof(double)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("TaxableWages", typeof(double)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("UserDefined1", typeof(string)).AllowDBNull = true;
            TaxDetailBaseDataTable.Columns.Add("UserDefined2", typeof(string)).AllowDBNull = true;
            TaxDetailBaseDataTable.Columns.Add("EmployeeVisible", typeof(bool)).AllowDBNull = false;
            TaxDetailBaseDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = true;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns8 = new DataColumn[5];
            // Tax rows share the earnings key shape: sync, employee, check number, code and batch.
            PrimaryKeyColumns8[0] = TaxDetailBaseDataTable.Columns["SyncID"];
            PrimaryKeyColumns8[1] = TaxDetailBaseDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns8[2] = TaxDetailBaseDataTable.Columns["CheckNumber"];
            PrimaryKeyColumns8[3] = TaxDetailBaseDataTable.Columns["Code"];
            PrimaryKeyColumns8[4] = TaxDetailBaseDataTable.Columns["BatchCode"];

            TaxDetailBaseDataTable.PrimaryKey = PrimaryKeyColumns8;
            ConnectorDataSet.Tables.Add(TaxDetailBaseDataTable);
            DataTable TimeOffBalanceDataTable = new System.Data.DataTable("TimeOffBalance");

            TimeOffBalanceDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("Balance", typeof(double)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("DateObservedUTC", typeof(System.DateTime)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = true;
            TimeOffBalanceDataTable.Columns.Add("Code", typeof(string)).AllowDBNull = false;
            TimeOffBalanceDataTable.Columns.Add("CodeDescripion", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns9 = new DataColumn[4];
            // One time-off balance per sync, employee, check number and code.
            PrimaryKeyColumns9[0] = TimeOffBalanceDataTable.Columns["SyncID"];
            PrimaryKeyColumns9[1] = TimeOffBalanceDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns9[2] = TimeOffBalanceDataTable.Columns["CheckNumber"];
            PrimaryKeyColumns9[3] = TimeOffBalanceDataTable.Columns["Code"];

            TimeOffBalanceDataTable.PrimaryKey = PrimaryKeyColumns9;
            ConnectorDataSet.Tables.Add(TimeOffBalanceDataTable);
            DataTable CompanyDataTable = new System.Data.DataTable("Company");

            CompanyDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            CompanyDataTable.Columns.Add("CompanyName", typeof(string)).AllowDBNull = false;
            CompanyDataTable.Columns.Add("EIN", typeof(string)).AllowDBNull = false;
            CompanyDataTable.Columns.Add("Address1", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("Address2", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("City", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("State", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("Zip", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("Phone", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("FAX", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("WebAddress", typeof(string)).AllowDBNull = true;
            CompanyDataTable.Columns.Add("CompanyID", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns10 = new DataColumn[4];
            // Company rows are keyed on sync, name, EIN and CompanyID, which matches those columns
            // already being marked non-null above.
            PrimaryKeyColumns10[0] = CompanyDataTable.Columns["SyncID"];
            PrimaryKeyColumns10[1] = CompanyDataTable.Columns["CompanyName"];
            PrimaryKeyColumns10[2] = CompanyDataTable.Columns["EIN"];
            PrimaryKeyColumns10[3] = CompanyDataTable.Columns["CompanyID"];

            CompanyDataTable.PrimaryKey = PrimaryKeyColumns10;
            ConnectorDataSet.Tables.Add(CompanyDataTable);
            DataTable DirectDepositInfoDataTable = new System.Data.DataTable("DirectDepositInfo");

            // This table has no CompanyID column, unlike every other table in the set; its key is
            // sync, employee, account number and routing number.
            DirectDepositInfoDataTable.Columns.Add("SyncID", typeof(int)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("EmployeeID", typeof(string)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("Amount", typeof(decimal)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("AccountNumber", typeof(string)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("RoutingNumber", typeof(string)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("PayDate", typeof(System.DateTime)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("EffectiveDate", typeof(System.DateTime)).AllowDBNull = false;
            DirectDepositInfoDataTable.Columns.Add("CheckNumber", typeof(string)).AllowDBNull = false;
            //unique key stuff

            DataColumn[] PrimaryKeyColumns11 = new DataColumn[4];
            PrimaryKeyColumns11[0] = DirectDepositInfoDataTable.Columns["SyncID"];
            PrimaryKeyColumns11[1] = DirectDepositInfoDataTable.Columns["EmployeeID"];
            PrimaryKeyColumns11[2] = DirectDepositInfoDataTable.Columns["AccountNumber"];
            PrimaryKeyColumns11[3] = DirectDepositInfoDataTable.Columns["RoutingNumber"];

            DirectDepositInfoDataTable.PrimaryKey = PrimaryKeyColumns11;
            ConnectorDataSet.Tables.Add(DirectDepositInfoDataTable);

        }

        /// <summary>
        /// Created once from the settings object current at the first read; a later
        /// InitializeFromSettings does not re-create it.
        /// </summary>
        public System.Windows.Forms.UserControl ErrorScreen
        {
            get
            {
                if (errorScreen == null)
                {
                    errorScreen = new XLSErrorScreen(this.settings);
                }
                return errorScreen;
            }
        }

        /// <summary>
        /// Gets the Complex Sync screen.  The Complex Sync control allows us to handle formats other than an on/off binary stream
        /// </summary>
        public System.Windows.Forms.UserControl ComplexSync
        {
            get
            {
                // Created on first read; GetNewPayCheckData and HandleValidationErrors use the
                // backing field directly, so this getter must have run before either.
                if (complexSync == null)
                {
                    complexSync = new XLSComplexSyncControl();
                }

                return complexSync;
            }
        }
        /// <summary>
        /// Created once from the settings object current at the first read, like ErrorScreen.
        /// </summary>
        public System.Windows.Forms.UserControl ConnectionControl
        {
            get
            {
                if (connectionControl == null)
                {
                    connectionControl = new XLSConnectionControl(this.settings);
                }

                return connectionControl;
            }
        }

        /// <summary>
        /// Each read returns a new empty control, so two reads never yield the same instance.
        /// </summary>
        public System.Windows.Forms.UserControl ConfigurationControl
        {
            get
            {
                return new UserControl();
            }
        }

        public bool NeedsConfigurationControl2
        {
            get
            {
                return false;
            }
        }

        public System.Windows.Forms.UserControl ConfigurationControl2
        {
            get
            {
                return new UserControl();
            }
        }

        public void ClearPasswordFromSettings()
        {
        }


        public void GetTORVORIOPayCheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int yearToSync, string connectionString)
        {

        }



        /// <summary>
        /// This function does all of the work of getting a completed MagDataSet that contains all of the information needed
        /// to import into YEFLite.  
        /// </summary>
        /// <param name="companyToSync"></param>
        /// <param name="year"></param>
        /// <param name="pb"></param>
        /// <returns></returns>
        public MagDataSet GetFullYEFData(TheirCompany companyToSync, int year, ProgressBar pb, string FormType)
        {
            // No MagDataSet is built from these files; callers receive null.
            return null;
        }

        public MagDataSet GetCombinedYEFData(TheirCompany[] companiesToSync, int year, ProgressBar pb, string FormType)
        {
            return null;
        }

        /// <summary>
        /// Reports neither failed tables nor errors, both as null rather than empty collections.
        /// </summary>
        public List<DownsyncErrorResult> GetDownsyncErrors(out string[] failedTables, Guid SyncSecretKey, int pcid = 0, string tcid = null, int syncid = 0)
        {
            failedTables = null;
            return null;
        }

        public DateTime GetLatestCheckDate(TheirCompany theirCompany)
        {
            // Returns the current local time for any company rather than a date read from the
            // files.
            return DateTime.Now;
        }

        public void RefreshChecksums(TheirCompany theirCompany)
        {
        }
        /// <summary>
        /// No down-sync is performed; false is returned without touching the arguments.
        /// </summary>
        public bool DoDownSync(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton)
        {
            return false;
        }
        /// <summary>
        /// True when FileDirectory contains any subfolder other than one named TAB in any letter
        /// case, the layout GetTablesToUpload expects with one subfolder per company: folders TAB
        /// and Client01 give true, TAB alone gives false. FileDirectory must exist or
        /// GetDirectories throws.
        /// </summary>
        public bool MultipleCompanyLevelsExist
        {
            get
            {

                List<TheirCompany> results = new List<TheirCompany>();
                string[] dirs = Directory.GetDirectories(settings.FileDirectory);
                foreach (string s in dirs)
                {
                    DirectoryInfo di = new DirectoryInfo(s);
                    if (di.Name.ToUpper() == "TAB")
                    {
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Asks the settings on every read, unlike TheirCompaniesToAutoSync, which keeps the first
        /// result it obtains from here.
        /// </summary>
        public List<TheirCompany> TheirCompaniesToSync
        {
            get
            {
                return settings.GetCurrentlySyncingCompanyIDs();
            }
        }
    }
}
