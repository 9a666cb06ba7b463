/*
 * Fills the 941 company data for one reporting quarter from a Great Plains company database, using
 * the instance's connection settings, ReportingDate, companyID and binaryStream flag.
 * FillCompany941Info first sums each employee's Medicare wages for the year and the quarter and
 * works out the wages above a fixed threshold, keyed by company or facility. It then reads the 941
 * capture table (or, when binaryStream is set, the facility-level table) for the quarter end. Each
 * capture row becomes one MagData.Company941 row plus 93 daily Schedule B rows, with the matching
 * additional-wage total attached. GetFutaTaxRate and GetFutaWageLimit return FUTA constants chosen
 * by quarter-end date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using Syvetix.GSUtils;


namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        #region Helpers
        /// <summary>
        /// Opens one connection and reuses one SqlCommand for every query, so each step replaces
        /// CommandText. Any failure not caught inside ends up in the outer catch as one
        /// IntegrationErrors message, and rows already added to MagData stay in place.
        /// </summary>
        private void FillCompany941Info()
        {
            try
            {
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    SqlCommand qCommand = new SqlCommand("", conn);

                    // Checks whether the capture table has the TotalQualifiedQuarter column. The
                    // result decides whether the extra COBRA and HIRE columns are selected and
                    // whether those row fields are filled further down.
                    qCommand.CommandText = @"select COUNT(*) from syscolumns sc join sysobjects so on so.id = sc.id where so.name = 'GS941CAPTURE' and sc.name = 'TotalQualifiedQuarter'";
                    bool newTable941Exists = (int)qCommand.ExecuteScalar() > 0;

                    qCommand.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'FICAMed_TipsPay_Run' AND TABLE_NAME = 'UPR30100'";
                    // When UPR30100 has the tips column, the suffix is spliced into each SUM
                    // below, so every wage figure becomes FICAMWGP plus that column. Otherwise the
                    // suffix is empty and only FICAMWGP is summed.
                    string tipsNotValid = (int)qCommand.ExecuteScalar() > 0 ? " + FICAMed_TipsPay_Run" : "";

                    // Holds wages above the threshold, keyed by companyID or by facility ID when
                    // binaryStream is set. Rows of the capture query look up their total here by
                    // the same key.
                    Dictionary<String, Decimal> additionalMedTaxableWagesByFacility = new Dictionary<String, Decimal>();

                    // Groups non-voided checks from the start of the year through the quarter end
                    // for each employee. Checks on or after QtrStart count toward the quarter and
                    // earlier ones toward the prior quarters, so AnnualWages equals the sum of the
                    // other two.
                    qCommand.CommandText = @"	SELECT emp.EMPLOYID AS EmployeeID ";
                    qCommand.CommandText += string.Format(" ,SUM(emp.FICAMWGP{0}) AS AnnualWages ", tipsNotValid);
                    qCommand.CommandText += string.Format(" ,SUM(case when emp.CHEKDATE >= @QtrStart then emp.FICAMWGP{0} else 0 end) as QuartersWages ", tipsNotValid);
                    qCommand.CommandText += string.Format(" ,SUM(case when emp.CHEKDATE < @QtrStart then emp.FICAMWGP{0} else 0 end) as PrevQuartersWages ", tipsNotValid);
                    // In binaryStream mode the query also joins each employee's facility and
                    // groups by it. That gives one row per employee and facility, and the loop
                    // below adds each row to its facility's bucket.
                    if(binaryStream)
                    {
                        qCommand.CommandText += " ,BSEMP.BSSI_Facility_ID as [FacID]";
                    }
                    qCommand.CommandText += " FROM UPR30100 emp ";
                    if(binaryStream)
                    {
                        qCommand.CommandText += " LEFT JOIN B3980200 BSEMP ON BSEMP.EMPLOYID = emp.EMPLOYID";
                    }
                    qCommand.CommandText += @" WHERE emp.CHEKDATE BETWEEN @YearStart ";
                    qCommand.CommandText += @" AND @QtrEnd ";
                    qCommand.CommandText += @" AND emp.VOIDED = 0 ";
                    qCommand.CommandText += @" GROUP BY emp.EMPLOYID ";
                    if(binaryStream)
                    {
                        qCommand.CommandText += " , BSEMP.BSSI_Facility_ID";
                    }

                    // QtrStart is the day after the reporting date moved back three months. A
                    // reporting date on the last day of June gives the first day of July, and then
                    // the first day of April.
                    qCommand.Parameters.AddWithValue("QtrStart", (ReportingDate.AddDays(1)).AddMonths(-3));
                    qCommand.Parameters.AddWithValue("QtrEnd", ReportingDate);
                    qCommand.Parameters.AddWithValue("YearStart", new DateTime(ReportingDate.Year, 1, 1));
                    qCommand.Parameters.AddWithValue("PrevQtrEnd", (ReportingDate.AddDays(1)).AddMonths(-3).AddDays(-1));

                    String facID;

                    Logger.WriteToLog("Calc Additional Med Wages");
                    using (GSSqlDataReader reader = (GSSqlDataReader)qCommand.ExecuteReader())
                    {
                        Decimal QtrWages = 0, PrevQtrWages = 0, YTDWages = 0;
                        Decimal additionalMedWages = 0;
                        Decimal thresholdLimit = 200000;

                        // Seeds the companyID bucket before reading rows, so it exists even when
                        // no checks match. In non-binaryStream mode every row adds to this bucket.
                        facID = companyID;
                        if (!additionalMedTaxableWagesByFacility.ContainsKey(facID))
                        {
                            additionalMedTaxableWagesByFacility.Add(facID, 0);
                        }

                        // additionalMedWages is reset for each row, so an employee at or under the
                        // threshold adds zero to its bucket.
                        while (reader.Read())
                        {
                            additionalMedWages = 0;
                            PrevQtrWages = reader.GetDecimal("PrevQuartersWages");
                            QtrWages = reader.GetDecimal("QuartersWages");
                            YTDWages = reader.GetDecimal("AnnualWages");

                            if(binaryStream)
                            {
                                facID = reader.GetString("FacID");
                                // A missing or empty facility falls back to the companyID bucket.
                                // Any new facility gets its own zeroed bucket before it is added
                                // to.
                                if (String.IsNullOrEmpty(facID))
                                {
                                    facID = companyID;
                                }
                                if(!additionalMedTaxableWagesByFacility.ContainsKey(facID))
                                {
                                    additionalMedTaxableWagesByFacility.Add(facID, 0);
                                }
                            }

                            // Only wages above the threshold within the quarter count. With 150000
                            // before the quarter and 80000 in it, Max(200000 - 150000, 0) = 50000,
                            // and 80000 - 50000 gives 30000. With 250000 before the quarter, the
                            // Max gives 0 and all 40000 of the quarter's wages count.
                            if (YTDWages > thresholdLimit)
                            {
                                additionalMedWages = Math.Min((QtrWages - Math.Max((thresholdLimit - PrevQtrWages), 0)), (QtrWages));
                            }

                            additionalMedTaxableWagesByFacility[facID] += additionalMedWages;
                        }
                    }
                    foreach (String key in additionalMedTaxableWagesByFacility.Keys)
                    {
                        Logger.WriteToLog("Additional Med Wages amount: [" + key + "]" + additionalMedTaxableWagesByFacility[key].ToString("c"));
                    }
                    // Removes the date parameters before the same command runs the capture query,
                    // which puts its quarter-end date into the SQL text through SqlUtils.SqlPrep
                    // instead.
                    qCommand.Parameters.Clear();

                    // Selects the capture row for the quarter end, including the 3 × 31 daily
                    // liability columns that the Schedule B loop reads by name. The COBRA and HIRE
                    // columns are included only when the schema check above found them.
                    String sel_q = @"SELECT QUARTEREND, EMPCOUNT, WAGESTIPSOTHER, FEDTAXWH, FEDTAXADJ,";
                    sel_q += " SSWAGES, FICASSTAXRATE, SSTAX, TAXABLETIPS, TAXONTOPS,";
                    sel_q += " MEDICAREWAGESANDTIPS, FICAMEDICARETAXRATE, MEDICARETAX,";
                    sel_q += " FICATAXTOTAL, FICATAXTOTALADJUSTMENT, FICATAXOTHERADJUSMENET, FICATAXFRACTIONERROR, FICATAXTOTALADJUSTED,";
                    sel_q += " TAXTOTALS, EICPAYMENTSQTD, TAXNETQTD,";
                    sel_q += " TAXLIABILITYMONTH1, TAXLIABILITYMONTH2, TAXLIABILITYMONTH3, TAXLIABILITYTOTAL,";
                    sel_q += " LIABILITYMONTH1_1, LIABILITYMONTH1_2, LIABILITYMONTH1_3, LIABILITYMONTH1_4, LIABILITYMONTH1_5, LIABILITYMONTH1_6, LIABILITYMONTH1_7, LIABILITYMONTH1_8, LIABILITYMONTH1_9, LIABILITYMONTH1_10,";
                    sel_q += " LIABILITYMONTH1_11, LIABILITYMONTH1_12, LIABILITYMONTH1_13, LIABILITYMONTH1_14, LIABILITYMONTH1_15, LIABILITYMONTH1_16, LIABILITYMONTH1_17, LIABILITYMONTH1_18, LIABILITYMONTH1_19, LIABILITYMONTH1_20,";
                    sel_q += " LIABILITYMONTH1_21, LIABILITYMONTH1_22, LIABILITYMONTH1_23, LIABILITYMONTH1_24, LIABILITYMONTH1_25, LIABILITYMONTH1_26, LIABILITYMONTH1_27, LIABILITYMONTH1_28, LIABILITYMONTH1_29, LIABILITYMONTH1_30, LIABILITYMONTH1_31,";
                    sel_q += " LIABILITYMONTH2_1, LIABILITYMONTH2_2, LIABILITYMONTH2_3, LIABILITYMONTH2_4, LIABILITYMONTH2_5, LIABILITYMONTH2_6, LIABILITYMONTH2_7, LIABILITYMONTH2_8, LIABILITYMONTH2_9, LIABILITYMONTH2_10,";
                    sel_q += " LIABILITYMONTH2_11, LIABILITYMONTH2_12, LIABILITYMONTH2_13, LIABILITYMONTH2_14, LIABILITYMONTH2_15, LIABILITYMONTH2_16, LIABILITYMONTH2_17, LIABILITYMONTH2_18, LIABILITYMONTH2_19, LIABILITYMONTH2_20,";
                    sel_q += " LIABILITYMONTH2_21, LIABILITYMONTH2_22, LIABILITYMONTH2_23, LIABILITYMONTH2_24, LIABILITYMONTH2_25, LIABILITYMONTH2_26, LIABILITYMONTH2_27, LIABILITYMONTH2_28, LIABILITYMONTH2_29, LIABILITYMONTH2_30, LIABILITYMONTH2_31,";
                    sel_q += " LIABILITYMONTH3_1, LIABILITYMONTH3_2, LIABILITYMONTH3_3, LIABILITYMONTH3_4, LIABILITYMONTH3_5, LIABILITYMONTH3_6, LIABILITYMONTH3_7, LIABILITYMONTH3_8, LIABILITYMONTH3_9, LIABILITYMONTH3_10,";
                    sel_q += " LIABILITYMONTH3_11, LIABILITYMONTH3_12, LIABILITYMONTH3_13, LIABILITYMONTH3_14, LIABILITYMONTH3_15, LIABILITYMONTH3_16, LIABILITYMONTH3_17, LIABILITYMONTH3_18, LIABILITYMONTH3_19, LIABILITYMONTH3_20,";
                    sel_q += " LIABILITYMONTH3_21, LIABILITYMONTH3_22, LIABILITYMONTH3_23, LIABILITYMONTH3_24, LIABILITYMONTH3_25, LIABILITYMONTH3_26, LIABILITYMONTH3_27, LIABILITYMONTH3_28, LIABILITYMONTH3_29, LIABILITYMONTH3_30, LIABILITYMONTH3_31,";
                    if(newTable941Exists)
                    {
                        sel_q += @" EmployeeCobra, CobraPremiumTotal, NumberQualifiedThisQuarter, TotalQualifiedQuarter, NumberExemptEmpMarch, ExemptFicaWages, ExemptFicaWagesMarch,";
                    }
                    sel_q += " FILINGSCHEDULEB, COMPANYNAME, EINYEAREND, RANDATE, FRACTIONERROR";
                    sel_q += " FROM GS941CAPTURE";
                    sel_q += " WHERE QUARTEREND = " + SqlUtils.SqlPrep(ReportingDate);

                    // In binaryStream mode the facility table replaces the capture query. Its
                    // columns are aliased to the same names, so the row-filling code reads both
                    // sources alike. The column check is redone against this table and its result
                    // replaces the earlier one.
                    if(binaryStream)
                    {
                        qCommand.CommandText = "select COUNT(*) from syscolumns sc join sysobjects so on so.id = sc.id where so.name = 'B3980109' and sc.name = 'TotalQualifiedQuarter'";
                        newTable941Exists = (int)qCommand.ExecuteScalar() > 0;

                        sel_q = @" SELECT QRTRENDT AS QUARTEREND, BSSI_Facility_ID, EMPCOUNT,";
                        sel_q += " WGTPCOMP AS WAGESTIPSOTHER, FEDITXWH AS FEDTAXWH, FITXWHAD AS FEDTAXADJ, SSECWAGS AS SSWAGES,";
                        sel_q += " FICASSTR AS FICASSTAXRATE, SSECTAX AS SSTAX, TXBLTIPS AS TAXABLETIPS, TXONTIPS AS TAXONTOPS,";
                        sel_q += " MCRWGTPS AS MEDICAREWAGESANDTIPS, TICAMTRT AS FICAMEDICARETAXRATE, MDICRTAX AS MEDICARETAX,";
                        sel_q += " FICATXTL AS FICATAXTOTAL, FICATTAJ AS FICATAXTOTALADJUSTMENT, FRCTNERR AS FRACTIONERROR,";
                        sel_q += " FICATXFERR AS FICATAXFRACTIONERROR, FICA_Tax_Other_Adj As FICATAXOTHERADJUSMENET, FICATTAD AS FICATAXTOTALADJUSTED,";
                        sel_q += " TAXTOTAL AS TAXTOTALS, EICPYQTD AS EICPAYMENTSQTD, TXNETQTD AS TAXNETQTD,";
                        sel_q += " TXLBTYM1 AS TAXLIABILITYMONTH1, TXLBTYM2 AS TAXLIABILITYMONTH2, TXLBTYM3 AS TAXLIABILITYMONTH3, TXLBTYTL AS TAXLIABILITYTOTAL,";
                        sel_q += " LIA941M1_1 AS LIABILITYMONTH1_1, LIA941M1_2 AS LIABILITYMONTH1_2, LIA941M1_3 AS LIABILITYMONTH1_3, LIA941M1_4 AS LIABILITYMONTH1_4,";
                        sel_q += " LIA941M1_5 AS LIABILITYMONTH1_5, LIA941M1_6 AS LIABILITYMONTH1_6, LIA941M1_7 AS LIABILITYMONTH1_7, LIA941M1_8 AS LIABILITYMONTH1_8,";
                        sel_q += " LIA941M1_9 AS LIABILITYMONTH1_9, LIA941M1_10 AS LIABILITYMONTH1_10, LIA941M1_11 AS LIABILITYMONTH1_11, LIA941M1_12 AS LIABILITYMONTH1_12,";
                        sel_q += " LIA941M1_13 AS LIABILITYMONTH1_13, LIA941M1_14 AS LIABILITYMONTH1_14, LIA941M1_15 AS LIABILITYMONTH1_15, LIA941M1_16 AS LIABILITYMONTH1_16,";
                        sel_q += " LIA941M1_17 AS LIABILITYMONTH1_17, LIA941M1_18 AS LIABILITYMONTH1_18, LIA941M1_19 AS LIABILITYMONTH1_19, LIA941M1_20 AS LIABILITYMONTH1_20,";
                        sel_q += " LIA941M1_21 AS LIABILITYMONTH1_21, LIA941M1_22 AS LIABILITYMONTH1_22, LIA941M1_23 AS LIABILITYMONTH1_23, LIA941M1_24 AS LIABILITYMONTH1_24,";
                        sel_q += " LIA941M1_25 AS LIABILITYMONTH1_25, LIA941M1_26 AS LIABILITYMONTH1_26, LIA941M1_27 AS LIABILITYMONTH1_27, LIA941M1_28 AS LIABILITYMONTH1_28,";
                        sel_q += " LIA941M1_29 AS LIABILITYMONTH1_29, LIA941M1_30 AS LIABILITYMONTH1_30, LIA941M1_31 AS LIABILITYMONTH1_31,";
                        sel_q += " LIA941M2_1 AS LIABILITYMONTH2_1, LIA941M2_2 AS LIABILITYMONTH2_2, LIA941M2_3 AS LIABILITYMONTH2_3, LIA941M2_4 AS LIABILITYMONTH2_4,";
                        sel_q += " LIA941M2_5 AS LIABILITYMONTH2_5, LIA941M2_6 AS LIABILITYMONTH2_6, LIA941M2_7 AS LIABILITYMONTH2_7, LIA941M2_8 AS LIABILITYMONTH2_8,";
                        sel_q += " LIA941M2_9 AS LIABILITYMONTH2_9, LIA941M2_10 AS LIABILITYMONTH2_10, LIA941M2_11 AS LIABILITYMONTH2_11, LIA941M2_12 AS LIABILITYMONTH2_12,";
                        sel_q += " LIA941M2_13 AS LIABILITYMONTH2_13, LIA941M2_14 AS LIABILITYMONTH2_14, LIA941M2_15 AS LIABILITYMONTH2_15, LIA941M2_16 AS LIABILITYMONTH2_16,";
                        sel_q += " LIA941M2_17 AS LIABILITYMONTH2_17, LIA941M2_18 AS LIABILITYMONTH2_18, LIA941M2_19 AS LIABILITYMONTH2_19, LIA941M2_20 AS LIABILITYMONTH2_20,";
                        sel_q += " LIA941M2_21 AS LIABILITYMONTH2_21, LIA941M2_22 AS LIABILITYMONTH2_22, LIA941M2_23 AS LIABILITYMONTH2_23, LIA941M2_24 AS LIABILITYMONTH2_24,";
                        sel_q += " LIA941M2_25 AS LIABILITYMONTH2_25, LIA941M2_26 AS LIABILITYMONTH2_26, LIA941M2_27 AS LIABILITYMONTH2_27, LIA941M2_28 AS LIABILITYMONTH2_28,";
                        sel_q += " LIA941M2_29 AS LIABILITYMONTH2_29, LIA941M2_30 AS LIABILITYMONTH2_30, LIA941M2_31 AS LIABILITYMONTH2_31,";
                        sel_q += " LIA941M3_1 AS LIABILITYMONTH3_1, LIA941M3_2 AS LIABILITYMONTH3_2, LIA941M3_3 AS LIABILITYMONTH3_3, LIA941M3_4 AS LIABILITYMONTH3_4,";
                        sel_q += " LIA941M3_5 AS LIABILITYMONTH3_5, LIA941M3_6 AS LIABILITYMONTH3_6, LIA941M3_7 AS LIABILITYMONTH3_7, LIA941M3_8 AS LIABILITYMONTH3_8,";
                        sel_q += " LIA941M3_9 AS LIABILITYMONTH3_9, LIA941M3_10 AS LIABILITYMONTH3_10, LIA941M3_11 AS LIABILITYMONTH3_11, LIA941M3_12 AS LIABILITYMONTH3_12,";
                        sel_q += " LIA941M3_13 AS LIABILITYMONTH3_13, LIA941M3_14 AS LIABILITYMONTH3_14, LIA941M3_15 AS LIABILITYMONTH3_15, LIA941M3_16 AS LIABILITYMONTH3_16,";
                        sel_q += " LIA941M3_17 AS LIABILITYMONTH3_17, LIA941M3_18 AS LIABILITYMONTH3_18, LIA941M3_19 AS LIABILITYMONTH3_19, LIA941M3_20 AS LIABILITYMONTH3_20,";
                        sel_q += " LIA941M3_21 AS LIABILITYMONTH3_21, LIA941M3_22 AS LIABILITYMONTH3_22, LIA941M3_23 AS LIABILITYMONTH3_23, LIA941M3_24 AS LIABILITYMONTH3_24,";
                        sel_q += " LIA941M3_25 AS LIABILITYMONTH3_25, LIA941M3_26 AS LIABILITYMONTH3_26, LIA941M3_27 AS LIABILITYMONTH3_27, LIA941M3_28 AS LIABILITYMONTH3_28,";
                        sel_q += " LIA941M3_29 AS LIABILITYMONTH3_29, LIA941M3_30 AS LIABILITYMONTH3_30, LIA941M3_31 AS LIABILITYMONTH3_31,";
                        if(newTable941Exists)
                        {
                            sel_q += @" EmployeeCobra, CobraPremiumTotal, NumberQualifiedThisQuarter, TotalQualifiedQuarter, NumberExemptEmpMarch, ExemptFicaWages, ExemptFicaWagesMarch,";
                        }
                        // This branch selects no RANDATE column, and the row-filling code below
                        // reads neither RANDATE nor FRACTIONERROR.
                        sel_q += " FIL941SB AS FILINGSCHEDULEB, CMPNYNAM AS COMPANYNAME, EIDNBRYE AS EINYEAREND";
                        sel_q += " FROM B3980109";
                        sel_q += " WHERE QRTRENDT = " + SqlUtils.SqlPrep(ReportingDate);

                    }

                    qCommand.CommandText = sel_q;

                    using (GSSqlDataReader reader = (GSSqlDataReader)qCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Processes pending Windows Forms messages for each capture row, so
                            // the UI can update during a long read.
                            Application.DoEvents();
                            DataRow row = MagData.Company941.NewRow();
                            String rowCompanyID = companyID;
                            row["CompanyID"] = rowCompanyID;
                            // Only the binaryStream query returns BSSI_Facility_ID. A non-empty
                            // facility replaces companyID as the row key, and rowCompanyID later
                            // picks the matching additional-wage bucket.
                            if (binaryStream && reader.GetString("BSSI_Facility_ID").Length > 0)
                            {
                                rowCompanyID = reader.GetString("BSSI_Facility_ID");
                                row["CompanyID"] = rowCompanyID;
                            }
                            row["Total941Employees"] = reader.GetInt("EMPCOUNT");
                            row["Total941Wages"] = reader.GetDecimal("WAGESTIPSOTHER").ToString("F2");
                            row["Total941IncomeTaxWithheld"] = reader.GetDecimal("FEDTAXWH").ToString("F2");
                            // The adjustment is stored as withheld minus adjusted withholding. For
                            // example, 1000.00 and 950.00 give "50.00".
                            row["IncomeTaxWithheldAdjustment"] = (reader.GetDecimal("FEDTAXWH") - reader.GetDecimal("FEDTAXADJ")).ToString("F2");
                            row["TaxableSocialSecurityWages"] = reader.GetDecimal("SSWAGES").ToString("F2");
                            row["TaxableSocialSecurityTips"] = reader.GetDecimal("TAXABLETIPS").ToString("F2");
                            row["TaxableMedicareWagesTips"] = reader.GetDecimal("MEDICAREWAGESANDTIPS").ToString("F2");
                            row["OtherAdjustment"] = reader.GetDecimal("FICATAXOTHERADJUSMENET").ToString("F2");
                            // For Great Plains versions below 8, the fraction-of-cents figure is
                            // FICATAXTOTAL minus FICATAXFRACTIONERROR. For version 8 and later,
                            // the column is used as stored.
                            if (gpVersion.Major < 8)
                            {
                                row["FractionOfCentsAdjustment"] = (reader.GetDecimal("FICATAXTOTAL") - reader.GetDecimal("FICATAXFRACTIONERROR")).ToString("F2");
                            }
                            else
                            {
                                row["FractionOfCentsAdjustment"] = reader.GetDecimal("FICATAXFRACTIONERROR").ToString("F2");
                            }
                            row["AdvancedEICPayments"] = reader.GetDecimal("EICPAYMENTSQTD").ToString("F2");
                            row["FirstMonthLiability"] = reader.GetDecimal("TAXLIABILITYMONTH1").ToString("F2");
                            row["SecondMonthLiability"] = reader.GetDecimal("TAXLIABILITYMONTH2").ToString("F2");
                            row["ThirdMonthLiability"] = reader.GetDecimal("TAXLIABILITYMONTH3").ToString("F2");
                            row["Total941Deposits"] = reader.GetDecimal("TAXLIABILITYTOTAL").ToString("F2");
                            // Exactly one of the two depositor indicators gets "X". The schedule B
                            // flag "X" marks a semiweekly depositor, and any other value,
                            // including empty, marks a monthly one.
                            row["SemiweeklyDepositorIndicator"] = reader.GetString("FILINGSCHEDULEB") == "X" ? "X" : "";
                            row["MonthlyDepositorIndicator"] = reader.GetString("FILINGSCHEDULEB") == "X" ? "" : "X";
                            // These fields are filled only when the column check found the
                            // extended columns, so older schemas leave them at the table defaults.
                            if(newTable941Exists)
                            {
                                row["CobraPayments"] = reader.GetDecimal("CobraPremiumTotal");
                                row["TotalCobraRecipients"] = reader.GetInt("EmployeeCobra");
                                row["HIREQualEmployeesFirstPaidQtr"] = reader.GetInt("NumberQualifiedThisQuarter");
                                row["HIREQualEmployeesPaidQtr"] = reader.GetInt("TotalQualifiedQuarter");
                                row["HIREexemptWagesPaidQtr"] = reader.GetDecimal("ExemptFicaWages");
                                row["HIREQualEmployeesPaidMar19"] = reader.GetInt("NumberExemptEmpMarch");
                                row["HIREQualEmployeesFirstPaidMar19"] = reader.GetInt("NumberExemptEmpMarch");
                                row["HIREexemptWagesPaidMar19"] = reader.GetDecimal("ExemptFicaWagesMarch");
                            }
                            Logger.WriteToLog("Filling Additional Taxable Med Wages: " + (ReportingDate.Year >= 2013).ToString());
                            // The additional Medicare fields are filled only for reporting years
                            // at or after the cutoff year in this check.
                            if (ReportingDate.Year >= 2013)
                            {
                                Decimal additionalTaxableMedicareWages;
                                Decimal additionalMedicareTaxOnWages;

                                additionalTaxableMedicareWages = 0;

                                // A key with no bucket gets zero wages. The tax is the wages times
                                // 0.009, so 30000 gives 270. These two amounts use plain ToString
                                // rather than "F2", so their scale comes from the decimal values.
                                if (additionalMedTaxableWagesByFacility.ContainsKey(rowCompanyID))
                                {
                                    additionalTaxableMedicareWages = additionalMedTaxableWagesByFacility[rowCompanyID];
                                }
                                additionalMedicareTaxOnWages = additionalTaxableMedicareWages * (Decimal)(0.009);
                                row["AdditionalTaxableMedicareWagesTips"] = additionalTaxableMedicareWages.ToString();
                                row["AdditionalTaxOnMedicareWagesTips"] = additionalMedicareTaxOnWages.ToString();
                                row["AdditionalMedicareTaxRate"] = "0.009";
                            }
                            // A failed AddRow is logged to IntegrationErrors and the loop
                            // continues. A successful one also adds a note to IntegrationErrors,
                            // so that list holds status lines as well as failures.
                            try
                            {
                                MagData.Company941.AddRow(row);
                                GreatPlainsIntegration.IntegrationErrors.Add("941 Information was added to the MDS.");
                            }
                            catch (Exception ex)
                            {
                                GreatPlainsIntegration.IntegrationErrors.Add("Error adding company 941 info. Error: " + ex.Message);
                            }
                            // Writes one Schedule B row for each month 1–3 and each day 1–31, so
                            // 93 rows per capture row, including days that don't exist in short
                            // months. Each row's value comes from the matching LIABILITYMONTHi_j
                            // column.
                            for (int i = 1; i < 4; i++)
                            {
                                for (int j = 1; j < 32; j++)
                                {
                                    DataRow tsRow = MagData.Company941ScheduleB.NewRow();
                                    tsRow["CompanyID"] = companyID;
                                    // The Schedule B rows use the same company or facility key as
                                    // the 941 row they belong to.
                                    if (binaryStream && reader.GetString("BSSI_Facility_ID").Length > 0)
                                    {
                                        tsRow["CompanyID"] = reader.GetString("BSSI_Facility_ID");
                                    }
                                    tsRow["Month"] = i;
                                    tsRow["Day"] = j;
                                    tsRow["DailyTaxLiability"] = reader.GetDecimal("LIABILITYMONTH" + i.ToString() + "_" + j.ToString()).ToString("F2");
                                    try
                                    {
                                        MagData.Company941ScheduleB.AddRow(tsRow);
                                    }
                                    catch (Exception ex)
                                    {
                                        GreatPlainsIntegration.IntegrationErrors.Add("Error adding company 941 schedule B info. Error: " + ex.Message);
                                    }
                                }
                            }

                        }
                    }
                }

                //Client-specific 941 address customization.
                try
                {
                    // Applies only when companyID matches one specific code (compared without
                    // case), the company info table has more than one row, and the first row's
                    // city matches. Rows after the first then get fixed contact fields. Those
                    // whose CompanyID differs from one set code also get a fixed address.
                    if (String.Compare(companyID, "ACCS", true) == 0 && MagData.CompanyInfoTable.Rows.Count > 1 && String.Compare((String)MagData.CompanyInfoTable.Rows[0]["cCity"], "Springfield", true) == 0)
                    { 
                        for (int len = 1; len < MagData.CompanyInfoTable.Rows.Count; ++len)
                        {
                            MagData.CompanyInfoTable.Rows[len]["ContactName"] = "Jane Doe";
                            MagData.CompanyInfoTable.Rows[len]["ContactTitle"] = "Financial Director";
                            MagData.CompanyInfoTable.Rows[len]["ContactPhone"] = "5555550100";
                            MagData.CompanyInfoTable.Rows[len]["ContactPhoneExt"] = "236";
                            if ((String)MagData.CompanyInfoTable.Rows[len]["CompanyID"] != "0000")
                            {
                                MagData.CompanyInfoTable.Rows[len]["cAddress1"] = "C/O Example Co";
                                MagData.CompanyInfoTable.Rows[len]["cAddress2"] = "";
                                MagData.CompanyInfoTable.Rows[len]["cCity"] = "Springfield";
                                MagData.CompanyInfoTable.Rows[len]["cState"] = "MO";
                                MagData.CompanyInfoTable.Rows[len]["cZip"] = "12345";
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // This inner catch only logs. A failure in the customization therefore adds
                    // nothing to IntegrationErrors and does not undo the 941 rows already added.
                    Logger.WriteToLog("Something has gone terribly wrong while thinking about applying or applying a 941 company address customization for Example Co... yell at John Doe.", ex);
                }
            }
            catch (Exception ex)
            {
                // Catches connection, schema-check, query and reader failures for the whole method
                // and reports them as one message that names GS941CAPTURE, whichever table the
                // query used.
                GreatPlainsIntegration.IntegrationErrors.Add("There was a error reading from the SQL table GS941CAPTURE.  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns .008M for quarter ends before the mid-year cutoff in the second check (the first
        /// check covers all earlier years). Every later quarter end gets .006M, whichever of the
        /// last two branches it reaches.
        /// </summary>
        private decimal GetFutaTaxRate(DateTime quarterEndDate)
        {
            if (quarterEndDate.Year < 2011)
            {
                return .008M;
            }
            else if (quarterEndDate < new DateTime(2011, 7, 1))
            {
                return .008M;
            }
            else if (quarterEndDate.Year < 2012)
            {
                return .006M;
            }
            return .006M;

        }

        /// <summary>
        /// Returns 7000M for every quarter; the date argument does not affect the result.
        /// </summary>
        private decimal GetFutaWageLimit(DateTime quarterEndDate)
        {
            return 7000M;
        }
        #endregion
    }
}
