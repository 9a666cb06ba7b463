/*
 * Builds the staging data for one payroll sync of a company database and then sends it out in
 * numbered segments. GetNewPaycheckData first extends the module list for particular parent
 * company IDs. On one connection it then runs embedded SQL scripts and builds the employee filter,
 * 941, BinaryStream, direct deposit and time off objects. On a second connection it counts the
 * rows of each existing sync object and turns each count into row-range BulkToSyncObject segments.
 * A manager thread feeds those segments to bounded pools of creation and upload threads, which
 * share the two queues and failSync, while the calling thread pumps UI events until all work ends.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using IGOConnector;
using System.Threading;
using ElreNo;
using GP_GOConnector.Properties;
using Syvetix;
using Syvetix.GSUtils;
using static Syvetix.GSUtils.GreatPlains;

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// This method will take all of the information from gp and put it in the tables
        /// in the sql database from a certain pay check. We need the IDs because after success, we want
        /// to notify their app that the data was transmitted.
        /// </summary>
        /// 
        /// <param name="parentCompanyID">the id of the clients parent company on their app</param>
        /// <param name="syncID">the id for the go_sync row that we are syncing up to.</param>
        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutuseAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar prog, Label individualProgress, Button cancelSyncButton, bool isBulkToSync)
        {
            // this is an array of all the objects that we have to create and sync
            this.ParentCompanyID = parentCompanyID;
            // Assigned only once the module list below is final, so GetObjectsToSyncUp runs after
            // every per-client module key has been appended.
            List<SyncObject> syncObjects;
            // These six tables are the only ones checked against tablesThatFailedToBeSent at the
            // end. A failed send of any of them makes the method throw; failures of other tables
            // are not checked there. The Add calls run on every invocation against the same field.
            this.tablesThatWeCareAbout.Add("GO_EmployeesToSync");
            this.tablesThatWeCareAbout.Add("GO_PayRecordsView");
            this.tablesThatWeCareAbout.Add("GO_DeductionDetail");
            this.tablesThatWeCareAbout.Add("GO_BenefitDetail");
            this.tablesThatWeCareAbout.Add("GO_TaxDetail");
            this.tablesThatWeCareAbout.Add("GO_EarningsDetail");
            // modulesToSync is a shared field that the SQL steps below read directly. It is
            // replaced here and again after the per-client additions. failSync is reset so a flag
            // left over from an earlier run cannot abort this one before it starts.
            modulesToSync = modsToSync;
            failSync = false;
            MultiLogger.WriteToLog("ABRIDGED_LOG", " Mod count: " + modulesToSync.Length.ToString());
            // A List copy is needed because the array cannot grow. Each matching parent company ID
            // below appends one module key, and the result is written back into modulesToSync. The
            // pcidsToGetCLMTimeOffExtras test can match alongside a fixed-ID test, so one run may
            // add two keys.
            var list = modulesToSync.ToList();
            // Of the keys appended in this chain, only emp-QUAVAVEX, emp-covenant, emp-VALBEVO and
            // emp-Brarovan are tested again in this method, where each runs its own script. The
            // other keys only join the module list that is passed on to later steps.
            if (ParentCompanyID == 4288)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Garvetix. Adding Settlements tables.");
                list.Add("emp-QUAVAVEX");
            }
            if (ParentCompanyID == 17288)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Brightpath. Adding Settlements tables.");
                list.Add("emp-covenant");
            }
            if (ParentCompanyID == 14752)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Harbor Nursing Group. Adding Settlements tables.");
                list.Add("emp-VALBEVO");
            }
            if (ParentCompanyID == 15920)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Maple Style Studio GO_CustomBrarovanSalonDetail Table.");
                list.Add("emp-Brarovan");
            }
            if (ParentCompanyID == 17374)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Bayline Port Group ContractYTDhours Table.");
                list.Add("emp-NORSABEX");
            }
            if (ParentCompanyID == 21715)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Evvotia Groups custom Check View.");
                list.Add("emp-evvotia");
            }
            if (ParentCompanyID == 9473)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Belvoviks custom leave balance table.");
                list.Add("emp-belvovik");
            }
            // Unlike the single-ID tests around it, this is a set membership check, so any number
            // of parent companies can receive the extra time off module without another if block.
            if (pcidsToGetCLMTimeOffExtras.Contains(ParentCompanyID))
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is a client wanting CLM Extra leave balances. Adding module to grab the table.");
                list.Add("emp-clm-timeeoff-extras");
            }
            if (ParentCompanyID == 36311)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Welsatec Industries custom lunch punch table.");
                list.Add("emp-welsatec");
            }
            if (ParentCompanyID == 17595)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Lorvolio custom Settlements view.");
                list.Add("emp-lorvolio");
            }
            if (ParentCompanyID == 17208)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is LORLATIX Custom Paystub Leave view.");
                list.Add("emp-lorlatix");
            }
            if (ParentCompanyID == 27621)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Summit Fitness, adding Leave Code Based on View");
                list.Add("emp-midtown");
            }
            if (ParentCompanyID == 36843)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Crescent Staffing Custom Paystub view.");
                list.Add("emp-talent");
            }
            if (ParentCompanyID == 37565)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Ridgeway Freight, adding the emp-cti module");
                list.Add("emp-cti");
            }
            if (ParentCompanyID == 43301)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Weltara Custom Compensation views.");
                list.Add("emp-weltara");
            }
            if (ParentCompanyID == 15823)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Oakdale School District Custom Pay Statement views.");
                list.Add("emp-westfargo");
            }
            if (ParentCompanyID == 635)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Ixdano, adding the GO_EmployeeSutaInfos override");
                list.Add("emp-ixdano");
            }
            // Written back so every later Contains test sees the extended list. For example, a run
            // given five modules whose parent ID matches one block logs a new count of six.
            modulesToSync = list.ToArray();
            MultiLogger.WriteToLog("ABRIDGED_LOG", "New Mod Count: " + modulesToSync.Length.ToString());
            int loadTotal = Environment.TickCount;
            // The log line lists each object's Origin. Later the staging table for each object is
            // read as Origin followed by TABLE.
            syncObjects = GetObjectsToSyncUp();
            MultiLogger.WriteToLog("ABRIDGED_LOG", $"GP Sync Objects: {string.Join(", ", syncObjects.Select(i => i.Origin))}");


            // A null list is created first so that Clear cannot throw. Each run then starts with
            // an empty list.
            if (settings.TablesToNotRefreshChecksums == null)
            {
                settings.TablesToNotRefreshChecksums = new List<string>();
            }
            settings.TablesToNotRefreshChecksums.Clear();


            MultiLogger.WriteToLog("ABRIDGED_LOG", "Clearing the tables that failed");
            // Reset here and cleared again before the bulk objects are built. The final failure
            // check reads whatever the worker threads leave in it.
            tablesThatFailedToBeSent = new List<string>();
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Number of objects to sync: " + syncObjects.Count.ToString());

            // A null progress bar or label is replaced with a detached control. Every later
            // Minimum, Maximum, Value and Text update then works even when the caller passes no
            // UI.
            prog = prog ?? new ProgressBar();
            individualProgress = individualProgress ?? new Label();

            // After this reset and the four increments, Maximum is 4 when the script phase begins.
            // That phase adds 33, giving 37. Later phases reset the bar to their own ranges, 5 for
            // filtering and 10 for time off.
            prog.Minimum = 0;
            prog.Maximum = 0;
            prog.Value = 0;
            // we are going to do 4 big things. create all of the tables.
            // create all of the information. and sending all of the information.
            prog.Maximum++;
            prog.Maximum++;
            prog.Maximum++;
            prog.Maximum++;
            // because thats just how it is. 
            string database = GetDatabase(companyToSync);
            try
            {
                // mainCon stays open for the whole setup phase. RunSqlFile is handed the database
                // name rather than this connection, while comm is reused for the ad hoc queries
                // below.
                using (SqlConnection mainCon = new SqlConnection(settings.CompanyConnectionString(database)))
                {
                    mainCon.Open();
                    using (SqlCommand comm = new SqlCommand("", mainCon))
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Running SQL Files");
                        individualProgress.Text = "Running SQL Files...";
                        prog.Minimum = 0;
                        prog.Maximum += 33; // the 33 is 33 is the amount of optional file to run
                        prog.Value = 0;
                        Application.DoEvents();
                        RemoveSqlReplication(database);

                        // RunSqlFile returns null on success and error text otherwise. Every
                        // script in this phase is best-effort: a failure is logged and the next
                        // script still runs. A missing object therefore only shows up later, when
                        // a sync object that depends on it is read.
                        string results = RunSqlFile(prog, Resources.GO_SyncUtils, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_SyncUtils. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_TORVORIOInstall, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_TORVORIOInstall. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DirectDeposit, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DirectDeposit. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_Employees, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_Employees. Logging and moving on.\r\nInfo: " + results);
                        }
                        // Module keys are matched with exact, case-sensitive string equality,
                        // because Contains on a string array uses the default comparer. A key
                        // written as "Emp-Paystub" would skip this script.
                        if (modulesToSync.Contains("emp-paystub"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering Paystub objects");
                            results = RunSqlFile(prog, Resources.GO_PRH_Paystub, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_PRH_Paystub. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        // The payrecords SQL is generated at run time with the help of comm
                        // instead of coming from a resource. It runs before the three detail
                        // scripts built by GetDetailSql, each of which is also generated per
                        // DetailType rather than embedded.
                        string queryToRun = GetPayrecordsSql(comm);
                        results = RunSqlFile(prog, queryToRun, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running the PRH_Payrecords File. Logging and moving on.\r\nInfo: " + results);
                        }

                        string detailSql;

                        detailSql = GetDetailSql(DetailType.Earnings);
                        results = RunSqlFile(prog, detailSql, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running the GO_EarningsDetail File. Logging and moving on.\r\nInfo: " + results);
                        }

                        detailSql = GetDetailSql(DetailType.Benefits);
                        results = RunSqlFile(prog, detailSql, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running the GO_BenefitsDetail File. Logging and moving on.\r\nInfo: " + results);
                        }

                        detailSql = GetDetailSql(DetailType.Deductions);
                        results = RunSqlFile(prog, detailSql, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running the GO_DeductionsDetail File. Logging and moving on.\r\nInfo: " + results);
                        }

                        results = RunSqlFile(prog, Resources.GO_TaxCodes, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_TaxCodes. Logging and moving on.\r\nInfo: " + results);
                        }
                        // COUNT(*) returns an int, so the cast holds. A count above zero means
                        // UPR30100 has the EFICAMWPR column, and the EFICA variant of the tax
                        // detail script is used; otherwise the plain variant runs. Both results go
                        // through the same error check.
                        comm.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'UPR30100' AND COLUMN_NAME = 'EFICAMWPR'";
                        if (((int)comm.ExecuteScalar()) > 0)
                        {
                            results = RunSqlFile(prog, Resources.GO_TaxDetail_EFICA, database);
                        }
                        else
                        {
                            results = RunSqlFile(prog, Resources.GO_TaxDetail, database);
                        }
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running the GO_TaxDetail File. Logging and moving on.\r\nInfo: " + results);
                        }

                        results = RunSqlFile(prog, Resources.GO_CompanyStateW2Info, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_CompanyStateW2Info. Logging and moving on.\r\nInfo: " + results);
                        }
                        // Five spellings are listed because the match is exact. A module given as
                        // "Efp" or "emp-EFP" would not trigger the state and federal tax script.
                        if (this.modulesToSync.Contains("efp") || this.modulesToSync.Contains("EFP") || this.modulesToSync.Contains("emp-efp") || this.modulesToSync.Contains("tfc") || this.modulesToSync.Contains("TFC"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering EFP objects");
                            results = RunSqlFile(prog, Resources.GO_StateAndFederalTaxes, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_StateAndFederalTaxes. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        // Each optional block runs its script only when its module key is present,
                        // and it logs a failure without stopping the run.
                        if (modulesToSync.Contains("emp-profile"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering Profile objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeContactsAndDependents, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeContactsAndDependents. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-bft"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering BFT objects");
                            results = RunSqlFile(prog, Resources.GO_Benefits, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_Benefits. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-ate"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering ATE objects");
                            results = RunSqlFile(prog, Resources.GO_ATE_PAM, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_ATE_PAM. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-evl"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering EVL objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeEvaluation, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeEvaluations. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-timeoff"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering TimeOff objects");
                            results = RunSqlFile(prog, Resources.GO_TOH_TimeOffValues, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_TOH_TimeOffValues. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-w4"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering W4 objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeW4, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeW4. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-w11"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering W11 objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeW11, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeW11. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-i9"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering I9 objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeI9, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeI9. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-dda"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering DDA objects");
                            results = RunSqlFile(prog, Resources.GO_EmployeeDDA, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_EmployeeDDA. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        // These four keys come from the per-client additions at the top of the
                        // method, so these scripts run only for the matching parent company IDs.
                        if (modulesToSync.Contains("emp-Brarovan"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering Brarovan objects");
                            results = RunSqlFile(prog, Resources.GO_BrarovanSalon, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_BrarovanSalon. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-covenant"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering Brightpath objects");
                            results = RunSqlFile(prog, Resources.GO_Covenant, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_Covenant. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-QUAVAVEX"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering QUAVAVEX objects");
                            results = RunSqlFile(prog, Resources.GO_QUAVAVEX, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_QUAVAVEX. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        if (modulesToSync.Contains("emp-VALBEVO"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering VALBEVO objects");
                            results = RunSqlFile(prog, Resources.GO_VALBEVO, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_VALBEVO. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        // The download scripts from here on run for every company, whatever
                        // modules were selected, apart from the benefits block that follows them.
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployees, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployees. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadDirectDeposit, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadDirectDeposit. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployeeW4, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployeeW4. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployeeW11, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployeeW11. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployeeI9, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployeeI9. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployeeLocalTaxCodes, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployeeLocalTaxCodes. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadLocalTaxes, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadLocalTaxes. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadCompanyStateW2Infos, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadCompanyStateW2Infos. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadCompanySutaInfos, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadCompanySutaInfos. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadCompanyHeadQuarters, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadCompanyHeadQuarters. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadExpenseReports, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadExpenseReports. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_PAM, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_PAM. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadTimeSheets, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadTimeSheets. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmployeePaycodes, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmployeePaycodes. Logging and moving on.\r\nInfo: " + results);
                        }
                        results = RunSqlFile(prog, Resources.GO_DownloadEmpoyeeStateTaxes, database);
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadEmpoyeeStateTaxes. Logging and moving on.\r\nInfo: " + results);
                        }

                        // The benefits tables script result is checked on its own. Then exactly
                        // one procedure variant runs: the HRPR dates fix wins when both flags are
                        // enabled, then the review center variant, and otherwise the old one.
                        if (modulesToSync.Contains("emp-bft"))
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Running Benefits sql");
                            results = RunSqlFile(prog, Resources.GO_DownloadBenefitsTables, database);
                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadBenefitsTables. Logging and moving on.\r\nInfo: " + results);
                            }

                            // One error check after the if/else chain covers whichever procedure
                            // variant ran.
                            if (IsBenefitsHRPRConnectorDatesFixEnabled(companyToSync))
                            {
                                results = RunSqlFile(prog, Resources.GO_DownloadBenefitsProcedures_UpdateHRPRDates, database);
                            }
                            else if (IsBenefitsReviewCenterEnabled(companyToSync))
                            {
                                results = RunSqlFile(prog, Resources.GO_DownloadBenefitsProcedures_UpdateBRC, database);
                            }
                            else
                            {
                                results = RunSqlFile(prog, Resources.GO_DownloadBenefitsProcedures_old, database);
                            }


                            if (results != null) // didnt work
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error Running GO_DownloadBenefitsProcedures. Logging and moving on.\r\nInfo: " + results);
                            }
                        }
                        // results is reset before each client-specific block so the check after it
                        // reports only that block's script. Without the reset, leftover error text
                        // from the benefits procedures would be logged again under each client's
                        // message, even though that client's script never ran.
                        results = null;
                        if (parentCompanyID == 15792)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Tristar Leasing. Need to recreate their settlements view");
                            results = RunSqlFile(prog, Resources.GO_LessorsSettlements, database);
                        }
                        if (results != null) // didnt work
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Tristar Leasing settlements update.. " + results);
                        }
                        results = null;
                        if (parentCompanyID == 17631)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Delta Holdings.  Need to recreate their settlements view new");
                            results = RunSqlFile(prog, Resources.GO_PnSInvestments, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Delta Holdings settlements update.. " + results);
                        }
                        results = null;
                        if (parentCompanyID == 18578)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Evermore Health. Need to recreate their expense proc");
                            results = RunSqlFile(prog, Resources.GO_CareCycleExpenses, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Evermore Health proc update.. " + results);
                        }
                        results = null;
                        if (parentCompanyID == 17838)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Braralix. Need to recreate their time sheets downsync proc");
                            results = RunSqlFile(prog, Resources.GO_Braralix_DownloadTimeSheets, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Braralix proc update.. " + results);
                        }
                        results = null;
                        // Two parent company IDs share this employees download script, and the
                        // block after this one serves three IDs. The reset-then-check pattern is
                        // the same.
                        if (parentCompanyID == 18521 || parentCompanyID == 45834)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Pinnacle. Need to recreate their employees downsync proc");
                            results = RunSqlFile(prog, Resources.GO_Paramount_DownloadEmployees, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Pinnacle proc update.. " + results);
                        }                        
                        results = null;
                        if (parentCompanyID == 30443 || parentCompanyID == 30293 || parentCompanyID == 28372)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Keystone Distribution. This contains a fix for percent of deduction downsync for 401K and 403B retirement benefits.");
                            results = RunSqlFile(prog, Resources.GO_WBSupply_RetirementDownsync, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Keystone Distribution proc update.. " + results);
                        }
                        results = null;
                        if (parentCompanyID == 43883)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Jalnonix Pizza. This contains a fix for percent of deduction downsync for 401K retirement benefits.");
                            results = RunSqlFile(prog, Resources.GO_JalnonixPizza_RetirementDownsync, database);
                        }
                        if (results != null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running Jalnonix Pizza proc update.. " + results);
                        }

                        // The bar is forced to full because it is not known here that RunSqlFile
                        // advanced it once per script. The skipped optional scripts would
                        // otherwise leave it short.
                        prog.Value = prog.Maximum;
                        Application.DoEvents();

                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating year to grab to: " + yearIfW2Selected.ToString());
                        // UpdatePayCheckYearToGrab stores the W-2 year on the open main
                        // connection, before the employee filter and 941 work use that connection.
                        UpdatePayCheckYearToGrab(yearIfW2Selected, mainCon);
                        // Benefit active statuses are refreshed only when the benefits review
                        // center is off and emp-bft is selected. The separate try means a failure
                        // here is logged and the rest of the sync carries on.
                        if (!IsBenefitsReviewCenterEnabled(companyToSync))
                        {
                            try
                            {
                                if (this.modulesToSync.Contains("emp-bft"))
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating benefit active statuses");
                                    UpdateBenefitActiveStatuses(database);
                                }
                            }
                            catch (Exception e)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", e, "Updating benefit active status failed");
                            }
                        }


                        // The database and alternate company ID passed to
                        // UpdateExtrasWithCompanyID depend on the runtime company type. By default
                        // it is TheirCompanyID with no alternate. A combined company uses its
                        // Database and first gets a combined SUTA view. An inner company uses its
                        // Database with TheirCompanyID as the alternate. A multi company uses
                        // GetDatabase. The types are tested in this order, so the first match
                        // wins.
                        var theDatabaseToUse = companyToSync.TheirCompanyID;
                        var theAltCompanyIdToUse = "";
                        if (companyToSync is GPCombinedCompany)
                        {
                            CreateCompanySutaInfosViewForCombinedCompanies(mainCon);
                            theDatabaseToUse = (companyToSync as GPCombinedCompany).Database;
                        }
                        else if (companyToSync is GPInnerCompany)
                        {
                            theDatabaseToUse = (companyToSync as GPInnerCompany).Database;
                            theAltCompanyIdToUse = (companyToSync as GPInnerCompany).TheirCompanyID;
                        }
                        else if (companyToSync is GPMultiCompany)
                        {
                            theDatabaseToUse = GetDatabase(companyToSync);
                        }
                        // theDatabaseToUse is also the key for the LimitingFactors2 lookup below,
                        // so the company type decides which saved employee filters apply.
                        UpdateExtrasWithCompanyID(mainCon, theDatabaseToUse, theAltCompanyIdToUse);
                        // The filtering phase uses a five-step bar that advances as the filter is
                        // built.
                        individualProgress.Text = "Filtering Employees...";
                        prog.Minimum = 0;
                        prog.Maximum = 5;
                        prog.Value = 0;
                        Application.DoEvents();
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Employee Filter");
                        // now we need to create the employee view
                        string supplementalInfo = "";
                        // Any exception escaping this block is logged with its full text and
                        // rethrown, which ends the method through the outer catch. The 941 and
                        // BinaryStream steps inside it have their own catches, so they can fail
                        // without stopping the sync.
                        try
                        {
                            // this is the where clause for the option view where the employees get filtered
                            string whereClauseForEmployees = "WHERE ";
                            // this is the where clause for the view that reads the gp_employees table to do the filtering
                            // its essentially the same condition, but in a different format
                            string whereClauseForFilterView = "WHERE ";
                            // creating an index so I can see if this is the first condition we are adding
                            int index = 0;
                            prog.Value++;
                            Application.DoEvents();

                            prog.Value++;
                            Application.DoEvents();

                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Factors # " + settings.LimitingFactors2.Count.ToString());
                            // this is for the new one that we want to enter. this will let them filter the employees by state and location
                            if (settings.AdvancedSettings && settings.LimitingFactors2.Count > 0 && settings.LimitingFactors2.ContainsKey(theDatabaseToUse))
                            {
                                // The ContainsKey test is what protects the dictionary indexer.
                                // The factors come from AdvancedSettings only, and only those
                                // stored under this run's database key are considered.
                                foreach (LimitingFactor2 lf in settings.LimitingFactors2[theDatabaseToUse])
                                {
                                    // A null factor ends the loop rather than skipping that
                                    // factor, so any factors listed after it add no condition.
                                    if (lf == null)
                                    {
                                        break;
                                    }
                                    // A factor holds value lists per database. Only a factor with
                                    // at least one value for this database adds a condition, so an
                                    // empty list cannot produce an empty "not in ()".
                                    if (lf.DBNameAndLimitingValues.ContainsKey(theDatabaseToUse))
                                    {
                                        if (lf.DBNameAndLimitingValues[theDatabaseToUse].Count > 0)
                                        {
                                            // index counts the conditions added so far. "and " is
                                            // placed between conditions but never before the first
                                            // one.
                                            if (index > 0)
                                            {
                                                whereClauseForEmployees += "and ";
                                                whereClauseForFilterView += "and ";
                                            }
                                            // Column names saved in settings are mapped to the
                                            // view's column names here: EmployeeClass becomes
                                            // Class and LocationId becomes Location. The mapping
                                            // is written back onto the factor object held in
                                            // settings, so that object keeps the mapped name
                                            // afterwards.
                                            if (lf.ColumnName == "EmployeeClass")
                                            {
                                                lf.ColumnName = "Class";
                                            }
                                            if (lf.ColumnName == "LocationId")
                                            {
                                                lf.ColumnName = "Location";
                                            }
                                            // Worked example: a Class factor with values A and
                                            // [Blank] yields "WHERE [Class] not in ('A', '') ". A
                                            // second Location factor with value NY then appends
                                            // "and [Location] not in ('NY') ".
                                            whereClauseForEmployees += string.Format("[{0}] not in (", lf.ColumnName);
                                            whereClauseForFilterView += string.Format("[{0}] not in (", lf.ColumnName);

                                            index++;
                                            supplementalInfo += "Filtering " + lf.ColumnName + " -- values: ";
                                            for (int i = 0; i < lf.DBNameAndLimitingValues[theDatabaseToUse].Count; i++)
                                            {
                                                supplementalInfo += lf.DBNameAndLimitingValues[theDatabaseToUse][i] + ", ";
                                                // The [Blank] placeholder becomes an empty string,
                                                // which lets employees with a blank column value be
                                                // excluded. The filter-view version also doubles
                                                // single quotes, so a value A'B is written as 'A''B'
                                                // inside the SQL literal.
                                                whereClauseForEmployees += string.Format("'{0}'", lf.DBNameAndLimitingValues[theDatabaseToUse][i].Replace("[Blank]", ""));
                                                whereClauseForFilterView += string.Format("'{0}'", lf.DBNameAndLimitingValues[theDatabaseToUse][i].Replace("[Blank]", "").Replace("'", "''"));

                                                // The last value closes the parenthesis and every
                                                // earlier value gets a comma separator. This keeps
                                                // the list well formed for any count of one or more
                                                // values.
                                                if (i == lf.DBNameAndLimitingValues[theDatabaseToUse].Count - 1)
                                                {
                                                    whereClauseForEmployees += ") ";
                                                    whereClauseForFilterView += ") ";
                                                    break;
                                                }
                                                else
                                                {
                                                    whereClauseForEmployees += ", ";
                                                    whereClauseForFilterView += ", ";
                                                }
                                            }
                                            // This trims only the trailing space of the last ", ",
                                            // so the logged line ends with a comma. For example,
                                            // "Filtering Class -- values: A, [Blank], " becomes
                                            // "Filtering Class -- values: A, [Blank],". The raw
                                            // values, including [Blank], are what get logged.
                                            supplementalInfo = supplementalInfo.Substring(0, supplementalInfo.Length - 1);
                                            supplementalInfo += Environment.NewLine;
                                        }
                                    }

                                }
                            }
                            // The log gets an entry only when at least one factor contributed a
                            // condition.
                            if (supplementalInfo.Length > 0)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", supplementalInfo);
                            }
                            prog.Value++;
                            Application.DoEvents();
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Employee View");
                            prog.Value++;
                            Application.DoEvents();
                            // "WHERE " is exactly six characters, so a length of 6 means no factor
                            // added a condition. The clause is emptied so the view is not built
                            // with a bare WHERE.
                            if (whereClauseForEmployees.Length == 6) whereClauseForEmployees = "";
                            if (whereClauseForFilterView.Length == 6) whereClauseForFilterView = "";

                            // For an inner company or a BinaryStream facility, the filter-view
                            // clause is replaced outright, which discards any limiting factor
                            // conditions built above. If a company matched both types, the
                            // facility clause would win because it is assigned last.
                            if (companyToSync is GPInnerCompany)
                            {
                                var innerCo = companyToSync as GPInnerCompany; //I know that this probably doesn't need any casting, but we need one for the interface and one for the object
                                whereClauseForFilterView = innerCo.WhereClauseForInnerCompanyEmployees();
                            }

                            if (companyToSync is GPBinaryStreamFacility)
                            {
                                var bsFacility = companyToSync as GPBinaryStreamFacility;
                                whereClauseForFilterView = bsFacility.WhereClauseForBinaryStreamFacilityEmployees();
                            }
                            // The direct deposit mode passed on is 0 when IncludeDirectDepositOnly
                            // is set, 1 when only IncludePaystubsOnly is set, and 2 otherwise.
                            // Direct-deposit-only takes precedence when both flags are set.
                            int selectedShowDD = 2;
                            if (settings.IncludeDirectDepositOnly) { selectedShowDD = 0; } else if (settings.IncludePaystubsOnly) { selectedShowDD = 1; }
                            // GO_EmployeesToSync is built here from the filter-view clause. Later
                            // objects such as GO_CompanyLocations join to it, so this must run
                            // before them.
                            CreateGOEmployeesToSync(mainCon, whereClauseForFilterView, selectedShowDD);


                            // The 941 recalculation for an inner company happens only when an EFP
                            // or TFC module is selected. Any exception is logged in the catch
                            // below and the sync continues without new 941 rows.
                            if (companyToSync is GPInnerCompany)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "We have an inner company and need to re-evaluate the 941 calc.");
                                try
                                {
                                    var innerCo = companyToSync as GPInnerCompany; //I know that this probably doesn't need any casting, but we need one for the interface and one for the object
                                    if (this.modulesToSync.Contains("efp") || this.modulesToSync.Contains("EFP") || this.modulesToSync.Contains("emp-efp") || this.modulesToSync.Contains("tfc") || this.modulesToSync.Contains("TFC")) // if they are a shell, do the 941 magic for everything.
                                    {
                                        List<Nine41QtrYear> qtryears = new List<Nine41QtrYear>();

                                        // Because the query returns only these two names, any row
                                        // that is not Calc941Year is treated as the quarter. A
                                        // value that fails int.TryParse leaves its variable at 0.
                                        comm.CommandText = "SELECT [Name], [Value] from GO_Extras where [Name] in ('Calc941Year', 'Calc941Quarter')";
                                        int calc941to = 0;
                                        int calc941toYear = 0;
                                        using (GSSqlDataReader dr = (GSSqlDataReader)comm.ExecuteReader())
                                        {
                                            while (dr.Read())
                                            {
                                                string name = dr.GetString("Name");
                                                string value = dr.GetString("Value");
                                                if (name == "Calc941Year")
                                                {
                                                    int.TryParse(value, out calc941toYear);
                                                }
                                                else
                                                {
                                                    int.TryParse(value, out calc941to);
                                                }
                                            }
                                        }

                                        // The GO_Extras override is used only when both values are
                                        // positive. For example, a Calc941Quarter of 3 with no
                                        // Calc941Year leaves the list empty, and the automatic
                                        // choice below is used instead.
                                        if (calc941to > 0 && calc941toYear > 0)
                                        {
                                            qtryears.Add(new Nine41QtrYear()
                                            {
                                                Quarter = calc941to,
                                                Year = calc941toYear
                                            });
                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Custom quarter/year calculations for 941 multicompany.");
                                        }
                                        // The automatic choice adds exactly one entry, the latest
                                        // completed quarter by current month. January to March
                                        // gives quarter 4 of the previous year. April to June
                                        // gives quarter 1, July to September gives quarter 2, and
                                        // October to December gives quarter 3 of the current year.
                                        // A run in August, for instance, calculates quarter 2.
                                        if (qtryears.Count == 0)
                                        {
                                            if (DateTime.Now.Month < 4)
                                            {
                                                qtryears.Add(new Nine41QtrYear()
                                                {
                                                    Quarter = 4,
                                                    Year = DateTime.Now.Year - 1
                                                });
                                            }
                                            else if (DateTime.Now.Month < 7)
                                            {
                                                qtryears.Add(new Nine41QtrYear()
                                                {
                                                    Quarter = 1,
                                                    Year = DateTime.Now.Year
                                                });
                                            }
                                            else if (DateTime.Now.Month < 10)
                                            {
                                                qtryears.Add(new Nine41QtrYear()
                                                {
                                                    Quarter = 2,
                                                    Year = DateTime.Now.Year
                                                });
                                            }
                                            else
                                            {
                                                qtryears.Add(new Nine41QtrYear()
                                                {
                                                    Quarter = 3,
                                                    Year = DateTime.Now.Year
                                                });
                                            }

                                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Automatically assigned previous 2 quarters to calculate.");
                                        }


                                        // The split defaults to Department. Seperater values
                                        // Division, Department, Location and Class map to their
                                        // enum members. Any other string, including null, matches
                                        // no case and keeps Department.
                                        Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn splitOn = Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn.Department;
                                        switch (innerCo.Seperater)
                                        {
                                            case "Division":
                                                splitOn = Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn.Division;
                                                break;
                                            case "Department":
                                                splitOn = Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn.Department;
                                                break;
                                            case "Location":
                                                splitOn = Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn.Location;
                                                break;
                                            case "Class":
                                                splitOn = Syvetix.GSUtils.GreatPlains.Calculate941.Split941InfoOn.EmployeeClass;
                                                break;
                                        }

                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "splitOn information: " + splitOn.ToString());

                                        foreach (Nine41QtrYear q in qtryears)
                                        {
                                            // One Calculate941 is built per quarter on the main
                                            // connection. It is restricted to the inner company's
                                            // grouping values and split, and its results supply
                                            // the parameter values for the insert below.
                                            Calculate941 f94 = new Calculate941(mainCon, q.Quarter, q.Year, true, prog, true, "", innerCo.GroupingValues.ToArray(), splitOn);

                                            // remove all record of this quarter
                                            string deleteQuarterRowsSql = @"DELETE mc FROM GS941MULTI mc 
															LEFT JOIN GO_Extras ex on ex.Name = 'CompanyID'
															LEFT JOIN GO_Extras aex on aex.Name = 'altCompanyID'
															WHERE (ISNULL(aex.[Value], ISNULL(ex.[Value], DB_NAME())) = mc.[CompanyID] 
																	OR ISNULL(ex.[Value], ISNULL(aex.[Value], DB_NAME())) = mc.[CompanyID])
															 AND mc.[QuarterEnd] = @QuarterEnd";
                                            // Rows for this quarter end are deleted before the
                                            // insert, so a rerun replaces the quarter instead of
                                            // duplicating it. The company is resolved both
                                            // altCompanyID-first and CompanyID-first, falling back
                                            // to the database name. With altCompanyID X and
                                            // CompanyID Y, rows for either X or Y at that quarter
                                            // end are removed.
                                            using (SqlCommand deleteCommand = new SqlCommand(deleteQuarterRowsSql, mainCon))
                                            {
                                                deleteCommand.Parameters.AddWithValue("@QuarterEnd", q.QuarterEndDate);
                                                deleteCommand.ExecuteNonQuery();
                                            }

                                            // now insert it. 
                                            var companyK = innerCo.TheirCompanyID;
                                            // Every inserted row is tagged with the inner
                                            // company's TheirCompanyID, held in companyK.
                                            var columnsToInsert = new List<string>();
                                            // All columns
                                            columnsToInsert = Get941MultiColumnsToInsert();


                                            // The statement is built from the column list. Columns
                                            // A and B give "INSERT INTO [dbo].[GS941MULTI] (A,B)
                                            // VALUES (@A,@B);". AddMultiInsertCommandParameters
                                            // receives the same column array, so the parameter
                                            // names line up with the placeholders.
                                            var insertSqlTemplate = "INSERT INTO [dbo].[GS941MULTI] ({0}) VALUES ({1});";
                                            var commaSeperatedInsertColumns = string.Join(",", columnsToInsert.ToArray());
                                            var commaSeperatedValueColumns = string.Join(",", columnsToInsert.Select(s => $"@{s}").ToArray());
                                            var insertSql = string.Format(insertSqlTemplate, commaSeperatedInsertColumns, commaSeperatedValueColumns);

                                            using (var cmd = new SqlCommand(insertSql, mainCon))
                                            {
                                                AddMultiInsertCommandParameters(cmd, f94, companyK, q.QuarterEndDate, columnsToInsert.ToArray());

                                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Inserting values to GS941Multi table. " + cmd.ToString());
                                                cmd.ExecuteNonQuery();
                                            }

                                            // We need to update the FICA rates here according to the quarter end.
                                            string updateSql = @"UPDATE gsm SET FICASSTAXRATE=torvorio.FICASSTAXRATE, FICAMEDICARETAXRATE=torvorio.FICAMEDICARETAXRATE
																FROM GS941Multi gsm
																JOIN GS941CAPTURE torvorio ON gsm.QUARTEREND =torvorio.QUARTEREND";
                                            // The rate update joins on quarter end only, with no
                                            // company or quarter filter. Each pass of the loop
                                            // therefore refreshes every GS941Multi row that has a
                                            // matching GS941CAPTURE quarter end.
                                            using (var cmd = new SqlCommand(updateSql, mainCon))
                                            {
                                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating tax rates for GS941Multi table. ");
                                                cmd.ExecuteNonQuery();
                                            }


                                        }

                                        // The view is dropped and recreated only after all
                                        // quarters are processed, and only on this inner-company
                                        // EFP/TFC path.
                                        var dropGCy = @"IF EXISTS(select * from sysobjects where name = 'GO_Company941') DROP VIEW GO_Company941;";
                                        // The view divides the stored rate columns by 1,000,000,
                                        // so a stored 62000 reads as 0.062. It exposes only rows
                                        // whose CompanyID equals the altCompanyID value in
                                        // GO_Extras, or an empty string when that row is absent.
                                        var createGCy = @"CREATE VIEW GO_Company941
										AS
										SELECT QUARTEREND as QuarterEnd, 
										EMPCOUNT as EmployeeCount, 
										WAGESTIPSOTHER as WagesTipsOther, 
										FEDTAXWH as FederalTaxWithheld, 
										FEDTAXADJ as FederalTaxAdjustment,
										SSWAGES as SocialSecurityWages, 
										CAST(FICASSTAXRATE as decimal(18,5))/1000000.0 as FicaSocialSecurityTaxRate,
										SSTAX as SocialSecurityTax, 
										TAXABLETIPS as TaxableTips, 
										TAXONTOPS as TaxOnTops,
										MEDICAREWAGESANDTIPS as MedicareWagesAndTips, 
										CAST(FICAMEDICARETAXRATE as decimal(18,5))/1000000.0 as FicaMedicareTaxRate, 
										MEDICARETAX as MedicareTax,
										FICATAXTOTAL as FicaTaxTotal, 
										FICATAXTOTALADJUSTMENT as FicaTaxTotalAdjustment, 
										FICATAXOTHERADJUSMENET as FicaTaxOtherAdjustment, 
										FICATAXFRACTIONERROR as FicaTaxFractionError, 
										FICATAXTOTALADJUSTED as FicaTaxTotalAdjusted,
										TAXTOTALS as TaxTotals, 
										EICPAYMENTSQTD as EICPaymentsQTD, 
										TAXNETQTD as TaxNetQTD,   
										TAXLIABILITYMONTH1 as TaxLiabilityMonth1, 
										TAXLIABILITYMONTH2 as TaxLiabilityMonth2, 
										TAXLIABILITYMONTH3 as TaxLiabilityMonth3, 
										TAXLIABILITYTOTAL as TaxLiabilityTotal,
										LIABILITYMONTH1_1 as LiabilityMonth1_1, 
										LIABILITYMONTH1_2 as LiabilityMonth1_2, 
										LIABILITYMONTH1_3 as LiabilityMonth1_3, 
										LIABILITYMONTH1_4 as LiabilityMonth1_4, 
										LIABILITYMONTH1_5 as LiabilityMonth1_5, 
										LIABILITYMONTH1_6 as LiabilityMonth1_6, 
										LIABILITYMONTH1_7 as LiabilityMonth1_7, 
										LIABILITYMONTH1_8 as LiabilityMonth1_8, 
										LIABILITYMONTH1_9 as LiabilityMonth1_9, 
										LIABILITYMONTH1_10 as LiabilityMonth1_10,
										LIABILITYMONTH1_11 as LiabilityMonth1_11, 
										LIABILITYMONTH1_12 as LiabilityMonth1_12, 
										LIABILITYMONTH1_13 as LiabilityMonth1_13, 
										LIABILITYMONTH1_14 as LiabilityMonth1_14, 
										LIABILITYMONTH1_15 as LiabilityMonth1_15, 
										LIABILITYMONTH1_16 as LiabilityMonth1_16, 
										LIABILITYMONTH1_17 as LiabilityMonth1_17, 
										LIABILITYMONTH1_18 as LiabilityMonth1_18, 
										LIABILITYMONTH1_19 as LiabilityMonth1_19, 
										LIABILITYMONTH1_20 as LiabilityMonth1_20,
										LIABILITYMONTH1_21 as LiabilityMonth1_21, 
										LIABILITYMONTH1_22 as LiabilityMonth1_22, 
										LIABILITYMONTH1_23 as LiabilityMonth1_23, 
										LIABILITYMONTH1_24 as LiabilityMonth1_24, 
										LIABILITYMONTH1_25 as LiabilityMonth1_25, 
										LIABILITYMONTH1_26 as LiabilityMonth1_26, 
										LIABILITYMONTH1_27 as LiabilityMonth1_27, 
										LIABILITYMONTH1_28 as LiabilityMonth1_28, 
										LIABILITYMONTH1_29 as LiabilityMonth1_29, 
										LIABILITYMONTH1_30 as LiabilityMonth1_30, 
										LIABILITYMONTH1_31 as LiabilityMonth1_31, 
										LIABILITYMONTH2_1 as LiabilityMonth2_1, 
										LIABILITYMONTH2_2 as LiabilityMonth2_2, 
										LIABILITYMONTH2_3 as LiabilityMonth2_3, 
										LIABILITYMONTH2_4 as LiabilityMonth2_4, 
										LIABILITYMONTH2_5 as LiabilityMonth2_5, 
										LIABILITYMONTH2_6 as LiabilityMonth2_6, 
										LIABILITYMONTH2_7 as LiabilityMonth2_7, 
										LIABILITYMONTH2_8 as LiabilityMonth2_8, 
										LIABILITYMONTH2_9 as LiabilityMonth2_9, 
										LIABILITYMONTH2_10 as LiabilityMonth2_10,
										LIABILITYMONTH2_11 as LiabilityMonth2_11, 
										LIABILITYMONTH2_12 as LiabilityMonth2_12, 
										LIABILITYMONTH2_13 as LiabilityMonth2_13, 
										LIABILITYMONTH2_14 as LiabilityMonth2_14, 
										LIABILITYMONTH2_15 as LiabilityMonth2_15, 
										LIABILITYMONTH2_16 as LiabilityMonth2_16, 
										LIABILITYMONTH2_17 as LiabilityMonth2_17, 
										LIABILITYMONTH2_18 as LiabilityMonth2_18, 
										LIABILITYMONTH2_19 as LiabilityMonth2_19, 
										LIABILITYMONTH2_20 as LiabilityMonth2_20,
										LIABILITYMONTH2_21 as LiabilityMonth2_21, 
										LIABILITYMONTH2_22 as LiabilityMonth2_22, 
										LIABILITYMONTH2_23 as LiabilityMonth2_23, 
										LIABILITYMONTH2_24 as LiabilityMonth2_24, 
										LIABILITYMONTH2_25 as LiabilityMonth2_25, 
										LIABILITYMONTH2_26 as LiabilityMonth2_26, 
										LIABILITYMONTH2_27 as LiabilityMonth2_27, 
										LIABILITYMONTH2_28 as LiabilityMonth2_28, 
										LIABILITYMONTH2_29 as LiabilityMonth2_29, 
										LIABILITYMONTH2_30 as LiabilityMonth2_30, 
										LIABILITYMONTH2_31 as LiabilityMonth2_31,
										LIABILITYMONTH3_1 as LiabilityMonth3_1, 
										LIABILITYMONTH3_2 as LiabilityMonth3_2, 
										LIABILITYMONTH3_3 as LiabilityMonth3_3, 
										LIABILITYMONTH3_4 as LiabilityMonth3_4, 
										LIABILITYMONTH3_5 as LiabilityMonth3_5, 
										LIABILITYMONTH3_6 as LiabilityMonth3_6, 
										LIABILITYMONTH3_7 as LiabilityMonth3_7, 
										LIABILITYMONTH3_8 as LiabilityMonth3_8, 
										LIABILITYMONTH3_9 as LiabilityMonth3_9, 
										LIABILITYMONTH3_10 as LiabilityMonth3_10,
										LIABILITYMONTH3_11 as LiabilityMonth3_11, 
										LIABILITYMONTH3_12 as LiabilityMonth3_12, 
										LIABILITYMONTH3_13 as LiabilityMonth3_13, 
										LIABILITYMONTH3_14 as LiabilityMonth3_14, 
										LIABILITYMONTH3_15 as LiabilityMonth3_15, 
										LIABILITYMONTH3_16 as LiabilityMonth3_16, 
										LIABILITYMONTH3_17 as LiabilityMonth3_17, 
										LIABILITYMONTH3_18 as LiabilityMonth3_18, 
										LIABILITYMONTH3_19 as LiabilityMonth3_19, 
										LIABILITYMONTH3_20 as LiabilityMonth3_20,
										LIABILITYMONTH3_21 as LiabilityMonth3_21, 
										LIABILITYMONTH3_22 as LiabilityMonth3_22, 
										LIABILITYMONTH3_23 as LiabilityMonth3_23, 
										LIABILITYMONTH3_24 as LiabilityMonth3_24, 
										LIABILITYMONTH3_25 as LiabilityMonth3_25, 
										LIABILITYMONTH3_26 as LiabilityMonth3_26, 
										LIABILITYMONTH3_27 as LiabilityMonth3_27, 
										LIABILITYMONTH3_28 as LiabilityMonth3_28, 
										LIABILITYMONTH3_29 as LiabilityMonth3_29, 
										LIABILITYMONTH3_30 as LiabilityMonth3_30, 
										LIABILITYMONTH3_31 as LiabilityMonth3_31,
										EmployeeCobra, 
										CobraPremiumTotal, 
										NumberQualifiedThisQuarter, 
										TotalQualifiedQuarter, 
										NumberExemptEmpMarch, 
										ExemptFicaWages, 
										ExemptFicaWagesMarch,
										FILINGSCHEDULEB as FilingScheduleB, 
										COMPANYNAME as CompanyName, 
										EINYEAREND as EINYearEnd, 
										RANDATE as ReportRanDate, 
										FRACTIONERROR as FractionError,
										COALESCE(aex.[Value], '') as CompanyID
										FROM [dbo].[GS941MULTI] mc (NOLOCK)
										LEFT JOIN GO_Extras aex (NOLOCK) on aex.Name = 'altCompanyID'
										WHERE ISNULL(aex.[Value],'') = mc.[CompanyID]";
                                        // The drop runs first because CREATE VIEW fails when the
                                        // view already exists.
                                        using (var cmd = new SqlCommand(dropGCy, mainCon))
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        using (var cmd = new SqlCommand(createGCy, mainCon))
                                        {
                                            cmd.ExecuteNonQuery();
                                        }

                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Recreated the GO_Company941 view.");

                                    }

                                }
                                catch (Exception e)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error trying to recalculate 941 info for multi-company", e);
                                }

                            }

                            // The BinaryStream objects are built in a fixed order inside one try.
                            // The first exception skips all remaining steps; it is logged and the
                            // sync continues with whatever was created.
                            if (settings.IsBinaryStream)
                            {
                                try
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream Employee Sutas");
                                    CreateBinaryStreamEmployeeSutaInfos(mainCon);
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream 941");
                                    CreateBinaryStream941Infos(mainCon, companyToSync.TheirCompanyID);
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream 940");
                                    CreateBinaryStream940Infos(mainCon);
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream StateW2");
                                    CreateBinaryStreamStateW2Infos(mainCon, companyToSync.TheirCompanyID);
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream Liabilities");
                                    CreateBinaryStreamLiabilities(mainCon);
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating BinaryStream CompanySuta");
                                    CreateBinaryStreamCompanySutaInfo(mainCon, companyToSync.TheirCompanyID);
                                }
                                catch (Exception e)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception getting binary stream data", e);
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            // Failures from the filter and view setup are logged with their full
                            // text and rethrown. The outer catch logs them again before the method
                            // exits.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error getting paycheck data\n" + e.ToString());
                            throw;
                        }
                        Application.DoEvents();
                        // The time off phase runs on a ten-step bar, and the bar is forced to full
                        // after the views are built.
                        individualProgress.Text = "Formatting Time Off Values...";
                        prog.Minimum = 0;
                        prog.Maximum = 10;
                        prog.Value = 0;
                        Application.DoEvents();

                        // Replication removal runs a second time, here with the name the open
                        // connection reports. It runs before the direct deposit filter and time
                        // off views are created.
                        RemoveSqlReplication(mainCon.Database);
                        CreateDirectDepositFilterView(prog, mainCon);

                        // The time off views receive both the parent company ID and the company's
                        // own ID, so per-client view variants can be chosen inside that call.
                        CreateTimeOffViews(mainCon, prog, parentCompanyID, companyToSync.TheirCompanyID);
                        prog.Value = prog.Maximum;
                        Application.DoEvents();
                    }
                }  // end connection scope
                // This runs after mainCon is disposed and still inside the setup try. Any setup
                // exception is logged and rethrown, so nothing is transmitted when setup fails.
                ConfigureAdditionalSyncInfo();
            }
            catch (Exception e)
            {
                // Rethrowing here ends the method before the transmission phase starts.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while setting up sql objects", e);
                throw;
            }


            // The transmission phase fills and counts the staging tables, splits them into
            // segments, and runs the worker threads. Any exception is logged by the last catch and
            // rethrown.
            try
            {
                // first clear out any path data
                SyncUtils.ClearTableDefinitions();

                // now create the tables that we want to create
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating tables to store the cool new stuff");
                // set up the dictionary we are going to use
                Dictionary<SyncObject, int> numberOfObjectsAndFiles = new Dictionary<SyncObject, int>();
                // now loop through all of the files applying the correct changes
                using (SqlConnection scon = new SqlConnection(settings.CompanyConnectionString(database)))
                {
                    // A newly constructed connection is closed, so this check always opens it.
                    if (scon.State != ConnectionState.Open)
                    {
                        scon.Open();
                    }
                    // Customizations are applied and table checksums cleared before the detail
                    // tables are filled and counted, so the counts reflect the data that is about
                    // to be sent.
                    ApplyCustomizations(companyToSync.TheirCompanyID, syncObjects, scon);
                    ClearTableChecksums(scon);
                    // For one-to-many multi companies and BinaryStream, the locations checksum
                    // table is emptied and the locations view rebuilt. The view depends on the
                    // employees view created during setup.
                    if (this.IsMultiCompanyOneToMany || this.IsBinaryStream)
                    {
                        using (var cmd = new SqlCommand())
                        {
                            cmd.Connection = scon;
                            // TRUNCATE is guarded by an existence check so the first run, before
                            // the checksum table exists, does not fail.
                            cmd.CommandText = "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_CompanyLocations_CheckSums') TRUNCATE TABLE [dbo].[GO_CompanyLocations_CheckSums];";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText =
                                @"IF EXISTS (SELECT name from sysobjects where name = 'GO_CompanyLocations')
								BEGIN
									DROP VIEW [dbo].[GO_CompanyLocations];
								END";
                            cmd.ExecuteNonQuery();

                            // Dynamic SQL is used because the system database name comes from
                            // GO_GetSystemDatabaseName at run time, and a view body cannot take a
                            // variable database name. Single quotes inside the N'...' literal are
                            // doubled for that reason. CompanyID falls back from the employee row
                            // to altCompanyID, then CompanyID, then the database name.
                            cmd.CommandText = @"
								DECLARE @SYSDBNAME VARCHAR(80)
								SET @SYSDBNAME = [dbo].[GO_GetSystemDatabaseName]();
								DECLARE @SQL NVARCHAR(MAX)
								SET @SQL = 
								  N'CREATE VIEW [dbo].[GO_CompanyLocations] AS
									SELECT DISTINCT
									cl.LOCATNID as LocationID, 
									cl.LOCATNNM as LocationName, 
									cl.ADRSCODE as AddressCode, 
									cl.ADRCNTCT as LocationContact, 
									cl.ADDRESS1 as AddressOne, 
									cl.ADDRESS2 as AddressTwo, 
									cl.ADDRESS3 as AddressThree, 
									cl.CITY as City, 
									cl.COUNTY as County, 
									cl.STATE as State, 
									cl.ZIPCODE as ZipCode, 
									cl.COUNTRY as Country, 
									cl.PHONE1 as Phone1,
									cl.PHONE2 as Phone2, 
									cl.PHONE3 as Phone3, 
									cl.FAXNUMBR as FaxNumber,
									COALESCE(ee.[CompanyID], ex2.Value, ex.Value, DB_NAME()) as CompanyID,
									cl.DEX_ROW_ID
									FROM SY00600 cl 
									JOIN ' + RTRIM(@SYSDBNAME) + '.[dbo].[SY01500] dl (NOLOCK) on cl.CMPANYID = dl.CMPANYID
									JOIN [dbo].[GO_EmployeesToSync] ee ON ee.[Location] = cl.[LOCATNID]
									LEFT JOIN GO_Extras ex on ex.Name = ''CompanyID''
									LEFT JOIN GO_Extras ex2 on ex2.Name = ''altCompanyID''
									WHERE dl.INTERID = DB_NAME()';

									EXEC sp_executesql @SQL;";
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // For this one parent company ID, extra checksums are truncated before the
                    // detail tables are filled.
                    if (parentCompanyID == 18696)
                    {
                        TruncateAllianceChecksums(scon);
                    }
                    // The detail tables are filled before the loop below counts rows, so the
                    // counts include the rows just loaded.
                    FillDetailTablesWithData(syncObjects, scon, companyToSync);
                    // Only sync objects whose storage exists are counted. Each is read as its
                    // Origin followed by TABLE, so Origin GO_Positions becomes GO_PositionsTABLE.
                    foreach (SyncObject so in syncObjects.Where(o => o.Exists(scon)))
                    {
                        SqlCommand comm = new SqlCommand();
                        comm.Connection = scon;
                        comm.CommandText = string.Format("SELECT COUNT(*) FROM {0}TABLE", so.Origin);
                        try
                        {
                            // we need to see how many times we have to call this file.  sigh sigh sigh
                            //              ( rows                  /   recordsperfile   )  + 1
                            int count = (int)comm.ExecuteScalar();


                            // Integer division gives the segment count. With 1000 records per
                            // file, 2500 rows give 3 segments and 0 rows give 1. An exact 2000
                            // rows also give 3, the last covering RowNum 2001 to 3000 and matching
                            // nothing.
                            numberOfObjectsAndFiles.Add(so, (count / RecordsPerBulkFile) + 1);
                        }
                        catch (Exception e)
                        {
                            // An object whose count fails is logged and left out of the
                            // dictionary, so it gets no segments at all.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception in the following SQL statement:", e);
                        }

                    }
                }

                // For this parent company ID, DP position rows are deleted after the counts were
                // taken. The segment counts therefore still include those rows.
                if (parentCompanyID == 14989)
                { // DP positions are removed from the data for this client.
                    using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(database)))
                    {
                        if (con.State != ConnectionState.Open)
                        {
                            con.Open();
                        }
                        SqlCommand comm = new SqlCommand("", con);
                        comm.CommandText = "DELETE FROM GO_PositionsTABLE where Position = 'DP'";
                        try
                        {
                            comm.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // A failed delete is only logged and the sync proceeds with the rows
                            // left in place.
                            MultiLogger.WriteToLog("ABRIDGED_LOG", e.Message);
                            // who cares.
                        }
                    }
                }

                // The per-run cleanup list and failed-table list are reset before any worker
                // starts, so entries from an earlier run cannot leak into this one.
                this.FilesToCleanUp = new List<string>();
                if (tablesThatFailedToBeSent != null) { tablesThatFailedToBeSent.Clear(); }
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating bulk objects");
                // Both queues are created fresh for each run. They are shared with the manager
                // thread and the worker threads through the fields.
                filesToBeCreated = new Queue<BulkToSyncObject>();
                filesToBeUploaded = new Queue<BulkToSyncObject>();
                // Each counted object enqueues one BulkToSyncObject per segment, so the creation
                // queue holds the sum of all segment counts.
                foreach (SyncObject key in numberOfObjectsAndFiles.Keys)
                {
                    for (int i = 0; i < numberOfObjectsAndFiles[key]; i++)
                    {
                        if (key == null)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Weird, came across a null syncobject. skipping it.");
                            continue;
                        }
                        // Segment i covers RowNum from RecordsPerBulkFile*i+1 to
                        // RecordsPerBulkFile*(i+1). With 1000 per file, segment 2 reads RowNum
                        // 2001 to 3000. This relies on each staging table numbering its RowNum
                        // from 1 without gaps.
                        string fillQuery = string.Format("SELECT * FROM {0}TABLE WHERE RowNum BETWEEN {1} and {2}", key.Origin, ((RecordsPerBulkFile * i) + 1), RecordsPerBulkFile * (i + 1));
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Creating a fill bulk object with the following parameters: {0};", fillQuery));
                        // Each segment carries its own connection string, sync ID, parent and
                        // company IDs, segment index and query. Any worker can then handle it
                        // without reading this method's locals.
                        BulkToSyncObject currentFill = new BulkToSyncObject();
                        currentFill.ParentCompanyID = parentCompanyID;
                        currentFill.Connection = settings.CompanyConnectionString(database);
                        currentFill.Segment = i;
                        currentFill.SyncID = syncID;
                        currentFill.Transmitted = false;
                        currentFill.SyncObj = key;
                        currentFill.CompanyID = companyToSync.TheirCompanyID;
                        currentFill.Query = fillQuery;
                        MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Created a fill bulk object with the following parameters: {0}; Enqueuing it...", fillQuery));
                        filesToBeCreated.Enqueue(currentFill);
                    }
                }
                // An empty queue means no sync object existed or every count failed, so the method
                // stops here rather than reporting a sync with no data.
                if (filesToBeCreated.Count < 1)
                {
                    throw new PPSyncException("Error Creating Sync Data. Please Contact Support.", null, "High");
                }
                // Creation runs on five slots, or two for these two parent company IDs. Uploads
                // run on twenty. A slot is reused once its thread has finished.
                Thread[] creationThreads = new Thread[5];
                if (parentCompanyID == 20013 || parentCompanyID == 7552) { creationThreads = new Thread[2]; }
                Thread[] uploadThreads = new Thread[20];
                individualProgress.Text = "Uploading sync data...";


                // failSync is reset again immediately before the workers start, so only failures
                // raised during this threaded phase abort it.
                failSync = false;

                // The manager loops while anything is queued or any worker is still alive. An
                // empty queue therefore does not end the run while a segment is still being
                // created or uploaded.
                Thread managerThread = new Thread(() =>
                {
                    int filesToCreateCount = 0;
                    int filesToUploadCount = 0;

                    // Whenever both queues are locked together, filesToBeCreated is always taken
                    // first. Keep that order everywhere, or two threads holding one lock each can
                    // deadlock.
                    lock (filesToBeCreated)
                    {
                        lock (filesToBeUploaded)
                        {
                            filesToCreateCount = filesToBeCreated.Count;
                            filesToUploadCount = filesToBeUploaded.Count;
                        }
                    }

                    try
                    {
                        while ((filesToCreateCount > 0 || filesToUploadCount > 0) || creationThreads.Any(t => t != null && t.IsAlive) || uploadThreads.Any(t => t != null && t.IsAlive))
                        {
                            // Once failSync is set, every live worker and then the manager are
                            // aborted. Thread.Abort raises ThreadAbortException, which the catch
                            // below receives; it sets failSync again and logs.
                            if (failSync)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "failSync was TRUE. Aborting threads...");
                                for (int t = 0; t < creationThreads.Length; t++)
                                {
                                    if (creationThreads[t] != null && creationThreads[t].IsAlive)
                                    {
                                        try { creationThreads[t].Abort(); }
                                        catch { }
                                    }
                                }

                                for (int t = 0; t < uploadThreads.Length; t++)
                                {
                                    if (uploadThreads[t] != null && uploadThreads[t].IsAlive)
                                    {
                                        try { uploadThreads[t].Abort(); }
                                        catch { }
                                    }
                                }

                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Aborting the manager thread.");
                                Thread.CurrentThread.Abort();
                            }

                            // A slot is free when it was never used or its thread has finished.
                            // Each free slot takes one segment, dequeued under the lock so no
                            // other holder of the lock dequeues at the same time.
                            lock (filesToBeCreated)
                            {
                                for (int t = 0; t < creationThreads.Length; t++)
                                {
                                    if (filesToBeCreated.Count > 0 && (creationThreads[t] == null || !creationThreads[t].IsAlive))
                                    {
                                        BulkToSyncObject bo = filesToBeCreated.Dequeue();
                                        creationThreads[t] = new Thread(CreateBulkToSyncFile);
                                        creationThreads[t].Start(bo);
                                    }
                                }
                            }

                            // Upload slots follow the same rule. This queue starts empty here, so
                            // the manager only starts uploads for segments that have appeared in
                            // it.
                            lock (filesToBeUploaded)
                            {
                                for (int t = 0; t < uploadThreads.Length; t++)
                                {
                                    if (filesToBeUploaded.Count > 0 && (uploadThreads[t] == null || !uploadThreads[t].IsAlive))
                                    {
                                        BulkToSyncObject bo = filesToBeUploaded.Dequeue();
                                        uploadThreads[t] = new Thread(SendBulkToSyncFile);
                                        uploadThreads[t].Start(bo);
                                    }
                                }
                            }

                            // The counts are refreshed under both locks for the loop condition.
                            // The loop does not sleep between passes.
                            lock (filesToBeCreated)
                            {
                                lock (filesToBeUploaded)
                                {
                                    filesToCreateCount = filesToBeCreated.Count;
                                    filesToUploadCount = filesToBeUploaded.Count;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any unexpected exception in the manager marks the whole sync as failed,
                        // which the calling thread checks once the manager ends.
                        this.failSync = true;
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Ruh roh. something messed up in our thready place", e);
                    }
                });
                // The calling thread pumps UI messages until the manager ends. This keeps the form
                // responsive, and the method does not return until every worker has finished.
                managerThread.Start();
                while (managerThread.IsAlive)
                {
                    Application.DoEvents();
                }

                // The queues are released only after the manager, and with it every worker it
                // waited on, has ended.
                filesToBeCreated = null;
                filesToBeUploaded = null;

                // failSync set by the manager or the workers turns into one user-facing error
                // after the threads have stopped.
                if (failSync)
                {
                    throw new PPSyncException("An error has occured while gathering payroll data.  Please contact support for further assistance.", null, "High");
                }

                SyncUtils.ClearTableDefinitions();
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished creating and sending the files");
                string tablesThatFailed = "";
                bool failure = false;
                // Only the six tables registered at the top are compared. For example, a failed
                // GO_TaxDetail is listed in the log and makes the method throw.
                foreach (string s in tablesThatWeCareAbout)
                {
                    if (tablesThatFailedToBeSent.Contains(s))
                    {
                        tablesThatFailed += s + Environment.NewLine;
                        failure = true;
                    }
                }
                if (!string.IsNullOrEmpty(tablesThatFailed))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "The following tables failed to be transmitted: " + Environment.NewLine + tablesThatFailed);
                }
                // The message logged above names the failed tables. This exception only tells the
                // user to contact support.
                if (failure)
                {
                    throw new PPSyncException("An error has occurred while sending payroll data.  Please contact support for further assistance.", null, "High");
                }

            }
            catch (Exception e)
            {
                // Every exception from the transmission phase, including the PPSyncException
                // values thrown above, is logged here before it leaves the method.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Global Exception while transmitting payroll data: ", e);

                throw e;
            }
        }
    }
}
