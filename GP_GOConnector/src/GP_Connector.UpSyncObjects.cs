/*
 * Builds the list of GO_ view entries that the sync component reads from the payroll database, and
 * rebuilds several SQL Server views that some of those entries point at. GetObjectsToSyncUp starts
 * with a core block that does not depend on modules, then appends entries for each key found in
 * the modulesToSync field; ParentCompanyID also removes a few entries. The CreateBinaryStream
 * methods each take an open or closed SqlConnection, open it if needed, and replace a view by
 * dropping any existing one of that name and running CREATE VIEW. GO_Liabilities and the 940 views
 * read from other GO_ views, so those views must already exist when these methods run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IGOConnector;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Syvetix.GSUtils;

namespace GP_GOConnector
{
    /// <summary>
    /// This is the Implementation of the IGOConnectorDataSource that holds the methods for
    /// getting the objects for the Syncing component.
    /// </summary>
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// Retreives the objects to be synchronized from the customer's ERP up to GO Hometown.
        /// </summary>
        /// <returns>List of SyncObject containing the metadata for all of the objects to be synced from the customer's ERP to GO Hometown.</returns>
        public List<SyncObject> GetObjectsToSyncUp()
        {
            // Entries are appended in the order the blocks below run. Only the core block at the
            // top runs every time. Every later block is guarded by its own check, so the returned
            // list holds the core entries plus the entries of each enabled module.
            List<SyncObject> objects = new List<SyncObject>();

            // Each SyncObject pairs a GO_ view name with a second name and an array of column
            // names. Most core entries include CompanyID in that array.
            objects.Add(new SyncObject("GO_EmployeesToSync", "Employees", new string[] { "EmployeeID" }));
            objects.Add(new SyncObject("GO_EmployeeCustomFields", "EmployeeCustomFields", new string[] { "EmployeeID", "DatabaseKey", "CompanyID" }));
            objects.Add(new SyncObject("GO_PayRecordsView", "PayRecordsBase", new string[] { "DEX_ROW_ID", "CompanyID" }));
            objects.Add(new SyncObject("GO_TaxDetail", "TaxDetailBase", new string[] { "Code", "DEX_ROW_ID", "SubType", "CompanyID" }));
            objects.Add(new SyncObject("GO_EarningsDetail", "EarningsDetailBase", new string[] { "DEX_ROW_ID", "CompanyID" }));
            objects.Add(new SyncObject("GO_BenefitDetail", "BenefitDetailBase", new string[] { "DEX_ROW_ID", "CompanyID" }));
            objects.Add(new SyncObject("GO_DeductionDetail", "DeductionDetailBase", new string[] { "DEX_ROW_ID", "CompanyID" }));
            // Unlike most core entries, the column arrays for TaxCodeMapping, LocalTaxCodeBrackets
            // and EmployeeDeductions do not include CompanyID.
            objects.Add(new SyncObject("GO_TAXCODEMAPPING", "TaxCodeMapping", new string[] {
                    "SpecialTaxCode", "LocalMapping", "Type"
                }));

            objects.Add(new SyncObject("GO_EmployeeLocalTaxCodes", "EmployeeLocalTaxCodes", new string[] 
            {
                    "DEX_ROW_ID", "EmployeeID", "LocalTax", "CompanyID"
            }));

            objects.Add(new SyncObject("GO_LocalTaxCodeBrackets", "LocalTaxCodeBrackets", new string[]
            {
                    "DEX_ROW_ID"
            }));

            objects.Add(new SyncObject("GO_LocalTaxCodes", "LocalTaxCodes", new string[]
            {
                    "Code", "CompanyID"
            }));

            objects.Add(new SyncObject("GO_EmployeeDeductions", "EmployeeDeductions", new string[] { "EmployeeID", "DeductionCode" }));
            objects.Add(new SyncObject("GO_EmployeePrimaryPayCodeInfo", "EmployeePrimaryPayCodeInfo", new string[] { "EmployeeID", "CompanyID" }));
            objects.Add(new SyncObject("GO_Classes", "Classes", new string[] { "ClassID", "CompanyID" }));
            // The state W2 entry is added for every ParentCompanyID except one. For that ID only a
            // log line is written and GO_CompanyStateW2Infos is left out of the list.
            // CreateBinaryStreamStateW2Infos can still build the view, but this list will not
            // include it for that company.
            if(ParentCompanyID != 18723)
            {
                objects.Add(new SyncObject("GO_CompanyStateW2Infos", "CompanyStateW2Infos", new string[] { "State", "CompanyID" }));
            }
            else
            {
                Logger.WriteToLog($"This is Example Holdings, we are not upsyncing their State W2 info to avoid breaking their tax IDs. (Ticket 415729).");
            }

        #region Module Integ Point objects

        #region Paystub objects

        // The paystub block depends only on the 'emp-paystub' key. Each module block below tests
        // modulesToSync on its own, so enabling several modules adds all of their entries.
        if (modulesToSync.Contains("emp-paystub"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering paystub objects");
                objects.Add(new SyncObject("GO_Benefits", "Benefits", new string[] { "BenefitCodeID" }));
                objects.Add(new SyncObject("GO_CompanyLocations", "Locations", new string[] { "DEX_ROW_ID", "CompanyID" }));
                objects.Add(new SyncObject("GO_Deductions", "Deductions", new string[] { "DeductionCodeID" }));
                objects.Add(new SyncObject("GO_EmployeeAddresses", "EmployeeAddresses", new string[] { "EmployeeID", "EmployeeAddressID" }));
                objects.Add(new SyncObject("GO_PayCodes", "PayCodes", new string[] { "PayCodeID" }));
                objects.Add(new SyncObject("GO_Departments", "Departments", new string[] { "DepartmentID" }));
                objects.Add(new SyncObject("GO_EmployeeDepartments", "EmployeeDepartments", new string[] { "EmployeeID", "DepartmentID" }));
                objects.Add(new SyncObject("GO_Positions", "Positions", new string[] { "Position" }));
                objects.Add(new SyncObject("GO_TimeOffValues", "TimeOffValues", new string[] { "EmployeeID", "TimeOffCode", "DateObservedUTC", "CheckNumber" }));
                // PSTUB-4325 Add CLM_PayhistoryLeave to PayStub Module
                objects.Add(new SyncObject("GO_CLM_PayhistoryLeave", "CLM_PayhistoryLeave", new string[] { "EmployeeID", "PTOSequenceNumber", "Code" }));
                // Customer request; 14 Mar 2023
                if (ParentCompanyID != 20542)
                {
                    // Direct deposit history is left out for one ParentCompanyID. The same ID also
                    // blocks the DDA entry further down, so that company gets neither
                    // direct-deposit object.
                    objects.Add(new SyncObject("GO_EmployeeDirectDepositHistory", "EmployeeDirectDepositHistory", new string[] { "DEX_ROW_ID" }));
                }
                objects.Add(new SyncObject("GO_EmployeeInternetInfo", "EmployeeInternetInformation", new string[] { "DEX_ROW_ID" }));
                objects.Add(new SyncObject("GO_TimeOffCodes", "TimeOffCodes", new string[] { "TimeOffCode" }));
                objects.Add(new SyncObject("GO_StateExemptions", "StateExemptions", new string[] { "EmployeeID", "State", "CompanyID" }));
                objects.Add(new SyncObject("GO_FederalExemptions", "FederalExemptions", new string[] { "EmployeeID", "CompanyID" }));
                objects.Add(new SyncObject("GO_Settlements", "Settlements", new string[] { "EmployeeID", "PayPeriod", "DetailNumber" }));
                objects.Add(new SyncObject("GO_Commissions", "Commissions", new string[] { "DEX_ROW_ID", "Madd_DEX_ROW_ID" }));
                objects.Add(new SyncObject("GO_JKJobDetail", "JKJobDetail", new string[] { "DEX_ROW_ID" }));
                // PSTUB-1552 ATE Client Errors
                objects.Add(new SyncObject("GO_WWMCYearlyBenefit", "WWAnnualSummary", new string[] { "Year", "EmployeeID" }));
                objects.Add(new SyncObject("GO_UserDefinedDefinition", "UserDefinedDefinition", new string[] { "LocalColumn" }));
            }
            #endregion

        #region Time and Attendance (PAM) Objects
            // The time and attendance block adds five project-related entries under the 'emp-ate'
            // key.
            if (modulesToSync.Contains("emp-ate"))
            {
                objects.Add(new SyncObject("GO_PAM_CostCategories", "PAM_CostCategories", new string[] { "CostCategoryID" }));
                objects.Add(new SyncObject("GO_PAM_Customers", "PAM_Customers", new string[] { "CustomerID" }));
                objects.Add(new SyncObject("GO_PAM_ProjectCostCategories", "PAM_ProjectCostCategories", new string[] { "ProjectID", "CostCategoryID", "TransactionUsage" }));
                objects.Add(new SyncObject("GO_PAM_ProjectEmployees", "PAM_ProjectEmployees", new string[] { "ProjectID", "EmployeeID" }));
                objects.Add(new SyncObject("GO_PAM_Projects", "PAM_Projects", new string[] { "ProjectID" }));
        }
        #endregion

            #region Time Off Request Objects
            if (modulesToSync.Contains("emp-timeoff"))
            {
                // The GO_ view name here is GO_TOH_TimeOffValues, while the paired name is
                // TOH_TimeOffBalance. Both names are passed to SyncObject exactly as written.
                objects.Add(new SyncObject("GO_TOH_TimeOffValues", "TOH_TimeOffBalance", new string[] { "EmployeeID", "TimeOffCode" }));
            }
            #endregion
            
            #region PayCodes
            // Three modules use EmployeePayCodes. Testing all three keys in one condition adds the
            // entry once, even when all three modules are enabled. Three separate checks would add
            // it up to three times.
            if((modulesToSync.Contains("emp-ate") || modulesToSync.Contains("emp-timeoff")) || modulesToSync.Contains("emp-paystub"))
            {
                objects.Add(new SyncObject("GO_EmployeePayCodes", "EmployeePayCodes", new string[] { "EmployeeID", "PaycodeID", "CompanyID" }));
            }
            #endregion

            #region W2 Objects
            // This block runs if any of five key spellings is present: lower case, upper case, and
            // the 'emp-' prefixed form. GO_Liabilities and GO_CompanySutaInfos, which are added
            // here, are built by methods in this file.
            if (
                modulesToSync.Contains("efp") || modulesToSync.Contains("EFP") || modulesToSync.Contains("emp-efp") ||
                modulesToSync.Contains("tfc") || modulesToSync.Contains("TFC")
                )
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "Gathering EFP objects");
                objects.Add(new SyncObject("GO_Liabilities", "Liabilities", new string[] { "Date", "Type", "Jurisdiction" }));
                objects.Add(new SyncObject("GO_CompanySutaInfos", "CompanySutaInfos", new string[] { "State", "StateSutaID", "CompanyID" }));
                objects.Add(new SyncObject("GO_CompanyFutaInfos", "CompanyFutaInfos", new string[] { "Year", "CompanyID" }));
                objects.Add(new SyncObject("GO_EmployeeSutaInfos", "EmployeeSutaInfos", new string[] { "EmployeeID", "State", "ReportingDate", "ReportingPeriodBeginDate" }));
                objects.Add(new SyncObject("GO_Company940", "Company940Info", new string[] { "ReportingYear", "CompanyID" }));
                objects.Add(new SyncObject("GO_Company941", "Company941Info", new string[] { "QuarterEnd", "CompanyID" }));
                objects.Add(new SyncObject("GO_EmployeBenefitAdvisedStatus", "EmployeeBenefitAdvisedStatus", new string[] { "EmployeeID", "Advised" }));
            }
            #endregion

            #region Benefit Objects
            // The benefits block adds nine entries. Together with the 'emp-profile' key, it also
            // enables the dependents entry further down.
            if (modulesToSync.Contains("emp-bft"))
            {
                objects.Add(new SyncObject("GO_BenefitOptions", "BenOptions", new string[] { "BenefitType", "NativeOptionName", "CompanyID" }));
                objects.Add(new SyncObject("GO_BenefitOptionCoverages", "BenCoverages", new string[] { "OptionID", "Name", "CompanyID" }));
                objects.Add(new SyncObject("GO_BenefitCarriers", "BenProvider", new string[] { "Name", "CompanyID" }));
                objects.Add(new SyncObject("GO_BFT_Benefits", "BenBenefitsBase", new string[] { "NativeName", "CompanyID", "BenType" }));
                objects.Add(new SyncObject("GO_BenefitEmployeeElections", "BenefitEmployeeElections", new string[] { "EmployeeID", "CoverageID", "BenType", "CompanyID" }));
                objects.Add(new SyncObject("GO_LifeInsuranceAgeTiers", "LifeInsuranceAgeTiers", new string[] { "HRCode", "MinimumAge", "CompanyID" }));
                objects.Add(new SyncObject("GO_EmployeeRetirementElectionTiers", "EmployeeDeductionTiers", new string[] { "EmployeeID", "Benefit", "CompanyID" }));
                objects.Add(new SyncObject("GO_EmployeeHRData", "EmployeeHRData", new string[] { "EmployeeID", "CompanyID" }));
                objects.Add(new SyncObject("GO_BenefitDependents", "BenefitDependents", new string[] { "DEX_ROW_ID", "CompanyID" }));
            }
            #endregion

            //Contacts
            #region Contact Objects
            if (modulesToSync.Contains("emp-profile"))
            {
                // The contacts entry has only DEX_ROW_ID in its column array.
                objects.Add(new SyncObject("GO_EmployeeContacts", "EmployeeContacts", new string[] { "DEX_ROW_ID" }));
            }
            #endregion

            //Dependents
            #region Dependent Objects
            if (modulesToSync.Contains("emp-profile") || modulesToSync.Contains("emp-bft"))
            {
                // Both the profile module and the benefits module need dependents. One combined
                // check adds the entry once, even when both modules are enabled.
                objects.Add(new SyncObject("GO_EmployeeDependents", "EmployeeDependents", new string[] { "DEX_ROW_ID" }));
            }
            #endregion

            #region Evaluation Objects
            if (modulesToSync.Contains("emp-evl"))
            {
                // Evaluation header and criteria scores share EmployeeId, LastReviewDate and
                // PolicyId. Criteria scores also list Criteria.
                objects.Add(new SyncObject("GO_EmployeeEvaluationHeader", "EmployeeEvalHeaderBase", new string[] { "EmployeeId", "LastReviewDate", "PolicyId" }));
                objects.Add(new SyncObject("GO_EmployeeCriteriaScores", "EmployeeCriteriaScoresBase", new string[] { "EmployeeId", "LastReviewDate", "PolicyId", "Criteria" }));
                objects.Add(new SyncObject("GO_EVL_Scores", "EvalScoresBase", new string[] { "NativeRowId" }));
                objects.Add(new SyncObject("GO_EvalDocuments", "EvalDocuments", new string[] { "PolicyID" }));
                objects.Add(new SyncObject("GO_EVL_CRITERIA", "EvalCriteria", new string[] { "PolicyId", "Criteria", "RowID" }));
            }
            #endregion

            //W-4
            #region W4 Objects
            if (modulesToSync.Contains("emp-w4"))
            {
            objects.Add(new SyncObject("GO_EmployeeW4", "EmployeeW4", new string[] { "EmployeeID" }));
            }
            #endregion

            //I-9
            #region I9 Objects
            if (modulesToSync.Contains("emp-i9"))
            {
                objects.Add(new SyncObject("GO_EmployeeI9", "EmployeeI9", new string[] { "EmployeeID" }));
            }
            #endregion

            #region W11 Objects
            if (modulesToSync.Contains("emp-w11"))
            {
                objects.Add(new SyncObject("GO_EmployeeW11", "EmployeeW11", new string[] { "EmployeeID" }));
            }
            #endregion

            #region DDA Objects
            // This entry needs both the DDA key and a ParentCompanyID other than the one excluded
            // for direct deposit history in the paystub block.
            if (modulesToSync.Contains("emp-dda") && ParentCompanyID != 20542)
            {
                objects.Add(new SyncObject("GO_EmployeeDDAInfo", "EmployeeDirectDepositInfo", new string[] { "DEX_ROW_ID" }));
            }
            #endregion

            #region Brarovan Objects
            // From here to the end of the method, each block adds entries for one custom module
            // key. The blocks are independent and can be enabled together.
            if (modulesToSync.Contains("emp-Brarovan"))
            {
                objects.Add(new SyncObject("GO_CustomBrarovanSalonDetail", "CustomBrarovanSalonPayrollDetail", new string[] { "RowId", "EmployeeId", "CheckNumber" }));
            }
            #endregion

            #region NORSABEX Objects
            if (modulesToSync.Contains("emp-NORSABEX"))
            {
                objects.Add(new SyncObject("GO_NORSABEX_ContractYTDHours", "NORSABEX_ContractYTDHours", new string[] { "EmployeeID", "Department", "CheckDate" }));
            }
            #endregion

            #region Custom Settlement and Accrual Objects
            if (modulesToSync.Contains("emp-covenant"))
            {
                // This settlements entry uses the same second name, 'Settlements', as the paystub
                // block's GO_Settlements entry, with the same column array. Enabling both modules
                // puts two entries with that name in the list.
                objects.Add(new SyncObject("GO_CovenantSettlements", "Settlements", new string[] { "EmployeeID", "PayPeriod", "DetailNumber" }));
                objects.Add(new SyncObject("GO_CovenantBonusAccrualsView", "CustomCovenantBonusAccruals", new string[] { "EmployeeID", "CheckDate", "BonusType" }));
	        //GO-72835 Need Accrual Impacts in Hours of Service Report
                objects.Add(new SyncObject("GO_CovenantHOSView", "CovenantCustomHOS", new string[] { "EmployeeID", "PayPeriod"}));
            }
            #endregion

            #region Settlement Header and Ticket Objects
            if (modulesToSync.Contains("emp-LBM"))
            {
                objects.Add(new SyncObject("GO_LBMSettlementsHeader", "LBMSettlementHeader", new string[] { "EmployeeID", "PayrollBatch" }));
                objects.Add(new SyncObject("GO_LBMMixerDetails", "LBMMixerDetails", new string[] { "EmployeeID", "TicketNumber", "MixerPay" }));
                objects.Add(new SyncObject("GO_LBMTicketDetails", "LBMTicketDetails", new string[] { "TicketID" }));
            }
            #endregion

            #region VALBEVO Objects
            if(modulesToSync.Contains("emp-VALBEVO"))
            {
                objects.Add(new SyncObject("GO_VALBEVOSettlements", "VALBEVOSettlements", new string[] { "UniqueID"}));
            }
            #endregion

            #region Evvotia Objects
            if (modulesToSync.Contains("emp-evvotia"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Evvotia, so grab GO_ID_GS_CHECK_VIEW");
                objects.Add(new SyncObject("ID_GS_CHECK_VIEW", "GO_ID_GS_CHECK_VIEW", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID" }));
            }
            #endregion

            #region Agency Payhistory Objects

            #region Secretary Objects
            // The agency pay history blocks below all use the same column array: batch code, check
            // date, check number, employee ID and company ID.
            if (modulesToSync.Contains("emp-SECR"))
            {
                objects.Add(new SyncObject("GO_SEC_Payhistory", "SEC_Payhistory", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID", "CompanyID" }));
            }
            #endregion

            #region Attorney General (AGO) Objects
            if (modulesToSync.Contains("emp-AGO"))
            {
                objects.Add(new SyncObject("GO_AGO_Payhistory", "AGO_Payhistory", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID", "CompanyID" }));
            }
            #endregion

            #region Public Education (DPE) Objects
            if (modulesToSync.Contains("emp-DPE"))
            {
                objects.Add(new SyncObject("GO_DPE_Payhistory", "DPE_Payhistory", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID", "CompanyID" }));
            }
            #endregion

            #region Accountancy Objects
            if (modulesToSync.Contains("emp-ACCT"))
            {
                objects.Add(new SyncObject("GO_ACCT_Payhistory", "ACCT_Payhistory", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID", "CompanyID" }));
            }
            #endregion

            #region Attorney General Fund (AGF) Objects
            if (modulesToSync.Contains("emp-AGF"))
            {
                objects.Add(new SyncObject("GO_AGF_Payhistory", "AGF_Payhistory", new string[] { "BatchCode", "CheckDate", "CheckNumber", "EmployeeID", "CompanyID" }));
            }
            #endregion
            #endregion

            #region Belvovik Time Off Extras Objects
            // Like most custom blocks, this one writes an abridged log line before adding its
            // entry, so the log shows which custom modules were picked up.
            if (modulesToSync.Contains("emp-belvovik"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Belvovik, so grab GO_Belvovik_TimeOffExtras");
                objects.Add(new SyncObject("GO_Belvovik_TimeOffExtras", "Belvovik_TimeOffExtras", new string[] { "Code", "CheckNumber", "CheckDate", "EmployeeID", "BatchCode" }));
            }
            #endregion

            #region CLM Custom TimeOffExtras for extra CLM data

            // The key checked here has to match the module string exactly as written, including
            // its spelling.
            if (modulesToSync.Contains("emp-clm-timeeoff-extras"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is a client that wants extra CLM data, so pulling GO_CLM_TimeeOffExtras");
                objects.Add(new SyncObject("GO_CLM_TimeOffExtras", "CLM_TimeOffExtras", new string[] { "Code", "CheckNumber", "CheckDate", "EmployeeID", "BatchCode" }));
            }

            #endregion 
            #region LunchPunch Custom

            if (modulesToSync.Contains("emp-welsatec"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Welsatec Industries, so grab GO_LunchPunch");
                objects.Add(new SyncObject("GO_LunchPunch", "Welsatec_Custom_LunchPunch", new string[] { "EmployeeID", "PunchDate", "TimeIn" }));
            }

            #endregion
            #region Lorvolio Objects
            if (modulesToSync.Contains("emp-lorvolio"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Lorvolio, so grab their custom settlements table");
            }
            #endregion

            #region LORLATIX
            if(modulesToSync.Contains("emp-lorlatix"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is LORLATIX, so grab their custom paystub leave");
                // The column array here includes CompanyID, which most other custom entries do
                // not.
                objects.Add(new SyncObject("GO_LORLATIX_CLM_Paystub", "LORLATIX_CLM_Paystub", new string[] { "EmployeeID", "CheckNumber", "Code", "CompanyID" }));
            }
            #endregion LORLATIX

            #region Leave Code Accrual Based Dates
            if(modulesToSync.Contains("emp-midtown"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Northgate Fitness Centers, adding their custom Leave Code view");
                objects.Add(new SyncObject("GO_MidtownCodeAccruralBasedDates", "MidtownCodeAccruralBasedDates", new string[] { "EmployeeID", "TimeOffCode", "CompanyID"}));
            }
            #endregion

            #region Custom Paystub
            if(modulesToSync.Contains("emp-talent"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Example Staffing, so grab their custom paystub");
                // This custom paystub entry is the only one whose column array has three separate
                // row-id columns as well as EmployeeID and CheckNumber.
                objects.Add(new SyncObject("GO_TheTalentFund_Paystub", "TheTalentFund_Paystub", new string[] { "EmployeeID", "CheckNumber", "CheckHeadDexRowID", "CheckLineDexRowID", "CheckDataDexRowID" }));
            }
            #endregion

            #region Custom Settlements View
            if (modulesToSync.Contains("emp-cti"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Example Freight Co. adding their custom Settlements view");
                objects.Add(new SyncObject("GO_CTI_Settlements", "CTI_Settlements", new string[] { "EmployeeID", "PayPeriod", "DetailNumber" }));
            }
            #endregion
            #region Weltara Custom
            if (modulesToSync.Contains("emp-weltara"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Weltara, so grab their custom compensation header and line");
                // The header and line entries share EmployeeId, CheckNumber and AuditControlCode.
                // The header adds RecordNumber; the line adds PaymentNumber and TransactionNumber.
                objects.Add(new SyncObject("GO_Weltara_CompSlipHeader", "Weltara_CompSlipHeader", new string[] { "EmployeeId", "CheckNumber", "AuditControlCode", "RecordNumber" }));
                objects.Add(new SyncObject("GO_Weltara_CompSlipLine", "Weltara_CompSlipLine", new string[] { "EmployeeId", "CheckNumber", "AuditControlCode", "PaymentNumber", "TransactionNumber" }));
        }
            #endregion Weltara Custom

            #region Custom Pay Statement
            if (modulesToSync.Contains("emp-westfargo"))
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "This is West Garderio Public Schools, so grab their custom pay statement");
                objects.Add(new SyncObject("GO_WestGarderio_CustomPayStatement", "WestGarderio_CustomPayStatement", new string[] { "UniqueID" }));
            }
            #endregion

            #endregion

            // If modulesToSync contains none of the tested keys, only the core entries from the
            // top of the method are returned.
            return objects;
        }

        /// <summary>
        /// Rebuilds GO_CompanySutaInfos for one facility. The connection is opened only if its
        /// state is not Open, and the method does not close it, so the caller owns the connection
        /// before and after the call.
        /// </summary>
        public void CreateBinaryStreamCompanySutaInfo(SqlConnection con, string facilityID)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            // One command object is reused for both statements. The drop and the CREATE VIEW run
            // as separate ExecuteNonQuery calls because T-SQL requires CREATE VIEW to be the first
            // statement in its batch.
            SqlCommand selectCommand = new SqlCommand("", con);

            // The view is dropped only if sysobjects has a view (xtype 'V') with this name, so the
            // first run on a new database does not fail on the drop.
            selectCommand.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [dbo].[{0}]", "GO_CompanySutaInfos");
            selectCommand.ExecuteNonQuery();

            // The rate is converted to DECIMAL before the division so that integer division does
            // not cut off the fraction; for example, a stored 27000000 gives 2.7. CompanyID uses
            // the altCompanyID value from GO_Extras, then the CompanyID value, then the database
            // name. Rows whose FUTASUTA is 'FED' are excluded. Single quotes in the facility ID
            // are doubled so the value stays inside the string literal. A null facility ID becomes
            // an empty string and matches only rows whose facility is empty.
            selectCommand.CommandText = string.Format(@"
CREATE VIEW GO_CompanySutaInfos AS
	SELECT FUTASUTA as [State], [ESTIDNBR] as [StateSutaID], CONVERT(DECIMAL, FUSUTXRT) / 10000000 as [SutaTaxRate], [FUSUWLMT] as [SutaWageBase], 0.0 as [EmploymentTrainingRate]
    ,COALESCE(ex2.Value, ex.Value, DB_NAME()) as CompanyID
	FROM B3980104 suta
    LEFT JOIN GO_Extras ex on ex.Name = 'CompanyID'
    LEFT JOIN GO_Extras ex2 on ex2.Name = 'altCompanyID'
    WHERE FUTASUTA <> 'FED' and BSSI_Facility_ID = '{0}';", (facilityID ?? string.Empty).Replace("'", "''"));

            selectCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds GO_Liabilities from three sources. GO_TaxDetail supplies state and federal
        /// withholding rows. GO_EmployeeSutaInfos supplies state unemployment rows. B3980107,
        /// joined to GO_EmployeesToSync, supplies 'US' unemployment rows. SQL Server resolves the
        /// objects a view references when the view is created, so the three GO_ views must already
        /// exist.
        /// </summary>
        public void CreateBinaryStreamLiabilities(SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SqlCommand selectCommand = new SqlCommand("", con);

            selectCommand.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_Liabilities");
            selectCommand.ExecuteNonQuery();

            // State jurisdictions get a 'US-' prefix, the same form the SUTA branch builds; for
            // example, 'OH' becomes 'US-OH', while federal rows keep their jurisdiction unchanged.
            // UNION, unlike UNION ALL, merges rows that are identical across branches. The SUTA
            // branch keeps only reporting years from two years before the current year onward; in
            // year Y, that is Y-2 through Y. In the third branch, dividing by 1000000.0 makes the
            // division decimal rather than integer.
            selectCommand.CommandText = $@"
CREATE VIEW GO_Liabilities AS
	SELECT [CheckDate] as [Date]
		,CASE WHEN [JurisdictionType] = 'State' THEN 'US-' + [Jurisdiction] ELSE [Jurisdiction] END as Jurisdiction
		,[TaxType] as [Type]
		,SUM([TaxAmount]) as [LiabilityAmount]
		,[CompanyID] as [CompanyID]
	FROM [dbo].[GO_TaxDetail]
	WHERE [JurisdictionType] IN ('State','Federal') and [TaxType] = 'Withholding' 
	GROUP BY [CheckDate], [Jurisdiction], [TaxType], [CompanyID], [JurisdictionType]

	UNION
	
	SELECT ReportingDate as [Date]
		,'US-' + LTRIM(RTRIM(State)) as [Jurisdiction]
		,'Unemployment' as [Type]
		,ROUND(sum(SutaTax),2) as [LiabilityAmount]
		,[CompanyID] as [CompanyID]
	FROM [dbo].[GO_EmployeeSutaInfos] WHERE YEAR(ReportingDate) >= YEAR(GETDATE()) - 2 
	GROUP BY [ReportingDate], [State], [CompanyID]
	
	UNION
	
	SELECT ENDDATE AS [Date]
		,'US' as [Jurisdiction]
		,'Unemployment' as [Type]
		,sum((YTDTXWGS * FUSUTXRT)/ 1000000.0) as [LiabilityAmount]
		,e.CompanyID as [CompanyID]
	FROM [dbo].[B3980107] g
	INNER JOIN [dbo].[GO_EmployeesToSync] e on e.EmployeeID = g.EMPLOYID 
	GROUP BY ENDDATE, e.CompanyID";

            selectCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds GO_CompanyStateW2Infos for one facility. It uses the same open-if-needed step,
        /// drop-then-create order and CompanyID fallback as the SUTA view. There is no FUTASUTA
        /// filter, so rows for every FUTASUTA value are kept.
        /// </summary>
        public void CreateBinaryStreamStateW2Infos(SqlConnection con, string facilityID)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SqlCommand selectCommand = new SqlCommand("", con);

            selectCommand.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_CompanyStateW2Infos");
            selectCommand.ExecuteNonQuery();

            selectCommand.CommandText = @"CREATE VIEW GO_CompanyStateW2Infos AS";
            selectCommand.CommandText += " SELECT FUTASUTA as [State], Stat_Tax_ID as [StateW2ID], COALESCE(aex.[Value], ex.[Value], DB_NAME()) as CompanyID";
            // The facility ID is joined into the SQL text with its single quotes doubled, and null
            // becomes an empty string, the same handling as in CreateBinaryStreamCompanySutaInfo.
            selectCommand.CommandText += " FROM B3980104 suta " +
                @"
                LEFT JOIN GO_Extras ex on ex.Name = 'CompanyID'
                LEFT JOIN GO_Extras aex on aex.Name = 'altCompanyID' 
                WHERE BSSI_Facility_ID = '" + (facilityID ?? string.Empty).Replace("'", "''") + "'";

            selectCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds two views in a set order. GO_BinaryStream940GrossTotals comes first, because
        /// GO_940CurrentYearTotals joins to it and SQL Server must find it when the second view is
        /// created. Both views keep only the current year, the previous year and one fixed year
        /// literal.
        /// </summary>
        public void CreateBinaryStream940Infos(SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SqlCommand selectCommand = new SqlCommand("", con);

            selectCommand.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_BinaryStream940GrossTotals");
            selectCommand.ExecuteNonQuery();

            selectCommand.CommandText = @"CREATE VIEW GO_BinaryStream940GrossTotals AS";
            // Gives the number of joined rows per reporting year as EmployeeCount, and the summed
            // WGTPCOMP as TotalWages, counting only employees present in GO_EmployeesToSync.
            selectCommand.CommandText += " SELECT RPTNGYR AS ReportingYear, COUNT(*) as EmployeeCount, SUM(WGTPCOMP) as TotalWages FROM UPR10101 h";
            selectCommand.CommandText += " inner join GO_EmployeesToSync e on e.EmployeeID = h.EMPLOYID where RPTNGYR in (YEAR(GETDATE()), YEAR(GETDATE()) - 1, 2017) group by RPTNGYR";
            selectCommand.ExecuteNonQuery();

            // The second view is dropped and recreated after the first, so it is rebuilt against
            // the new GO_BinaryStream940GrossTotals.
            selectCommand.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_940CurrentYearTotals");
            selectCommand.ExecuteNonQuery();

            selectCommand.CommandText = @"CREATE VIEW GO_940CurrentYearTotals AS";
            selectCommand.CommandText += " SELECT YEAR(ENDDATE) as ReportingYear, uprTotals.EmployeeCount, uprTotals.TotalWages, SUM(CAST(YEARWAGS as decimal(18,2))) AS FUTAWages,";
            // For each joined row, PaymentsOver7K adds the amount by which YEARWAGS exceeds
            // FUSUWLMT, and zero otherwise. Both values are cast to decimal(18,2) first. For
            // example, wages of 10000.00 against a limit of 7000.00 add 3000.00, while wages of
            // 5000.00 add 0.
            selectCommand.CommandText += " SUM(CASE WHEN CAST(YEARWAGS as decimal(18, 2)) > CAST(FUSUWLMT AS decimal(18, 2))";
            selectCommand.CommandText += " THEN CAST(YEARWAGS as decimal(18, 2))-CAST(FUSUWLMT as decimal(18, 2)) ELSE 0 END) AS PaymentsOver7K";
            selectCommand.CommandText += " FROM B3980107 bs inner join GO_EmployeesToSync e on e.EmployeeID = bs.EMPLOYID";
            // The inner join on year drops any year that has no row in the gross totals view.
            // EmployeeCount and TotalWages appear in GROUP BY because they are selected without an
            // aggregate.
            selectCommand.CommandText += " inner join GO_BinaryStream940GrossTotals uprTotals on uprTotals.ReportingYear = YEAR(ENDDATE)";
            selectCommand.CommandText += " WHERE YEAR(ENDDATE) in (YEAR(GETDATE()), YEAR(GETDATE()) - 1, 2017) GROUP BY YEAR(ENDDATE), uprTotals.EmployeeCount, uprTotals.TotalWages";
            selectCommand.ExecuteNonQuery();
        }
    }
}
