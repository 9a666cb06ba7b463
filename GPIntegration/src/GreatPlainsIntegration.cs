/*
 * Pulls payroll and tax reporting data out of a Dynamics GP SQL Server database into a MagDataSet,
 * implementing IIntegration. The constructor only records the five expected arguments; Init must
 * run next to store the connection settings, resolve the system database, GP company id and
 * version, and probe for optional table sets. Extract then rebuilds MagData from scratch on each
 * call by running the fill steps in a fixed order. Most fields are lookup caches that the fill
 * steps share, so their contents depend on which steps have run during the current extract.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using Syvetix.GSUtils;
using QuaraNo.ZalsaNex;
using TORVORIO.Messaging.Objects;
using TORVORIO.Messenger.Manager;
using System.Collections.Generic;

namespace Syvetix
{
    /// <summary>
    /// IMAG Integration for Great Plains.
    /// </summary>
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        /// <summary>
        /// Timeout value kept for SQL commands; the number itself carries no unit in this code.
        /// </summary>
        int COMMANDTIMEOUT = 1000;

        //Dates that can be passed in to limit the amount of data.
        DateTime ReportingDate = DateTime.MaxValue;
        /// <summary>
        /// DateTime.MaxValue serves as the "not supplied" marker for these reporting window limits.
        /// </summary>
        DateTime ReportingPeriodBeginDate = DateTime.MaxValue;
        DateTime ReportingPeriodEndDate = DateTime.MaxValue;

        //List of arg descriptions, set during construction
        ArrayList arglist = null;

        //Array of args passed in, set during init
        string[] initargs = null;

        /// <summary>
        /// Set only when Init receives the edition "FAKE", which makes the company database double
        /// as the system database.
        /// </summary>
        bool fake = false;

        /// <summary>
        /// Set by Init when a TW80507 table exists; left false if detection throws.
        /// </summary>
        bool darwin; // flag indicating presence of the darwin fields in the tables.

        /// <summary>
        /// Only probed when darwin is true, so it stays false whenever the darwin tables are
        /// absent.
        /// </summary>
        bool has4thSpecialBox12Column; // flag indicating presence of the 4th Special Box 12 Column on the UR  

        /// <summary>
        /// True when a sysobjects entry named B3980108 exists; stays false if the probe fails.
        /// </summary>
        bool binaryStream; // flag indicating presence of the binary stream tables on the integration

        /// <summary>
        /// Facility codes gathered for the binary stream tables, filled outside Init.
        /// </summary>
        private List<string> binaryStreamFacilities = new List<string>();

        /// <summary>
        /// Output of the current extract; replaced with a new instance at the start of every
        /// Extract call.
        /// </summary>
        MagDataSet MagData = null;

        //Save all to reduce lookups
        Hashtable parmhash = new Hashtable();
        /// <summary>
        /// Untyped cache shared across fill steps, loaded first in Extract by FillOtherInfo.
        /// </summary>
        Hashtable otherinfo = new Hashtable();
        /// <summary>
        /// Maps an educational grouping name to its list of values.
        /// </summary>
        Dictionary<string, List<string>> EducationalEmployeeGroupingAndValues = new Dictionary<string, List<string>>();
        Dictionary<string, string> binaryStreamTxCountyCodes = new Dictionary<string, string>(); // binary stream
        Dictionary<string, string> companyIdToWorksitePSD = new Dictionary<string, string>();
        Hashtable wcclasscodes = new Hashtable();
        Dictionary<string, string> empReportingUnitNumbers = new Dictionary<string, string>();
        Hashtable darwinempinfo = new Hashtable();
        Dictionary<string, string> binaryStreamEmpFacilities = new Dictionary<string, string>(); // binary stream
        Dictionary<string, EmployeeAddressWorksite> lookupEmployeeAddressWorksiteInfo = new Dictionary<string, EmployeeAddressWorksite>();
        /// <summary>
        /// Per-employee PSD results kept so a value is looked up only once per employee.
        /// </summary>
        Dictionary<string, string> employeeWorksitePSDCache = new Dictionary<string, string>();
        Hashtable sutawagebase = new Hashtable();

        /// <summary>
        /// Held as null until first computed, so null means the result is not yet known.
        /// </summary>
        string _determineUPR30300 = null;

        /// <summary>
        /// The history caches below start as null rather than empty, so code using them must check
        /// for null before access.
        /// </summary>
        Dictionary<string, ProcHisHead> emphishead = null;
        Dictionary<string, WorkSiteHist> workSiteHis = null;
        Hashtable emphis = null;
        Dictionary<string, Dictionary<string, ProcHis.StateHis>> employeeStateWorkedOn12 = null;

        Dictionary<string, string> agencyNameIDMapping = new Dictionary<string, string>();

        List<string> ContracteEducationalEmployees = new List<string>();

        Dictionary<string, string> gpACASafeHarborCodeMapping = new Dictionary<string, string>();
        Dictionary<string, string> gpACACoverageCodeMapping = new Dictionary<string, string>();

        /// <summary>
        /// PSD codes keyed by worksite, kept separate from the per-employee cache.
        /// </summary>
        Dictionary<string, string> worksiteToPSDCache = new Dictionary<string, string>();

        Hashtable worksites = new Hashtable();

        DataTable jobClassMap = new DataTable();

        string companyID = null;
        /// <summary>
        /// GP numeric company id; 0 until Init resolves it, and still 0 if SY01500 has no matching
        /// INTERID.
        /// </summary>
        short gpcompanyid = 0;
        /// <summary>
        /// Holds "DYNAMICS" as the default, but Init may replace it with the GP-reported system
        /// database or, in FAKE mode, the company database.
        /// </summary>
        string systemdb = null;
        string submitter = null;
        string sqlserver = null;
        string userid = null;
        string password = null;
        string edition = null;

        /// <summary>
        /// New random value generated on each Init, written to the log next to the application GUID
        /// so log entries can be tied to one run.
        /// </summary>
        Guid buildGUID;

        int healthinsurancewaitingperiod = 0;

        /// <summary>
        /// Exposes the service pack number reported by the GP version object.
        /// </summary>
        public string PackNum
        {
            get
            {
                // Before Init has created gpVersion, a fixed sentinel string is returned instead
                // of throwing.
                if (gpVersion == null)
                {
                    return "-69";
                }
                else
                {
                    return gpVersion.GetPackNum();
                }
            }
        }

        Version gpVersion = null;

        Hashtable workerscomp = new Hashtable();
        Hashtable owners = new Hashtable();
        Hashtable officers = new Hashtable();
        Hashtable nonempclasses = new Hashtable();
        Hashtable mapD401k = new Hashtable();
        Hashtable mapB401k = new Hashtable();
        ArrayList banks = new ArrayList();
        Hashtable darMapD401k = new Hashtable();
        Hashtable darMapB401k = new Hashtable();
        /// <summary>
        /// Empty strings here mean no deduction or benefit codes have been collected yet.
        /// </summary>
        string deductionin = "";
        string benefitin = "";
        List<string> pcnsJobs = new List<string>();
        Hashtable percent401ks = new Hashtable();
        Hashtable otherdeds = new Hashtable();
        Hashtable njdeds = new Hashtable();

        Dictionary<string, string> localDescs = new Dictionary<string, string>();

        Hashtable maplocals = new Hashtable();

        Dictionary<string, GSLocalTaxCodeMappingForReporting> psdlookup = new Dictionary<string, GSLocalTaxCodeMappingForReporting>();

        decimal employmentTrainingTaxRate = 0.0m;

        Dictionary<string, string> collectionBureauToAccountNumber = new Dictionary<string, string>();

        Dictionary<string, string> lookupReportingJurisdictionToRequiredAccountNumber = new Dictionary<string, string>();

        Dictionary<string, string> localityMapping = new Dictionary<string, string>();

        Dictionary<string, GSLocalTaxCodeMappingForReporting> lookupGSCodeToReportingInfo = new Dictionary<string, GSLocalTaxCodeMappingForReporting>();

        Dictionary<string, string> mapReportingUnits = new Dictionary<string, string>();
        /// <summary>
        /// Selects how employees map to reporting units; the trailing comment lists the expected
        /// choices.
        /// </summary>
        string reportingUnitMapType = "Location";//Location,Department,Division,Single

        string employeePsdCodeColumn = null;

        /// <summary>
        /// When true, SUTA amounts are taken from header data; it starts false.
        /// </summary>
        bool calcSutaFromHeader = false;

        ArrayList paycodes = new ArrayList();
        /// <summary>
        /// Given a large initial capacity, so the table grows less often while pay types are
        /// loaded.
        /// </summary>
        Hashtable paytypes = new Hashtable(20000000);

        /// <summary>
        /// Only the argument descriptions are built here; Init relies on their count to check that
        /// enough arguments were passed.
        /// </summary>
        public GreatPlainsIntegration()
        {
            arglist = new ArrayList();
            // The order of these entries matters: Init reads args by position 0 to 4 in this same
            // order, so the password is at index 2 and the edition at index 4.
            arglist.Add(new ArgDescription("SQLServer", string.Empty.GetType(), "The physicial server name of the machine where the Sql Server resides."));
            arglist.Add(new ArgDescription("UserName", string.Empty.GetType(), "The user name of a valid Dynamics GP user."));
            arglist.Add(new ArgDescription("Password", string.Empty.GetType(), "The password for the Dynamics GP user logging in."));
            arglist.Add(new ArgDescription("Database", string.Empty.GetType(), "The Company Database name on the Sql Server."));
            arglist.Add(new ArgDescription("Edition", string.Empty.GetType(), "The edition of Dynamics GP currently installed (Professional or Standard)."));
        }

        #region /// <summary>Information about the connection</summary>

        /// <name>name</name>
        /// <summary>Name of integration</summary>
        /// <version>1.0.0.0</version>
        public string name
        {
            get
            {
                return "Dynamics GP";
            }
        }

        /// <summary>Return a collection of instructions required for the init method</summary>
        /// <returns>Argument descriptions for init</returns>
        /// <version>1.0.0.0</version>
        public ArrayList GetArgDescriptions()
        {
            // Returns the live list rather than a copy, so callers that change it also change the
            // count Init checks.
            return arglist;
        }

        #endregion /// <summary>Information about the connection</summary>

        #region /// <summary>Integration methods</summary>

        /// <summary>Initializes a connection to the integration.</summary>
        /// <param name="args">String array of arguments matching the descriptions returned by GetArgDescriptions</param>
        /// <version>1.0.0.0</version>
        public void Init(string[] args)
        {
            // Kept as passed, the password included.
            initargs = args;

            string exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Starts the shared log only when it is not already running, so repeated Init calls do
            // not restart it.
            Syvetix.GSUtils.Logger.StartLoggingIfNot("GPIntegration.log");

            // Fewer than five arguments fails here; extra trailing arguments are accepted and
            // ignored.
            if (arglist.Count > args.Length)
            {
                throw new Exception("An incorrect number of arguments was passed to initialize the GreatPlainsIntegration. (Passed " + args.Length + ", Expected " + arglist.Count + ")");
            }

            string crypticArgsString = "";
            // Works on a clone so masking the password slot for logging leaves the real args
            // untouched.
            string[] loggedArgs = (string[])args.Clone();
            if (loggedArgs.Length > 2)
            {
                loggedArgs[2] = "********";
            }
            string argsToString = string.Join(",", loggedArgs);
            // Each character is XORed with its own index, so the same text gives different output
            // at different positions; for example, a character at index 0 is unchanged.
            for (int j = 0; j < argsToString.Length; j++)
            {
                char c = argsToString[j];
                crypticArgsString += ((char)(c ^ j)).ToString();
            }

            Syvetix.GSUtils.Logger.WriteToLog(crypticArgsString);
            // This reads args[4] outside the try below, so an argument array too short at this
            // point throws directly rather than being wrapped by the connection error message.
            Syvetix.GSUtils.Logger.WriteToLog(args.Length + " '" + args[4] + "'");

            try
            {
                //Save each as own var.
                sqlserver = args[0];
                userid = args[1];
                password = args[2];
                companyID = args[3];
                edition = args[4];

                //Save in DB.
                systemdb = "DYNAMICS";

                // A fresh value is created on every Init call.
                buildGUID = Guid.NewGuid();
                GSUtils.Logger.WriteToLog(String.Format("App Guid value:({0})\nBuild Guid value:({1})", TFCCommon.Common.AppGuid, buildGUID));


                // Matching is exact and case-sensitive; only the literal "FAKE" turns this mode
                // on.
                if (edition == "FAKE")
                {
                    fake = true;
                    systemdb = companyID;
                    Syvetix.GSUtils.Logger.WriteToLog("This integration was started as a FAKE integration and is now switching the System DB to be " + systemdb + ".");
                }

                #region // p6.2.0.0 - Updated the system database so it changes based on the GP version.
                // This block must finish before the darwin checks, since it settles systemdb,
                // which GetGPCompanyID uses to open its own connection.
                using (SqlConnection sqlServerConnection = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    if (!fake)
                    {
                        // Skipped in FAKE mode so the company database assigned above stays the
                        // system database.
                        systemdb = GSUtils.GreatPlains.GetSystemDB(companyID, sqlServerConnection);
                    }
                    // Switches this connection to the system database before the version object is
                    // built on it.
                    sqlServerConnection.ChangeDatabase(systemdb);
                    // GetGPCompanyID opens a separate connection to systemdb, so it depends on
                    // systemdb already being settled above.
                    this.gpcompanyid = GetGPCompanyID(companyID);
                    gpVersion = new Version(this.gpcompanyid, sqlServerConnection, edition);
                    Syvetix.GSUtils.Logger.WriteToLog("On Version " + gpVersion.ToString());
                }
                #endregion

                #region //DARWIN Support
                // Check for presence of the darwin fields in the TW80507 table.
                // If the darwin steps aren't implemented, this table won't exist and the program will work fine.
                // If the darwin steps are implemented, the column in the TW80507 (TCMPANYID) must have the same GP company id
                using (SqlConnection sqlServerConnection = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    // Each probe has its own try so one failing detection does not stop the other,
                    // and a failure leaves its flag false.
                    try
                    {
                        darwin = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'TW80507'", sqlServerConnection) > 0;

                        if (GeneralProperties.AtParks)
                        {
                            //Parks doesn't use table 10101 just the table 80507, so verify accordingly
                            darwin = darwin && (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM TW80507", sqlServerConnection) > 0;
                        }
                        // The SPC4BNUM column is only checked once the darwin tables are known to
                        // be present.
                        if (darwin)
                        {
                            // Detect the presence of the 4th special box 12 column in the TWUPR101
                            has4thSpecialBox12Column = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TWUPR101' AND COLUMN_NAME = 'SPC4BNUM'", sqlServerConnection) > 0; //p3440 update.
                        }
                    }
                    catch (Exception x)
                    {
                        // p12.12.2 - Ignore if any errors, chances are GP 12 is in use.
                        Logger.WriteToLog(x, "error while detecting darwin");
                    }
                    // Runs on the same company connection as the darwin probe, regardless of
                    // whether that probe succeeded.
                    try
                    {
                        binaryStream = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM sysobjects WHERE name LIKE 'B3980108'", sqlServerConnection) > 0;
                    }
                    catch (Exception x)
                    {
                        Logger.WriteToLog(x, "error while detecting binary stream");
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure from the steps above is rethrown as one general connection error
                // that keeps only the inner message text.
                throw new Exception("The paramaters passed into the integration did not allow the integration to connect to the database. (Inner Exception: " + ex.Message + ")");
            }
        }//init

        /// <summary>
        /// Maps a company database name to GP's numeric company id through SY01500 in the system
        /// database, returning 0 when no row matches.
        /// </summary>
        private short GetGPCompanyID(string companyid)
        {
            string sql = "SELECT CMPANYID";
            sql += " FROM SY01500";
            sql += " WHERE INTERID = @companyid";

            using (SqlConnection sqlServerConnection = GSUtils.GreatPlains.GetSqlConnection(sqlserver, systemdb, userid, password))
            {
                SqlCommand cmd = new SqlCommand(sql, sqlServerConnection);
                // A null company name is sent as an empty string, which normally matches no row
                // and so leads to the 0 result.
                cmd.Parameters.AddWithValue("@companyid", companyid ?? string.Empty);

                using (GSSqlDataReader dataReader = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        // Only the first matching row is used.
                        return dataReader.GetShort("CMPANYID");
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Builds a fresh MagDataSet for one jurisdiction and period; the order of the fill calls
        /// matters because later steps read the caches filled by earlier ones.
        /// </summary>
        public MagDataSet Extract(string jurisdiction, string type, string submissionType, DateTime reportingPeriodBeginDate, DateTime reportingPeriodEndDate)
        {
            MagData = new MagDataSet();
            // The shared error list is cleared so errors from a previous extract are not reported
            // again.
            IntegrationErrors.Clear();

            FillOtherInfo();

            // The submitter is always the company database name passed to Init.
            submitter = companyID;

            FillCompanyInfo();

            // The check is case-sensitive, and a null submissionType throws here.
            bool isPayment = submissionType.Contains("Payment");

            //We won't need company sate records for locals or fed.
            if (jurisdiction.StartsWith("US") && jurisdiction.Length == 5)
            {
                // Takes the last two characters as the state code; for example a jurisdiction of
                // "US-CA" (length 5, starts with "US") gives "CA". Other lengths skip the company
                // state step.
                string state = jurisdiction.Substring(3, 2);

                FillCompanyStateInfo(state);
            }

            // Runs for every jurisdiction, whether or not company state info was filled above.
            FillLiabilitiesAndPayments(jurisdiction, type, reportingPeriodBeginDate, reportingPeriodEndDate, isPayment);

            // Returns the field itself, so a later Extract call replaces what MagData refers to
            // but does not change a set already handed out.
            return MagData;
        }

        /// <summary>Convience function to call extract without progress bars.</summary>
        public MagDataSet Extract(Hashtable gshashInfo = null)
        {
            // Passes null for all three progress controls so the extract runs without UI updates.
            return Extract(null, null, null, gshashInfo);
        }//Overloaded method.

        /// <summary>Convience function to call extract without extra hash info.</summary>
        /// <param name="curbar">Progress bar of step currently running.</param>
        /// <param name="totbar">Progress bar of total steps to complete.</param>
        /// <param name="curlab">Label of current status.</param>
        /// <returns>MagDataSet from running Extract(curbar,totbar,curlab,null)</returns>
        public MagDataSet Extract(ProgressBar curbar,
                              ProgressBar totbar,
                            Label curlab)
        {
            // Supplies null for the extra hash info, leaving progress reporting to the given
            // controls.
            return Extract(curbar, totbar, curlab, null);
        }//Overloaded method.


        #endregion /// <summary>Integration methods</summary>
    }//Dynamics Integration    
}//Syvetix Namespace
