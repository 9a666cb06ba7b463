/*
 * Part of a DataSet subclass that writes export elements and also prepares its tables for
 * e-filing. The T5 and tax-deposit writers filter rows by company, and by recipient for T5, using
 * escaped Select expressions, and emit paired start/end elements through ox. Each property getter
 * looks up a table by name. PropComps pushes name/value settings into company-level tables.
 * CombineSSNWages and CombineTINAmounts merge the rows of employees sharing an SSN, or vendors
 * sharing a TIN, within one company onto the first ID in each group, then delete the merged-away
 * rows. These merges change rows in place, so any later export sees the merged data.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;



namespace Syvetix
{
	public partial class MagDataSet : DataSet
	{

		#region "Export Type Tables"
		#region "CanadaT5"
		/// <summary>
		/// Writes one CanadaT5 element per matching RecipientT5Info row: a SlipNumber attribute,
		/// one data element per eligible column, then the other-information amounts. If nothing
		/// matches, nothing is written.
		/// </summary>
		private void WriteRecipientT5Info(string compid, string recipientID)
		{
			try
			{
				DataTable dt = RecipientT5Info;
				// Single quotes are doubled so an ID containing one stays a valid Select literal;
				// for example, O'Neil becomes 'O''Neil'.
				foreach (DataRow dr in dt.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
				{
					this.ox.WriteStartElement("CanadaT5");
					this.ox.WriteAttributeString("SlipNumber", dr["SlipNumber"].ToString());

					foreach (DataColumn dc in dt.Columns)
					{
						// Key columns are skipped, and so are OtherInformation columns;
						// other-information data is written separately from RecipientT5OtherInfo
						// below.
						if (!IsPrimaryKey(dc)
						&& !dc.ColumnName.Contains("OtherInformation"))
						{
							//need significant(non-false) indicators only
							if (dc.ColumnName.IndexOf("Indicator") > -1 && NumToBool(dr[dc.ColumnName].ToString()) != "False")
							{
								// Only Indicator columns whose NumToBool result is not "False"
								// take this branch, and they are written as the converted value.
								this.WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName].ToString()));
							}
							else
							{
								// Every other non-indicator column lands here, along with any
								// Indicator column that converts to "False". All of them are
								// written with their raw text.
								this.WriteDataElement(dc.ColumnName, dr[dc.ColumnName].ToString());
							}
						}
					}
					// The other-info rows use the same recipient and company filter as the slip
					// rows, so every CanadaT5 element of that recipient gets the same set of
					// amounts.
					DataRow[] otherinfos = RecipientT5OtherInfo.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");
					// The OtherInformationT5 wrapper is written only when at least one row exists,
					// so no empty wrapper element appears.
					if (otherinfos.Length > 0)
					{
						ox.WriteStartElement("OtherInformationT5");
						foreach (DataRow drotherinfo in otherinfos)
						{
							// Each other-info row becomes one InfoAmountT5 entry built from its
							// code and amount.
							this.WriteBox12Element("InfoAmountT5", drotherinfo["OtherInfoCode"].ToString(), drotherinfo["OtherInfoAmount"].ToString());
						}
						ox.WriteEndElement();
					}
					// Closes the CanadaT5 element opened at the top of the loop; every start must
					// be matched before the next slip begins.
					this.ox.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one from the writer, is rethrown as a plain Exception
				// with the original message embedded in the text.
				throw new Exception("Error while reforming the information for Recipient T5 data (" + ex.Message + ")");
			}
		}
		#endregion

		#region "TaxDeposit"
		/// <summary>
		/// Writes one TaxDeposit element per PayrollTaxDeposits row of the company. Each element
		/// holds WagesPaidDate, AmountWithheld and AmountDeposited in that fixed order, each as
		/// text.
		/// </summary>
		private void WritePayrollTaxDeposits(string compid)
		{
			try
			{
				DataTable dt = PayrollTaxTable;
				foreach (DataRow dr in dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'"))
				{
					this.ox.WriteStartElement("TaxDeposit");
					WriteDataElement("WagesPaidDate", dr["WagesPaidDate"].ToString());
					WriteDataElement("AmountWithheld", dr["AmountWithheld"].ToString());
					WriteDataElement("AmountDeposited", dr["AmountDeposited"].ToString());
					this.ox.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Payroll Tax Deposits (" + ex.Message + ")");
			}
		}
		#endregion

		#region "PROPERTIES"
		//getters to make the datatables class-level
		public DataTableEx CompanyInfoTable { get { return (DataTableEx)Tables["CompanyInfo"]; } }
		/// <summary>
		/// Each getter indexes Tables by name on every access and casts the result. A missing table
		/// yields null, and a table that is not a DataTableEx throws InvalidCastException.
		/// </summary>
		public DataTableEx CompanyStateW2 { get { return (DataTableEx)Tables["CompanyStateW2Info"]; } }
		public DataTableEx Company941 { get { return (DataTableEx)Tables["Company941Info"]; } }
		public DataTableEx Company945 { get { return (DataTableEx)Tables["Company945Info"]; } }
		public DataTableEx Company1094C { get { return (DataTableEx)Tables["Company1094CInfo"]; } }
		public DataTableEx Company1094COtherALE { get { return (DataTableEx)Tables["Company1094COtherALEInfo"]; } }
		public DataTableEx Company940 { get { return (DataTableEx)Tables["Company940Info"]; } }
		public DataTableEx Company940StateCreditReductions { get { return (DataTableEx)Tables["Company940StateCreditReductions"]; } }
		public DataTableEx Company940ScheduleR { get { return (DataTableEx)Tables["Company940ScheduleR"]; } }
		public DataTableEx CompanyW3 { get { return (DataTableEx)Tables["CompanyW3Info"]; } }
		public DataTableEx Company8027 { get { return (DataTableEx)Tables["Company8027Info"]; } }
		public DataTableEx Company941ScheduleB { get { return (DataTableEx)Tables["Company941ScheduleB"]; } }
		public DataTableEx Company941ScheduleR { get { return (DataTableEx)Tables["Company941ScheduleR"]; } }
		public DataTableEx CompanySSNVInfo { get { return (DataTableEx)Tables["CompanySSNVInfo"]; } }
		public DataTableEx CompanyEEOInfo { get { return (DataTableEx)Tables["CompanyEEOInfo"]; } }
		public DataTableEx CompanyWorksiteInfo { get { return (DataTableEx)Tables["CompanyWorksiteInfo"]; } }
		public DataTableEx CompanyCurrentEmploymentStatisticsInfo { get { return (DataTableEx)Tables["CompanyCurrentEmploymentStatisticsInfo"]; } }
		public DataTableEx EmployeeStateW2 { get { return (DataTableEx)Tables["EmployeeStateW2Info"]; } }
		public DataTableEx Company1099Info { get { return (DataTableEx)Tables["Company1099Info"]; } }
		public DataTableEx CompanyEParameters { get { return (DataTableEx)Tables["CompanyEParameterInfo"]; } }
		public DataTableEx CompanyEncryptedFields { get { return (DataTableEx)Tables["CompanyEncryptedFieldInfo"]; } }
		public DataTableEx Liabilities { get { return (DataTableEx)Tables["LiabilityInfo"]; } }
		public DataTableEx LiabilityDetails { get { return (DataTableEx)Tables["LiabilityDetailInfo"]; } }
		public DataTableEx Totals { get { return (DataTableEx)Tables["TotalInfo"]; } }
		public DataTableEx Payments { get { return (DataTableEx)Tables["PaymentInfo"]; } }
		public DataTableEx PaymentHistories { get { return (DataTableEx)Tables["PaymentHistoryInfo"]; } }
		public DataTableEx VendorInfo { get { return (DataTableEx)Tables["VendorInfo"]; } }
		public DataTableEx Vendor1099Info { get { return (DataTableEx)Tables["Vendor1099Info"]; } }
		public DataTableEx EmployeeSutaInfo { get { return (DataTableEx)Tables["EmployeeSutaInfo"]; } }
		public DataTableEx EmployeeStateOtherInfo { get { return (DataTableEx)Tables["EmployeeStateOtherInfo"]; } }
		public DataTableEx EmployeeInfoTable { get { return (DataTableEx)Tables["EmployeeInfo"]; } }
		public DataTableEx RecipientInfoTable { get { return (DataTableEx)Tables["RecipientInfo"]; } }
		/// <summary>
		/// SpecialTable receives every pair sent through PropComps.
		/// </summary>
		public DataTableEx SpecialTable { get { return (DataTableEx)Tables["SpecialInfo"]; } }
		public DataTableEx CompanySutaTable { get { return (DataTableEx)Tables["CompanySutaInfo"]; } }
		public DataTableEx EmployeeFedW2 { get { return (DataTableEx)Tables["EmployeeFederalW2Info"]; } }
		public DataTableEx CompanyFedW2 { get { return (DataTableEx)Tables["CompanyFederalW2Info"]; } }
		public DataTableEx EmployeeCanada { get { return (DataTableEx)Tables["EmployeeCanadaInfo"]; } }
		public DataTableEx EmployeeCanadaOtherInfo { get { return (DataTableEx)Tables["EmployeeCanadaOtherInfo"]; } }
		public DataTableEx EmployeeCanadaROEInfo { get { return (DataTableEx)Tables["EmployeeCanadaROEInfo"]; } }
		public DataTableEx CompanyWorkersCompensation { get { return (DataTableEx)Tables["CompanyWorkersCompensationInfo"]; } }
		public DataTableEx CompanyCanada { get { return (DataTableEx)Tables["CompanyCanadaInfo"]; } }
		public DataTableEx RecipientT4Info { get { return (DataTableEx)Tables["RecipientT4Info"]; } }
		public DataTableEx RecipientT4OtherInfo { get { return (DataTableEx)Tables["RecipientT4OtherInfo"]; } }
		public DataTableEx RecipientT4AInfo { get { return (DataTableEx)Tables["RecipientT4AInfo"]; } }
		public DataTableEx RecipientT4AOtherInfo { get { return (DataTableEx)Tables["RecipientT4AOtherInfo"]; } }
		/// <summary>
		/// Read by WriteRecipientT5Info, together with RecipientT5OtherInfo just below.
		/// </summary>
		public DataTableEx RecipientT5Info { get { return (DataTableEx)Tables["RecipientT5Info"]; } }
		public DataTableEx RecipientT5OtherInfo { get { return (DataTableEx)Tables["RecipientT5OtherInfo"]; } }
		public DataTableEx RL1Slip { get { return (DataTableEx)Tables["RL1Slip"]; } }
		public DataTableEx CompanyNewHire { get { return (DataTableEx)Tables["CompanyNewHireInfo"]; } }
		/// <summary>
		/// The property name differs from the table name: PayrollTaxTable reads the table named
		/// PayrollTaxDeposits.
		/// </summary>
		public DataTableEx PayrollTaxTable { get { return (DataTableEx)Tables["PayrollTaxDeposits"]; } }
		public DataTableEx Vendor1042Info { get { return (DataTableEx)Tables["Vendor1042Info"]; } }
		public DataTableEx VendorContractInfo { get { return (DataTableEx)Tables["VendorContractInfo"]; } }
		public DataTableEx EmployeeLocalW2 { get { return (DataTableEx)Tables["EmployeeLocalW2Info"]; } }
		public DataTableEx EmployeeLocalOther { get { return (DataTableEx)Tables["EmployeeLocalOtherInfo"]; } }
		public DataTableEx EmployeeOtherDeduction { get { return (DataTableEx)Tables["EmployeeOtherDeductionInfo"]; } }
		public DataTableEx CompanyLocalW2 { get { return (DataTableEx)Tables["CompanyLocalW2Info"]; } }
		public DataTableEx CompanyContribution401k { get { return (DataTableEx)Tables["CompanyContribution401kInfo"]; } }
		public DataTableEx EmployeeContribution401k { get { return (DataTableEx)Tables["EmployeeContribution401kInfo"]; } }
		public DataTableEx Employee401kSpecialAmounts { get { return (DataTableEx)Tables["Employee401kSpecialAmountInfo"]; } }
		public DataTableEx Employee1095C { get { return (DataTableEx)Tables["Employee1095CInfo"]; } }
		public DataTableEx EmployeeTransit { get { return (DataTableEx)Tables["EmployeeTransitInfo"]; } }
		public DataTableEx CompanyChildSupport { get { return (DataTableEx)Tables["CompanyChildSupportInfo"]; } }
		public DataTableEx EmployeeChildSupport { get { return (DataTableEx)Tables["EmployeeChildSupportInfo"]; } }
		public DataTableEx EmployeeInsurance { get { return (DataTableEx)Tables["EmployeeInsuranceInfo"]; } }
		public DataTableEx EmployeeDependent { get { return (DataTableEx)Tables["EmployeeDependentInfo"]; } }
		public DataTableEx EmployeeDependent1095C { get { return (DataTableEx)Tables["EmployeeDependent1095CInfo"]; } }
		public DataTableEx EmployeeExtra { get { return (DataTableEx)Tables["EmployeeExtraInfo"]; } }

		#endregion
		#endregion

		#region "Combine Tables for EFile"
		/// <summary>
		/// For each row of toprop, reads the setting name and value from the columns named by
		/// namename and valname, plus an optional state, and hands them on through PropComp calls.
		/// </summary>
		public void PropComps(DataTableEx toprop, string compid, string namename, string valname)
		{
			//props the given values to all child companies that have such a value that is not set
			foreach (DataRow dr in toprop.Rows)
			{
				// A DBNull cell gives an empty string here, because DBNull converts to empty text.
				string name = dr[namename]?.ToString() ?? "";
				string val = dr[valname]?.ToString() ?? "";
				// state stays null when toprop has neither a State nor a Jurisdiction column, or
				// when both cells are DBNull.
				string state = null;
				if (toprop.Columns.Contains("State"))
				{
					if (dr["State"] != DBNull.Value)
						state = dr["State"]?.ToString() ?? "";
				}
				// Jurisdiction is checked after State, so when a row has both set, the
				// Jurisdiction value is the one passed on.
				if (toprop.Columns.Contains("Jurisdiction"))
				{
					if (dr["Jurisdiction"] != DBNull.Value)
						state = dr["Jurisdiction"]?.ToString() ?? "";
				}

				// SpecialTable always receives the pair, and its result is ignored.
				SpecialTable.PropComp(compid, name, val, true, state);
				// The && chain stops at the first PropComp that returns true. If SUTA accepts the
				// pair, 1099, NewHire and FedW2 are never tried, so the order of these calls
				// matters. CompanyInfoTable is used only when all four return false.
				if (!CompanySutaTable.PropComp(compid, name, val, true, state)
				&& !Company1099Info.PropComp(compid, name, val, true, state)
				&& !CompanyNewHire.PropComp(compid, name, val, true, state)
				&& !CompanyFedW2.PropComp(compid, name, val, true, state))
				{
					//wasn't a sute specific thing so add it to the company family
					CompanyInfoTable.PropComp(compid, name, val, true, state);
				}
			}
		}
		
		/// <summary>
		/// Skips EmployeeInfo itself and any table without an EmployeeID column. All other tables
		/// have their rows merged across employees who share an SSN within one company.
		/// </summary>
		public void CombineSSNWages(DataTableEx tocombine)
		{
			if (tocombine.TableName == "EmployeeInfo" || !tocombine.Columns.Contains("EmployeeID")) {  return; }//don't re-combine the employee info...

			//gets hashtable keyed on SSN-CompanyID
			Hashtable sshtab = new Hashtable();
			// Builds a map from "SSN~CompanyID" to that employee's EmployeeInfo rows; rows whose
			// SSN is DBNull are left out. For example, employees E1 and E7 with SSN A in company
			// C1 both fall under "A~C1".
			for (int i = 0; i < EmployeeInfoTable.Rows.Count; i++) {
				DataRow dr = EmployeeInfoTable.Rows[i];
				if (dr["SSN"] != DBNull.Value) {
					string key = dr["SSN"]?.ToString() ?? "";
					string compid = dr["CompanyID"]?.ToString() ?? "";
					if (!sshtab.Contains(key + "~" + compid)) { sshtab.Add(key + "~" + compid, new ArrayList()); }
					((ArrayList)sshtab[key + "~" + compid]).Add(dr);
				}
			}
			foreach (ArrayList combineemps in sshtab.Values) {
				// Groups of one need no merge. For each larger group, the first employee's ID
				// becomes the master. Each tocombine row of the group is keyed by its primary key
				// without EmployeeID. The first row for a key is kept and moved to the master;
				// later rows with the same key are folded into it and removed.
				if (combineemps.Count < 2) { continue; }
				//if here, have employees to combine
				
				//get the "master" employee id from the first one
				string masterempid = ((DataRow)combineemps[0])["EmployeeID"].ToString();

				//get a hashtable for each unique combination of the non-employeeid PrimaryKey fields
				Hashtable uniqueempkeys = new Hashtable();

				//for each of the employees to combine
				foreach (DataRow dremp in combineemps) {
					//find relevant os records
					foreach (DataRow ostocombine in tocombine.Select("CompanyID = '" + (dremp["CompanyID"]?.ToString() ?? "").Replace("'", "''") + "' and EmployeeID = '" + (dremp["EmployeeID"]?.ToString() ?? "").Replace("'", "''") + "'"))
					{
						//find the key not including employeeid
						if (uniqueempkeys.ContainsKey(this.GetNonEmployeeIDKey(ostocombine))) {
							//combine with existing row
							DataRow dex = (DataRow)uniqueempkeys[this.GetNonEmployeeIDKey(ostocombine)];
							//combine data for matching id
							foreach (DataTableEx.TotalColumn tc in tocombine.TotalColumns)
							{
								// If the kept row has no value in this total column, it takes the
								// other row's value unchanged.
								if (dex[tc.ColumnName] == DBNull.Value) {
									dex[tc.ColumnName] = ostocombine[tc.ColumnName];
								}
								else {
									// Indicator and WorkedOn columns are not summed. The kept
									// value is replaced, lowercased, only while it reads "false",
									// so a true on any merged row wins: "False" merged with "True"
									// gives "true".
									if ((tc.ColumnName.IndexOf("Indicator") > -1 || tc.ColumnName.StartsWith("WorkedOn"))) {
										//don't sum indicators
										if ((dex[tc.ColumnName]?.ToString().ToLower() ?? "") == "false") {
											dex[tc.ColumnName] = ostocombine[tc.ColumnName]?.ToString().ToLower() ?? "";
										}
									}
									else {
										//try adding the numbers together
										try {
											// An empty string counts as 0. If either value fails
											// to parse, the kept value is left as it was. For
											// example, 1200.50 merged with 300 gives 1500.50.
											string sum1str = dex[tc.ColumnName]?.ToString() ?? "";
											decimal sum1 = sum1str.Length == 0 ? 0 : decimal.Parse(sum1str);
											try {
												string sum2str = ostocombine[tc.ColumnName]?.ToString() ?? "";
												decimal sum2 = sum2str.Length == 0 ? 0 : decimal.Parse(sum2str);
												dex[tc.ColumnName] = sum1 + sum2;
											}
											catch { }
										}
										catch {
											//couldn't add them...it's a type issue of some sort, leave as is
										}
									}
								}
							}
							//combine box 14 rows
							if (ostocombine.Table.TableName == "EmployeeFederalW2Info") {
								// For federal W-2 rows, both rows' Box 14 slots 1 to 10 are pooled
								// by label, and amounts for the same label are summed. A pair
								// whose amount does not parse is dropped. Labels must match
								// exactly: UNION 50 plus UNION 25 and SDI 10 gives UNION 75 and
								// SDI 10.
								Dictionary<string, decimal> label_amount_pairs = new Dictionary<string, decimal>();
								int max14 = 10;
								for (int box14count = 1; box14count < max14 + 1; box14count++) {
									string labelindex = "Box14Label" + box14count.ToString();
									string amountindex = "Box14Amount" + box14count.ToString();
									if (dex.Table.Columns.Contains(labelindex) && dex[labelindex] != DBNull.Value && dex[labelindex].ToString().Length > 0) {
										decimal amount;
										amount = 0;
										if (decimal.TryParse(dex[amountindex]?.ToString() ?? "", out amount)) {
											if (!label_amount_pairs.ContainsKey(dex[labelindex].ToString())) {
												label_amount_pairs.Add(dex[labelindex].ToString(), 0.0M);
											}
											label_amount_pairs[dex[labelindex].ToString()] += amount;
										}
									}
									if (ostocombine.Table.Columns.Contains(labelindex) && ostocombine[labelindex] != DBNull.Value && ostocombine[labelindex].ToString().Length > 0) {
										decimal amount;
										amount = 0;
										if (decimal.TryParse(ostocombine[amountindex]?.ToString() ?? "", out amount)) {
											if (!label_amount_pairs.ContainsKey(ostocombine[labelindex].ToString())) {
												label_amount_pairs.Add(ostocombine[labelindex].ToString(), 0.0M);
											}
											label_amount_pairs[ostocombine[labelindex].ToString()] += amount;
										}
									}
								}
								// The pooled pairs are written back into slots starting at 1, in
								// the dictionary's enumeration order. After 10 distinct labels the
								// break drops the rest.
								int labelcount = 1;
								foreach (string labelkey in label_amount_pairs.Keys) {
									if (labelcount > max14) {
										break;
									}
									dex["Box14Label" + labelcount.ToString()] = labelkey;
									dex["Box14Amount" + labelcount.ToString()] = label_amount_pairs[labelkey];
									labelcount++;
								}
							}
							
							//update the taxable wages amount
							if (ostocombine.Table.TableName == "EmployeeSutaInfo" && dex.Table.Columns.Contains("AnnualTaxableWages") && dex.Table.Columns.Contains("QuarterlyTaxableWages") && dex["AnnualTaxableWages"] != DBNull.Value && dex["QuarterlyTaxableWages"].ToString().Length > 0) {
								// This adjustment runs only for SUTA rows whose kept row has
								// non-null annual and non-empty quarterly taxable wages that both
								// parse. By this point the totals above have already been summed,
								// so the wages here are combined values.
								decimal annualtaxablewages;
								annualtaxablewages = 0;
								decimal quarterlytaxablewages;
								quarterlytaxablewages = 0;
								if (decimal.TryParse(dex["AnnualTaxableWages"]?.ToString() ?? "", out annualtaxablewages)) {
									if (decimal.TryParse(dex["QuarterlyTaxableWages"]?.ToString() ?? "", out quarterlytaxablewages)) {
										//do a wage base scheck
										ArrayList notes = new ArrayList();
										decimal wagebase;
										wagebase = 0;
										Hashtable wagebasevals = new Hashtable();
										// The submitter is the first CompanyInfo row whose
										// IsSubmitter is "1". If there is none, subcompid stays
										// empty and its keys begin with "~".
										string subcompid = "";
										foreach (DataRow drsubmitter in this.CompanyInfoTable.Rows) {
											if (drsubmitter.Table.Columns.Contains("IsSubmitter") && drsubmitter["IsSubmitter"].ToString() == "1") {
												subcompid = drsubmitter["CompanyID"].ToString();
												break;
											}
										}
										// Collects a wage base per "CompanyID~State", both for
										// each SUTA row's own company and, under the submitter's
										// ID, for the same state. The first value for a key wins,
										// and blank or unparseable values are skipped. Rows
										// C1/OH/9000 then C2/OH/9500 with submitter S give
										// C1~OH=9000, S~OH=9000, C2~OH=9500.
										foreach (DataRow drsuta in this.CompanySutaTable.Rows) {
											try {
												//always look at the current companies wage base
												string curcompid = drsuta["CompanyID"].ToString();
												string curstate = drsuta["State"].ToString();
												if (!wagebasevals.Contains(curcompid + "~" + curstate)) {
													string thiswagebasestr = drsuta["SutaWageBase"].ToString();
													if (thiswagebasestr.Length == 0) {
														notes.Add("Could not get the SutaWageBase for state '" + curstate + "' for company '" + curcompid + "' because it was blank.");
														continue;
													}
													try {
														wagebase = decimal.Parse(thiswagebasestr);
														wagebasevals.Add(curcompid + "~" + curstate, wagebase);
														notes.Add("Added " + wagebase.ToString("c") + " as WageBase for state '" + curstate + "' from company '" + curcompid + "'.");
													}
													catch {
														notes.Add("Could not parse the SutaWageBase '" + thiswagebasestr + "' for state '" + curstate + "' for company '" + curcompid + "'.  The wagebase will not be used.");
														continue;
													}
												}

												//also use the submitters value
												if (!wagebasevals.Contains(subcompid + "~" + curstate)) {
													string thiswagebasestr = drsuta["SutaWageBase"].ToString();
													if (thiswagebasestr.Length == 0) {
														notes.Add("Could not get the SutaWageBase for state '" + curstate + "' for company '" + subcompid + "' because it was blank.");
														continue;
													}
													try {
														wagebase = decimal.Parse(thiswagebasestr);
														wagebasevals.Add(subcompid + "~" + curstate, wagebase);
														notes.Add("Added " + wagebase.ToString("c") + " as WageBase for state '" + curstate + "' from company '" + subcompid + "'.");
													}
													catch {
														notes.Add("Could not parse the SutaWageBase '" + thiswagebasestr + "' for state '" + curstate + "' for company '" + subcompid + "'.  The wagebase will not be used.");
														continue;
													}
												}
											}
											catch (Exception exx) {
												notes.Add("Unexpected Error Attempting to collect WageBases: " + exx.Message);
												continue;
											}
										}
										// Only the submitter's wage base for the kept row's state
										// is consulted. The key is the same on every pass, and the
										// loop exits at the first adjustment.
										for (int bcount = 0; bcount < wagebasevals.Count; bcount++) {
											string key = subcompid + "~" + dex["State"]?.ToString();
											decimal wagebasedec, annualsuta, quartersuta;
											// Every condition must hold: a State column, a
											// submitter wage base for that state, and parseable
											// AnnualSutaWages and QuarterlySutaWages.
											if (dex.Table.Columns.Contains("State")
											&& wagebasevals.ContainsKey(key)
											&& decimal.TryParse(wagebasevals[key].ToString(), out wagebasedec)
											&& dex.Table.Columns.Contains("AnnualSutaWages")
											&& decimal.TryParse(dex["AnnualSutaWages"].ToString(), out annualsuta)
											&& dex.Table.Columns.Contains("QuarterlySutaWages")
											&& decimal.TryParse(dex["QuarterlySutaWages"].ToString(), out quartersuta)
											) {
												// Applies only when combined annual taxable wages
												// exceed the wage base; annual taxable wages are
												// then capped at the base. With base 9000, annual
												// SUTA 10000 and quarterly 3000: the prior quarters
												// total 7000, below the base, and 10000+3000 exceeds
												// it, so quarterly becomes 3000-(10000-9000)=2000.
												if (annualtaxablewages > wagebasedec) {
													//get last-quarter suta exemptions not to be included
													decimal newannualwages = wagebasedec; //start out as wagebase - still use a variable in case multiple ee's are the same and are below the limit
													decimal curquartsutatis = annualsuta - quartersuta; //should yield 3quarters 1/4Q + 2 1/4Q of combined totals
													decimal newquarterwages = wagebasedec - curquartsutatis; //allows taxes if > 1 1/4Q
													// If the earlier quarters alone already exceed the
													// base, as with annual 12000, quarterly 2000 and
													// base 9000 (prior 10000), none of this quarter is
													// taxable.
													if (annualsuta - quartersuta > wagebasedec) {
														//over total wage base already, set wages to zero
														newquarterwages = 0;
													}
													else if (annualsuta + quartersuta > wagebasedec) {
														//over wage base but not > 1 q over, can select a smaller quarterly than 1/4, i.e. 1/4 - b where b is the amount over
														//set q - over amount
														newquarterwages = quartersuta - ((annualsuta - wagebasedec));
													} else {
														//fine
														newquarterwages = quartersuta;
													}
													
													//set values
													dex["AnnualTaxableWages"] = newannualwages;
													dex["QuarterlyTaxableWages"] = newquarterwages;

													//to update, anything reported as suta based on < 3/4 q ago is excluded and needs added back in
													decimal curquartexcess = 0;
													decimal oldquartexcess = 0;
													// The excess columns are rewritten only when both
													// already hold parseable numbers. Continuing the
													// example: quarterly excess 3000-2000=1000, annual
													// excess 10000-9000=1000.
													if (decimal.TryParse(dex["QuarterlySutaExcessWages"].ToString(), out curquartexcess)
													&& decimal.TryParse(dex["AnnualSutaExcessWages"].ToString(), out oldquartexcess)) {
														curquartexcess = quartersuta - newquarterwages;
														oldquartexcess = annualsuta - wagebasedec;
														dex["QuarterlySutaExcessWages"] = curquartexcess;
														dex["AnnualSutaExcessWages"] = oldquartexcess;
													}
													// One adjustment per merged row; later passes would
													// repeat the same lookup.
													break;
												}
											}
										}
									}
								}
							}
							//do the delete
							if (tocombine.dohash) {
								// When hashing is on, the table's opthash entry for the row is
								// removed before the row itself, so opthash does not keep pointing
								// at a row that is no longer in the table.
								tocombine.opthash.Remove(tocombine.GetHashCode(ostocombine));
							}
							// Removing here is allowed because Select returned an array snapshot,
							// not a live view of Rows.
							tocombine.Rows.Remove(ostocombine);
						}
						else {
							//implicitly record it
							if (tocombine.dohash) {
								// Builds a detached row carrying this row's key with the master
								// EmployeeID, only to compute its hash. This must happen before
								// EmployeeID is changed below. If GetUpdateRows finds nothing for
								// that key, the opthash entry moves from the old hash to the new
								// one.
								DataRow drnewos = tocombine.NewRow();
								foreach (DataColumn dccsp in tocombine.PrimaryKey) {
									if (dccsp.ColumnName != "EmployeeID") {
										drnewos[dccsp.ColumnName] = ostocombine[dccsp.ColumnName];
									}
								}
								drnewos["EmployeeID"] = masterempid;
								if (tocombine.GetUpdateRows(drnewos).Length == 0) {
									tocombine.opthash.Add(tocombine.GetHashCode(drnewos), ostocombine);
									tocombine.opthash.Remove(tocombine.GetHashCode(ostocombine));
								}
							}

							// The kept row moves to the master employee, and later rows with the
							// same key merge into it.
							ostocombine["EmployeeID"] = masterempid;
							//record it in our hashtable
							uniqueempkeys.Add(this.GetNonEmployeeIDKey(ostocombine), ostocombine);
						}
					}
				}

			}
		}

		/// <summary>
		/// Joins every primary-key value except EmployeeID, each followed by "~", then uppercases
		/// the result so matching ignores case. For example, key C1, E7, oh gives "C1~OH~". A table
		/// without a primary key gives "" for every row.
		/// </summary>
		private string GetNonEmployeeIDKey(DataRow dr) {
			string comboid = "";
			foreach (DataColumn dc in dr.Table.PrimaryKey) {
				if (dc.ColumnName != "EmployeeID") {
					comboid += dr[dc].ToString() + "~";
				}
			}
			return comboid.ToUpper();
		}
		
		/// <summary>
		/// Groups VendorInfo rows by "TIN~CompanyID" and, for each group of two or more, moves the
		/// vendors' tocombine rows to the first vendor's ID. Rows sharing State and Type are merged
		/// into one using the box maps of that type. Any exception silently ends the whole pass,
		/// and groups already merged stay changed.
		/// </summary>
		public void CombineTINAmounts(DataTableEx tocombine, List<AtlasBoxMapInfo> boxmaps)
		{
			try {
				//gets hashtable keyed on TIN-CompanyID
				Hashtable sshtab = new Hashtable();
				for (int i = 0; i < VendorInfo.Rows.Count; i++) {
					DataRow dr = VendorInfo.Rows[i];
					if (dr["TIN"] != DBNull.Value) {
						string key = dr["TIN"]?.ToString() ?? "";
						string compid = dr["CompanyID"]?.ToString() ?? "";
						if (!sshtab.Contains(key + "~" + compid)) { sshtab.Add(key + "~" + compid, new ArrayList()); }
						((ArrayList)sshtab[key + "~" + compid]).Add(dr);
					}
				}
				foreach (ArrayList combinevens in sshtab.Values) {
					if (combinevens.Count < 2) { continue; }
					//if here, have vendors to combine

					//get the "master" vendor id from the first one
					string masterempid = ((DataRow)combinevens[0])["VendorID"].ToString();

					//what ones to combine?
					Dictionary<StateTypeKey, List<DataRow>> vendorRowsByStateAndType = new Dictionary<StateTypeKey, List<DataRow>>();
					foreach (DataRow venrow in combinevens) {
						foreach (DataRow vendorrecord in tocombine.Select("CompanyID = '" + (venrow["CompanyID"]?.ToString() ?? "").Replace("'", "''") + "' and VendorID = '" + (venrow["VendorID"]?.ToString() ?? "").Replace("'", "''") + "'"))
						{
							//group by state and type
							StateTypeKey stkey = new StateTypeKey(vendorrecord["State"]?.ToString() ?? "", vendorrecord["Type"]?.ToString() ?? "");
							if (!vendorRowsByStateAndType.ContainsKey(stkey)) {
								vendorRowsByStateAndType.Add(stkey, new List<DataRow>());
							}
							vendorRowsByStateAndType[stkey].Add(vendorrecord);
						}
					}

					foreach (StateTypeKey key in vendorRowsByStateAndType.Keys) {
						List<DataRow> toCombineForStateType = vendorRowsByStateAndType[key];
						if (toCombineForStateType.Count < 2) {
							// A lone row for a state and type is not merged, but it still moves to
							// the master VendorID.
							toCombineForStateType[0]["VendorID"] = masterempid;
							continue;
						}
						List<AtlasBoxMapInfo> forFormBoxMaps = new List<AtlasBoxMapInfo>();
						foreach (AtlasBoxMapInfo boxmap in boxmaps)
						{
							// Only box maps whose type reduces to this group's type are used, so
							// boxes of other forms are left untouched.
							if (this.GetTFCTypeFromAtlasType(boxmap.Type) == key.type) {
								forFormBoxMaps.Add(boxmap);
							}
						}

						// The rows merged into the returned one have already been removed; only
						// the returned row is renamed to the master vendor.
						DataRow dr = this.GetSingleCombinedRowFromManyAndDoDeletes(toCombineForStateType, forFormBoxMaps, tocombine);
						dr["VendorID"] = masterempid;
					}
				}
			} catch (Exception ex) { ex.ToString(); }
		}

		/// <summary>
		/// Drops every "1099" and hyphen and uppercases the rest, so 1099-MISC becomes MISC and
		/// 1099-nec becomes NEC.
		/// </summary>
		private string GetTFCTypeFromAtlasType(string type)
		{
			return type.Replace("1099", "").Replace("-", "").ToUpper();
		}

		/// <summary>
		/// Maps a reduced type back to a full one. The list of types is filled from the box-code
		/// mapping keys on the first call that finds it empty. The method tries an exact match
		/// first, then a unique substring match, then inserts a hyphen at each position and looks
		/// for a unique match. If all fail, the input is returned unchanged.
		/// </summary>
		private string GetAtlasTypeFromTFCType(string tfcType)
		{
			if (this.atlasTypes.Count() == 0) {
				this.atlasTypes = EFP.XmlData.Ten99TFCBoxCodeMapping.Select(c => c.Key.Type).Distinct().ToList();
			}
			List<string> exactTypes = this.atlasTypes.Where(c => c == tfcType).ToList();
			List<string> partialTypes = this.atlasTypes.Where(c => c.Contains(tfcType)).ToList();
			if (exactTypes.Count == 1) {
				return exactTypes.ElementAt(0);
			} else if(partialTypes.Count == 1) {
				return partialTypes.ElementAt(0);
			} else {
				// Positions run from 0 to Length-1, so a hyphen is prefixed but never appended.
				// With 1042-S, 1099-S and 1099-MISC, "S" matches all three as a substring, and
				// "-S" matches two. Dropping 1042-S then leaves 1099-S.
				for (int i = 0; i < tfcType.Length; i++) {
					string matchAttempt = tfcType.Substring(0, i) + "-" + tfcType.Substring(i);
					partialTypes = this.atlasTypes.Where(c => c.Contains(matchAttempt)).ToList();
					if (partialTypes.Count == 1) {
						return partialTypes.ElementAt(0);
					} else if (partialTypes.Count > 1) {
						//special case
						if (tfcType == "S" && partialTypes.Contains("1042-S")){
							partialTypes.Remove("1042-S");
							if (partialTypes.Count == 1) {
								return partialTypes.ElementAt(0);
							}
						} else if (tfcType == "C" && partialTypes.Contains("1098-C")) {
							partialTypes.Remove("1098-C");
							if (partialTypes.Count == 1) {
								return partialTypes.ElementAt(0);
							}
						}
					}
				}
			}
			//could not match
			return tfcType;
		}

		/// <summary>
		/// The first row is kept. For each box map whose "Box"+code column exists, values from the
		/// last row down to the second are folded into it. Rows are queued for removal only if at
		/// least one such column exists, so with no matching columns nothing is deleted.
		/// </summary>
		private DataRow GetSingleCombinedRowFromManyAndDoDeletes(List<DataRow> toCombineForStateType, List<AtlasBoxMapInfo> boxMaps, DataTableEx combineTable)
		{
			if (toCombineForStateType.Count < 2) {
				return toCombineForStateType[0];
			}
			DataRow mainRow = toCombineForStateType[0];
			List<DataRow> drToRemove = new List<DataRow>();
			foreach (AtlasBoxMapInfo map in boxMaps) {
				string boxIndex = "Box" + map.TFCBoxCode;
				if (mainRow.Table.Columns.Contains(boxIndex)) {
					string curVal = mainRow[boxIndex].ToString();
					if (curVal.Length > 0) {
						"".ToString(); //set break point
					}
					for (int i = toCombineForStateType.Count - 1; i > 0; i--) {
						//subtract 1 because we don't add ourselves to ourselves
						DataRow dr = toCombineForStateType[i];
						if (map.Summable) {
							// Summable boxes are added with SumTwoValues. For a summable map whose
							// type is neither Int32 nor Decimal, the result is an empty string.
							curVal = this.SumTwoValues(map.DataType, dr[boxIndex]?.ToString() ?? "", curVal);
						} else if (map.DataType == "System.Boolean") {
							if ((dr[boxIndex]?.ToString().ToLower() ?? "") == "true" || (dr[boxIndex]?.ToString() ?? "") == "1") {
								curVal = "True";
							}
						} else if (curVal.Length < (dr[boxIndex]?.ToString() ?? "").Length) {
							curVal = dr[boxIndex]?.ToString() ?? "";
						}
						if (!drToRemove.Contains(dr)) {
							drToRemove.Add(dr);
						}
					}
					mainRow[boxIndex] = curVal;
				}
			}
			
			//remove remmed rows from the table
			foreach (DataRow dr in drToRemove) {
				// Removal is deferred until every box has been read, because reading values from a
				// row already removed from its table throws.
				combineTable.Rows.Remove(dr);
			}
			return mainRow;
		}

		/// <summary>
		/// Unparseable or empty inputs count as 0 through TryParse, using the current culture. For
		/// example, Decimal "12.50" plus "" gives "12.50", and Int32 "abc" plus "5" gives "5". Any
		/// other data type returns an empty string.
		/// </summary>
		private string SumTwoValues(string dataType, string toAdd, string startValue)
		{
			//check if text, skip if so
			string returnVal = "";
			if (dataType == "System.Int32") {
				int intStart = 0;
				int.TryParse(startValue, out intStart);
				int intToAdd = 0;
				int.TryParse(toAdd, out intToAdd);
				returnVal = (intStart + intToAdd).ToString();
			} else if (dataType == "System.Decimal") {
				decimal intStart;
				intStart = 0;
				decimal.TryParse(startValue, out intStart);
				decimal intToAdd;
				intToAdd = 0;
				decimal.TryParse(toAdd, out intToAdd);
				returnVal = (intStart + intToAdd).ToString();
			} 
			return returnVal;
		}
		#endregion
	}
}
