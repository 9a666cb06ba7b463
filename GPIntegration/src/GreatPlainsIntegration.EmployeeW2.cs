/*
 * Loads one reporting year of W-2 data from the payroll database into the MagData tables, in a
 * fixed order over one connection and one reused command. First it reads employee name, address
 * and federal amounts. Then it adds special box 12 and other box 14 amounts and a transit tax sum
 * written into box 14. After that it fills state W-2 rows and company state IDs, and finally local
 * and other-local rows. The first pass creates the federal rows, and the later box passes only
 * update rows that already exist, so the order of the passes matters. Before each pass, a count
 * query raises the progress bar maximum. Problems with single records are added to
 * IntegrationErrors, while any exception stops all remaining passes.
 */
#pragma warning disable 1591

using Syvetix.GSUtils;
using QuaraNo.ZalsaNex;
using TORVORIO.Messaging.Objects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TFCCommon;

namespace Syvetix
{
    public partial class GreatPlainsIntegration: IIntegration, IDisposable
    {
        /// <summary>
        /// Every query filters on ReportingDate.Year. The darwin flag switches each source table
        /// from UPR101xx to TWUPR101/104–107, and a failure anywhere inside the try block is
        /// reported as a single error.
        /// </summary>
        private void FillEmployeeYearEndInfo(ProgressBar prog)
        {
            // This notice is added before any reading is done, so it appears in IntegrationErrors
            // even when the load succeeds.
            IntegrationErrors.Add("Year End Information is being loaded in the MDS.");

            // Get a list of all Employees that have YTD Wages/Tips
            string sqlText = "SELECT EMPLOYID, DEPRTMNT, LASTNAME, FRSTNAME, MIDLNAME,";
            sqlText += " ADDRESS1, ADDRESS2, ADDRESS3, CITY, STATE, ZIPCODE,";
            // COUNTRY is a literal in the select list, so every row returns the same value.
            sqlText += " Foreign_Address, Foreign_StateProvince, Foreign_Postal_Code, CCode, 'USA' as COUNTRY,";
            sqlText += " W2CTRNBR, SOCSCNUM, W2BFSTEM, W2BFPPLN,";
            sqlText += " W2BFDCSD, W2BFLREP, W2BF942E, W2BFSTTL, W2BFDCMP,";
            sqlText += " WGTPCOMP, FEDITXWH, SSECWAGS, SSTXWHLD, MCRWGTPS, MDCRTXWH, SSECTIPS,";
            sqlText += " ALOCTIPS, ADEICPMT, DEPCRBFT, NQLFPLNS, BNINCWGS";

            // The darwin table carries three special (SPC/SPCL) slots and three other (OTH/OTHR)
            // slots per row. A fourth special slot, with differently named columns, is selected
            // only when has4thSpecialBox12Column is set.
            if (darwin)
            {
                // The fourth-slot columns are read later only under the same
                // has4thSpecialBox12Column check, so the two conditions must stay paired.
                sqlText += ", SPC1BNUM, SPC1CODE, SPCL1AMT, SPC2BNUM, SPC2CODE, SPCL2AMT, SPC3BNUM, SPC3CODE, SPCL3AMT"
                    + (has4thSpecialBox12Column ? " ,SPC4BNUM, SPECIAL4CODE, SPECIAL4AMOUNT" : "");
                sqlText += ", OTH1BNUM, OTH1CODE, OTHR1AMT, OTH2BNUM, OTH2CODE, OTHR2AMT, OTH3BNUM, OTH3CODE, OTHR3AMT";
                sqlText += " FROM TWUPR101";
            }
            else
            {
                sqlText += " FROM UPR10101";
            }

            // The year is placed into the SQL text as a number; later queries build the same
            // filter.
            sqlText += " WHERE RPTNGYR = " + ReportingDate.Year;
            // An employee with zero federal, social security and Medicare wages gets no federal
            // row here. The later box 12 and box 14 passes only update existing federal rows, so
            // that employee's box amounts are dropped too.
            sqlText += " AND (WGTPCOMP > 0 OR SSECWAGS > 0 OR MCRWGTPS > 0)";

            sqlText += " ORDER BY EMPLOYID";

            // Keyed by employee id, this map keeps the first WGTPCOMP value read for each id; a
            // duplicate id does not replace it.
            Dictionary<string, decimal> empWages = new Dictionary<string, decimal>();
            
            try
            {
                // fedrow is reassigned for every record in each pass; this first value is only a
                // starting row.
                DataRow fedrow = MagData.EmployeeFedW2.NewRow();

                // One connection serves every query in the method. The command switches between
                // each pass's count query and its data query by changing CommandText.
                using (SqlConnection cn = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    // The count form of the query gives the number of records, which becomes the
                    // progress bar maximum for this first pass.
                    SqlCommand cmd = new SqlCommand(SqlUtils.GetCountSql(sqlText), cn);
                    cmd.CommandTimeout = COMMANDTIMEOUT;
                    // The progress bar is reset only here. The later passes add their counts to
                    // Maximum rather than resetting it.
                    prog.Value = 0;
                    prog.Maximum = Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = sqlText;

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Pumping window messages keeps the form responsive while the rows
                            // stream in.
                            Application.DoEvents();
                            DataRow emleerow = MagData.EmployeeInfoTable.NewRow();

                            emleerow["CompanyID"] = this.companyID;
                            // CompanyID starts as the current company. When binaryStream is on and
                            // the employee has an entry in binaryStreamEmpFacilities, that entry
                            // replaces it. Every row type below repeats this override so that keys
                            // match across the tables.
                            string employeeId = reader.GetString("EMPLOYID");

                            if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
                            {
                                emleerow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
                            }
                            emleerow["EmployeeID"] = employeeId;

                            // An id whose first character sorts above '~' (U+007E), for example
                            // one starting with 'é' (U+00E9), is reported and skipped. An empty id
                            // passes this check.
                            if (employeeId.Length > 0 && employeeId[0] > '~')
                            {
                                IntegrationErrors.Add("There was a record with an invalid employee id in the Year End W2 table (UPR10101) that is being ignored.  EmployeeID - " + employeeId);
                                continue;
                            }

                            // If the employee master load already holds a row with the same key,
                            // that row is reused, and the name and address from this table
                            // overwrite it. Otherwise the new row is filled, and an error records
                            // that it came only from the year-end table.
                            DataRow[] foundrowsee = MagData.EmployeeInfoTable.GetUpdateRows(emleerow);

                            if (foundrowsee.Length > 0)
                                emleerow = foundrowsee[0];
                            else
                                IntegrationErrors.Add("An Employee was found in the Year End W2 table (UPR10101) that was not in the Employee Master table (UPR00100).  This employee (" + employeeId + ") is being added with employee information from the year end table.");

                            emleerow["SSN"] = reader.GetString("SOCSCNUM");
                            emleerow["LastName"] = reader.GetString("LASTNAME");
                            emleerow["FirstName"] = reader.GetString("FRSTNAME");
                            emleerow["MiddleName"] = reader.GetString("MIDLNAME");
                            emleerow["eAddress1"] = reader.GetString("ADDRESS1");
                            emleerow["eAddress2"] = reader.GetString("ADDRESS2");
                            emleerow["eCity"] = reader.GetString("CITY");

                            // A flag value of 1 selects the foreign postal code, province and
                            // CCode. Any other value takes the US branch with a state and a split
                            // zip.
                            if (reader.GetByte("Foreign_Address") == 1)
                            {
                                emleerow["eForeignAddressIndicator"] = "True";
                                emleerow["eForeignPostal"] = reader.GetString("Foreign_Postal_Code");
                                emleerow["eForeignState"] = reader.GetString("Foreign_StateProvince");
                                emleerow["eCountryCode"] = reader.GetString("CCode");
                            }
                            else
                            {
                                emleerow["eState"] = reader.GetString("STATE");
                                // The code reads zip[0] and zip[1], so SplitZip must return two
                                // entries: the base zip and its extension.
                                string[] zip = SplitZip(reader.GetString("ZIPCODE"));
                                emleerow["eZip"] = zip[0];
                                // Added to Handle Canada...
                                if (reader.GetString("COUNTRY") != null && reader.GetString("COUNTRY").Trim() == "CA" && reader.GetString("COUNTRY")!="")
                                {
                                    emleerow["eZip"] = reader.GetString("ZIPCODE").Trim().Replace("-", "");
                                }

                                emleerow["eZipExtension"] = zip[1];
                                // Every address that is not flagged as foreign gets the country
                                // code US.
                                emleerow["eCountryCode"] = "US";
                            }

                            emleerow["Department"] = reader.GetString("DEPRTMNT");

                            // The employee row is written back here, before the federal row for
                            // the same record is built.
                            MagData.EmployeeInfoTable.UpdateRow(emleerow);

                            // A fresh federal row is built for each record and handed to
                            // AddandCombine at the end of the loop, rather than being looked up
                            // first.
                            fedrow = MagData.EmployeeFedW2.NewRow();
                            fedrow["CompanyID"] = this.companyID;

							if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
							{
                                fedrow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
							}

							fedrow["EmployeeID"] = employeeId;
                            decimal fedWages = reader.GetDecimal("WGTPCOMP");

                            fedrow["FederalWages"] = fedWages;

                            #region empWages stuff
                            // Only the first WGTPCOMP seen for an employee is kept, even if the
                            // query returns that id again.
                            if (!empWages.ContainsKey(employeeId)) {
                                empWages.Add(employeeId, reader.GetDecimal("WGTPCOMP"));
                            }
                            #endregion

                            fedrow["FederalTaxWithheld"] = reader.GetDecimal("FEDITXWH");
                            fedrow["SocialSecurityWages"] = reader.GetDecimal("SSECWAGS");
                            fedrow["SocialSecurityTaxWithheld"] = reader.GetDecimal("SSTXWHLD");
                            fedrow["MedicareWages"] = reader.GetDecimal("MCRWGTPS");
                            fedrow["MedicareTaxWithheld"] = reader.GetDecimal("MDCRTXWH");
                            fedrow["SocialSecurityTips"] = reader.GetDecimal("SSECTIPS");
                            fedrow["AllocatedTips"] = reader.GetDecimal("ALOCTIPS");
                            fedrow["AdvancedEarnedIncomeCredit"] = reader.GetDecimal("ADEICPMT");
                            if (employeeId == "10179") {
                                Logger.WriteToLog($"Found EE: 10179");
                                decimal tempAmt = reader.GetDecimal("DEPCRBFT");
                                Logger.WriteToLog($"10179 has {tempAmt.ToString("c")} in dep care.");
                            }
                            fedrow["DependentCareBenefits"] = reader.GetDecimal("DEPCRBFT");
                            fedrow["NonQualifiedPlan457"] = reader.GetDecimal("NQLFPLNS");

                            // These byte columns are flags. Only a value of 1 gives true; any
                            // other value gives false.
                            fedrow["StatutoryEmployeeIndicator"] = reader.GetByte("W2BFSTEM") == 1;
                            fedrow["RetirementPlanIndicator"] = (reader.GetByte("W2BFPPLN") == 1);
                            fedrow["ThirdPartySickPayIndicator"] = (reader.GetByte("W2BFDCMP") == 1);
                            fedrow["ControlNumberW2"] = reader.GetString("W2CTRNBR");

                            if (darwin)
                            {
                                // The loop runs for i = 1 to 3. For example, i = 2 reads SPCL2AMT,
                                // SPC2CODE and SPC2BNUM. An amount with box number 12 and code "D"
                                // is written to the column "Box12D" if the table has that column;
                                // if not, the amount is skipped without an error.
                                for (int i = 1; i < 4; i++)
                                {
                                    decimal specialamt = reader.GetDecimal("SPCL" + i + "AMT");
                                    // Zero or negative special amounts are ignored, and so is any
                                    // special slot whose box number is not 12.
                                    if (specialamt > 0)
                                    {
                                        string code = reader.GetString("SPC" + i + "CODE");
                                        if (reader.GetInt("SPC" + i + "BNUM") == 12)
                                        {
                                            if (fedrow.Table.Columns.Contains("Box12" + code))
                                            {
                                                fedrow["Box12" + code] = specialamt;
                                            }
                                        }
                                    }

                                    // Other amounts go into the box 14 position that matches their
                                    // source slot. OTH2 fills Box14Label2 and Box14Amount2, even
                                    // when slot 1 is empty, so positions are not packed.
                                    decimal otheramt = reader.GetDecimal("OTHR" + i + "AMT");
                                    if (otheramt > 0)
                                    {
                                        string thiscode = reader.GetString("OTH" + i + "CODE");
                                        if (reader.GetInt("OTH" + i + "BNUM") == 14)
                                        {
                                            fedrow["Box14Label" + i] = reader.GetString("OTH" + i + "CODE");
                                            fedrow["Box14Amount" + i] = otheramt;
                                        }
                                    }
                                }

                                // The fourth special slot follows the same rules as slots 1–3 but
                                // uses its own column names.
                                if (has4thSpecialBox12Column)
                                {
                                    decimal specialamt = reader.GetDecimal("SPECIAL4AMOUNT");
                                    if (specialamt > 0)
                                    {
                                        string code = reader.GetString("SPECIAL4CODE");
                                        if (reader.GetInt("SPC4BNUM") == 12)
                                        {
                                            if (fedrow.Table.Columns.Contains("Box12" + code))
                                            {
                                                fedrow["Box12" + code] = specialamt;
                                            }
                                        }
                                    }
                                }
                            }

                            // AddandCombine takes the finished federal row, including any box 12
                            // and box 14 values set above.
                            MagData.EmployeeFedW2.AddandCombine(fedrow);
                            prog.Increment(1);
                        }
                    }

                    // Second pass: each row holds one special amount with its box number and code,
                    // for employees who already have a federal row.
                    sqlText = "SELECT RPTNGYR, EMPLOYID, SPCLCODE, SPCLBNUM, SPCLAMNT";
                    if (darwin)
                    {
                        sqlText += " FROM TWUPR104";
                    }
                    else
                    {
                        sqlText += " FROM UPR10104";
                    }

                    sqlText += " WHERE RPTNGYR = " + ReportingDate.Year;
                    sqlText += " AND SPCLAMNT > 0";

                    // The count for this pass is added to the existing maximum, so the bar spans
                    // all passes together.
                    cmd.CommandText = SqlUtils.GetCountSql(sqlText);
                    prog.Maximum += Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = sqlText;

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            
                            fedrow = MagData.EmployeeFedW2.NewRow();
                            fedrow["CompanyID"] = this.companyID;

                            string employeeId = reader.GetString("EMPLOYID");

							if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
							{
                                fedrow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
							}

							fedrow["EmployeeID"] = employeeId;

                            // The lookup uses the CompanyID and EmployeeID just set. An employee
                            // with no federal row from the first pass is skipped here, but still
                            // counts toward progress.
                            DataRow[] foundrows = MagData.EmployeeFedW2.GetUpdateRows(fedrow);

                            if (foundrows.Length > 0)
                            {
                                fedrow = foundrows[0];
                                // The column name is built from the box number and code. For
                                // example, SPCLBNUM 12 and SPCLCODE "DD" give "Box12DD". An
                                // existing value is overwritten, so this table takes priority over
                                // a darwin slot with the same code.
                                string fieldname = "Box" + reader.GetShort("SPCLBNUM") + reader.GetString("SPCLCODE");
                                if (fedrow.Table.Columns.Contains(fieldname))
                                {
                                    fedrow[fieldname] = reader.GetDecimal("SPCLAMNT");
                                }
                                else
                                {
                                    // An unknown box/code pair drops only that amount; the record
                                    // still counts toward progress.
                                    IntegrationErrors.Add("W2 Special Box Information is being excluded because a Box was found that didnt exist. '" + fieldname + "'");

                                }
                            }
                            prog.Increment(1);
                        }
                    }

                    // Third pass: sorting by employee and code means each employee's box 14
                    // entries fill free slots in code order.
                    sqlText = "SELECT RPTNGYR, EMPLOYID, OTHRCODE, OTHBXNUM, OTHRAMNT";
                    if (darwin)
                    {
                        sqlText += " FROM TWUPR107";
                    }
                    else
                    {
                        sqlText += " FROM UPR10107";
                    }

                    sqlText += " WHERE RPTNGYR = " + ReportingDate.Year;
                    sqlText += " AND OTHRAMNT > 0";
                    sqlText += " ORDER BY EMPLOYID, OTHRCODE";

                    cmd.CommandText = SqlUtils.GetCountSql(sqlText);
                    prog.Maximum += Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = sqlText;

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {

                            fedrow = this.MagData.EmployeeFedW2.NewRow();
                            fedrow["CompanyID"] = this.companyID;
							string employeeId = reader.GetString("EMPLOYID");

							if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
							{
                                fedrow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
							}
							fedrow["EmployeeID"] = employeeId;

                            DataRow[] foundrows = MagData.EmployeeFedW2.GetUpdateRows(fedrow);

                            if (foundrows.Length > 0)
                            {
                                fedrow = foundrows[0];
                                // Can only import Box14..
                                if (reader.GetShort("OTHBXNUM") == 14)
                                {
                                    // The position is the first of labels 1–10 that is DBNull. For
                                    // example, with labels 1 and 3 set from the darwin slots,
                                    // position 2 is chosen. If all ten labels are set, position
                                    // stays 0 and the amount is dropped.
                                    int position = 0;
                                    if (fedrow["Box14Label1"] == DBNull.Value)
                                    {
                                        position = 1;
                                    }
                                    else if (fedrow["Box14Label2"] == DBNull.Value)
                                    {
                                        position = 2;
                                    }
                                    else if (fedrow["Box14Label3"] == DBNull.Value)
                                    {
                                        position = 3;
                                    }
                                    else if (fedrow["Box14Label4"] == DBNull.Value)
                                    {
                                        position = 4;
                                    }
                                    else if (fedrow["Box14Label5"] == DBNull.Value)
                                    {
                                        position = 5;
                                    }
                                    else if (fedrow["Box14Label6"] == DBNull.Value)
                                    {
                                        position = 6;
                                    }
                                    else if (fedrow["Box14Label7"] == DBNull.Value)
                                    {
                                        position = 7;
                                    }
                                    else if (fedrow["Box14Label8"] == DBNull.Value)
                                    {
                                        position = 8;
                                    }
                                    else if (fedrow["Box14Label9"] == DBNull.Value)
                                    {
                                        position = 9;
                                    }
                                    else if (fedrow["Box14Label10"] == DBNull.Value)
                                    {
                                        position = 10;
                                    }
                                    if (position > 0)
                                    {
                                        fedrow["Box14Label" + position] = reader.GetString("OTHRCODE");
                                        fedrow["Box14Amount" + position] = reader.GetDecimal("OTHRAMNT");
                                    }
                                }
                            }
                            prog.Increment(1);
                        }
                    }

                    /****************Logic to Handle Or Transit Taxes******************************/

                    String passCode = "";
                    String passCodeType = "";
                    int passNum = 0;

                    // The source of the code depends on the executable path. When the path does
                    // not contain the checked name, the code and type come from GO_TAXCODEMAPPING.
                    // Otherwise they come from the GSHASH transit setting.
                    if (!Application.ExecutablePath.ToLower().Contains("syvetixcenter.exe"))
                    {
                        passCode = GetCodeFromConnector(out passNum);
                    }
                    else 
                    {
                        if (!string.IsNullOrEmpty(GetORTransitCode()))
                        {
                            // The GSHASH value is read as "type~code". A value with no '~' makes
                            // index 1 throw, and the outer catch then stops the state and local
                            // passes as well.
                            passCodeType = GetORTransitCode().Split('~')[0];
                            passCode = GetORTransitCode().Split('~')[1];

                            if (passCodeType != null)
                            {
                                // The type text maps to PYRLRTYP: Local Tax → 5, Deduction → 2,
                                // Benefit → 3. Any other text leaves passNum at 0.
                                switch (passCodeType)
                                {
                                    case "Local Tax":
                                        passNum = 5;
                                        break;
                                    case "Deduction":
                                        passNum = 2;
                                        break;
                                    case "Benefit":
                                        passNum = 3;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                passNum = 0;
                            }
                        }
                        else
                        {
                            passNum = 0;
                            passCode = "";
                        }
                    }

                    // For each employee, the twelve monthly wage columns are summed across all
                    // UPR30301 rows that match the code and record type.
                    String ORTransitsql = "Select DISTINCT EMPLOYID, SUM(MTDWAGES_1 + MTDWAGES_2 + MTDWAGES_3 + MTDWAGES_4 + MTDWAGES_5 + MTDWAGES_6 + MTDWAGES_7 + MTDWAGES_8 + MTDWAGES_9 + MTDWAGES_10 + MTDWAGES_11 + MTDWAGES_12) AS ORSTTT ";
                    ORTransitsql += "FROM UPR30301 WHERE PAYROLCD = @passCode AND PYRLRTYP =" + passNum + " GROUP BY EMPLOYID";
                    // The code is passed as a parameter. It stays attached to cmd for the
                    // remaining queries, which do not reference it.
                    cmd.Parameters.AddWithValue("@passCode", passCode);

                    cmd.CommandText = SqlUtils.GetCountSql(ORTransitsql);
                    prog.Maximum += Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = ORTransitsql;

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            fedrow = MagData.EmployeeFedW2.NewRow();
                            fedrow["CompanyID"] = this.companyID;
                            string employeeId = reader.GetString("EMPLOYID");
                            fedrow["EmployeeID"] = employeeId;

                            // Box 14 is written only when the GSHASH transit setting is non-empty;
                            // that setting is read from the database again for every row.
                            if (!string.IsNullOrEmpty(GetORTransitCode()))
                			{
                				// If no federal row exists, fedrow stays the new row from NewRow,
                				// which this code does not add to the table, so the amount is not
                				// stored.
                				DataRow[] foundrows = MagData.EmployeeFedW2.GetUpdateRows(fedrow);

                				if (foundrows.Length > 0)
                				{
                					fedrow = foundrows[0];
                				}

                				// EmptyBox14 counts the filled amounts starting from slot 1. If
                				// amounts 1 and 2 are filled, it returns 2, and label 3 and amount
                				// 3 receive the transit sum. The label must be written first:
                				// EmptyBox14 checks amounts, so writing the amount first would
                				// push the label to slot 4.
                				if (EmptyBox14(fedrow) < 10)
                				{
                					fedrow["Box14Label" + (EmptyBox14(fedrow) + 1)] = "ORSTTT";
                					fedrow["Box14Amount" + (EmptyBox14(fedrow) + 1)] = reader.GetDecimal("ORSTTT");
                				}
                			}

                        }
                    }


                    // Maps each state to the first non-empty employer ID met for it; these values
                    // later become the company state W-2 rows.
                    Hashtable stateestids = new Hashtable();
                    sqlText = "SELECT RPTNGYR, EMPLOYID, STATECD, STATINTX, STATEWGS, ESTIDNBR";

                    if (darwin)
                    {
                        sqlText += " FROM TWUPR105";
                    }
                    else
                    {
                        sqlText += " FROM UPR10105";
                    }

                    sqlText += " WHERE RPTNGYR = " + ReportingDate.Year;
                    // Only rows with positive state wages are loaded.
                    sqlText += " AND STATEWGS > 0";

                    cmd.CommandText = SqlUtils.GetCountSql(sqlText);
                    prog.Maximum += Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = sqlText;

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Application.DoEvents();
                            DataRow empstaterow = MagData.EmployeeStateW2.NewRow();
                            empstaterow["CompanyID"] = this.companyID;
                            string employeeId = reader.GetString("EMPLOYID");
							if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
							{
                                empstaterow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
							}

							empstaterow["EmployeeID"] = employeeId;
                            empstaterow["State"] = reader.GetString("STATECD");
                            // The lookup key includes State, so an employee gets one state row per
                            // state code, and an existing row is reused.
                            DataRow[] foundrowsse = MagData.EmployeeStateW2.GetUpdateRows(empstaterow);
                            if (foundrowsse.Length > 0)
                                empstaterow = foundrowsse[0];

                            empstaterow["AnnualStateWages"] = reader.GetDecimal("STATEWGS", true);
                            empstaterow["AnnualStateTaxWithheld"] = reader.GetDecimal("STATINTX");
                            // Only the first non-empty ESTIDNBR for each state is kept; a
                            // different ID found later for the same state is ignored.
                            if (!stateestids.Contains((string)empstaterow["State"]) && reader.GetString("ESTIDNBR") != string.Empty)
                                stateestids.Add((string)empstaterow["State"], reader.GetString("ESTIDNBR"));

                            // Each NY state record also adds an EmployeeSutaInfo row for the
                            // employee, with zero quarterly SUTA and taxable wages.
                            if (reader.GetString("STATECD") == "NY")
                            {
                                var sutarow = MagData.EmployeeSutaInfo.NewRow();
                                sutarow["CompanyID"] = this.companyID;
                                if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
                                {
                                    sutarow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
                                }
                                sutarow["EmployeeID"] = employeeId;
                                sutarow["State"] = reader.GetString("STATECD");
                                sutarow["QuarterlySutaWages"] = 0.0m;
                                sutarow["QuarterlyTaxableWages"] = 0.0m;
                                MagData.EmployeeSutaInfo.AddandCombine(sutarow);

                            }
                            // A failed update is logged and recorded for this employee and state
                            // only. The loop continues, and the progress bar is not advanced for
                            // that record.
                            try
                            {
                                MagData.EmployeeStateW2.UpdateRow(empstaterow);
                                prog.Increment(1);
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLog(ex, "Unable to properly set annual state wages for " + reader.GetString("EMPLOYID") + " in " + reader.GetString("STATECD"));
                                IntegrationErrors.Add("Unable to properly set annual state wages for " + reader.GetString("EMPLOYID") + " in " + reader.GetString("STATECD") + ".  Error: " + ex.Message);
                            }
                        }
                    }
					// Company state ID rows are written only when binaryStream is off: one
					// UpdateRow call per state collected in stateestids.
					if (!binaryStream)
					{
						foreach (string statekey in stateestids.Keys)
						{
							DataRow compstaterow = MagData.CompanyStateW2.NewRow();
							compstaterow["CompanyID"] = this.companyID;
							compstaterow["State"] = statekey;
							compstaterow["StateW2ID"] = (string)stateestids[statekey];
							MagData.CompanyStateW2.UpdateRow(compstaterow);
						}
					}
                    // The left join adds the local tax description; it is used as LocalityName for
                    // W-2 locals when it is non-blank.
                    sqlText = "SELECT RPTNGYR, EMPLOYID, LOCLCODE, LOCLWGES, LCLINTAX, L.TAXTYPE, LD.DSCRIPTN";
                    if (darwin)
                    {
                        sqlText += " FROM TWUPR106 L";
                    }
                    else
                    {
                        sqlText += " FROM UPR10106 L";
                    }
                    sqlText += " LEFT JOIN UPR41400 LD on LD.LOCALTAX = L.LOCLCODE";
                    sqlText += " WHERE RPTNGYR = " + ReportingDate.Year;
                    // A local row is read if either wages or tax withheld is positive.
                    sqlText += " AND (LOCLWGES > 0 OR LCLINTAX > 0)";
                    cmd.CommandText = SqlUtils.GetCountSql(sqlText);
                    prog.Maximum += Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = sqlText;

                    // Any exception while reading the FromFormsWizard entry, including a missing
                    // entry, is logged and leaves the flag false.
                    bool fromformswizard = false;
                    try
                    {
                        fromformswizard = otherinfo["FromFormsWizard"].ToString().ToLower() == "true";
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog("Before mapping the local codes in the mds I wanted to find out if I came from the forms wizard but I fail while checking", ex);
                    }

                    using (var reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string gplocal = reader.GetString("LOCLCODE");

                            // When the transit code is a local tax (type 5), that local is skipped
                            // here, so its wages appear only in the box 14 transit amount.
                            if (passNum == 5 && gplocal == passCode)
                            {
                                continue;
                            }
                            // Codes for which IsLocalOther is true go to EmployeeLocalOther; all
                            // others go to EmployeeLocalW2.
                            if (IsLocalOther(gplocal))
                            {
                                var emplocrow = MagData.EmployeeLocalOther.NewRow();

                                string employeeId = reader.GetString("EMPLOYID");
                                SetCommonLocalInfo(emplocrow, employeeId);

                                // A mapped code uses its mapped state and local unless the forms
                                // wizard flag is set and the state is not PA; in that case the
                                // state is blank and the raw code is kept. An unmapped code leaves
                                // State, LocalCode and TaxType unset.
                                if (maplocals.Contains(gplocal))
                                {
                                    LocalKey key = (LocalKey)maplocals[gplocal];

                                    if (!fromformswizard || key.State == "PA")
                                    {
                                        emplocrow["State"] = key.State;
                                        emplocrow["LocalCode"] = key.Local;
                                        emplocrow["MunicipalityCode"] = string.Empty;

                                        if (key.State == "PA")
                                        {
                                            emplocrow["oPSDCode"] = key.Municipality;
                                        }

                                        // The municipality code is copied unless the mapping holds
                                        // "N/A", in which case it stays empty.
                                        if (key.Municipality != "N/A")
                                        {
                                            emplocrow["MunicipalityCode"] = key.Municipality;
                                        }
                                    }
                                    else
                                    {
                                        emplocrow["State"] = string.Empty;
                                        emplocrow["LocalCode"] = gplocal;
                                        emplocrow["MunicipalityCode"] = string.Empty;
                                    }

                                    emplocrow["TaxType"] = GetLocalOtherTaxType(key);
                                }

                                decimal tax = reader.GetDecimal("LCLINTAX");
                                decimal wages = reader.GetDecimal("LOCLWGES");
                                emplocrow["AnnualOtherLocalWages"] = wages;
                                emplocrow["AnnualOtherLocalTaxWithheld"] = tax;

                                // A row is added only when wages plus tax is positive. A PA row
                                // whose local code contains "us-pa-" (any case) is also not added.
                                if ((wages + tax) > 0)
                                {
                                    if (emplocrow["State"].ToString() == "PA" 
                                        && emplocrow["LocalCode"].ToString().ToLower().Contains("us-pa-"))
                                    {
                                        //Do Nothing
                                    }
                                    else
                                    {
                                        MagData.EmployeeLocalOther.AddandCombine(emplocrow);
                                    }
                                }
                            }
                            else
                            {

                                var emplocrow = MagData.EmployeeLocalW2.NewRow();
                                string employeeId = reader.GetString("EMPLOYID");

                                SetCommonLocalInfo(emplocrow, employeeId);

                                decimal tax = reader.GetDecimal("LCLINTAX");

                                // Non-blank descriptions become the locality name. Otherwise the
                                // raw local code is used, and a mapping below may replace either
                                // one.
                                if (reader.GetString("DSCRIPTN").Trim().Length > 0)
                                {
                                    emplocrow["LocalityName"] = reader.GetString("DSCRIPTN").Trim();
                                }
                                else
                                {
                                    emplocrow["LocalityName"] = gplocal;
                                }

                                // Only when the (code, 5) pair is in njdeds and tax is positive is
                                // an NJ state row written with the tax as "f2" text. The njdeds
                                // value picks the target field. "Split" spreads the tax over two
                                // fields using fixed fractions that sum to one: 100.00 gives 45.95
                                // and 54.05. Any other value writes no amount.
                                NJDedKey key = new NJDedKey(gplocal, 5);
                                if (njdeds.Contains(key) && tax > 0)
                                {
                                    DataRow empstaterow = MagData.EmployeeStateW2.NewRow();
                                    empstaterow["CompanyID"] = this.companyID;

									if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(employeeId)))
									{
                                        empstaterow["CompanyID"] = binaryStreamEmpFacilities[employeeId];
									}
									empstaterow["EmployeeID"] = employeeId;
                                    empstaterow["State"] = "NJ";
                                    string dedid = (string)njdeds[key];
                                    if (dedid == "StateW2MiscMoney1")
                                    {
                                        empstaterow["StateW2MiscMoney1"] = tax.ToString("f2");
                                    }
                                    else if (dedid == "StateW2MiscMoney2")
                                    {
                                        empstaterow["StateW2MiscMoney2"] = tax.ToString("f2");
                                    }
                                    else if (dedid == "StateW2MiscMoney3")
                                    {
                                        empstaterow["StateW2MiscMoney3"] = tax.ToString("f2");
                                    }
                                    else if (dedid == "Split")
                                    {
                                        empstaterow["StateW2MiscMoney1"] = (tax * 0.4594594594594594594594594595m).ToString("f2");
                                        empstaterow["StateW2MiscMoney2"] = (tax * 0.5405405405405405405405405405m).ToString("f2");
                                    }
                                    MagData.EmployeeStateW2.UpdateRow(empstaterow);
                                }

                                if (maplocals.Contains(gplocal))
                                {
                                    LocalKey key2 = (LocalKey)maplocals[gplocal];

                                    // Same mapping rule as the other-local branch, except that the
                                    // PA municipality goes to lhPSDCode and the mapped
                                    // LocalityName replaces the description.
                                    if (!fromformswizard || key2.State == "PA")
                                    {
                                        emplocrow["State"] = key2.State;
                                        emplocrow["LocalCode"] = key2.Local;
                                        emplocrow["MunicipalityCode"] = string.Empty;

                                        if (key2.State == "PA")
                                        {
                                            emplocrow["lhPSDCode"] = key2.Municipality;
                                        }

                                        emplocrow["LocalityName"] = key2.LocalityName;

                                        if (key2.Municipality != "N/A")
                                        {
                                            emplocrow["MunicipalityCode"] = key2.Municipality;
                                        }
                                    }
                                    else
                                    {
                                        emplocrow["State"] = string.Empty;
                                        emplocrow["LocalCode"] = gplocal;
                                        emplocrow["MunicipalityCode"] = string.Empty;
                                    }
                                }
                                else
                                {
                                    emplocrow["State"] = string.Empty;
                                    emplocrow["LocalCode"] = gplocal;
                                    emplocrow["MunicipalityCode"] = string.Empty;
                                }
                                // TAXTYPE is cast to the LocalTaxType enum. ToString gives the
                                // member name, or the plain number if no member has that value.
                                GSUtils.GreatPlains.LocalTaxType type = (GSUtils.GreatPlains.LocalTaxType)reader.GetShort("TAXTYPE");
                                emplocrow["LocalTaxType"] = type.ToString();

                                decimal wages  = reader.GetDecimal("LOCLWGES");

                                emplocrow["AnnualLocalWages"] = wages;
                                emplocrow["AnnualLocalTaxWithheld"] = tax;

                                // The same zero-amount and PA "us-pa-" rules as the other-local
                                // branch decide whether the row is added.
                                if ((wages+tax) > 0)
                                {
                                    if (emplocrow["State"].ToString() == "PA"
                                        && emplocrow["LocalCode"].ToString().ToLower().Contains("us-pa-"))
                                    {
                                        //DO NOTHING
                                    }
                                    else
                                    {
                                        MagData.EmployeeLocalW2.AddandCombine(emplocrow);
                                    }
                                }
                                prog.Increment(1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole load at that point; rows already written to MagData
                // stay there, and only the message is reported.
                IntegrationErrors.Add("There was a error reading from the Year End Files.  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens its own connection and reads the mapping for special tax code 'ORSTT2'. If several
        /// rows match, the last one read wins. If none match, it returns "" and type 0.
        /// </summary>
        private string GetCodeFromConnector(out int type)
        {
            String passCode = "";

            type = 0;

            using(SqlConnection cn = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                SqlCommand cmd = new SqlCommand("select LocalMapping, Type from GO_TAXCODEMAPPING WHERE SpecialTaxCode = 'ORSTT2'", cn);

                using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        passCode = reader.GetString(0);
                        type = reader.GetInt(1);
                    }
                }
            }

            return passCode; 
        }

        /// <summary>
        /// Reads the FromFormsWizard value from GSHASH on its own connection; the last row read
        /// wins. Only the exact text "True" returns true, so "true" or no row returns false.
        /// </summary>
        private bool FromFormsWizard()
        {
           string result = "";

           using (SqlConnection cn = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
           {
               SqlCommand cmd = new SqlCommand("select [VALUE] from GSHASH WHERE [KEY] = 'FromFormsWizard'", cn);

               using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
               {
                   while (reader.Read())
                   {
                       result = reader.GetString(0);
                   }
               }
           }

           if (result == "True")
               return true;
           return false;
        }

        /// <summary>
        /// Counts the consecutive filled Box14Amount columns from slot 1 up to at most 10; a null
        /// or DBNull amount converts to "" and counts as empty. With amounts 1, 2 and 4 filled, it
        /// returns 2.
        /// </summary>
        private int EmptyBox14(DataRow fedrow)
        {
            int result = 0;
            bool breakout = false;

            while (result < 10 && !breakout)
            {
                if (string.IsNullOrEmpty(fedrow["Box14Amount" + (result + 1)].ToString()))
                {
                    break;
                }
                result++;
            }
            return result;
        }

        /// <summary>
        /// Returns the ORTransitTax value from GSHASH (last row wins) or "" when there is no row,
        /// opening a new connection on every call. A NULL value makes SqlDataReader.GetString
        /// throw.
        /// </summary>
        private string GetORTransitCode()
        {
            string result = "";

            using (SqlConnection cn = GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                SqlCommand cmd = new SqlCommand("Select [VALUE] from GSHASH where [KEY] = 'ORTransitTax'",cn);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result = reader.GetString(0);
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Sets CompanyID and EmployeeID on a local row, applying the same binaryStream facility
        /// override as the other row types.
        /// </summary>
        private void SetCommonLocalInfo(DataRow locrow, string empid)
        {
            locrow["CompanyID"] = this.companyID;

			if ((binaryStream) && (binaryStreamEmpFacilities.ContainsKey(empid)))
			{
                locrow["CompanyID"] = binaryStreamEmpFacilities[empid];
			}
			locrow["EmployeeID"] = empid;
        }
        /// <summary>
        /// Chooses the worksite PSD from the employee cache first, falling back to the company's
        /// default. If that PSD is in psdlookup, the row's LocalCode is set from it; otherwise the
        /// row is left unchanged.
        /// </summary>
        private void AssignLocalCodeBasedOnWorksiteLocation(DataRow locrow, string empid)
        {
            string psd = "";

            if (this.employeeWorksitePSDCache.ContainsKey(empid))
            {
                psd = this.employeeWorksitePSDCache[empid];
            }
            else if (this.companyIdToWorksitePSD.ContainsKey(this.companyID))
            {
                psd = this.companyIdToWorksitePSD[this.companyID];
            }

            // Assign the local code associated with the worksite PSD
            if (!string.IsNullOrEmpty(psd) && this.psdlookup.ContainsKey(psd))
            {
                var psdRow = this.psdlookup[psd];
                var reportingJurisdiction = psdRow.ReportingJurisdiction;
                var mapped = psdRow.LocalCode;

                // The fallback to the mapped local code happens only when ReportingJurisdiction is
                // null; an empty string is used as it is.
                locrow["LocalCode"] = reportingJurisdiction ?? mapped;
            }
        }
    }
}
