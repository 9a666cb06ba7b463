/*
 * Builds the set of table names the connector gathers for upload. One method merges two hard-coded
 * name lists into a single ArrayList that holds each name once, in the order it first appears. The
 * same partial class also declares a private three-value enum and a static flag that starts as
 * true; the method here reads neither of them. The name list is rebuilt from scratch on every
 * call, so each caller gets its own fresh ArrayList.
 */
namespace GP_GOConnector
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Linq;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;

    using QuaraNo.GOSyncWebSecureService;
    using IGOConnector;
    using IIntegration;

    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// Returns an untyped ArrayList of strings rather than the List it builds from, so callers
        /// must cast each element back to string. It takes no input and cannot return an empty
        /// result, because both name blocks are fixed and non-empty.
        /// </summary>
        private ArrayList GetTablesToUploadTFC()
        {
            // Starts empty and receives only names that are not already present, so it ends as the
            // deduplicated union of the two blocks below.
            var result = new ArrayList();

            // First block of names. Its order only sets the order of the result, because a name
            // keeps the position of its first appearance here. This block repeats at least one
            // name, B3900100, and the merge below collapses the repeat into a single entry.
            var tfcTablesToUpload = new List<string>
            {
                "UPR00100",
                "UPR00102",
                "UPR00300",
                "UPR00400",
                "UPR00500",
                "UPR00600",
                "UPR00700",
                "UPR00800",
                "UPR00900",
                "UPR00901",
                "UPR10101",
                "UPR10103",
                "UPR10104",
                "UPR10105",
                "UPR10106",
                "UPR10107",
                "UPR30100",
                "UPR30301",
                "UPR40100",
                "UPR40101",
                "UPR40300",
                "UPR40301",
                "UPR40500",
                "UPR40600",
                "UPR40800",
                "UPR40900",
                "UPR41200",
                "UPR41400",
                "UPR41401",
                "UPR10109",
                "UPR10110",
                "UPR10111",
                "UPR00111",
                "UPR40105",
                "UPR10100",
                "DU000020",
                "SY00300",
                "SY00100",
                "SY00600",
                "SY01200",
                "SY01500",
                "PM00100",
                "PM00200",
                "PM00202",
                "PM00300",
                "PM00204",
                "PM40104",
                "EX010130",
                "TFPMVendor1099PaymentDtl",
                "TFGLObjectLevel3Mstr",
                "TFPMVendorMstrExt",
                "TFPMLegalText",
                "GL40200",
                "B3900400",
                "B3900100",
                "B3900208",
                "B3980104",
                "B3980107",
                "B3980108",
                "B3980109",
                "B3980110",
                "B3980111",
                "B3980200",
                "B3980230",
                "B3940101",
                "B3900100",
                "B3900200",
                "BSSI0200",
                "PM10200",
                "PM20000",
                "PM30300",
                "PM30200",
                "B3900204",
                "B3920200",
                "B3920001",
                "B3990000",
                "HRDEP022",
                "HR2EMP02",
                "GS401KMAP",                
                "GS940CAPTURE",
                "GS941CAPTURE",                                                
                "GSHASH",
                "GSLOCALIDS",
                "GSLOCALMAP",
                "GSOTHERDEDMAP",                
                "GSWORKSITES",
                "GSNJW2",
                "GSNONEMPCLASSES",
                "GSOFFICERS",                
                "GSOWNERS",
                "GSSUTACAPTURE",                                                                
                "GSTAXDEPOSITS",
                "GSSPECIALINFO",
                "GSPCNSJOBS",
                "GSSQLUPDATES",
                "GS1099",
                "GSBS1099",                                                
                "GSVENDORCLASSMAP",
                "GSJOBCLASSMAP",
                "GSCOMBINE",
                "GSPAYMENTINFOS",
                "GSPAYMENTACCOUNTS",
                "GSREPORTINGUNITMAP",                                                
                "GSEEOLOCATIONS",
                "UPR30300",
                "GL00100",                                                                                
                "GSHSSUTACAPTURE",
                "GSHSFUTACAPTURE",
                "GSACT32HASH",
                "gslmapping",
                "GSEMPLOYEELOCATIONCHANGES",
                "GSEmployeeFutaWages",
                "GSEmployeeAddressHistory",
                "GSCompanyAddress",
                "GSEEAddressHistoryChecksums",
                "GSPaystubAddressHistory",
                "GSPayStubAddressMap",
                "GS_AcaEligibilityDetail",
                "GS_AcaEligibilitySettings",
                "GS_AcaEligibilityStatuses",
                "GS_AcaMeasurementGroups",
                "GS_AcaMeasurementGroupValues",
                "BE020230",
                "BE011031",
                "APR_APR30300",
                "DD30100",
                "DD30101",
                "UPR30200",
                "HRPOS022",
                "HREXTR12"
            };


            // Appended after the first block. Names here that already appear above, such as
            // SY00600, SY01200 or UPR00100, add nothing and keep their earlier position. Names
            // that are new here, such as UPR00501, TWUPR00100 or GSAUDITTRAIL, land after every
            // name from the first block, in the order listed here.
            tfcTablesToUpload.AddRange(new string[]
                                       {
                                       "SY00600"
                                       ,"SY01200"
                                       , "UPR00100"
                                       , "UPR00102"
                                       , "UPR00111"
                                       , "UPR00300"
                                       , "UPR00400"
                                       , "UPR00500"
                                       , "UPR00501"
                                       , "UPR00600"
                                       , "UPR00700"
                                       , "UPR00800"
                                       , "UPR00900"
                                       , "UPR10207"
                                       , "UPR30100"
                                       , "UPR30300"
                                       , "UPR30301"
                                       , "UPR40100"
                                       , "UPR40800"
                                       , "UPR40900"
                                       , "UPR40600"
                                       , "UPR41400"
                                       , "UPR41401"
                                       , "gslmapping"
                                       , "GSACT32HASH"
                                       , "GSEMPLOYEELOCATIONCHANGES"
                                       , "GSEMPLOYEEADDRESSCHANGES"
                                       , "GSWorkLocationChecksums"
                                       , "GSDPIChecksums"
                                       , "GO_TAXCODEMAPPING"
                                       , "TWUPR00100" //Employee Master Temp Table
                                       , "GSHASH" //Hash table for sync
                                       , "GSAUDITTRAIL" //Audit Trail table for sync
                                       , "GSEVENTLOG"
                                       , "GSSQLUPDATES" //outbound SQL
                                       , "GS_EmployeeSickLeaveInfo" // Sick Leave List Data
                                       , "GS_SickLeaveBegEndBalance" // Sick Leave History List Data
                                       , "GS_SickLeaveBeginningBalances"
                                       , "GS_SickLeaveEmployeeMainCodeInfo"
                                       , "GS_SickLeaveEmployeeTimeOffCodeInfo"
                                       , "GS_SickLeaveEmployeeTimeOffInfo"
                                       , "GS_SickLeaveLocals"
                                       , "GS_SickLeavePayrollBegEndBalance"
                                       , "GS_SickLeaveResults"
                                       , "GS_SickLeaveRuleAccrualCodes"
                                       , "GS_SickLeaveRuleSettings"
                                       , "GS_SickPayCodes"
                                       , "GS_YTDSickLeaveUsed"
                                       , "GS_SickLeaveLocations"
                                       , "GS_EEWorkLocationHistory"
                                       , "GS_WorkLocationPayStubMap"
                                       , "GS_WorkLocationPayHistoryView"
                                       , "GS_EmployeeSickRules"
                                       , "GS_EmployeeHoursWorkedInfo"
                                       , "GS_EmployeeRuleHoursWorkedInfo"
                                       , "GSCompanyView"
                                       , "GS_Aca1095"
                                       , "GS_Aca1095Dependents"
                                       , "GS_AcaBenefitCodes"
                                       , "GS_AcaDependentCoverages"
                                       , "GS_AcaDependents"
                                       , "GS_AcaEligibilityDetail"
                                       , "GS_AcaEligibilitySettings"
                                       , "GS_AcaEligibilityStatuses"
                                       , "GS_AcaEmployeeCoverageResults"
                                       , "GS_AcaMeasurementGroups"
                                       , "GS_AcaMeasurementGroupValues"
                                       , "GS_AcaPayrollBenefitHistory"
                                       , "GS_AcaAggGroupCompanies"
                                       , "GS_AcaAggGroups"
                                       , "GS_AcaAggMeasurementGroups"
                                       , "GS_AcaAggSafeHarborGroups"
                                       , "GS_AcaAggSafeHarborGroupValues"
                                       , "GS_AcaAggSafeHarborPayCodes"
                                       , "BE011031"
                                       , "BE020230"
                                       , "BE010130"
                                       , "HR2BEN10"
                                       , "AHRTA330"
                                       , "EX010130"
                                       , "TATM0130"
                                       , "TATM1030"
                                       , "TATX1030"
                                       });

            // Merges both blocks in one pass over the combined list. Each Contains call scans the
            // whole result built so far, so the work grows with the square of the combined list
            // length.
            foreach (string t in tfcTablesToUpload)
            {
                // ArrayList.Contains compares strings with string equality, which is ordinal and
                // case-sensitive. A second exact SY00600 is therefore dropped, but the same name
                // spelled with different letter case would be kept as a separate entry. Trace:
                // SY00600 is added while the loop walks the first block. When the loop reaches it
                // again as the first name of the appended block, Contains returns true and the
                // name is skipped, so the result still holds one SY00600 at its original position.
                if (!result.Contains(t))
                    result.Add(t);
            }

            // Each call allocates new lists and keeps nothing between calls, so changes a caller
            // makes to the returned ArrayList cannot affect the next call.
            return result;

        }

        /// <summary>
        /// Private enum with default int values: Earnings is 0, Deductions is 1 and Benefits is 2.
        /// Reordering these members or inserting a new one before the end shifts these numbers,
        /// which matters anywhere a value is stored, cast or compared as an integer.
        /// </summary>
        private enum DetailType
        {
            /// <summary>
            /// Value 0, which is also the default of any uninitialized DetailType field or
            /// variable.
            /// </summary>
            Earnings,
            /// <summary>
            /// Value 1.
            /// </summary>
            Deductions,
            /// <summary>
            /// Value 2, the highest defined member; casting a larger int to DetailType still
            /// compiles but matches no named member.
            /// </summary>
            Benefits
        }

        /// <summary>
        /// Static, so one value is shared by every GP_Connector instance in the process rather than
        /// kept per connector. Its initializer runs once when the class is first initialized, so it
        /// starts as true, and any later change is seen by all instances from then on. The
        /// upload-list method in this part neither reads nor resets it.
        /// </summary>
        private static bool autoSyncListNeedsToBeCleared = true;
    }

}
