/*
 * Loads Darwin client data from the Great Plains tables into a shared MagDataSet and moves
 * employee wage rows between the run's own company and each client according to PEO/ASO rules.
 * DarwinProcess first reads the run settings (Darwin build, CompanyID, isASO, NewHireASO) into
 * static fields. It then calls FillDarwinCompanies and RealignEmployees in that order and finally
 * calls CombineSSNWages on five employee tables. FillDarwinCompanies builds company, SUTA, W-2 and
 * 401(k) rows, plus the bankMap that the 401(k) realignment reads later. The realign methods drop
 * wage rows whose client type conflicts with the filing type; for ASO filings they copy the
 * employee under the client taken from the employee ID and repoint the row.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.GPIntegration
{
	/// <summary>
	/// All members are static, so each run overwrites the fields below, and the helpers read them
	/// instead of taking parameters.
	/// </summary>
	public class Darwin
	{
		/// <summary>
		/// Replaced by "ASO" or "PEO" from the isASO setting on every run;
		/// IsFilingAndClientTypeMismatched compares client types against it.
		/// </summary>
		private static string FilingType = "PEO";
		/// <summary>
		/// The run's own company; CopyEmployeeToClient looks up employee rows under this ID before
		/// copying them to a client.
		/// </summary>
		private static string CompanyID;
		/// <summary>
		/// Left unchanged if the NewHireASO setting fails to parse, so it is false unless an
		/// earlier run set it.
		/// </summary>
		private static bool NewHireASO;
		private static MagDataSet mds;
		/// <summary>
		/// Maps a client number to an ArrayList of bank names from GS401KDAR; rebuilt in
		/// FillDarwinCompanies and read by the 401(k) loop in RealignEmployees.
		/// </summary>
		private static Hashtable bankMap;
		/// <summary>
		/// Null when no build was ever parsed; the SUTA rate divisor then falls back to gpVersion.
		/// </summary>
		private static System.Version darVersion = null;
		private static GreatPlainsIntegration.Version gpVersion = null;

		/// <summary>
		/// States whose PEO clients are treated as ASO; only key presence is used, and the value is
		/// always true.
		/// </summary>
		private static Hashtable PEOAsASOStates = new Hashtable();
		/// <summary>
		/// States where officers of PEO clients are treated as ASO; used together with Officers.
		/// </summary>
		private static Hashtable OfficerPEOAsASOStates = new Hashtable();
		/// <summary>
		/// Employee IDs read from the first column of GSOFFICERS.
		/// </summary>
		private static Hashtable Officers = new Hashtable();

		/// <summary>
		/// Does not actually validate Darwin the way it usually does. Returns true.
		/// </summary>
		static private bool ValidateDarwin(SqlConnection dbConn)
		{
			return true;
		}

		/// <summary>
		/// Does the Darwin processing.
		/// </summary>
		public static void DarwinProcess(MagDataSet mds, SqlConnection dbcon, SqlConnection dbcon2, ProgressBar prog,GreatPlainsIntegration.Version gpVersion)
		{
			// Stored in a static field before any helper runs, because the SUTA rate divisor reads
			// it when the Darwin build cannot be parsed.
			Darwin.gpVersion = gpVersion;
			if (ValidateDarwin(dbcon))
			{

				try
				{
					string sqlversion = null;
					try
					{
						// The newest build row by DATE1 is taken as the installed Darwin build.
						sqlversion =  SqlUtils.ExecuteAndGetString("SELECT TOP 1 Darwin_Build from TW000090 ORDER BY DATE1 DESC",dbcon);
						// The second space-separated token is split on dots, so a raw value whose
						// second token is "7.5.0" yields Version(7,5,0); a missing token or a
						// non-number throws into the catch below.
						string[] numbits = sqlversion.Trim().Split(' ')[1].Split('.');
						//numbits now is like 7.5.0
						darVersion = new System.Version(int.Parse(numbits[0]),int.Parse(numbits[1]),int.Parse(numbits[2]));
						Logger.WriteToLog("Version from darwin is (raw: " + sqlversion + "; parsed: " + darVersion.Major.ToString() + "." 
							+ darVersion.Minor.ToString() + "." + darVersion.Build.ToString());
					}
					catch(Exception e)
					{

						// darVersion is not reset here, so it keeps whatever value it held before,
						// which is null on the first run.
						Logger.WriteToLog(e,"Error while trying to figure out what the darwin version is.  Raw was " + sqlversion);
						Logger.WriteToLog("Will have to use GP version instead.");
					}

					CompanyID =SqlUtils.ExecuteAndGetString("SELECT VALUE FROM GSHASH WHERE [KEY] like 'CompanyID'",dbcon);
					// Must be assigned before FillDarwinCompanies and RealignEmployees, which read
					// only the static mds.
					Darwin.mds = mds;
					
					// A value that Boolean.Parse rejects throws to the outer catch, which logs and
					// rethrows, aborting the run.
					FilingType = Boolean.Parse(SqlUtils.ExecuteAndGetString("SELECT VALUE FROM GSHASH WHERE [KEY] like 'isASO'",dbcon))?"ASO":"PEO";

					try
					{
						
						NewHireASO = Boolean.Parse(SqlUtils.ExecuteAndGetString("SELECT VALUE FROM GSHASH WHERE [KEY] like 'NewHireASO'",dbcon));
					}
					catch(Exception e)
					{
						Logger.WriteToLog(e,"Error while getting newhire aso.  Will be considered not ASO");;
					}
				}
				catch (Exception x)
				{
					Logger.WriteToLog(x,"Error while preparing to do darwin processing.");
					// Rethrowing stops the run before any companies or employees are touched.
					throw;
				}
				try
				{
					Logger.WriteToLog("Starting to deal with Darwin Companies.");
					// Must come before RealignEmployees, which looks up each employee's client in
					// CompanyInfoTable and reads bankMap.
					FillDarwinCompanies(dbcon, dbcon2, prog);
				}
				catch(Exception x)
				{
					Logger.WriteToLog(x,"Error while filling companies");
					throw;
				}

				try
				{
					Logger.WriteToLog("Starting to deal with Darwin Employees.");
					RealignEmployees(dbcon, prog);
				}
				catch(Exception x)
				{
					Logger.WriteToLog(x,"Error while realigning employees.");
					throw;
				}
			}
			else
			{
				Logger.WriteToLog(null, "Darwin did not validate.");
			}

			try
			{
				Logger.WriteToLog("Combining Employee Suta Info");
				// Runs even when validation fails, but not when an earlier step rethrew; errors
				// here are only logged.
				mds.CombineSSNWages(mds.EmployeeSutaInfo);
				mds.CombineSSNWages(mds.EmployeeStateOtherInfo);
				mds.CombineSSNWages(mds.EmployeeStateW2);
				mds.CombineSSNWages(mds.EmployeeLocalW2);
				mds.CombineSSNWages(mds.EmployeeFedW2);
			}
			catch(Exception x)
			{
				Logger.WriteToLog(x, "Error combining SSN Wages");
			}

			Logger.WriteToLog("Done Dealing with Darwin.");
		}


		/// <summary>
		/// Converts an employee ID to it's associated client.
		/// </summary>
		/// <param name="employeeid">Employee ID in the "Client"101EMPLOYEEID format,
		/// ie: 01T10100000037. This is the client ID.</param>
		static private string DarwinClient(string employeeid)
		{
			// The log line is written before Substring, which throws ArgumentOutOfRangeException
			// for IDs under five characters, so callers rely on their own catch blocks.
			if (employeeid.Length < 5)
			{
				Logger.WriteToLog("Found an employee whose employee ID was invalid within Darwin! Emp#" + employeeid);
			}
			// Takes three characters starting at index 2, e.g. "01T10100000037" gives "T10".
			return employeeid.Substring(2, 3);
		}
		


		/// <summary>
		/// Gets the information that goes into the CompanyInformation table for the mds from the
		/// Darwin Great Plains Integration Tables.
		/// </summary>
		static private void FillDarwinCompanies(SqlConnection dbcon, SqlConnection dbcon2, System.Windows.Forms.ProgressBar prog)
		{
			// Ends with the first date in CompanyInfoTable that parses to something other than
			// MinValue; if none does, ReportingDate stays MinValue and is not copied to the client
			// rows.
			prog.Value = 0;

			DateTime ReportingDate = DateTime.MinValue;
			foreach (DataRow dr in mds.CompanyInfoTable.Rows)
			{
				if (System.DateTime.TryParse(dr["ReportingDate"].ToString(), out ReportingDate))
				{
					if (ReportingDate != System.DateTime.MinValue)
					{
						break;
					}
				}
			}

			// Same search as above, for CreationDate.
			DateTime CreationDate = DateTime.MinValue;
			foreach (DataRow dr in mds.CompanyInfoTable.Rows)
			{
				if (DateTime.TryParse(dr["CreationDate"].ToString(), out CreationDate))
				{
					if (CreationDate != System.DateTime.MinValue)
					{
						break;
					}
				}
			}

			// Each RM00101 customer is joined with its client options and tax-setup rows; every
			// reader row becomes one candidate CompanyInfo row.
			using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from RM00101 mstr left join TWRM101 opt on mstr.CUSTNMBR = opt.CUSTNMBR left join TW00154 cust on cust.CUSTNMBR = mstr.CUSTNMBR", dbcon))
			{
				while (rdr.Read())
				{
					DataRow row = mds.CompanyInfoTable.NewRow();
					try
					{
						bool inactive = rdr.GetBool("Inactive");
						bool hold = rdr.GetBool("Hold");
						
						// The dates are set before the inactive check, but a skipped row is never
						// added, so the order has no effect.
						if (ReportingDate != System.DateTime.MinValue)
							row["ReportingDate"] = ReportingDate.ToShortDateString();

						
						if (CreationDate != System.DateTime.MinValue)
							row["CreationDate"] = CreationDate.ToShortDateString();

						
						// Continue moves straight to the next reader row, and the new row is
						// discarded.
						if (inactive && !hold) // inactive but not on hold has no data to report.
							continue;
						
						row["CompanyID"] = rdr.GetString("CUSTNMBR");

						row["IsSubmitter"] = 0;
						row["CompanyName"] = rdr.GetString("CUSTNAME");
						row["ContactName"] = rdr.GetString("CNTCPRSN");
						row["cAddress1"] = rdr.GetString("ADDRESS1");
						try
						{
							// The second and third address lines are joined with a space; if
							// either read fails, cAddress2 stays unset.
							row["cAddress2"] = rdr.GetString("ADDRESS2") + " " + rdr.GetString("ADDRESS3");
						}
						catch
						{}
						row["cCity"] = rdr.GetString("City");
						row["cState"] = rdr.GetString("State");
						
						string zip = rdr.GetString("Zip");
						string zipend = "";
						string ziprest = "";
						MathUtils.ParseZip(zip,out ziprest,out zipend);
						row["cZip"] = ziprest;
						row["cZipExtension"] = zipend;

						string phone = rdr.GetString("Phone1");
						// The first ten characters are the phone number and the rest is the
						// extension, e.g. "5551234567123" gives "5551234567" and "123". Exactly
						// ten characters gives an empty extension; nine or fewer keeps the whole
						// string and sets no extension.
						row["ContactPhone"] = phone.Length > 9 ? phone.Substring(0,10) : phone;
						if (phone.Length >= 10)
							row["ContactPhoneExt"] = phone.Substring(10);
						string peoaso = rdr.GetString("TW_Client_Type");
						if (peoaso == null)
						{
							Logger.WriteToLog("Could not find peo/aso for client# " + row["CompanyID"] + ", PEO will be assumed.");
							peoaso = "2";
						}
						// Only "2" means PEO; "1" or any other value becomes ASO.
						row["PeoAsoDyn"] = (peoaso == "2" ? "PEO" : "ASO");

						string fedidnumber = null;
						try
						{
							// Queries go through dbcon2 because the client reader above still
							// holds dbcon open.
							fedidnumber = SqlUtils.ExecuteAndGetString("select EPRIDNBR from TW80504 where FUTASUTA = 'FED' and CUSTNMBR = '" + rdr.GetString("CUSTNMBR").Replace("'", "''") + "'", dbcon2);
						}
						catch (Exception x)
						{
							Logger.WriteToLog(x,"ERror while getting fedidnumber for " + rdr.GetString("CUSTNMBR"));
						}

						try
						{
							// Falls back to the client's state ID column when there is no FED EIN
							// or it is blank.
							if (fedidnumber == null || fedidnumber.Trim() == string.Empty)
							{
								fedidnumber = SqlUtils.ExecuteAndGetString("select ESTIDNBR from TW00154 where CUSTNMBR = '" + rdr.GetString("CUSTNMBR").Replace("'", "''") + "'", dbcon2);
							}
						}
						catch (Exception x)
						{
							Logger.WriteToLog(x, "Error trying to get fedid number from options table for " + rdr.GetString("CUSTNMBR"));
						}

						row["EIN"] = fedidnumber;

						try
						{
							// The client is added only when no existing row matches; a new-hire
							// row is still added below either way.
							if ( mds.CompanyInfoTable.GetUpdateRows(row).Length == 0) 
								mds.CompanyInfoTable.AddRow(row);
							// The first CompanyNewHire row acts as the template: each client gets
							// a copy of its dates, batch and settings under its own CompanyID.
							if (mds.CompanyNewHire.Rows.Count > 0)
							{
								try
								{
									DataRow newhirerow = mds.CompanyNewHire.NewRow();
									newhirerow["CompanyID"] = row["CompanyID"];
									newhirerow["StartDate"] = mds.CompanyNewHire.Rows[0]["StartDate"];
									newhirerow["EndDate"] = mds.CompanyNewHire.Rows[0]["EndDate"];
									newhirerow["BatchNumber"] = mds.CompanyNewHire.Rows[0]["BatchNumber"];
									newhirerow["HealthInsuranceAvailableWaitingPeriod"] = mds.CompanyNewHire.Rows[0]["HealthInsuranceAvailableWaitingPeriod"];
									newhirerow["IowaEINSuffix"] = mds.CompanyNewHire.Rows[0]["IowaEINSuffix"];

									mds.CompanyNewHire.AddRow(newhirerow);
								}
								catch(Exception ex)
								{
									Logger.WriteToLog(ex, "Error while adding company new hire information for client #" + row["CompanyID"].ToString());
								}
							}
						}
						catch (System.Exception oops)
						{
							Logger.WriteToLog(oops, "Error while adding client company #" + row["CompanyID"].ToString());
						}
					}
					catch(Exception x)
					{
						Logger.WriteToLog(x, "error while adding a client" + row["CompanyID"]);
					}
				}
			}
			
			//	EPRIDNBR = EIN
			//	ESTIDNBR = SUTAID

			//lets deal with SUTA information now.
			//looks like TW_Client_Type on the rm00101 table is a flag of how they should be treated. 2 is peo, 1 is aso.



			
			if (mds.EmployeeSutaInfo.Rows.Count == 0)
			{
				Logger.WriteToLog("There were no employee suta rows in the mds, so I won't be adding any Company Suta Information.");
			}
			else
			{
				using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from TW40100", dbcon))
				{
					while (rdr.Read())
					{
						DataRow row = mds.CompanySutaTable.NewRow();
						try
						{
							row["CompanyID"] = rdr.GetString("CUSTNMBR");
							row["State"] = rdr.GetString("FutaSuta");
							
							if (row["CompanyID"] == System.DBNull.Value || row["CompanyID"].ToString().Trim() == string.Empty)
							{
								MagDataSet.WriteIfLogging("Can not add some company suta information from the futasuta table table because the CompanyID was blank.");
								continue;
							}
							
							row["StateSutaID"] = rdr.GetString("ESTIDNBR");
		
							// FUSUTXRT is stored as a scaled integer; for example, 27000000
							// becomes 2.7 on Darwin 9 or later (divisor 10,000,000) and 27 on
							// earlier builds (divisor 1,000,000).
							double divideBy = 1000000;
							if ( Darwin.darVersion != null )
							{
								if (Darwin.darVersion.Major >= 9)
								{
									Logger.WriteToLog("Darwin is 9.x; will be using 10 mil for sutataxrate.");
									divideBy *= 10;
								}
							}
							else if (Darwin.darVersion == null)  //means we could not figure out the darwin version
							{
								// When the Darwin build is unknown, a GP major version above 9
								// selects the larger divisor.
								if (Darwin.gpVersion.Major > 9) //gp 9 is darwin 8. So only if we have gp later than 9, divide by 10 mil.
								{
									Logger.WriteToLog("Don't know our darwin version, but GP is later than 9, so i'm using 10 mil for the sutataxrate.");
									divideBy *= 10;
								}
							}

							double suta = rdr.GetDouble("FUSUTXRT")/divideBy;
							row["SutaTaxRate"] = suta.ToString(); // gotta shrink it down
							row["SutaWageBase"] = rdr.GetString("FUSUWLMT");

							mds.CompanySutaTable.UpdateRow(row);
						}
						catch(Exception x)
						{
							// Messages containing "ICE" are logged as SUTA rows for a company that
							// does not exist; every other failure is logged as a duplicate.
							if (x.Message.IndexOf("ICE") != -1)
							{
								Logger.WriteToLog(x, "Company SUTA information was found in the TW Futa Suta tables that applied to a non-existant company.  The company was " + rdr.GetString("CUSTNMBR") + ".  This information will be skipped.");
							}
							else
							{
								Logger.WriteToLog(x, "Duplicate Company SUTA information was found in the TW Futa Suta tables for " + rdr.GetString("CUSTNMBR") + " in " + rdr.GetString("FutaSuta"));
							}
						}
					}
				}
			}

			// Company W-2 rows are built only if at least one employee W-2 table has rows.
			if (mds.EmployeeFedW2.Rows.Count == 0 && mds.EmployeeStateW2.Rows.Count == 0 && mds.EmployeeLocalW2.Rows.Count == 0)
			{
				Logger.WriteToLog("There were no employee w2 rows in the mds, so I won't be adding any Company W2 Information.");
			}
			else
			{
				using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from TW80504", dbcon))
				{
					while (rdr.Read())
					{
						DataRow row = mds.CompanyStateW2.NewRow();
						try
						{
							row["CompanyID"] = rdr.GetString("CUSTNMBR");
							row["State"] = rdr.GetString("FutaSuta");

							if (row["CompanyID"] == System.DBNull.Value || row["CompanyID"].ToString().Trim() == string.Empty)
							{
								MagDataSet.WriteIfLogging("Can not add some state w2 company information from the client tax table because the CompanyID was blank.");
								continue;
							}

							row["StateW2ID"] = rdr.GetString("ESTIDNBR");
							string peridnbr = rdr.GetString("EPRIDNBR");
							// fow whatever reason they are storing the federal filing 
							// information in a non-federal differentiated tax code.
							if (row["State"].ToString().ToUpper() == "FED")
							{
								if (peridnbr != null && peridnbr != string.Empty) // set the EIN in CompanyInfoTable.
								{
									DataRow drow = mds.CompanyInfoTable.NewRow();
									drow["CompanyID"] = row["CompanyID"];
									DataRow[] drows = mds.CompanyInfoTable.GetUpdateRows(drow);
									if (drows.Length > 0)
									{
										drow = drows[0];
										drow["EIN"] = peridnbr;
									}
								}
							}
							else
							{
								mds.CompanyStateW2.UpdateRow(row);
							}
						}
						catch(Exception x)
						{
							Logger.WriteToLog(x, "error while adding a company statew2 for " + row["CompanyID"]);
						}
					}

				}
			}

			// Rebuilt on every call, so 401(k) matching in RealignEmployees sees only this run's
			// banks.
			bankMap = new Hashtable();

			using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from GS401KDAR", dbcon))
			{
				while (rdr.Read())
				{
					DataRow row = mds.CompanyContribution401k.NewRow();
					row["CompanyID"] = rdr.GetString("Client");
					row["Type"] = rdr.GetString("Bank");
					row["PlanNumber"] = rdr.GetString("PlanNumber");
					
					try
					{
						if ( mds.CompanyContribution401k.GetUpdateRows(row).Length == 0)
							mds.CompanyContribution401k.AddRow(row);
						// A client's bank list can repeat a bank when GS401KDAR has duplicate
						// rows; the list is used only for Contains checks.
						if (!bankMap.Contains(rdr.GetString("Client")))
						{
							bankMap.Add(rdr.GetString("Client"), new ArrayList());
						}
						((ArrayList)bankMap[rdr.GetString("Client")]).Add(rdr.GetString("Bank"));
					}
					catch(Exception x)
					{
						Logger.WriteToLog(x, "Error adding 401k Bank information.");
					}
				}
			}
		}

		/// <summary>
		/// Realigns the employees that are already set up with respect to ASO/PEO.
		/// </summary>
		static private void RealignEmployees(SqlConnection dbcon, ProgressBar pb)
		{
			// The three lookup tables are static and would otherwise carry entries over from a
			// previous run.
			PEOAsASOStates.Clear();
			OfficerPEOAsASOStates.Clear();
			Officers.Clear();

			using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from GSSTATEOPTIONSDAR", dbcon))
			{
				while (rdr.Read())
				{
					// Hashtable.Add throws on a repeated STATE, and that exception leaves
					// RealignEmployees without being caught here.
					if (rdr.GetBool("PEOASASO"))
						PEOAsASOStates.Add(rdr.GetString("STATE"), true);
					if (rdr.GetBool("OFFICERPEOASASO"))
						OfficerPEOAsASOStates.Add(rdr.GetString("STATE"), true);
				}
			}

			using (GSSqlDataReader rdr = SqlUtils.GetReader("select * from GSOFFICERS", dbcon))
			{
				while (rdr.Read())
				{
					Officers.Add(rdr.GetString(0), true);
				}
			}

			for (int i = 0; i < mds.EmployeeSutaInfo.Rows.Count; i++)
			{
				DataRow row = mds.EmployeeSutaInfo.Rows[i];
				try
				{
					string emp = (string)row["EmployeeID"];
					string compid = Darwin.DarwinClient(emp);
					string state = (string)row["State"];
					DataRow r = mds.CompanyInfoTable.NewRow();
					r["CompanyID"] = compid;
					// Index 0 throws when the client has no CompanyInfo row; the catch logs it and
					// the row is kept unchanged.
					r = mds.CompanyInfoTable.GetUpdateRows(r)[0];
					string clienttype = (string)r["PeoAsoDyn"];

					bool peoAsAso = false;
					bool officerPeoAsAso = false;
					bool isOfficer = false;
					if (mds.EmployeeSutaInfo.Rows.Count > 0)
					{
						peoAsAso = PEOAsASOStates.Contains(state);
						officerPeoAsAso = OfficerPEOAsASOStates.Contains(state);
						isOfficer = Officers.Contains(emp);
					}
					// For example, a PEO client in a state flagged PEOASASO counts as ASO, and so
					// does an officer of a PEO client in a state flagged OFFICERPEOASASO.
					bool treatThisClientAsASO = (clienttype == "ASO") || peoAsAso || (isOfficer && officerPeoAsAso);
					Logger.WriteToLog(String.Format("PEO as ASO: clienttype = '{0}' || peoAsAso = '{1}' || ( officer == '{2}' && officerPeoAsAso = '{3}')", clienttype, peoAsAso, isOfficer, officerPeoAsAso));
					Logger.WriteToLog(String.Format("PEO as ASO: treatThisClientAsASO = '{0}', FilingType = '{1}'", treatThisClientAsASO, FilingType));

					// A mismatch and the ASO/ASO branch below exclude each other, so a removed row
					// is never repointed.
					bool clientAndFilingTypeMismatch = IsFilingAndClientTypeMismatched(FilingType, treatThisClientAsASO);
					Logger.WriteToLog(String.Format("PEO as ASO: clientAndFilingTypeMismatch = '{0}'", clientAndFilingTypeMismatch));
					if (clientAndFilingTypeMismatch)
					{
						Logger.WriteToLog(
							String.Format(
								"Syvetix did not include State Unemployment wages of {0} for {1} in state {2} because their company was a {3} and the client selected to create an {4} filing.",
								row["QuarterlySutaWages"], emp, state, (treatThisClientAsASO ? "ASO" : "PEO"), FilingType));
						mds.EmployeeSutaInfo.Rows.RemoveAt(i);
						// Keeps the row that moved into index i from being skipped.
						i--;
					}
					if (treatThisClientAsASO && FilingType == "ASO")
					{
						// copy employee from 000
						CopyEmployeeToClient(emp);
						// set their company id to be the one they came from
						row["CompanyID"] = compid;
					}
				}
				catch (Exception x)
				{
					Logger.WriteToLog("An error occurred while realigning unemployment wages for employee #" + row["EmployeeID"] + " in state " + row["state"], x);
				}
			}

			try
			{
				RealignW2Rows(mds.EmployeeStateW2, "QuarterlyStateWages");
			}
			catch (Exception x)
			{
				Logger.WriteToLog("An error occurred while realigning state w2 wages.", x);
			}

			try
			{
				RealignW2Rows(mds.EmployeeFedW2, "FederalWages");
			}
			catch (Exception x)
			{
				Logger.WriteToLog("An error occurred while realigning fed w2 wages.", x);
			}

			try
			{
				RealignW2Rows(mds.EmployeeLocalW2, "QuarterlyLocalWages");
			}
			catch (Exception x)
			{
				Logger.WriteToLog("An error occurred while realigning local w2 wages", x);
			}

			
			// Every 401(k) employee is copied to its client, but the row is kept only if its Type
			// is one of that client's banks in bankMap; otherwise it is removed, and i--
			// re-examines the shifted index.
			for (int i = 0; i < mds.EmployeeContribution401k.Rows.Count; i++)
			{
				try
				{
					DataRow row = mds.EmployeeContribution401k.Rows[i];

					string empl = row["EmployeeID"].ToString();

					CopyEmployeeToClient(empl);

					if (bankMap.Contains(DarwinClient(empl))
						 &&
						((ArrayList)bankMap[DarwinClient(empl)]).Contains(row["Type"].ToString())
					   )
					{
						row["CompanyID"] = DarwinClient(empl);
					}
					else
					{
						mds.EmployeeContribution401k.Rows.RemoveAt(i);
						i--;
					}
				}
				catch (Exception x)
				{
					Logger.WriteToLog(x, "Error while realinging employee 401(k) values.");
				}
			}
			
			// fixup/realign all employees who are newhires, but who migth be "under" the 000 client, to under their respective company.
			if (mds.CompanyNewHire.Rows.Count > 0)
			{
				// Moves the EmployeeInfo row itself, not a copy, when its client is ASO or
				// NewHireASO is set; IDs under five characters are skipped before DarwinClient is
				// called.
				foreach (DataRow row in mds.EmployeeInfoTable.Rows)
				{
					if (row["EmployeeID"].ToString().Length < 5) continue;
					string compid = DarwinClient(row["EmployeeID"].ToString());
					DataRow companyrow = mds.CompanyInfoTable.NewRow();
					companyrow["CompanyID"] = compid;
					DataRow[] clientrows = mds.CompanyInfoTable.GetUpdateRows(companyrow);
					if (clientrows.Length > 0)
					{
						companyrow = clientrows[0];
						if ((string)companyrow["PeoAsoDyn"] == "ASO" || NewHireASO)
						{
							try
							{
								row["CompanyID"] = compid;
							}
							catch (Exception x)
							{
								Logger.WriteToLog(x,"Error while placing a newly hired employee for an ASO client under his client company.  Possibly there's related data for SUTA or something else that's been selected.");
							}
						}
					}
				}
			}

			// finally, delete all companies that have no employees
			for (int i = 0; i < mds.CompanyInfoTable.Rows.Count; i++)
			{
				// The submitter company is never deleted; any other company left with no
				// EmployeeInfo rows is removed.
				if (
						mds.CompanyInfoTable.Rows[i]["IsSubmitter"].ToString() != "1"
					)
				{
					string company = mds.CompanyInfoTable.Rows[i]["CompanyID"].ToString();
					// Quotes are doubled so that the client number fits in a DataTable filter
					// string.
					if (mds.EmployeeInfoTable.Select("CompanyID = '" + company.Replace("'", "''") + "'").Length == 0)
					{
						foreach (DataTable dt in mds.Tables)
						{
							// Clears related rows in every table whose name contains "Company",
							// then deletes the company row itself.
							if (dt.TableName != "CompanyInfo" && dt.TableName.Contains("Company"))
							{
								DataRow[] drowsToDelete = mds.Tables[dt.TableName].Select("CompanyID = '" + company.Replace("'", "''") + "'");
								foreach (DataRow drowToDelete in drowsToDelete)
								{
									drowToDelete.Delete();
								}
							}
						}
						mds.CompanyInfoTable.Rows[i].Delete();
						// Steps back so that the row now at index i is checked next.
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same PEO/ASO drop-or-repoint rule as the SUTA loop in RealignEmployees to
		/// one W-2 table; wagerow names the wage column, which is used only in log messages.
		/// </summary>
		static private void RealignW2Rows(DataTableEx table, string wagerow)
		{
			Logger.WriteToLog("I've been asked to realign the " + table.Rows.Count.ToString() + " rows of W-2 data in " + table.TableName.ToString() + " with a wagerow of " + wagerow);
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				try
				{
					string emp = (string)row["EmployeeID"];
					string compid = DarwinClient(emp);

					// Tables without a State column use "", so only the client type and any flag
					// stored under "" can make the client count as ASO.
					string state = "";
					if (table.Columns.Contains("State"))
					{
						state = (string)row["State"];
					}

					DataRow r = mds.CompanyInfoTable.NewRow();
					r["CompanyID"] = compid;
					DataRow[] drows = mds.CompanyInfoTable.GetUpdateRows(r);
					// A row whose client is unknown is logged and kept as it is, instead of
					// throwing as the SUTA loop does.
					if (drows.Length == 0)
					{
						Logger.WriteToLog("An employee in the " + table.TableName + " table did not have a valid Client listed.  Their employee# was " + row["EmployeeID"] + ", and had " + row[wagerow] + " of wages in " + state);
					}
					else
					{
						r = drows[0];
						string clienttype = (string)r["PeoAsoDyn"];

						// The PEO-as-ASO state and officer rules hold for W-2 rows whether or not any SUTA rows were selected.
						bool peoAsAso = PEOAsASOStates.Contains(state);
						bool officerPeoAsAso = OfficerPEOAsASOStates.Contains(state);
						bool isOfficer = Officers.Contains(emp);

						bool treatThisClientAsASO = (clienttype == "ASO") || peoAsAso || (isOfficer && officerPeoAsAso);

						if (IsFilingAndClientTypeMismatched(FilingType, treatThisClientAsASO))
						{
							string m = "Syvetix did not include W2 wages of " + row[wagerow] + " for " + row["EmployeeID"];
							if (table.Columns.Contains("State"))
							{
								m += " in " + row["State"];
							}
							// Placeholder {1} is the client's treated type and {0} is the filing
							// type.
							m += string.Format(" because their company was a {1} and the client selected to create a {0} filing.", FilingType, (treatThisClientAsASO ? "ASO" : "PEO"));
							Logger.WriteToLog(m);
							table.Rows.RemoveAt(i);
							// Keeps the row that moved into index i from being skipped.
							i--;
						}
						if (treatThisClientAsASO && FilingType == "ASO")
						{
							// copy employee from 000
							CopyEmployeeToClient(emp);
							// set their company id to be the one they came from
							row["CompanyID"] = compid;
						}
					}
				}
				catch (Exception x)
				{
					string err = "An error occurred while realigning W2 wages for an employee in the " + table.TableName + " table.  Employee# " + row["EmployeeID"];
					if (table.Columns.Contains("State"))
					{
						err += " in state " + row["State"];
					}
					if (table.Columns.Contains("LocalCode"))
					{
						err += " in locality " + row["LocalCode"];
					}
					err += " with wages of " + row[wagerow];
					Logger.WriteToLog(x, err);
				}
			}

			Logger.WriteToLog("After realign there are now " + table.Rows.Count.ToString() + " rows in this table.");
		}


		/// <summary>
		/// Checks whether the client's type (PEO/ASO) mismatches the filing type. For example, if the client is an ASO client, and the mds type is PEO,
		/// no wages should be included with this client's submission. Conversely, if the mds is ASO and the client is PEO, no wages are included.
		/// </summary>
		static private bool IsFilingAndClientTypeMismatched(string filingType, bool treatThisClientAsASO)
		{
			// Returns true only for an ASO-treated client under "PEO" or a PEO-treated client
			// under "ASO"; any other filingType string returns false.
			if (treatThisClientAsASO && filingType == "PEO")
				return true;
			if (!treatThisClientAsASO && filingType == "ASO")
				return true;

			return false;
		}




		/// <summary>
		/// Looks up the employee under the run's CompanyID and copies every column into a new row
		/// whose CompanyID is the client taken from the employee ID. Index 0 throws if the employee
		/// is not under CompanyID, and callers catch that.
		/// </summary>
		static private void CopyEmployeeToClient(string empid)
		{
			//move employee rows from the hardcoded assumed client (000) to the client id of the section of wages being submitted in this run.
			DataRow r = mds.EmployeeInfoTable.NewRow();
			r["EmployeeID"] = empid;
			r["CompanyID"] = Darwin.CompanyID;
			r = mds.EmployeeInfoTable.GetUpdateRows(r)[0];

			DataRow newRow = mds.EmployeeInfoTable.NewRow();
			for (int j = 0; j < r.ItemArray.Length; j++)
			{
				newRow[j] = r[j];
			}
			newRow["CompanyID"] = DarwinClient(empid);

			// Adds the copy only if none exists yet, so repeated calls for the same employee add
			// one client row.
			if (mds.EmployeeInfoTable.GetUpdateRows(newRow).Length == 0)
			{
				mds.EmployeeInfoTable.AddRow(newRow);
			}
		}
	}
}
