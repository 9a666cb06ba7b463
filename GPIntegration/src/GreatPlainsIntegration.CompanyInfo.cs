/*
 * Loads company-level data for one payroll filing run from Great Plains SQL databases into the
 * MagData tables, and records problems in IntegrationErrors or the log instead of throwing.
 * FillCompanyInfo reads the company's SY01500 row from the system database and builds a company
 * row, a federal W2 row and a 1099 row from database values and otherinfo settings. When
 * binaryStream is set, it then adds one extra company row per facility found in the company
 * database, deduplicated through the shared binaryStreamFacilities set. FillSpecialInfo copies
 * GSSPECIALINFO override rows and picks up a CA training tax rate. FillLiabilitiesAndPayments
 * copies liability rows for one jurisdiction, type and date range, and can mirror them as
 * payments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using Syvetix.GSUtils;

namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        /// <summary>
        /// Copies every GSSPECIALINFO row into MagData.SpecialTable, tagged with companyID. As a
        /// side effect it sets the employmentTrainingTaxRate field when a CA
        /// EmploymentTrainingTaxRate row is present.
        /// </summary>
        private void FillSpecialInfo()
        {
            // No WHERE clause, so every row in the table is loaded. [VALUE] is aliased to VAL,
            // which is the name the reader uses below.
            string query = "SELECT JURISDICTION, MAGMEDIATYPE, FIELDNAME, [VALUE] AS VAL FROM GSSPECIALINFO";
            try
            {
                // companyID is passed as the database argument here, whereas FillCompanyInfo
                // passes systemdb for SY01500. This query therefore runs against the company
                // database.
                using (SqlConnection connection = GreatPlains.GetSqlConnection(sqlserver,
                    companyID, userid, password))
                {
                    SqlCommand command = new SqlCommand(query, connection);
                    using (GSSqlDataReader dataReader = (GSSqlDataReader)
                        command.ExecuteReader())
                    {
                         while (dataReader.Read())
                         {

                             // NewRow only creates a detached row with the table's schema. The row
                             // is not part of SpecialTable until AddRow runs further down.
                             DataRow dr = MagData.SpecialTable.NewRow();
                             dr["CompanyID"] = companyID;
                             dr["Jurisdiction"] = dataReader.GetString("JURISDICTION");
                             dr["MagMediatype"] = dataReader.GetString("MAGMEDIATYPE");
                             dr["FieldName"] = dataReader.GetString("FIELDNAME");
                             dr["Value"] = dataReader.GetString("VAL");

                             //get employment training tax rate from GSSPECIALINFO. could be overridden.
                             try
                             {
                                 // All three conditions must hold: jurisdiction exactly "CA",
                                 // field name exactly "EmploymentTrainingTaxRate" and a non-DBNull
                                 // value. Any other row is still added, but it leaves
                                 // employmentTrainingTaxRate untouched.
                                 if (dr["Jurisdiction"].ToString() == "CA"
                                     && dr["FieldName"].ToString() == "EmploymentTrainingTaxRate"
                                     && dr["Value"] != DBNull.Value)
                                 {
                                     // When parsing fails, decimal.TryParse sets
                                     // employmentTrainingTaxRate to zero, so a value such as "abc"
                                     // replaces any earlier rate with 0 as well as adding the
                                     // error. If several CA rate rows exist, the last one read
                                     // wins.
                                     if (!decimal.TryParse(dr["Value"].ToString(), out employmentTrainingTaxRate))
                                     {
                                         IntegrationErrors.Add("Employment training tax rate in special info is not a valid number: " +
                                             dr["Value"].ToString());
                                     }
                                 }

                                 // The notice is added once per row that is successfully added, so
                                 // five special rows produce five identical notices. If AddRow
                                 // throws, its notice is skipped and the catch below records the
                                 // error instead.
                                 MagData.SpecialTable.AddRow(dr);
                                 IntegrationErrors.Add("Special Information was used in this Integration" +
                                     " which may override other company info."); 
                             }
                             catch (Exception ex)
                             {
                                 // Per-row catch. One bad row is reported and the loop carries on
                                 // with the next reader row.
                                 IntegrationErrors.Add("Error adding special info. Error: " + ex.Message);
                             }
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection or query failures end the whole load. Rows already added to
                // SpecialTable before the failure stay in place.
                IntegrationErrors.Add("There was an unexpected error while retriveiving from SQL table GSSPECIALINFO." +
                                "  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one Liabilities row per matching view row for the given jurisdiction and type.
        /// When fillPayments is true, it also appends a matching Payments row for each one.
        /// </summary>
        private void FillLiabilitiesAndPayments(string jurisdiction, string type, 
            DateTime reportingPeriodBeginDate, DateTime reportingPeriodEndDate, bool fillPayments)
        {
            try
            {
                using (SqlConnection connection = GreatPlains.GetSqlConnection(sqlserver,
                    companyID, userid, password))
                {
                    // BETWEEN is inclusive at both ends. A row dated exactly
                    // reportingPeriodEndDate is therefore included, as long as its time part does
                    // not exceed the end value.
                    SqlCommand command = new SqlCommand(
                        "select [Date], [SubType], [LiabilityAmount], [SubjectWages] from " +
                        "EFP_LiabilitiesWithSubTypes where Jurisdiction = @Jurisdiction and [Type] = @Type" +
                        " and [Date] between @BeginDate and @EndDate"
                        , connection);

                    command.Parameters.AddWithValue("@Jurisdiction", jurisdiction);
                    command.Parameters.AddWithValue("@Type", type);
                    command.Parameters.AddWithValue("@BeginDate", reportingPeriodBeginDate);
                    command.Parameters.AddWithValue("@EndDate", reportingPeriodEndDate);
                    // Uses the class-wide COMMANDTIMEOUT because this view can be slower than the
                    // plain table reads.
                    command.CommandTimeout = this.COMMANDTIMEOUT;

                    using (GSSqlDataReader dataReader = (GSSqlDataReader)
                        command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            DataRow dr = MagData.Liabilities.NewRow();
                            dr["CompanyID"] = companyID;
                            dr["Jurisdiction"] = jurisdiction;
                            dr["Type"] = type;
                            // These reads are by ordinal, so they depend on the column order of
                            // the SELECT above: 0 Date, 1 SubType, 2 LiabilityAmount, 3
                            // SubjectWages.
                            dr["LiabilityDate"] = dataReader.GetDate(0);
                            dr["SubType"] = dataReader.GetString(1);
                            dr["LiabilityAmount"] = dataReader.GetDecimal(2);
                            dr["SubjectWages"] = dataReader.GetDecimal(3);
                            MagData.Liabilities.Rows.Add(dr);
                            
                            // Each liability becomes a payment of the same amount on the same day.
                            // A 150.00 liability dated the 15th yields a 150.00 payment dated the
                            // 15th, and SubjectWages is not carried over.
                            if (fillPayments)
                            {
                                DataRow drPayment = MagData.Payments.NewRow();
                                drPayment["CompanyID"] = companyID;
                                drPayment["Jurisdiction"] = jurisdiction;
                                drPayment["Type"] = type;
                                drPayment["PaymentDate"] = dataReader.GetDate(0);
                                // The liability date is used both as the payment date and as the
                                // paid-through date, so every liability counts as paid in full on
                                // the day it arose.
                                drPayment["LiabilityPaidThroughDate"] = dataReader.GetDate(0);
                                drPayment["SubType"] = dataReader.GetString(1);
                                drPayment["PaymentAmount"] = dataReader.GetDecimal(2);
                                MagData.Payments.Rows.Add(drPayment);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only recorded. Liability and payment rows added before the
                // exception remain in MagData.
                IntegrationErrors.Add("There was a error reading from the SQL view EFP_LiabilitiesWithSubType." +
                    "  Processing will most likely not complete accurately without this view being restored." +
                    "  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the main company row, the federal W2 row and the 1099 row for companyID. If
        /// binaryStream is set, it then appends one CompanyInfoTable row per facility.
        /// </summary>
        private void FillCompanyInfo()
        {
            DataRow dataRow = MagData.CompanyInfoTable.NewRow();
            dataRow["CompanyID"] = this.companyID;
            // The otherinfo name has the characters < > + - / * ^ removed. For example, "A-B/C+D"
            // becomes "ABCD". The same stripping is applied wherever the SY01500 name is used
            // below.
            dataRow["CompanyName"] = otherinfo["CompanyName"].ToString().ToString().Replace("<", "").Replace(">", "").Replace("+", "").Replace("-", "").Replace("/", "").Replace("*", "").Replace("^", "");

            //load w2 specific info
            DataRow fw2Row = MagData.CompanyFedW2.NewRow();
            fw2Row["CompanyID"] = this.companyID;

            //load 1099 specific info
            DataRow infoRow = MagData.Company1099Info.NewRow();
            infoRow["CompanyID"] = this.companyID;

            //do the query
            string query = "SELECT CMPANYID, CMPNYNAM,";

            // The query is built piece by piece. Only the columns read further down affect the
            // rows produced.
            query += " TAXREGTN,";
            query += " ADRCNTCT, PHONE1, PHONE2, FAXNUMBR,";
            query += " ADDRESS1, ADDRESS2, ADDRESS3,";
            query += " CITY, COUNTY, STATE, ZIPCODE, CMPCNTRY, LOCATNID";

            query += " FROM SY01500";
            // INTERID is matched against companyID through a parameter, so the value is never
            // spliced into the SQL text.
            query += " WHERE INTERID = @InterID";

            Logger.WriteToLog(string.Format("Filling CompanyInfo for: {0}\r\nIsBinaryStream: {1}", companyID, binaryStream));

            try
            {
                // SY01500 lives in the system database, so this connection uses systemdb, unlike
                // the company-database connections elsewhere in this file.
                using (SqlConnection connection = GreatPlains.GetSqlConnection(sqlserver,
                    systemdb, userid, password))
                {
                    SqlCommand command = new SqlCommand(query, connection);
                    // The ?? sends DBNull when companyID is null, so building the parameter does
                    // not fail on a null value.
                    command.Parameters.AddWithValue("@InterID", (object)companyID ?? DBNull.Value);
                    command.CommandTimeout = this.COMMANDTIMEOUT;

                    using (GSSqlDataReader dataReader = (GSSqlDataReader)
                        command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // gpcompanyid is stored for the rest of the class. The binary stream
                            // SQL below also passes it to string.Format.
                            this.gpcompanyid = dataReader.GetShort("CMPANYID");


                            //this is the submitter company
                            if (this.companyID == submitter)
                            {

                                // The submitter is recognised only when companyID equals submitter
                                // exactly.
                                dataRow["IsSubmitter"] = "1";

                                //only write company name from master company if body company
                                //bit not populated
                                if (string.IsNullOrEmpty(dataRow["CompanyName"].ToString().Trim()))
                                {
                                    // For the submitter, the otherinfo name takes precedence. The
                                    // SY01500 name is used only when the stripped otherinfo name
                                    // is empty or whitespace.
                                    dataRow["CompanyName"] = dataReader.GetString("CMPNYNAM").ToString().Replace("<", "").Replace(">", "").Replace("+", "").Replace("-", "").Replace("/", "").Replace("*", "").Replace("^", "");
                                }
                            }
                            else
                            {
                                dataRow["IsSubmitter"] = "0";
                                // For any other company, the SY01500 name always replaces the
                                // otherinfo name set earlier.
                                dataRow["CompanyName"] = dataReader.GetString("CMPNYNAM").ToString().Replace("<", "").Replace(">", "").Replace("+", "").Replace("-", "").Replace("/", "").Replace("*", "").Replace("^", "");
                            }

                            // Both dates are stored as short date strings formatted with the
                            // current culture, not as DateTime values.
                            dataRow["ReportingDate"] = ReportingDate.ToShortDateString();
                            dataRow["CreationDate"] = DateTime.Now.ToShortDateString();
                            dataRow["EIN"] = dataReader.GetString("TAXREGTN");

                            //contact info
                            dataRow["ContactName"] = dataReader.GetString("ADRCNTCT");

                            // SplitPhone returns at least two parts. The first is stored as the
                            // phone number and the second as its extension.
                            string[] phone = SplitPhone(dataReader.GetString("PHONE1"));
                            dataRow["ContactPhone"] = phone[0];
                            dataRow["ContactPhoneExt"] = phone[1];

                            // Only the number part of the fax is kept; any extension is dropped.
                            string[] fax = SplitPhone(dataReader.GetString("FAXNUMBR"));
                            dataRow["ContactFax"] = fax[0];

                            //physical address
                            dataRow["cAddress1"] = dataReader.GetString("ADDRESS1");
                            dataRow["cAddress2"] = dataReader.GetString("ADDRESS2");
                            dataRow["cCity"] = dataReader.GetString("CITY");
                            dataRow["cCountyCode"] = dataReader.GetString("COUNTY");
                            dataRow["cState"] = dataReader.GetString("STATE");
                            // The first part from SplitZip goes to cZip and the second to
                            // cZipExtension.
                            string[] zip = SplitZip(dataReader.GetString("ZIPCODE"));
                            dataRow["cZip"] = zip[0];
                            dataRow["cZipExtension"] = zip[1];

                            //now fill in otherinfo crap
                            dataRow["TerminatingBusinessIndicator"] = otherinfo["TerminatingBusinessIndicator"];
                            dataRow["ContactEmail"] = otherinfo["ContactEmail"];
                            dataRow["ContactTitle"] = otherinfo["ContactTitle"];

                            //only for darwins... set 
                            dataRow["PeoAsoDyn"] = "Dyn"; //default

                            if (darwin)
                            {
                                // The value is lower-cased before comparison, so "True" and "TRUE"
                                // also give "Aso". Any other string gives "Peo".
                                dataRow["PeoAsoDyn"] = ((string)otherinfo["isASO"]).ToLower() == "true" ? "Aso" : "Peo";
                            }
                            
                            dataRow["DefaultHealthInsuranceAvailableIndicator"] = otherinfo["HealthInsuranceAvailable"];
                            dataRow["DefaultDependentHealthInsuranceAvailableIndicator"] = otherinfo["DependentHealthInsuranceAvailable"];


                            //PSD Code...
                            if (BoolInfo("chkQuarterlyAct32") || BoolInfo("chkMonthlyLocal") || BoolInfo("chkLocalW2"))
                            {
                                // A second connection to the company database is opened because
                                // the current one is still busy with the open SY01500 reader. An
                                // exception while opening it falls outside the inner try and
                                // reaches the outer handler.
                                using (SqlConnection newConnection = GreatPlains.GetSqlConnection(sqlserver,
                                    companyID, userid, password))
                                {
                                    try
                                    {
                                        string hqPSDCode = Act32Utils.GetValueFromAct32Hash("HQPSD", newConnection);

                                        if (string.IsNullOrEmpty(hqPSDCode))
                                        {
                                            Logger.WriteToLog(string.Format("Headquarter PSD code was null or empty for companyid: {0}", companyID));
                                        }
                                        else
                                        {
                                            // The first PSD code cached for a company is kept.
                                            // Later lookups for the same companyID still set
                                            // cPSDCode but do not replace the cached value.
                                            if (!companyIdToWorksitePSD.ContainsKey(companyID))
                                            {
                                                companyIdToWorksitePSD.Add(companyID, hqPSDCode);
                                            }

                                            dataRow["cPSDCode"] = hqPSDCode;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Failures here are only logged, not added to
                                        // IntegrationErrors. The company row is then added without
                                        // cPSDCode.
                                        Logger.WriteToLog(string.Format("Error getting HQ psd Code. server: {0}, compid: {1}, user: {2}", sqlserver, companyID, userid),
                                            ex);
                                    }
                                }
                            }

                            //add the row!
                            try
                            {
                                // Each of the three tables is added inside its own try. A failure
                                // on the company row does not stop the W2 and 1099 rows from being
                                // attempted.
                                MagData.CompanyInfoTable.AddRow(dataRow);
                            }
                            catch (Exception ex)
                            {
                                IntegrationErrors.Add("Error adding company info. Error: " + ex.Message);
                            }

                            //fill in the w2 info
                            fw2Row["MMREFPin"] = otherinfo["Pin"];
                            fw2Row["ResubIndicator"] = otherinfo["ResubIndicator"];
                            fw2Row["ResubWFID"] = otherinfo["ResubWFID"];
                            fw2Row["OtherEIN"] = otherinfo["OtherEIN"];

                            fw2Row["CompanyThirdPartySickPayIndicator"] = otherinfo["CompanyThirdPartySickPayIndicator"];
                            // Defaults to "N" and switches to "Y" only when the NonProfit option
                            // is set.
                            fw2Row["KindOfEmployer"] = "N";
                            if (BoolInfo("NonProfit"))
                            {
                                fw2Row["KindOfEmployer"] = "Y";
                            }

                            //add the w2 info
                            try
                            {
                                MagData.CompanyFedW2.AddRow(fw2Row);
                            }
                            catch (Exception ex)
                            {
                                IntegrationErrors.Add("Error adding company fed w2 info. Error: " + ex.Message);
                            }

                            //1099 specific info
                            infoRow["TransmitterControlCode"] = otherinfo["TCC"];

                            //add the row!
                            try
                            {
                                MagData.Company1099Info.AddRow(infoRow);
                            }
                            catch (Exception ex)
                            {
                                IntegrationErrors.Add("Error adding company 1099 info. Error: " + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add(
                    "There was a error reading from the SQL table SY01500 (CompanyTable)." + 
                    "  Processing will most likely not complete accurately without this table being restored." +
                    "  Error: " + ex.Message);
            }

            // Runs even if the SY01500 read failed. In that case dataRow still holds only the
            // values set before the query, and facility rows copy those.
            if (binaryStream)
            {
                try
                {
                    Logger.WriteToLog("Filling Company Info for Binary Stream...");

                    using (SqlConnection connection = GreatPlains.GetSqlConnection(sqlserver, 
                        companyID, userid, password))
                    {
                        // A single command object is reused: first for two schema probes, then for
                        // each facility query in turn.
                        using (SqlCommand command = new SqlCommand(""))
                        {
                            command.Connection = connection;
                            // This check decides whether facility tax IDs can be joined from
                            // B3900208. Without the table, TaxID is selected as an empty literal
                            // so the column still exists.
                            command.CommandText = "select COUNT(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'B3900208'";
                            bool hasBSTaxTable = SqlUtils.ExecuteScalarInt(command) > 0;

                            // If B3900400 has an ADRSCODE column, an extra priority 0 branch is
                            // added that finds the facility address through it.
                            command.CommandText = "select COUNT(*) from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = 'B3900400' and COLUMN_NAME = 'ADRSCODE'";
                            bool hasBSAddressColumn = (SqlUtils.ExecuteScalarInt(command) > 0);

                            Logger.WriteToLog(string.Format("HasBSTaxTable: {0}", hasBSTaxTable.ToString()));

                            // Clearing the set keeps deduplication limited to this run. The set is
                            // then filled as facilities are accepted across all queries.
                            binaryStreamFacilities.Clear();
                            List<string> bsSqls = new List<string>();

                           string insertAddressSql = "";

                           if (hasBSAddressColumn)
                           {
                               // Priority 0 branch, joining the location on ADRSCODE. It ends with
                               // UNION so that it can be placed directly in front of the generic
                               // query.
                               insertAddressSql = string.Format(@"
SELECT 0 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[B3900400] bss (NOLOCK) ON g.SGMNTID = bss.BSSI_Facility_ID
JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = bss.ADRSCODE
{1}

UNION

", 
                                    (hasBSTaxTable ? "ISNULL(tax.[TAXREGTN], '')" : "''") + " as TaxID",
                                    (hasBSTaxTable ? "LEFT JOIN B3900208 tax on tax.BSSI_Facility_ID = bss.BSSI_Facility_ID " : ""));
                           }

                           // Each branch finds a facility's location a different way: 1 by
                           // LOCATNID, 2 by PRBTADCD, 3 by PRSTADCD, 4 by a location whose ID
                           // equals the segment ID. Because the results are ordered by
                           // PriorityResult and later duplicates are skipped, each facility keeps
                           // the address from its lowest-numbered matching branch.
                           string sql = insertAddressSql + string.Format(@"
SELECT 1 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[B3900400] bss (NOLOCK) ON g.SGMNTID = bss.BSSI_Facility_ID
JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = bss.LOCATNID
{1}

UNION

SELECT 2 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[B3900400] bss (NOLOCK) ON g.SGMNTID = bss.BSSI_Facility_ID
JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = bss.PRBTADCD
{1}

UNION

SELECT 3 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[B3900400] bss (NOLOCK) ON g.SGMNTID = bss.BSSI_Facility_ID
JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = bss.PRSTADCD
{1}

UNION

SELECT 4 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[SY00600] loc (NOLOCK) on loc.LOCATNID = g.SGMNTID
{2}

ORDER BY PriorityResult, BSSI_Facility_ID",
(hasBSTaxTable ? "ISNULL(tax.[TAXREGTN], '')" : "''") + " as TaxID",
(hasBSTaxTable ? "LEFT JOIN B3900208 tax on tax.BSSI_Facility_ID = bss.BSSI_Facility_ID " : ""),
(hasBSTaxTable ? "LEFT JOIN B3900208 tax on tax.BSSI_Facility_ID = g.SGMNTID" : ""),
gpcompanyid);
                           // The generic query always runs; a company-specific query may be placed
                           // in front of it.
                           bsSqls.Add(sql);

                            if (otherinfo.ContainsKey("ParentCompanyID"))
                            {
                                try
                                {
                                    // A null ParentCompanyID becomes an empty string, which
                                    // matches no special case and yields no extra SQL.
                                    string companyId = (otherinfo["ParentCompanyID"] ?? "").ToString();
                                    string companySql = GetCompanySpecificBinaryStreamSql(companyId, hasBSTaxTable,
                                        hasBSAddressColumn);

                                    if (!string.IsNullOrEmpty(companySql))
                                    {
                                        // The company-specific query is inserted at index 0 so it
                                        // runs first. Its facilities are claimed before the
                                        // generic query can supply a different address for them.
                                        bsSqls.Insert(0, companySql);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteToLog("Failed trying to get company specific binary stream sql.", ex);
                                }
                            }

                            // Every query in the list runs, not just the first one that succeeds.
                            // Facilities already accepted are skipped through
                            // binaryStreamFacilities.
                            foreach (string bsSql in bsSqls)
                            {
                                command.CommandText = bsSql;
                                Logger.WriteToLog("Binary stream company info sql: " + command.CommandText);

                                try { 
                                    using (GSSqlDataReader dataReader = (GSSqlDataReader)
                                        command.ExecuteReader())
                                    {
                                        while (dataReader.Read())
                                        {
                                            DataRow bsRow = MagData.CompanyInfoTable.NewRow();

                                            // The facility row starts as a full copy of the main
                                            // company row, so contact details, dates, flags and
                                            // cPSDCode are inherited before the facility fields
                                            // overwrite some of them.
                                            foreach (DataColumn dc in MagData.CompanyInfoTable.Columns)
                                            {
                                                bsRow[dc] = dataRow[dc];
                                            }

                                            bsRow["IsSubmitter"] = "0";

                                            // A row is skipped if its facility was already
                                            // accepted by an earlier query or branch, or if it has
                                            // an empty facility ID or name. The copied row is then
                                            // discarded without being added.
                                            if (binaryStreamFacilities.Contains(dataReader.GetString("BSSI_Facility_ID")) ||
                                                string.IsNullOrEmpty(dataReader.GetString("BSSI_Facility_ID")) ||
                                                string.IsNullOrEmpty(dataReader.GetString("CompanyName")))
                                            {
                                                Logger.WriteToLog("No facilityID or No CompanyName was returned. Moving on without adding");
                                                continue;
                                            }

                                            // The facility ID is recorded before the row is added,
                                            // so a later duplicate is skipped even if adding this
                                            // row fails.
                                            binaryStreamFacilities.Add(dataReader.GetString("BSSI_Facility_ID"));
                                            string facilityId = dataReader.GetString("BSSI_Facility_ID");
                                            Logger.WriteToLog("Found FacilityID: " + facilityId);

                                            bsRow["CompanyID"] = facilityId;
                                            bsRow["CompanyName"] = dataReader.GetString("CompanyName");

                                            if (hasBSTaxTable)
                                            {
                                                // With no tax table, the facility keeps the EIN
                                                // copied from the company row.
                                                bsRow["EIN"] = dataReader.GetString("TaxID");
                                            }

                                            //fill in the physical address with the dirty data we have available
                                            if (dataReader.GetString("ADDRESS1").Length > 0)
                                            {
                                                // Address fields are overwritten only when ADDRESS1
                                                // is non-empty; otherwise the company address stays.
                                                // ZIPCODE is stored whole without SplitZip, and
                                                // cCountyCode keeps the company value.
                                                bsRow["cAddress1"] = dataReader.GetString("ADDRESS1");
                                                bsRow["cAddress2"] = dataReader.GetString("ADDRESS2");
                                                bsRow["cCity"] = dataReader.GetString("CITY");
                                                bsRow["cState"] = dataReader.GetString("STATE");
                                                bsRow["cZip"] = dataReader.GetString("ZIPCODE");

                                                //all we can do to get the companty is to look at 
                                                //gp's county and yank it if its 3 digits...
                                                //so that we can cache it for integrations that 
                                                //want it for doing lookups on things (montana)
                                                string countyCode = dataReader.GetString("COUNTY").Trim();
                                                // Only a trimmed three-character all-digit county is
                                                // cached. " 045 " is cached as "045", while "12" or
                                                // "ABC" is skipped, and the first code seen per
                                                // facility is kept.
                                                if (countyCode.Length == 3)
                                                {
                                                    int x = 0;
                                                    if (int.TryParse(countyCode, out x))
                                                    {
                                                        //cache it
                                                        if (!binaryStreamTxCountyCodes.ContainsKey(facilityId))
                                                        {
                                                            binaryStreamTxCountyCodes.Add(facilityId, countyCode);
                                                        }
                                                    }
                                                }
                                            }

                                            Logger.WriteToLog("Adding facility info to companyinfo");
                                            // If GetUpdateRows returns any rows for the new
                                            // facility row, the first one gets "(Submitter)"
                                            // appended to its CompanyID. For example, "101"
                                            // becomes "101(Submitter)", and this happens before
                                            // the facility row is added.
                                            DataRow[] ccis =  MagData.CompanyInfoTable.GetUpdateRows(bsRow);
                                            if (ccis != null && ccis.Length > 0)
                                            {
                                                string ccid = ccis[0]["CompanyID"].ToString();
                                                ccid = string.Format("{0}(Submitter)", ccid);
                                                ccis[0]["CompanyID"] = ccid;
                                            }
                                            MagData.CompanyInfoTable.Rows.Add(bsRow);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing query is logged and the loop moves on to the next
                                    // one. Rows and facility IDs added before the failure are
                                    // kept.
                                    Logger.WriteToLog("Error collecting BS company info. Trying again with next sql option", ex); 
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers connection and schema probe failures. If one occurs, no facility rows
                    // are added at all.
                    Logger.WriteToLog("Error while loading BS Facility information", ex);
                }
            }

            // The count includes the main company row plus every facility row added.
            Logger.WriteToLog(string.Format("CompanyInfo table has {0} companies loaded", MagData.CompanyInfoTable.Rows.Count));
        }

        /// <summary>
        /// Returns an extra facility query for a known parent company ID, or an empty string when
        /// none applies. The format arguments mirror those of the generic query in FillCompanyInfo.
        /// </summary>
        private string GetCompanySpecificBinaryStreamSql(string parentCompanyID, bool hasBSTaxTable, bool hasBSAddressColumn)
        {
            string strRet = "";

            switch (parentCompanyID)
            {
                case "17757":
                    // Priority 5 branch for this parent ID. It matches locations whose first three
                    // LOCATNID characters equal the segment ID, so a location "101-MAIN" would
                    // match segment "101".
                    strRet = string.Format(@"
--DEV: This one is for Sample Health Group PC:17757 who has their location table prefixed with 3 digit fac ID
SELECT 5 AS PriorityResult, g.SGMNTID as [BSSI_Facility_ID], g.[DSCRIPTN] as CompanyName, loc.[ADDRESS1], loc.[ADDRESS2], loc.[CITY], loc.[STATE], loc.[ZIPCODE], loc.[COUNTY],
{0}
FROM [dbo].[GL40200] g (NOLOCK)
JOIN [dbo].[SY00300] s (NOLOCK) ON g.SGMTNUMB = s.SGMTNUMB 
JOIN [dbo].[B3900100] bs (NOLOCK) ON s.SGMTNAME = bs.BSSI_Facility_Segment AND bs.SETUPKEY = 1
JOIN [dbo].[SY00600] loc (NOLOCK) on substring(loc.LOCATNID, 1, 3) = g.SGMNTID
{1}
",
                        (hasBSTaxTable ? "ISNULL(tax.[TAXREGTN], '')" : "''") + " as TaxID",
                        (hasBSTaxTable ? "LEFT JOIN B3900208 tax on tax.BSSI_Facility_ID = g.SGMNTID" : ""));
                    break;

                default:
                    // The empty result tells the caller to skip the insert, so only the generic
                    // query runs.
                    break;  //empty string means nothing
            }

            // The returned SQL is logged even when it is empty.
            Logger.WriteToLog("Returning company specific Binary Stream sql:\r\n" + strRet);
            return strRet;
        }
    }
}
