/*
 * Loads company-level federal and state tax setup from Dynamics GP into the MagData tables, plus
 * local W2 IDs and a list of contracted educational employees. FillCompanyStateInfo first reads
 * the Maine seasonal values from GSHASH, then reads one payroll tax setup table. A FED row sets
 * the EIN on CompanyInfoTable, and every other row adds rows to CompanySutaTable and
 * CompanyStateW2, with extra handling for some states (KY, IA, CA, TX, ME, NJ).
 * FillCompanyLocalW2Info builds CompanyLocalW2 from EmployeeLocalW2 rows that must already be in
 * MagData. FillContractedEducationalEmployees turns the user's grouping selections into a
 * parameterized employee query.
 */
namespace Syvetix {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using GSUtils;
    using System.Data;
    using System.Data.SqlClient;

    public partial class GreatPlainsIntegration : IIntegration, IDisposable {

        /// <summary>
        /// When state is null every qualifying row is read; otherwise only the US row and that
        /// state's row are read.
        /// </summary>
        private void FillCompanyStateInfo(string state = null) {
            // Replaced on every call, so wage bases from an earlier call are dropped.
            sutawagebase = new Hashtable();

            string sql = "SELECT FUTASUTA, EPRIDNBR, ESTIDNBR, TXENTYCD,";
            // The rate column is divided by one million to get a decimal, e.g. a stored 2700000
            // becomes 2.7.
            sql += " CONVERT(DECIMAL, FUSUTXRT) / 1000000 AS FUSUTXRT, FUSUWLMT, Stat_Tax_ID";

            // Only the binaryStream table has BSSI_Facility_ID, so every later read of that column
            // is guarded by binaryStream.
            if (binaryStream) {
                sql += " , BSSI_Facility_ID FROM B3980104";
            } else {
                sql += " FROM UPR40100";
            }

            // Keeps rows that have any rate, wage limit or ID filled in; the parentheses make the
            // optional state condition apply to the whole OR group.
            sql += " WHERE (FUSUTXRT > 0";
            sql += " OR FUSUWLMT > 0";
            sql += " OR RTRIM(LTRIM(EPRIDNBR)) != ''";
            sql += " OR RTRIM(LTRIM(ESTIDNBR)) != ''";
            sql += " OR RTRIM(LTRIM(Stat_Tax_ID)) != ''";
            sql += " OR RTRIM(LTRIM(TXENTYCD)) != '')";

            if (state != null) {
                // The @state parameter is added below under the same null check, so the text and
                // the parameters stay in step.
                sql += " AND FUTASUTA in ('US', @state)";
            }

            IntegrationErrors.Add("Company State Info is being loaded in the MDS.");

            try {

                // These stay empty if GSHASH has no such key; if it has several rows for a key,
                // the last one read wins.
                string maineSeasonalIndicator = "";
                string maineSeasonalAccountNumber = "";
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password)) {

                    SqlCommand comm = new SqlCommand("SELECT [VALUE] FROM GSHASH WHERE [KEY] = 'MESeasonalIndicator'", conn);
                    comm.CommandTimeout = COMMANDTIMEOUT;
                    using (SqlDataReader reader = comm.ExecuteReader()) {
                        while (reader.Read()) {
                            maineSeasonalIndicator = reader.GetString(0);
                        }
                        reader.Close();
                    }

                    // Reuses the same command and connection, changing only the query text after
                    // the first reader is closed.
                    comm.CommandText = "SELECT [VALUE] FROM GSHASH WHERE [KEY] = 'MESeasonalAccountNumber'";
                    using (SqlDataReader reader = comm.ExecuteReader()) {
                        while (reader.Read()) {
                            maineSeasonalAccountNumber = reader.GetString(0);
                        }
                        reader.Close();
                    }

                }

                using (SqlConnection conn2 = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password)) {


                    SqlCommand comm2 = new SqlCommand(sql, conn2);
                    if (state != null) {
                        comm2.Parameters.AddWithValue("@state", state);
                    }
                    using (GSSqlDataReader reader2 = (GSSqlDataReader)comm2.ExecuteReader()) {
                        while (reader2.Read()) {
                            if (reader2.GetString("FUTASUTA") == "FED") {
                                // Apostrophes are doubled because the filter is a DataTable
                                // expression built as text.
                                string filter = "CompanyID = '" + companyID.Replace("'", "''") + "'";
                                // In binaryStream mode a non-empty facility ID takes the place of
                                // the GP company ID when matching company rows.
                                if (binaryStream && reader2.GetString("BSSI_Facility_ID").Length > 0) {
                                    filter = "CompanyID = '" + reader2.GetString("BSSI_Facility_ID").Replace("'", "''") + "'";
                                }
                                DataRow[] fedrows = MagData.CompanyInfoTable.Select(filter);
                                string fedid = reader2.GetString("EPRIDNBR");
                                // The EIN is only overwritten when there is a non-empty ID and a
                                // matching company row, and not when binaryStream and chk1099 are
                                // both set; only the first matching row is changed.
                                if ((!binaryStream || !BoolInfo("chk1099")) && (fedid.Length > 0 && fedrows.Length != 0)) {
                                    fedrows[0]["EIN"] = reader2.GetString("EPRIDNBR");
                                }
                            } else {
                                DataRow sutarow = MagData.CompanySutaTable.NewRow();
                                // compid is the facility ID when present, and it is used for the
                                // SUTA row, the TX county lookup and the NonProfit wage base key.
                                string compid = companyID;
                                if (binaryStream && reader2.GetString("BSSI_Facility_ID").Length > 0) {
                                    compid = reader2.GetString("BSSI_Facility_ID");
                                }
                                sutarow["CompanyID"] = compid;
                                sutarow["State"] = reader2.GetString("FUTASUTA");
                                sutarow["StateSutaID"] = reader2.GetString("ESTIDNBR");
                                sutarow["FilingEntityCode"] = reader2.GetString("TXENTYCD");
                                decimal taxRate = reader2.GetDecimal("FUSUTXRT");
                                sutarow["SutaTaxRate"] = taxRate;

                                // For GP version 8 and later the rate is divided by ten again,
                                // e.g. 2700000 gives 2.7 and then 0.27.
                                if (gpVersion.Major >= 8) {
                                    taxRate = (taxRate / 10);
                                    sutarow["SutaTaxRate"] = taxRate;    
                                }

                                switch (sutarow["State"].ToString()) {
                                    case "KY":
                                        decimal surchargeRate = 0.00M;
                                        bool isSurchargeIncludedInSutaRate = false;
                                        // The KY surcharge depends on the reporting year, e.g.
                                        // 2014 gives 0.0022, 2016 gives 0.0021 and 2018 gives 0.
                                        // The included flag is always false here.
                                        if (this.ReportingDate.Year < 2015) {
                                            surchargeRate = 0.0022M;
                                        } else if (this.ReportingDate.Year <= 2016) {
                                            // 2015 and 2016 surcharge rate is 0.0021
                                            surchargeRate = 0.0021M;
                                        } else {
                                            // 2017 and later surcharge rate is 0
                                            surchargeRate = 0M;
                                        }

                                        // The KY and IA parameters are keyed by this.companyID,
                                        // not compid, so facility rows share one company's
                                        // parameters.
                                        BuildKYEParameters(surchargeRate, isSurchargeIncludedInSutaRate);
                                        break;
                                    case "IA":
                                        BuildIAEParameters();
                                        break;
                                    case "CA":
                                        // For CA the training tax is split out of the combined
                                        // rate after the version scaling, e.g. 3.4 with a training
                                        // rate of 0.1 stores 3.3 and 0.1.
                                        if (this.employmentTrainingTaxRate > 0.0M) {
                                            sutarow["SutaTaxRate"] = taxRate - this.employmentTrainingTaxRate;
                                            sutarow["EmploymentTrainingRate"] = this.employmentTrainingTaxRate;
                                        }
                                        break;
                                    case "TX":
                                        // A default county code is only set in binaryStream mode,
                                        // and only when one is known for this compid.
                                        if (binaryStream) {
                                            if (binaryStreamTxCountyCodes.ContainsKey(compid)) {
                                                sutarow["DefaultCountyCode"] = binaryStreamTxCountyCodes[compid];
                                            }
                                        }
                                        break;
                                    case "ME":
                                        sutarow["EmployerSeasonalIndicator"] = maineSeasonalIndicator;
                                        // The seasonal account number is only filled when the
                                        // indicator is exactly "1".
                                        if (maineSeasonalIndicator == "1") {                                            
                                            sutarow["SeasonalAccountNumber"] = maineSeasonalAccountNumber;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                // The key is state plus compid, e.g. "CA" and "001" give "CA001".
                                // Only the first wage limit seen for a key is kept.
                                if (BoolInfo("NonProfit")) {
                                    if (!sutawagebase.ContainsKey(reader2.GetString("FUTASUTA") + compid))
                                        sutawagebase.Add(reader2.GetString("FUTASUTA") + compid, reader2.GetDecimal("FUSUWLMT"));
                                }
                                sutarow["SutaWageBase"] = reader2.GetDecimal("FUSUWLMT");

                                // more than one row per company/state tuple may be found; a duplicate is logged and skipped
                                try {
                                    // If AddRow throws, for example on a second row for the same
                                    // company and state, the error is recorded and the loop goes
                                    // on to the state W2 row and later rows.
                                    MagData.CompanySutaTable.AddRow(sutarow);
                                } catch (Exception e1) {
                                    IntegrationErrors.Add("Error adding company suta info. Error: " + e1.Message);                                    
                                }

                                DataRow stateW2Row = MagData.CompanyStateW2.NewRow();
                                stateW2Row["CompanyID"] = companyID;
                                // The same facility ID rule as compid decides the company ID of
                                // the W2 row.
                                if (binaryStream && reader2.GetString("BSSI_Facility_ID").Length > 0) {
                                    stateW2Row["CompanyID"] = reader2.GetString("BSSI_Facility_ID");
                                }
                                stateW2Row["State"] = reader2.GetString("FUTASUTA");
                                stateW2Row["StateW2ID"] = reader2.GetString("Stat_Tax_ID");
                                if ((string)stateW2Row["State"] == "NJ") {
                                    // NJ plan numbers come from otherinfo and not from the GP
                                    // query.
                                    stateW2Row["FamilyLeaveInsurancePlanNumber"] = otherinfo["NJFamilyLeaveInsurancePlanNumber"];
                                    stateW2Row["PrivateDisabilityPlanNumber"] = otherinfo["NJPrivateDisabilityPlanNumber"];
                                }

                                // more than one row per company/state tuple may be found; a duplicate is logged and skipped
                                try {
                                    MagData.CompanyStateW2.AddRow(stateW2Row);
                                } catch (Exception e2) {
                                    IntegrationErrors.Add("Error adding company state w2 info. Error: " + e2.Message);                                    
                                }


                            }
                        }
                    }
                }
            } catch (Exception e) {
                // Any other failure stops reading the remaining rows. The message names UPR40100
                // even when the binaryStream table was queried.
                IntegrationErrors.Add("There was an unexpected error while retriveiving from SQL table UPR40100 (CompanyStateInfo) from Dynamics GP." + "  Error: " + e.Message);                
            }
        }

        /// <summary>
        /// Adds the IA BEN parameter. The value is empty when otherinfo lacks the key or holds null
        /// or DBNull.
        /// </summary>
        private void BuildIAEParameters() {
            DataRow row = this.MagData.CompanyEParameters.NewRow();

            row["CompanyID"] = this.companyID;
            row["ParameterName"] = "BEN";
            row["DataType"] = "string";
            string value = "";
            if (otherinfo.ContainsKey("IABusinesseFileNumber")
                &&
                otherinfo["IABusinesseFileNumber"] != DBNull.Value
                && otherinfo["IABusinesseFileNumber"] != null) {
                value = otherinfo["IABusinesseFileNumber"].ToString();
            }
            row["ParameterValue"] = value;

            // The row is added only when GetUpdateRows finds no rows for it, so calls for further
            // IA rows do not add it again.
            if (this.MagData.CompanyEParameters.GetUpdateRows(row).Length == 0) {
                this.MagData.CompanyEParameters.AddRow(row);
            }
        }

        /// <summary>
        /// Adds two KY parameters, the included flag and the rate, each under the same
        /// add-only-if-absent check as the IA parameter.
        /// </summary>
        private void BuildKYEParameters(decimal surchargeRate, bool isSurchargeIncludedInSutaRate) {
            DataRow row = this.MagData.CompanyEParameters.NewRow();

            row["CompanyID"] = this.companyID;
            row["ParameterName"] = "IsKYSurchargeRateIncludedInSutaRate";
            row["DataType"] = "boolean";
            // bool.ToString gives "True" or "False".
            row["ParameterValue"] = isSurchargeIncludedInSutaRate.ToString();

            if (this.MagData.CompanyEParameters.GetUpdateRows(row).Length == 0) {
                this.MagData.CompanyEParameters.AddRow(row);
            }

            //Add row for SurchargeRate next
            row = this.MagData.CompanyEParameters.NewRow();

            row["CompanyID"] = this.companyID;
            row["ParameterName"] = "KYSurchargeRate";
            row["DataType"] = "numeric";
            // decimal.ToString uses the current culture, e.g. 0.0021M gives "0.0021" under a
            // culture that uses a dot.
            row["ParameterValue"] = surchargeRate.ToString();

            if (this.MagData.CompanyEParameters.GetUpdateRows(row).Length == 0) {
                this.MagData.CompanyEParameters.AddRow(row);
            }
        }

        /// <summary>
        /// Reads MagData.EmployeeLocalW2, so it adds nothing unless employee local W2 rows were
        /// loaded first.
        /// </summary>
        private void FillCompanyLocalW2Info() {
            IntegrationErrors.Add("Company Local W2 info is being loaded in the MDS.");

            try {
                // The whole step is skipped when collectionBureauToAccountNumber is empty,
                // although the account numbers come from
                // lookupReportingJurisdictionToRequiredAccountNumber.
                if (this.collectionBureauToAccountNumber.Count > 0) {
                    Logger.WriteToLog("Adding CollectionBureauToAccountNumber to CompanyLocalW2");
                    List<string> localCodesAdded = new List<string>();
                    // Copy values from MDS.EmployeeLocalW2
                    foreach (DataRow empLocalW2Row in this.MagData.EmployeeLocalW2.Rows) {
                        string localCode = empLocalW2Row["LocalCode"].ToString();
                        string state = empLocalW2Row["State"].ToString();
                        string mds_companyID = empLocalW2Row["CompanyID"].ToString();

                        // don't add rows already added, and don't add rows without a required account number
                        if (!localCodesAdded.Contains(localCode) &&  this.lookupReportingJurisdictionToRequiredAccountNumber.ContainsKey(localCode)) {
                            DataRow row = this.MagData.CompanyLocalW2.NewRow();

                            row["CompanyID"] = mds_companyID;
                            row["State"] = state;
                            row["LocalCode"] = localCode;
                            row["MunicipalityCode"] = "";
                            row["LocalW2ID"] = this.lookupReportingJurisdictionToRequiredAccountNumber[localCode];
                            try {
                                // The code is marked as added only after AddRow succeeds, so if
                                // AddRow fails a later employee row with the same code is tried
                                // again.
                                this.MagData.CompanyLocalW2.AddRow(row);
                                localCodesAdded.Add(localCode);
                            } catch {
                                localCode.ToString();
                            }
                        }
                    }
                }
            } catch (Exception e) {
                IntegrationErrors.Add("There was an unexpected error while retriveiving from SQL table GSLOCALIDS." + "  Error: " + e.Message);
            }
        }

        /// <summary>
        /// Unlike the methods above, this one does not catch errors, so a query failure reaches the
        /// caller.
        /// </summary>
        private void FillContractedEducationalEmployees() {
            // Build the sql command text from user selections
            if (EducationalEmployeeGroupingAndValues.Count > 0) {
                string DEPARTMENT = "Department"; // these are the keys in the dictionary "EducationalEmployeeGroupingAndValues"
                string LOCATION = "Location";
                string CLASS = "Class";

                Dictionary<string, string> lookUpKeyToGPKey = new Dictionary<string, string>();
                lookUpKeyToGPKey.Add(DEPARTMENT, "DEPRTMNT");
                lookUpKeyToGPKey.Add(CLASS, "EMPLCLAS");
                lookUpKeyToGPKey.Add(LOCATION, "LOCATNID");

                List<SqlParameter> parameters = new List<SqlParameter>();
                // Starting with 1 = 1 lets each grouping add its own " and ..." clause with no
                // special case for the first one.
                string whereClause = "where 1 = 1"; // this kind of where clause makes it so that each additional criteria is an AND piped clause 
                foreach (string key in EducationalEmployeeGroupingAndValues.Keys) {
                    // Column names come only from the fixed map, and each key must be Department,
                    // Location or Class or the Dictionary indexer throws. Values are always passed
                    // as parameters.
                    whereClause += " and [" + lookUpKeyToGPKey[key] + "] in (";                
                    foreach (string value in this.EducationalEmployeeGroupingAndValues[key]) {
                        // Parameter numbers run across all groupings, e.g. Department {A, B} and
                        // Class {C} give "[DEPRTMNT] in (@value0,@value1) and [EMPLCLAS] in
                        // (@value2)".
                        string parameterName = "@value" + parameters.Count;
                        whereClause += parameterName + ",";
                        parameters.Add(new SqlParameter(parameterName, value));
                    }
                    whereClause = whereClause.Substring(0, whereClause.Length - 1); // remove trailing ,
                    whereClause += ")";
                }

                string sql = "SELECT EMPLOYID FROM UPR00100 " + whereClause;

                using (SqlConnection conn2 = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password)) {
                    // The connection is opened only if GetSqlConnection returned it closed.
                    if (conn2.State != System.Data.ConnectionState.Open) {
                        conn2.Open();
                    }
                    SqlCommand comm = new SqlCommand(sql, conn2);
                    comm.Parameters.AddRange(parameters.ToArray());
                    using (GSSqlDataReader reader2 = (GSSqlDataReader)comm.ExecuteReader()) {
                        while (reader2.Read()) {
                            // IDs are appended to the existing collection, so repeated calls can
                            // add the same employee again.
                            this.ContracteEducationalEmployees.Add(reader2.GetString("EMPLOYID"));
                        }
                    }
                }                
            }            
        }
    }
}
