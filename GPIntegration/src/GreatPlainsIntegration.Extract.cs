/*
 * Runs the full Dynamics GP extraction for one or more companies and returns the filled
 * MagDataSet. Extract first loads the key/value settings, either from the caller's Hashtable or
 * from the GSHASH table via FillOtherInfo, and parses the reporting dates. It then calls, for each
 * company, the Fill methods that the BoolInfo flags enable, updating the progress bars and label
 * as it goes. Afterwards it may merge companies or SSN wages, passes the dataset through each
 * customization wizard found next to the assembly while tracking checksum changes, may combine
 * 1099 amounts by TIN, and writes the collected IntegrationErrors lines to the log. otherinfo,
 * MagData, companyID and IntegrationErrors are state shared across these steps, so the settings
 * must be loaded before any BoolInfo check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using TFCCommon;
using Syvetix.GSUtils;
using Syvetix.GPIntegration;
using QuaraNo.ZalsaNex;

namespace Syvetix
{
	public partial class GreatPlainsIntegration : IIntegration, IDisposable
	{
		#region IIntegration Members

		/// <summary>
		/// The main method/entry point that is used to extract data and handle the extraction.
		/// </summary>
		public MagDataSet Extract(ProgressBar curbar, ProgressBar totbar, Label curlab, Hashtable gshashInfo)
		{
			// Logs the executing assembly's version details before any work starts.
			String fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ToString();
			Logger.WriteToLog(String.Format("About to start extracting from GPIntegration, file is {0}", fileVersion));
			//if the progressbars are null
			if (curbar == null)
			{
				// Callers may pass null for any progress control; a detached ProgressBar or Label
				// takes its place so every later Increment or Text assignment needs no null check.
				curbar = new ProgressBar();
			}
			if (totbar == null)
			{
				totbar = new ProgressBar();
			}
			if (curlab == null)
			{
				curlab = new Label();
			}

			//create new MagDataSet
			MagData = new MagDataSet();
			//cleat the IntegrationErrors collection
			IntegrationErrors.Clear();

			try
			{
				// Turns on the dohash flag of these tables before any Fill method adds rows to
				// them.
				MagData.EmployeeFedW2.dohash = true;
				MagData.EmployeeStateW2.dohash = true;
				MagData.EmployeeLocalW2.dohash = true;
				MagData.EmployeeSutaInfo.dohash = true;
				MagData.EmployeeStateOtherInfo.dohash = true;
				MagData.CompanySutaTable.dohash = true;
				MagData.VendorInfo.dohash = true;

				// The initial budget is twenty steps: one for loading settings just below, and
				// nineteen per company once the company count is known at the rescale further
				// down.
				totbar.Maximum = 20;
				totbar.Value = 0;

				curlab.Text = "Filling OtherInfo";
				// A caller-supplied table replaces otherinfo outright and only the reporting dates
				// are parsed from it. FillOtherInfo, the other path, clears and reloads otherinfo
				// from GSHASH and is also where binaryStream, and for a fake database companyID
				// and darwin, are set.
				if (gshashInfo != null)
				{
					otherinfo = gshashInfo;
					SetReportingDates();
				}
				else
				{
					FillOtherInfo();
				}
				totbar.Increment(1);

				// Companies to process; by default just the current companyID, which also becomes
				// the submitter.
				ArrayList CompAL = new ArrayList();
				CompAL.Add(companyID);
				if (BoolInfo("CombineCompanies"))
				{
					// With CombineCompanies on, the list is rebuilt from GSCOMBINE in the system
					// database: each row whose INCLUDE is 'True' is added, and a row whose
					// SUBMITTER is 'True' sets submitter, the last such row winning if several are
					// flagged.
					CompAL.Clear();
					string errMsg = "Combine companies has been selected.  The following companies are being combined ";

					using (SqlConnection sqlConStringBuilder = GreatPlains.GetSqlConnection(sqlserver, systemdb, userid, password))
					{
						foreach (DataRow dr in SqlUtils.ExecuteReader("SELECT COMPANYID, SUBMITTER FROM GSCOMBINE WHERE INCLUDE = 'True'", sqlConStringBuilder).Rows)
						{
							string cid = dr["COMPANYID"].ToString();
							CompAL.Add(cid);
							errMsg += cid + " ";
							if (dr["SUBMITTER"].ToString() == "True")
								submitter = cid;
						}
					}
					// IntegrationErrors also holds informational lines such as this one; all of
					// its entries are written to the log in the summary near the end.
					IntegrationErrors.Add(errMsg);
				}
				else
					submitter = companyID;

				// Rescales the total bar to nineteen steps per company, e.g. with three companies
				// (20 - 1) * 3 = 57; the one step already taken for settings stays counted against
				// the new maximum.
				totbar.Maximum = (totbar.Maximum - 1) * CompAL.Count;
				// Each pass overwrites companyID, so the Fill methods read the current company,
				// and after the loop companyID holds the last company in the list, which the
				// darwin step later connects to.
				foreach (string c in CompAL)
				{
					companyID = c;
					curlab.Text = "Filling Company Info";
					FillCompanyInfo();
					FillSpecialInfo();
					totbar.Increment(1);

					if (BoolInfo("chk941"))
					{
						curlab.Text = "Filling Company 941 Info";
						FillCompany941Info();
					}
					totbar.Increment(1);

					if (BoolInfo("chk940"))
					{
						curlab.Text = "Filling Company 940 Info";
						FillCompany940Info();
					}
					totbar.Increment(1);

					curlab.Text = "Filling Company State Info";
					FillCompanyStateInfo(null);
					totbar.Increment(1);

					// Census extraction takes precedence: when chk1099Census is on,
					// FillVendorCensus runs and the regular vendor fill is skipped even if the
					// 1099, 1099R or DE542 flags are also set.
					if (BoolInfo("chk1099Census"))
					{
						curlab.Text = "Filling Company 1099 Info";
						FillVendorCensus(curbar);
					}
					else if (BoolInfo("chk1099") || BoolInfo("chk1099R") || BoolInfo("chkDE542"))
					{
						curlab.Text = "Filling Company 1099 Info";
						FillVendorInfo(curbar);
					}
					totbar.Increment(1);


					// The census fill can run in addition to the employee fill inside the next
					// block, in which case FillEmployeeInfo is called twice for the same company.
					if (BoolInfo("chkW2Census"))
					{
						curlab.Text = "Filling Employee Census Info";
						FillEmployeeInfo(curbar);
						totbar.Increment(10);
					}
					// This block runs when any employee-level report flag is set. Otherwise the
					// final else advances the bar by 10, matching the five steps taken before the
					// SUTA branch below plus the five that either side of that branch adds.
					if (BoolInfo("chkSuta") || BoolInfo("chk401k") || BoolInfo("chkNewHire") || BoolInfo("chkSSNV") || BoolInfo("chkEEO") || BoolInfo("chkW2")
					    || BoolInfo("chkQuarterlyLocal") || BoolInfo("chkCES") || BoolInfo("chk1095") || BoolInfo("chkMonthlyLocal"))
					{
						if (BoolInfo("chkNewHire"))
						{
							curlab.Text = "Filling Company NewHire Info";
							FillCompanyNewHireInfo();
						}

						totbar.Increment(1);

						if (BoolInfo("chkSSNV"))
						{
							curlab.Text = "Filling Company SSNV Info";
							FillCompanySSNVInfo();
						}
						totbar.Increment(1);

						if (BoolInfo("chkEEO"))
						{
							curlab.Text = "Filling Company EEO Info";
							// Application.DoEvents lets the window repaint the new label text
							// before the long-running fill holds the UI thread.
							System.Windows.Forms.Application.DoEvents();
							FillCompanyEEOInfo();
						}
						totbar.Increment(1);

						if (BoolInfo("chk401k"))
						{
							curlab.Text = "Using History";
							System.Windows.Forms.Application.DoEvents();
							FillCompany401kInfo();
						}
						totbar.Increment(1);

						// Work-site data is loaded before the employee fill whenever one of these
						// reports is selected, including new-hire runs not limited to a single
						// state.
						if (BoolInfo("chkEEO") || BoolInfo("chkSuta") || BoolInfo("chkCES") || BoolInfo("chkQuarterlyAct32") || BoolInfo("chkMonthlyLocal") || BoolInfo("chkLocalW2") || (!BoolInfo("NewHireSingleState") && BoolInfo("chkNewHire")))
						{
							curlab.Text = "Using Location Master";
							System.Windows.Forms.Application.DoEvents();
							Logger.WriteToLog("Entering FillMultiWorkSiteInfo");
							FillMultiWorkSiteInfo();
							Logger.WriteToLog("Exiting FillMultiWorkSiteInfo");
						}

						Logger.WriteToLog("Entering HashFillPayType");
						HashFillPayType();
						curlab.Text = "Filling Employee Info";
						System.Windows.Forms.Application.DoEvents();

						Logger.WriteToLog("Exiting HashFillPayType. Entering FillEmployeeInfo");
						FillEmployeeInfo(curbar);
						Logger.WriteToLog("Exiting FillEmployeeInfo");
						totbar.Increment(1);

						if (BoolInfo("chkSuta"))
						{
							// Workers' comp data is loaded only when NMWorkersComp holds a
							// non-empty value.
							if (otherinfo["NMWorkersComp"] != null && otherinfo["NMWorkersComp"].ToString().Length > 0)
							{
								FillWorkersCompHash();
							}

							//Contracted Educational Employees will have a value in this hashtable
							FillContractedEducationalEmployees();

							curlab.Text = "Filling Employee SUTA Info";
							System.Windows.Forms.Application.DoEvents();
							// The SUTA sequence runs in a fixed order: employee SUTA info, tax
							// deposits, history header, history, then year-end info.
							FillEmployeeSutaInfo(curbar, null);
							totbar.Increment(1);

							curlab.Text = "Filling Tax Deposit Info";
							FillTaxDepositInfo();
							totbar.Increment(1);

							System.Windows.Forms.Application.DoEvents();
							curlab.Text = "Using History Header";
							FillUsingTranHisHead(curbar);
							totbar.Increment(1);

							System.Windows.Forms.Application.DoEvents();
							curlab.Text = "Using History";
							FillUsingTranHist(curbar);
							totbar.Increment(1);

							// Year-end info joins a SUTA run only when the reporting date is
							// December 31, e.g. 12/31 qualifies while 9/30 does not; the bar
							// advances either way so the step count stays constant.
							if (ReportingDate.Month == 12 && ReportingDate.Day == 31)
							{
								System.Windows.Forms.Application.DoEvents();
								curlab.Text = "Filling Employee Year-End Info";
								FillEmployeeYearEndInfo(curbar);
							}
							totbar.Increment(1);
						}
						else
						{
							// Without SUTA, history is read only for 401k or CES, and
							// FillMultiWorkSiteInfo runs again afterwards, so a CES run that
							// already met the work-site condition above calls it a second time.
							if (BoolInfo("chk401k") || BoolInfo("chkCES"))
							{
								curlab.Text = "Using History";
								System.Windows.Forms.Application.DoEvents();
								FillUsingTranHist(curbar);

								FillMultiWorkSiteInfo();
							}
							totbar.Increment(1);

							//These fill other employee deduction info
							HashFillNJDeds();

							//NJ Gross, NJ Taxable and other Nontaxable types
							HashFillOtherDeds();

							if (BoolInfo("chkW2") || BoolInfo("chkQuarterlyLocal") || BoolInfo("chkQuarterlyAct32") || BoolInfo("chkMonthlyLocal"))
							{
								curlab.Text = "Using History Header";
								System.Windows.Forms.Application.DoEvents();
								FillUsingTranHisHead(curbar);
							}
							// These four steps make up the rest of the five that the SUTA branch
							// would have used.
							totbar.Increment(4);
						}

						// With chkW2, a SUTA run ending on December 31 calls
						// FillEmployeeYearEndInfo a second time here, before the removal and local
						// W-2 steps.
						if (BoolInfo("chkW2"))
						{
							curlab.Text = "Filling Employee Year-End Info";
							System.Windows.Forms.Application.DoEvents();
							FillEmployeeYearEndInfo(curbar);
							totbar.Increment(1);

							curlab.Text = "Removing Employees not in Year-End Info";
							System.Windows.Forms.Application.DoEvents();
							DeleteEmployeesNotInYearEndInfo(curbar);
							totbar.Increment(1);

							curlab.Text = "Filling Company Local W-2 Info";
							System.Windows.Forms.Application.DoEvents();
							FillCompanyLocalW2Info();
							totbar.Increment(1);
						}
						else if (BoolInfo("chkQuarterlyLocal") || BoolInfo("chkMonthlyLocal") || BoolInfo("chkQuarterlyAct32"))
						{
							curlab.Text = "Filling Company Local W-2 Info";
							FillCompanyLocalW2Info();
							totbar.Increment(4);
						}

						// The ACA fills run in order: company 1094 data, employee 1095 data, then
						// dependents.
						if (BoolInfo("chk1095"))
						{
							curlab.Text = "Filling Affordable Care Act Info";
							FillCompany1094Info(curbar);
							FillEmployee1095Info(curbar);
							Fill1095DependentInfo(curbar);
							totbar.Increment(2);
						}
					}
					else
						totbar.Increment(10);
				}
				// When this marker file exists in the startup folder, employees whose
				// ReasonEmployeeInactivated contains 'trn13' in any letter case are removed from
				// EmployeeInfoTable and their IDs logged.
				if (File.Exists(Application.StartupPath + "\\FenterioTrn13.dat"))
				{
					StringBuilder strb = new StringBuilder();
					strb.Append("Fenterio Customization:\r\nRemoved the following employees for having a value of TRN13 in their Reason Employee Inactivated.\r\n");
					for (int i = 0; i < MagData.EmployeeInfoTable.Rows.Count; i++)
					{
						DataRow dr = MagData.EmployeeInfoTable.Rows[i];
						if (dr["ReasonEmployeeInactivated"] != DBNull.Value)
						{
							if (dr["ReasonEmployeeInactivated"].ToString().ToLower().IndexOf("trn13") > -1)
							{
								strb.Append(dr["EmployeeID"].ToString() + "\r\n");
								// Removing the row shifts the following rows down one index, so i
								// is decremented to revisit the same position; e.g. removing row 4
								// of 10 makes the old row 5 the new row 4.
								MagData.EmployeeInfoTable.Rows.Remove(dr);
								i--;
							}
						}
					}
					Logger.WriteToLog(strb.ToString());
				}
				// When both combine flags are set, the submitter is taken out of the list so the
				// remaining company IDs are merged into it, with details written to
				// combinecomp.log under the core path.
				if (BoolInfo("CombineCompanies") && BoolInfo("CombineToOneCompany"))
				{
					CompAL.Remove(submitter);
					StreamWriter sw = new StreamWriter(GeneralProperties.TORVORIOCorePath + "\\combinecomp.log");
					MagData.CombineCompanies(submitter, CompAL, sw, curbar, curlab, false);
					sw.Close();

					// SSN wage combining then runs across the five wage tables, after which
					// taxable SUTA wages are recalculated and the result logged.
					if (BoolInfo("CombineSSNWages"))
					{
						MagData.CombineSSNWages(MagData.EmployeeFedW2);
						MagData.CombineSSNWages(MagData.EmployeeStateW2);
						MagData.CombineSSNWages(MagData.EmployeeLocalW2);
						MagData.CombineSSNWages(MagData.EmployeeSutaInfo);
						MagData.CombineSSNWages(MagData.EmployeeContribution401k);
						curlab.Text = "Checking Taxable Suta Wages";
						Logger.WriteToLog(MagData.ReCalculateTaxableSutaWages(curbar));
					}
				}
				else if (binaryStream)
				{
					// Binary Stream, calling always.
					// * Not Combining First.
					MagData.CombineSSNWages(MagData.EmployeeFedW2);
					MagData.CombineSSNWages(MagData.EmployeeStateW2);
					MagData.CombineSSNWages(MagData.EmployeeLocalW2);
					MagData.CombineSSNWages(MagData.EmployeeSutaInfo);
					MagData.CombineSSNWages(MagData.EmployeeContribution401k);
					curlab.Text = "Checking Taxable Suta Wages";
					Logger.WriteToLog(MagData.ReCalculateTaxableSutaWages(curbar));
				}
				totbar.Increment(1);
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining per-company fills, but execution continues to
				// the customization modules and MagData is still returned with whatever was
				// filled.
				IntegrationErrors.Add("Unexpected error occured that was not handled by any parts of the integration.  The integration is terminating prematurely.  Error: " + ex.Message + "\r\nStackTrace: " + ex.StackTrace);
			}

			try
			{
				// Customization modules are looked for in this assembly's folder, and the order of
				// this list is the order in which they run.
				string curpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

				ArrayList dlls = new ArrayList();
				dlls.Add(curpath + @"\AddCompanies.dll");
				dlls.Add(curpath + @"\Korvel401k.dll");
				dlls.Add(curpath + @"\Beazley.dll");
				dlls.Add(curpath + @"\Burroughs.dll");
				dlls.Add(curpath + @"\HSwizard.dll");
				dlls.Add(curpath + @"\FiredUp.dll");
				dlls.Add(curpath + @"\FoodConcepts.dll");
				dlls.Add(curpath + @"\Excel8027.dll");
				dlls.Add(curpath + @"\cSelneVex.dll");
				dlls.Add(curpath + @"\cRennoNo401k.dll");
				dlls.Add(curpath + @"\cVelmora.dll");
				dlls.Add(curpath + @"\cTorbeNor.dll");
				dlls.Add(curpath + @"\Hilldrup401kWizard.dll");
				dlls.Add(curpath + @"\HSMedWiz.dll");
				dlls.Add(curpath + @"\cQuarlinNewHire.dll");
				dlls.Add(curpath + @"\cFennotix.dll");
				dlls.Add(curpath + @"\cValvario.dll");
				dlls.Add(curpath + @"\CreativeArtists401k.dll");
				dlls.Add(curpath + @"\cBrineLix.dll");
				dlls.Add(curpath + @"\ProfessionalStaffing401k.dll");
				dlls.Add(curpath + @"\cLorvezo.dll");
				dlls.Add(curpath + @"\cTrevanix.dll");
				dlls.Add(curpath + @"\cLorroRen401k.dll");
				dlls.Add(curpath + @"\ADPWizard.dll");
				dlls.Add(curpath + @"\cMorvath401k.dll");
				dlls.Add(curpath + @"\cQXR401k.dll");
				dlls.Add(curpath + @"\cRenneRia401k.dll");
				dlls.Add(curpath + @"\cSolveTro.dll");
				dlls.Add(curpath + @"\cSelvane.dll");
				dlls.Add(curpath + @"\cFenterio.dll");
				dlls.Add(curpath + @"\cPLV401k.dll");
				dlls.Add(curpath + @"\cCallaNor.dll");
				dlls.Add(curpath + @"\cDremwell.dll");
				dlls.Add(curpath + @"\cFennix.dll");
				dlls.Add(curpath + @"\cOstravel.dll");
				dlls.Add(curpath + @"\cMirazo401k.dll");
				dlls.Add(curpath + @"\cYarvix.dll");
				dlls.Add(curpath + @"\cLorbeVel401k.dll");
				dlls.Add(curpath + @"\cALVELIX401k.dll");
				dlls.Add(curpath + @"\cTalreTra.dll");
				dlls.Add(curpath + @"\cSCHWAB-LORROVO.dll");
				dlls.Add(curpath + @"\cDradeRen.dll");
				dlls.Add(curpath + @"\cGarveNia.dll");
				dlls.Add(curpath + @"\cGARLATIX401k.dll");
				dlls.Add(curpath + @"\cQelmar401k.dll");
				dlls.Add(curpath + @"\cScheduleR-941Wiz.dll");
				dlls.Add(curpath + @"\cZENK401kCR.dll");

				dlls.Add(curpath + @"\cTRVA-One.dll");
				dlls.Add(curpath + @"\cZenteMex.dll");
				dlls.Add(curpath + @"\cTorriRel401k.dll");
				dlls.Add(curpath + @"\cQMB.dll");
				dlls.Add(curpath + @"\cSoldavik401k.dll");
				dlls.Add(curpath + @"\cBriredex.dll");
				dlls.Add(curpath + @"\cPelk401kOVRA.dll");
				dlls.Add(curpath + @"\cCybenia.dll");
				dlls.Add(curpath + @"\cGarmeLia.dll");
				dlls.Add(curpath + @"\cGSArSuta.dll");
				dlls.Add(curpath + @"\cTRVA-Two.dll");
				dlls.Add(curpath + @"\cDratador401k.dll");
				dlls.Add(curpath + @"\cSentrel401k.dll");
				dlls.Add(curpath + @"\cTRVA.dll");
				dlls.Add(curpath + @"\cOrvik.dll");
				dlls.Add(curpath + @"\cTaldalor.dll");
				dlls.Add(curpath + @"\cBrareDexXP401k.dll");
				// The merge module is refreshed from the service before its path is added, so a
				// newly downloaded file is the one loaded below.
				if (BoolInfo("BinaryStream") && BoolInfo("ShowBinaryStreamCombinedCompaniesOption"))
				{
					HandleBinaryStreamMergeFileUpdate();
					Logger.WriteToLog("Adding Binary Stream merge dll to possible dlls.");
					dlls.Add(curpath + @"\cBinaryStreamMerge.dll");
				}

				dlls.Add(curpath + @"\cTwindle.dll");
				dlls.Add(curpath + @"\cPRNV401kHollowGaming.dll");
				try
				{
					// Any further cGS_*.dll files in the folder are appended after the fixed list,
					// skipping paths already listed; Directory.GetFiles does not guarantee an
					// order, so their relative order may vary. A failure here is logged and the
					// fixed list still runs.
					string[] customizationDLLs = Directory.GetFiles(curpath, "cGS_*.dll");
					foreach (string customizationDLL in customizationDLLs)
					{
						if (customizationDLL.Contains("cGS_") && !dlls.Contains(customizationDLL))
						{
							dlls.Add(customizationDLL);

							FileVersionInfo cDLLInfo = FileVersionInfo.GetVersionInfo(customizationDLL);
							Logger.WriteToLog("DLL found: " + customizationDLL + " Version " + (cDLLInfo.FileVersion == null ? "No version found" : cDLLInfo.FileVersion));
						}
					}
				}
				catch (Exception customEx)
				{
					Logger.WriteToLog("Unable to load DLL customs.", customEx);
				}

				// The checksum taken before any module runs is the baseline for detecting which
				// module changed the dataset.
				string checksumFile = Path.Combine(GeneralProperties.TFCUserApplicationDirectory, @"checksumFile.tmp");
				string hash = MagData.CalculateCheckSum(checksumFile);

				int customizationOrder = 0;
				foreach (string dll in dlls)
				{
					// Listed files that do not exist are skipped silently and do not advance
					// customizationOrder.
					if (File.Exists(dll))
					{
						Assembly ass = Assembly.LoadFrom(dll);
						Logger.WriteToLog(string.Format("{0} - Assembly loaded", dll));

						// Every type in the module that implements IIntegrationWizard is created,
						// initialised with initargs and given the current dataset; the dataset it
						// returns replaces MagData, so modules chain in list order and each sees
						// the previous one's output.
						foreach (Type t in ass.GetTypes())
						{
							if (typeof(IIntegrationWizard).IsAssignableFrom(t))
							{
								IIntegrationWizard iiw = (IIntegrationWizard)Activator.CreateInstance(t);
								iiw.Init(initargs);
								Logger.WriteToLog(string.Format("{0} - Init() called", dll));
								MagData = iiw.ShowWizard(MagData);
								string postHash = MagData.CalculateCheckSum(checksumFile);
								// Usage is logged only when both checksums are non-empty. The
								// baseline moves to the new checksum after a change, so each
								// module is compared with the one before it; e.g. checksum A
								// before, A after the first module and B after the second marks
								// only the second as changing the data.
								if (postHash != "" && hash != "")
								{
									bool datasetChangedFlag = postHash != hash;
									if (postHash != hash)
									{
										hash = postHash;
									}
									try
									{
										LogCustomizationUsage(Path.GetFileName(dll), customizationOrder, datasetChangedFlag);
									}
									catch (Exception ex)
									{
										Logger.WriteToLog("Trying to log customization usage failed:", ex);
									}
								}
								else
								{
									Logger.WriteToLog("postRunChecksum on mds for customization (" + dll + ") returned empty string.");
								}
							}
						}
						// The order counts existing module files, not wizard types, so several
						// wizards in one file share one number.
						customizationOrder++;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception from loading or running a module ends the whole customization pass;
				// modules after it do not run.
				IntegrationErrors.Add("There was an error during the loading of additional integration modules.\n\nError: " + ex.Message + "\n\nInnerException" + ex.InnerException + "\n\nStackTrace: " + ex.StackTrace);
			}

			// TIN combining uses only the service's form-box rows for the reporting year; with
			// none for that year nothing is combined and an error line is recorded instead.
			if (BoolInfo("BinaryStream") && BoolInfo("ShowBinaryStreamCombinedCompaniesOption") && BoolInfo("CombineTINs"))
			{
				List<AtlasBoxMapInfo> atlasInfo = new List<AtlasBoxMapInfo>();
				var serv = new GSService("");
				AtlasFormBoxRow[] fbr = serv.GetAtlasFormBoxes("<secure-service-key>");
				foreach (AtlasFormBoxRow row in fbr)
				{
					if (row.Year == ReportingDate.Year)
					{
						AtlasBoxMapInfo abmi = new AtlasBoxMapInfo(row.DataType, row.Summable, row.TFCBoxCode, row.Type);
						atlasInfo.Add(abmi);
					}
				}

				if (atlasInfo.Count > 0)
				{
					MagData.CombineTINAmounts(MagData.Vendor1099Info, atlasInfo);
				}
				else
				{
					IntegrationErrors.Add("Error: Tried to Combine vendor info by TIN but dont have atlas box information to do so...");
				}
			}

			try
			{
				Logger.WriteToLog("Integration Error Logging Starting");

				// The heading counts every entry in IntegrationErrors, informational lines
				// included, and the capacity is set from the heading plus each entry's length
				// before appending.
				StringBuilder errs = new StringBuilder("The Dynamics GP Integration completed with " + IntegrationErrors.Count + " errors.\n\n");
				int capacity = errs.Length;
				foreach (string error in IntegrationErrors)
				{
					capacity += error.Length;
				}
				errs.Capacity = capacity;
				foreach (string error in IntegrationErrors)
				{
					errs.Append(error + Environment.NewLine);
				}

				Logger.WriteToLog(errs.ToString());
				Logger.WriteToLog("Integration Error Logging Finished");
			}
			catch (Exception)
			{
				// If building the summary fails, each entry is logged on its own line instead.
				foreach (string errorMessage in IntegrationErrors)
				{
					Logger.WriteToLog("Integration Fallback Error: " + errorMessage);
				}
			}

			//Ask Darwin only if the user has Darwin flag
			if (darwin)
			{
				// The total bar is filled and then given five more steps for this stage. Errors
				// here are shown in a message box and logged, not added to IntegrationErrors, and
				// MagData is still returned.
				curlab.Text = "Processing Darwin Tables";
				totbar.Value = totbar.Maximum;
				totbar.Maximum += 5;
				try
				{
					// Both connections open the database named by companyID, which after the
					// company loop is the last company processed.
					using (SqlConnection sqlConStringBuilderCompany = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password),
						sqlConStringBuilderCompany2 = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
					{
						Darwin.DarwinProcess(MagData, sqlConStringBuilderCompany, sqlConStringBuilderCompany2, curbar, gpVersion);
					}
				}
				catch (UserFriendlyException ufex)
				{
					Logger.WriteToLog(ufex, "Error in Darwin Process");
					MessageBox.Show(ufex.Message, "Error in Darwin Process", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					Logger.WriteToLog(ex, "Error in Darwin Process");
					MessageBox.Show("An unexpected error occured during the Darwin Process.", "Error in Darwin Process", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			try
			{
				// Settings statistics are posted last; a failure is logged and does not affect the
				// returned dataset.
				LogGSHASHStats(otherinfo);
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Failed to log GSHASH stats...", ex);
			}
			return MagData;
		}

		/// <summary>
		/// Posts each settings entry as a string, plus the nonempclasses count, to the messaging
		/// manager along with the parent company ID and build GUID; ParentCompanyID falls back to 0
		/// when missing or not numeric.
		/// </summary>
		private void LogGSHASHStats(Hashtable otherinfo)
		{
			try
			{

				int packnum = 0;
				int.TryParse(this.PackNum, out packnum);
				int parentcompanyid = 0;
				if (otherinfo.ContainsKey("ParentCompanyID"))
					Int32.TryParse(otherinfo["ParentCompanyID"]?.ToString(), out parentcompanyid);

				// A null value in the table makes ToString throw, and an existing
				// NonEmpClassesCount key makes Add throw; either way the post is skipped and the
				// failure logged.
				var gshash = this.otherinfo.Cast<DictionaryEntry>().ToDictionary(d => d.Key.ToString(), d => d.Value.ToString());
				gshash.Add("NonEmpClassesCount", nonempclasses.Count.ToString());

				TORVORIO.Messaging.Objects.TORVORIOObjects.GSHASHLog gshashLog = new TORVORIO.Messaging.Objects.TORVORIOObjects.GSHASHLog
				{
					ParentCompanyID = parentcompanyid,
					BuildGUID = buildGUID,
					GSHASHDict = gshash,
					InternalUser = GeneralProperties.AtParks
				};
				TORVORIO.Messenger.Manager.TORVORIOMessengerManager.PostGSHASHLog(gshashLog);

			}
			catch (Exception ex)
			{
				Logger.WriteToLog("LogGSHASHStats failed...", ex);
			}
		}

		/// <summary>
		/// Reports one module run to the service: its file name, its position in the run and
		/// whether it changed the checksum, with pack number and parent company ID each falling
		/// back to 0 when missing or not numeric. Any exception is logged and swallowed, so it
		/// never interrupts the module loop.
		/// </summary>
		private void LogCustomizationUsage(string dll, int customizationOrder, bool dataSetChanged)
		{
			try
			{
				GSService serv = new GSService("");
				int packnum = 0;
				int.TryParse(this.PackNum, out packnum);
				int parentcompanyid = 0;
				if (otherinfo.ContainsKey("ParentCompanyID"))
					Int32.TryParse(otherinfo["ParentCompanyID"]?.ToString(), out parentcompanyid);
				serv.LogCustomizationUsage("<secure-service-key>",
					packnum,
					parentcompanyid,
					this.companyID,
					this.buildGUID,
					TFCCommon.Common.AppGuid,
					dll,
					customizationOrder,
					dataSetChanged);
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("LogCustomizationUsage failed...", ex);
			}
		}

		/// <summary>
		/// Asks the service for a newer merge module, sending the installed file's major and minor
		/// version, or 0 and 0 when no file exists. A null reply leaves the file untouched, an
		/// empty array is only logged, and a non-empty array overwrites the module on disk.
		/// Progress and failures go to IntegrationErrors rather than being thrown.
		/// </summary>
		private void HandleBinaryStreamMergeFileUpdate()
		{
			try
			{
				IntegrationErrors.Add("HandleBinaryStreamMergeFileUpdate()");
				var serv = new GSService("");
				string dllname = Path.Combine(Path.GetDirectoryName(GeneralProperties.TORVORIOCorePathAndFile), "cBinaryStreamMerge.dll");
				int major = 0;
				int minor = 0;
				if (File.Exists(dllname))
				{
					FileVersionInfo fv = FileVersionInfo.GetVersionInfo(dllname);
					major = fv.FileMajorPart;
					minor = fv.FileMinorPart;
				}
				byte[] binarystreamdll = serv.GetBinaryStreamMergeFileIfNeeded("<secure-service-key>", major, minor);

				if (binarystreamdll != null)
				{
					IntegrationErrors.Add(string.Format("Binary Stream merge file size:{0}", binarystreamdll.Length));
					if (binarystreamdll.Length != 0)
					{
						File.WriteAllBytes(dllname, binarystreamdll);
					}
				}
			}
			catch (Exception ex)
			{
				IntegrationErrors.Add("There was an error handling the binary stream merge file download.\n\nError: " + ex.Message + "\n\nStackTrace: " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Figures out if certain values in the GSHASH table are true, in GP there are a variety of different values (y, x, t, 1, true) when they should be true.
		/// </summary>
		/// <param name="otherinfokey">otherinfokey</param>
		/// <returns>True or False</returns>
		private bool BoolInfo(string otherinfokey)
		{
			// Matching is case-insensitive, so 'Y' and 'TRUE' count. A missing key, any other
			// text, or a value that is not a string (the cast throws and is caught) yields false.
			try
			{
				if (otherinfo[otherinfokey] != null)
				{
					String j = ((String)otherinfo[otherinfokey]).ToLower();

					if (j == "1" || j == "t" || j == "x" || j == "y" || j == "true")
					{
						return true;
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// Fills GWTA, GPAA, Start Date, Stop Date, or whatever else it finds within the key and value pairs of the tables.  Filling it in the 'OtherInfo' hashtable.
		/// </summary>
		private void FillOtherInfo()
		{
			// Reloads otherinfo from GSHASH in the current company database. Keys containing the
			// FLContractorDesigator marker are grouped into EducationalEmployeeGroupingAndValues
			// instead, where repeated keys collect several values; for other keys the first value
			// wins and later duplicates are only logged. SetReportingDates runs afterwards even if
			// reading failed.
			try
			{
				otherinfo.Clear();
				string stmt = "SELECT [KEY], [VALUE] FROM GSHASH";

				using (SqlConnection sqlConStringBuilder = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
				{
					SqlCommand sqlCom = new SqlCommand(stmt, sqlConStringBuilder);

					IntegrationErrors.Add("Beginning OtherInfo Extract...");
					using (var drO = (GSSqlDataReader)sqlCom.ExecuteReader())
					{
						while (drO.Read())
						{
							string key = drO.GetString("KEY");
							if (key.Contains("FLContractorDesigator"))
							{
								// Keeps the text after the first 21 characters, the length of the
								// marker, so a key made of the marker followed by X becomes X.
								key = key.Substring(21);
								if (!this.EducationalEmployeeGroupingAndValues.ContainsKey(key))
								{
									EducationalEmployeeGroupingAndValues.Add(key, new List<string>());
								}
								EducationalEmployeeGroupingAndValues[key].Add(drO.GetString("VALUE"));
							}
							else
							{
								if (!otherinfo.ContainsKey(drO.GetString("KEY")))
								{
									otherinfo.Add(drO.GetString("KEY"), drO.GetString("VALUE"));
									// Each loaded pair is also echoed into IntegrationErrors and
									// so appears in the final summary log.
									IntegrationErrors.Add(drO.GetString("KEY") + "\t" + drO.GetString("VALUE"));
								}
								else
								{
									Logger.WriteToLog("Duplicate OtherInfo found in GSHASH. Skipping duplicate Key: " + drO.GetString("KEY"));
								}
							}
						}
					}

					// On a fake database the company ID and the darwin flag are taken from the
					// table itself.
					if (fake)
					{
						IntegrationErrors.Add("This integration is being run on a FAKE database");
						companyID = (string)otherinfo["CompanyID"];
						darwin = BoolInfo("Darwin");
					}

					// binaryStream is set here, not where Extract uses it.
					binaryStream = BoolInfo("BinaryStream");
				}
			}
			catch (Exception ex)
			{
				IntegrationErrors.Add("There was a error reading from the SQL table GSHASH which contains 'OtherInfo'.  Processing will most likely not complete accurately without this table being restored.  Error: " + ex.Message);
			}

			SetReportingDates();
		}

		/// <summary>
		/// Force the OtherInfo hash into ReportingDate, ReportingPeriodBeginDate, and ReportingPeriodEndDate DateTime fields.
		/// </summary>
		private void SetReportingDates()
		{
			// The three values are parsed in order with the current culture; if one is missing or
			// unparsable, the ones after it are left unset and a single message is recorded. A
			// missing key gives a null string, which DateTime.Parse rejects.
			try
			{
				ReportingDate = DateTime.Parse((string)otherinfo["ReportingDate"]);
				IntegrationErrors.Add("This integration has a reporting date of " + ReportingDate.ToShortDateString());
				ReportingPeriodBeginDate = DateTime.Parse((string)otherinfo["RangeBegin"]);
				ReportingPeriodEndDate = DateTime.Parse((string)otherinfo["RangeEnd"]);
			}
			catch (Exception ex)
			{
				ex.ToString();
				IntegrationErrors.Add("Could not parse either the ReportingDate, RangeBegin, or RangeEnd from GSHASH into 'OtherInfo'.  It is likely processing will not complete accurately.");
			}
		}
		#endregion
	}
}
