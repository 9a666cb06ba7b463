/*
 * Merges and rewrites the payroll data held in MagDataSet tables, and reads and writes its XML.
 * CombineMagDataSets copies several data sets into a new one and flags one submitter company. The
 * CombineCompanies overloads move child rows from one CompanyID to another and then delete the old
 * CompanyInfo row. ReadXml streams a file table by table through ReadXmlTable, logging errors
 * through the static logwriter that MakeLog opens and WriteIfLogging uses. Other members
 * recalculate SUTA taxable wages and turn 941 Schedule B and payroll tax deposit rows into
 * Liabilities rows.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Xml;
using System.Text;
using System.Windows.Forms;

namespace Syvetix
{
	public partial class MagDataSet : System.Data.DataSet
	{	
		#region Fields and the Logwriter


		#endregion

		/// <summary>
		/// Builds a case-insensitive match key from every primary key column except VendorID, each
		/// value followed by "~"; for key values "c1", a VendorID and "w2" it returns "C1~W2~".
		/// </summary>
		private string GetNonVendorIDKey(System.Data.DataRow dr)
		{
			string tocheck = "";
			foreach(DataColumn dc in dr.Table.PrimaryKey)
			{
				if(dc.ColumnName != "VendorID")
				{
					tocheck += dr[dc].ToString() + "~";
				}
			}
			return tocheck.ToUpper();
		}

		public static MagDataSet CombineMagDataSets(MagDataSet[] mdstocombine,string submitterid)
		{
			// Throwaway progress bars and labels let the full overload update its UI without any
			// form being shown.
			return CombineMagDataSets(mdstocombine,submitterid, new System.Windows.Forms.ProgressBar(), new System.Windows.Forms.ProgressBar(),new System.Windows.Forms.Label(),new System.Windows.Forms.Label());
		}
		public static MagDataSet CombineMagDataSets(MagDataSet[] mdstocombine,string submitterid, System.Windows.Forms.ProgressBar curbar,System.Windows.Forms.ProgressBar totbar,System.Windows.Forms.Label curlab, System.Windows.Forms.Label totlab)
		{
			//this is the logwriter
			StreamWriter log = null;
			// Tries combinemds1.log, combinemds2.log and so on until one opens for overwriting, so
			// a file held by another process is skipped rather than failing the merge.
			int resourcenum = 1;
			while(resourcenum > 0)
			{
				try
				{
					log = new StreamWriter("combinemds" + resourcenum.ToString() + ".log",false);
				}
				catch(Exception lwr)
				{
					lwr.ToString();
					resourcenum ++;
					continue;
				}
				break;
			}

			MagDataSet retMDS = new MagDataSet();
			try
			{
			retMDS.combined = true;
			// There is one overall step per table per input, which matches the totbar.Increment
			// made after each table.
			totbar.Maximum = retMDS.Tables.Count * mdstocombine.Length;

			foreach(MagDataSet mdsin in mdstocombine)
			{
				totlab.Text = "Reading DataSet - '" + mdsin.DataSetName + "'";
				log.WriteLine("Currently combining the MagDataSet named '" + mdsin.DataSetName + "' with a submitter company named '" + mdsin.ToString() + "'");

				// The row loop below changes rows of the input data sets themselves, so callers
				// see renamed CompanyIDs and filled ccCompanyID values afterwards.
				foreach(DataTableEx dt in mdsin.Tables)
				{
					curlab.Text = "Reading Table - '" + dt.TableName + "'";
					System.Windows.Forms.Application.DoEvents();
					curbar.Value = 0;
					curbar.Maximum = dt.Rows.Count;
					foreach(DataRow dr in dt.Rows)
					{
						//if the TableName is CompanyInfo, then check for the CompanyID not already being there
						if(dt.TableName == "CompanyInfo")
						{
							
							//get a list of all the CompanyInfo Rows with the same CompanyID
							DataRow[] tester = retMDS.CompanyInfoTable.Select("CompanyID = '" + dr["CompanyID"].ToString().Replace("'", "''") + "'");

							//if there are any, choose a new CompanyID
							while(tester.Length != 0)
							{
								// A colliding CompanyID gets "+" appended until it is unique in
								// the result: "ACME" becomes "ACME+", or "ACME++" if "ACME+" is
								// also taken.
								dr["CompanyID"] = dr["CompanyID"].ToString() + "+";
								tester = retMDS.CompanyInfoTable.Select("CompanyID = '" + dr["CompanyID"].ToString().Replace("'", "''") + "'");
							}
						}
							//if we are not referencing a CompanyInfo table, then make sure that references are kept
						else if(dt.TableName == "EmployeeInfo")
						{
							// ccCompanyID is given the employee's CompanyID before the row is
							// copied.
							dr["ccCompanyID"] = dr["CompanyID"];
						}

						
						//move on to copying over the info
						DataRow newdr = retMDS.Tables[dt.TableName].NewRow();
						// Copies by column name, so the result table must have every column the
						// input table has, or the indexer throws.
						foreach(DataColumn dc in dt.Columns)
						{
							newdr[dc.ColumnName] = dr[dc.ColumnName];
						}
						try
						{
							// Rows the result table rejects are logged and skipped, so one bad row
							// does not stop the merge.
							retMDS.Tables[dt.TableName].Rows.Add(newdr);
						}
						catch(Exception ed)
						{
							log.WriteLine("Error Importing Data: " + ed.Message);
						}
						curbar.Increment(1);
					}
					totbar.Increment(1);
				}
			}

			// Any CompanyInfo row whose final CompanyID equals submitterid is flagged "1" and all
			// others "0", so a submitter renamed with "+" above is no longer matched.
			foreach(DataRow dr in retMDS.CompanyInfoTable.Rows)
			{
				if(dr["CompanyID"].ToString() == submitterid)
				{
					dr["IsSubmitter"] = "1";
					log.WriteLine("The submitter has been set to '" + submitterid + "'");
				}
				else
				{
					dr["IsSubmitter"] = "0";
				}
			}
			return retMDS;
			}
			finally
			{
				// Closing in finally keeps the log file released even if a UI update or copy
				// throws before the return.
				log.Close();
			}
		}
		public static void WriteFullXmlAndSchema(string outfile)
		{
			// A new MagDataSet is used so the schema comes only from its built-in tables, each
			// given one row of "1" values so every column appears in the XML.
			MagDataSet datamag = new MagDataSet();
			datamag.writingSchema = true;
			foreach(DataTable dt in datamag.Tables)
			{
				string[] addedschemadata = new string[dt.Columns.Count];
				for(int cols = 0; cols < dt.Columns.Count; cols++)
				{
					addedschemadata[cols] = "1";
				}
				dt.Rows.Add(addedschemadata);
			}
			datamag.XMLExport(outfile + ".xml");
			DataSet schemadata = new DataSet();
			// Reading the exported XML back into a plain DataSet lets ADO.NET infer the schema;
			// the .xml file is then overwritten without inline schema.
			schemadata.ReadXml(outfile + ".xml");
			schemadata.WriteXmlSchema(outfile + ".xsd");
			schemadata.WriteXml(outfile + ".xml",XmlWriteMode.IgnoreSchema);
		}

		#region The Logwriter and its methods

		public static void MakeLog(string fbase)
		{
			// Any earlier log is closed first, and a close failure is ignored so a new log can
			// still be opened.
			if(logwriter != null)
			{
				try{logwriter.Close();}catch{}
			}
			int resourcenum = 1;
			//find the new log to delete;
			while(File.Exists(fbase + resourcenum.ToString() + ".log"))
			{
                try
                {
					File.Delete(fbase + resourcenum.ToString() + ".log");
				}
				catch
				{
				}
				resourcenum ++;
			}
			//find the new log to start;
			resourcenum = 1;
			// Opens the lowest-numbered log name that does not exist, which skips files that could
			// not be deleted above.
			while(true)
			{
				if(File.Exists(fbase + resourcenum.ToString() + ".log")==false)
				{
					try
					{
						logwriter = new StreamWriter(fbase + resourcenum.ToString() + ".log");
						break;
					}
					catch
					{
					}
				}
				resourcenum++;
			}
			
			// AutoFlush makes each logged line reach the file at once, since the writer is static
			// and may never be closed explicitly.
			logwriter.AutoFlush = true;
		}
		public static void WriteIfLogging(string errortext)
		{
			// Logging is silent until MakeLog has been called.
			if(logwriter == null) return;
			try
			{
                logwriter.WriteLine(errortext);
			}
			catch(Exception errr)
			{
				errr.ToString();
				// A write failure reopens the log under the "import" base and retries the line
				// once.
				MakeLog("import");
				logwriter.WriteLine(errortext);
			}
		}
		#endregion

		/// <summary>
		/// Counts lines as the number of '\n' bytes plus one, so "a\nb\n" gives 3 and an empty file
		/// gives 1.
		/// </summary>
		public static int GetLineCount(string filename)
		{
			return GetLineCount(filename, new ProgressBar());
		}
		public static int GetLineCount(string filename, System.Windows.Forms.ProgressBar pb)
		{
			System.IO.FileStream fs = new FileStream(filename,FileMode.Open);
			pb.Value = 0;
			// Progress is tracked in units of 1000 bytes, so a file under 1000 bytes gets a
			// maximum of 0.
			pb.Maximum = (int)(fs.Length/1000);
			
			byte feedbyte = Encoding.ASCII.GetBytes("\n")[0];
			int lines=1;		
			int buffsize = 3000000;
			byte[] bytes = new byte[buffsize];
			// Reads in 3,000,000-byte blocks; Read returns 0 only at end of file, which ends the
			// loop.
			int chars = fs.Read(bytes,0,buffsize);
			while(chars > 0)
			{
				for(int i=0;i<chars;i++)
				{
					if(bytes[i]==feedbyte)
						lines++;
				}
				chars = fs.Read(bytes,0,buffsize);
				pb.Value = (int)(fs.Position/1000);
			}
			pb.Value = pb.Maximum;
			fs.Close();
			return lines;
		}

		public void CombineCompanies()
		{
			StreamWriter outlog = null;

			//gets the next writeble log filename
			int resnum = 1;
			// Same log-naming search as in CombineMagDataSets, using the combinecompanies prefix.
			while(resnum > 0)
			{
				try
				{
					outlog = new StreamWriter("combinecompanies" + resnum.ToString() + ".log",false);
				}
				catch(Exception lwr)
				{
					lwr.ToString();
					resnum ++;
					continue;
				}
				break;
			}
			// The opened log is passed to the full overload and closed once it returns.
			this.CombineCompanies(outlog,new ProgressBar(),new Label());
			outlog.Close();
		}
		public void CombineCompanies(StreamWriter cclog)
		{
			// A null cclog is accepted, because the private overload swaps it for
			// StreamWriter.Null.
			this.CombineCompanies(cclog, new ProgressBar(), new Label());
		}
		public void CombineCompanies(ProgressBar progbar, Label curlab)
		{
			StreamWriter outlog = null;

			//gets the next writeble log filename
			int resnum = 1;
			while(resnum > 0)
			{
				try
				{
					outlog = new StreamWriter("combinecompanies" + resnum.ToString() + ".log",false);
				}
				catch(Exception lwr)
				{
					lwr.ToString();
					resnum ++;
					continue;
				}
				break;
			}
			this.CombineCompanies(outlog,progbar,curlab);
			outlog.Close();
		}

		public void CombineCompanies(StreamWriter cclog, ProgressBar progbar, Label curlab)
		{
			//try to find the internal submitter CompanyID

			ArrayList combinefrom = new ArrayList();
			string combineto = string.Empty;
			// The first row flagged IsSubmitter "1" becomes the target; every other row, including
			// any later submitter, is merged into it. If none is flagged, combineto stays empty.
			foreach(System.Data.DataRow dr in this.CompanyInfoTable.Rows)
			{
				if(dr["IsSubmitter"].ToString() == "1" )
				{
					if(combineto == string.Empty)
						combineto = dr["CompanyID"].ToString();
					else
						combinefrom.Add(dr["CompanyID"].ToString());
				}
				else
					combinefrom.Add(dr["CompanyID"].ToString());
			}
			// The warning argument is false, so no confirmation dialog appears for these bulk
			// merges.
			CombineCompanies(combineto,combinefrom,cclog,progbar,curlab,false);
			return;
		}
		public void CombineCompanies(string combineto, ArrayList combinefrom, StreamWriter cclog, ProgressBar progbar, Label curlab, bool warning)
		{
			// Each source company is merged in turn, in list order, and each merge deletes that
			// source's CompanyInfo row when it finishes.
			foreach(string combfrom in combinefrom)
			{
				this.CombineCompanies(combineto,combfrom,cclog,progbar,curlab,warning);
			}
		}
		public void CombineCompanies(string combineto, ArrayList combinefrom, StreamWriter cclog)
		{
			this.CombineCompanies(combineto,combinefrom,cclog,new ProgressBar(), new Label(),false);
		}

		public void CombineCompanies(string combineto, string combinefrom, StreamWriter cclog)
		{
			this.CombineCompanies(combineto, combinefrom,cclog,new ProgressBar(), new Label(), false);
		}
		
		/// <summary>
		/// Works by walking each relation whose parent is CompanyInfoTable and handling the child
		/// table in one of two ways, then deleting the source CompanyInfo row.
		/// </summary>
		private void CombineCompanies(string combineto, string combinefrom, StreamWriter cclog, ProgressBar progbar, Label curlab, bool warning)
		{
			if(cclog == null)
			{
				cclog = StreamWriter.Null;
			}
			if(warning == true)
			{
				// Answering No returns before anything is logged or changed.
				if(DialogResult.No ==
					MessageBox.Show("You are about to remove the company with CompanyID - '" + combinefrom
					+ "' and place all of its information under CompanyID - '" + combineto
					+ "'.  Are you sure?",
					"Combine Company",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation))
					return;
			}
			cclog.WriteLine("BEGINNING LOG for combining '" + combinefrom + "' into '" + combineto + "' at " + System.DateTime.Now.ToString());
			foreach(DataRelation dr in this.Relations)
			{
				if(dr.ParentTable == this.CompanyInfoTable)
				{
					DataTable ctable = dr.ChildTable;
					// Tables without "Company" in their name, apart from SpecialInfo and
					// PayrollTaxDeposits, just have their rows moved to the target CompanyID.
					if(ctable.TableName.IndexOf("Company") == -1 && ctable.TableName != "SpecialInfo" && ctable.TableName!="PayrollTaxDeposits")
					{
						DataRow[] badrows = ctable.Select("CompanyID = '" + combinefrom.Replace("'", "''") + "'");

						if(badrows.Length > 0)
						{
							progbar.Value = 0;
							progbar.Maximum = badrows.Length;
						}
						curlab.Text = "Combining data in table '" + ctable.TableName + "' for '" + combinefrom + "'";
						System.Windows.Forms.Application.DoEvents();
						foreach(DataRow dr1 in badrows)
						{
							try
							{
								// Moving a row can clash with a target row that has the same key.
								dr1["CompanyID"] = combineto;
								progbar.Increment(1);
							}
							catch(ConstraintException ero)
							{
								ero.ToString();
								try
								{
									foreach(DataColumn key in ctable.PrimaryKey)
									{
										if(key.ColumnName != "CompanyID")
										{
											//redo the key here
											dr1[key.ColumnName] = (dr1[key.ColumnName].ToString() + "(" + combinefrom + ")");
              							}
									}
									dr1["CompanyID"] = combineto;
									progbar.Increment(1);
								}
								catch(Exception end)
								{
									cclog.WriteLine(end.Message);
								}
							}
							catch(Exception e)
							{
								cclog.WriteLine(e.Message);
							}
						}
					}
					else if(ctable.TableName != "SpecialInfo" && ctable.TableName != "CompanyInfo")
					{
						DataRow[] combrows = ctable.Select("CompanyID = '" + combinefrom.Replace("'", "''") + "'");
						if(combrows.Length > 0)
						{
							progbar.Value = 0;
							progbar.Maximum = combrows.Length;
						}
						curlab.Text = "Combining data in table '" + ctable.TableName + "' for '" + combinefrom + "'";
						foreach(DataRow dr1 in combrows)
						{
							//make the Where clause here
							string keys = String.Empty;
							// Builds a filter on the remaining key columns to find the target's
							// matching row, for example " and State = 'TX'".
							foreach(DataColumn key in ctable.PrimaryKey)
							{
								if(key.ColumnName != "CompanyID")
									keys +=	 " and " + key.ColumnName + " = '" + dr1[key].ToString() + "'";
							}
							DataRow[] tocomb = ctable.Select("CompanyID = '" + combineto.Replace("'", "''") + "'" + keys);
							// With no matching target row, the source row simply moves. Otherwise
							// the source row stays under its old CompanyID and its values are
							// folded into the target row.
							if(tocomb.Length == 0)
							{
								//the row does not exist, so just change the company id to combine
								dr1["CompanyID"] = combineto;
							}
							else
							{
								//the row does exist, so we need to add them all together unless they are strings in the case of state name or something
								DataTableEx masterTable = (DataTableEx)dr1.Table;
								// Values are folded in only for tables that define total columns;
								// when a table has none, a matching row causes no change.
								if(masterTable.TotalColumns != null && masterTable.TotalColumns.Count > 0)
								{
									foreach(DataColumn dc in masterTable.Columns)
									{
										//only add these 2 together if they are columns that should be added together
										if(masterTable.GetTotalColumn(dc.ColumnName) != null)
										{
											// Blank or unparseable values count as 0, so a target
											// of "100.50" and a source of "20" give 120.50.
											decimal combtoval = 0, combfromval = 0;
											if(tocomb[0][dc.ColumnName] != DBNull.Value && tocomb[0][dc.ColumnName].ToString().Trim().Length > 0)
											{
												try{combtoval = Decimal.Parse(tocomb[0][dc.ColumnName].ToString());}catch{}
											}
											if(dr1[dc.ColumnName] != DBNull.Value && dr1[dc.ColumnName].ToString().Trim().Length > 0)
											{
												try{combfromval = Decimal.Parse(dr1[dc.ColumnName].ToString());}catch{}
											}
											tocomb[0][dc.ColumnName] = combtoval + combfromval;
										}
										else if(tocomb[0][dc.ColumnName] == DBNull.Value || (tocomb[0][dc.ColumnName] != DBNull.Value && tocomb[0][dc.ColumnName].ToString().Length == 0))
										{
											// Non-total columns take the source value only where
											// the target's value is null or empty, so existing
											// target data is kept.
											tocomb[0][dc.ColumnName] = dr1[dc.ColumnName];
										}
									}
								}
							}
						}
					}
				}
			}
			// The source CompanyInfo row is deleted after its children are handled; if no row
			// matches, the index error is caught and ignored.
			DataRow[] combrow = this.CompanyInfoTable.Select("CompanyID = '" + combinefrom.Replace("'", "''") + "'");
			try
			{
				combrow[0].Delete();
			}
			catch(Exception de)
			{
				de.ToString();
			}
			curlab.Text = "Finished combining data.";
			cclog.WriteLine("ENDING LOG for combining '" + combinefrom + "' into '" + combineto + "' at " + System.DateTime.Now.ToString());
			// Flushes, but does not close, because the caller owns the writer.
			cclog.Flush();
		}

		/// <summary>
		/// This method recalculates excessSUTA wages for all the suta rows that have a wage base
		/// </summary>
		public string ReCalculateTaxableSutaWages(System.Windows.Forms.ProgressBar prog)
		{
			if(prog == null){prog = new System.Windows.Forms.ProgressBar();}
			ArrayList logarray = new ArrayList();
			decimal tempwage = 0;
			// Keys have the form "CompanyID~State", for example "C1~TX", and map to the parsed
			// SutaWageBase.
			Hashtable wagebaseht = new Hashtable();
			foreach(DataRow drwb in this.CompanySutaTable.Rows)
			{
				try
				{
					string compnum = drwb["CompanyID"].ToString();
					string state = drwb["State"].ToString();
					// Only the first CompanySuta row with a usable wage base per company and state
					// is kept; blank or unparseable rows are logged and skipped, so a later row
					// for the same pair can still supply one.
					if(!wagebaseht.Contains(compnum + "~" + state))
					{
						string wagebase = drwb["SutaWageBase"].ToString();
						if(wagebase.Length == 0)
						{
                            logarray.Add("Could not get the SutaWageBase for state '" + state + "' for company '" + compnum + "' because it was blank.");
							continue;
						}
						try
						{
							tempwage = decimal.Parse(wagebase);
							wagebaseht.Add(compnum + "~" + state,tempwage);
							logarray.Add("Added " + tempwage.ToString("c") + " as WageBase for state '" + state + "' from company '" + compnum + "'.");
						}
						catch
						{
							logarray.Add("Could not parse the SutaWageBase '" + wagebase + "' for state '" + state + "' for company '" + compnum + "'.  The wagebase will not be used.");
							continue;
						}
					}
				}
				catch(Exception e)
				{
					logarray.Add("Unexpected Error Attempting to collect WageBases: " + e.Message);
					continue;
				}
			}

			prog.Value = 0;
			prog.Maximum = this.EmployeeSutaInfo.Rows.Count;
			if(wagebaseht.Count > 0)
			{
				foreach(DataRow dr in this.EmployeeSutaInfo.Rows)
				{
					try
					{
						string compid = dr["CompanyID"].ToString();
						string state = dr["State"].ToString();

						//check to see if there is a total for the state
						if(!wagebaseht.Contains(compid + "~" + state))
						{
							logarray.Add("Cannot recalcuate taxable wages for employee '" + dr["EmployeeID"].ToString() + "' in state '" + state + "' because there is no wagebase.");
						}
						// A SutaWages object is built from the wage base and the employee row, and
						// its FillDataRow writes the results back into that same row.
						SutaWages tempSw = new SutaWages((decimal)wagebaseht[compid + "~" + state],dr);

						//fill the datarow here
						tempSw.FillDataRow(dr);
					}
					catch(ArithmeticException e)
					{
						// ArithmeticException is logged with the EmployeeID, while other failures
						// get a general message, and the loop goes on with the next employee.
						logarray.Add(e.Message + "  Employee (" + dr["EmployeeID"].ToString() + ")");
					}
					catch(Exception e)
					{
						logarray.Add("Unexpected Error Calculating and Saving Taxable Wages: " + e.Message);
					}
					// Lets the UI process messages only when the progress value is a multiple of
					// 2000, to keep the form responsive without slowing each row.
					if(prog.Value % 2000 == 0)
						System.Windows.Forms.Application.DoEvents();
					prog.Increment(1);
				}
			}
			else
			{
				logarray.Add("THERE ARE NO VALID SUTA WAGE BASES, WE WONT EVEN ATTEMPT TO CALCULATE THE EXCESS WAGES.  OPERATION ABORTING");
			}
			prog.Value = prog.Maximum;
			// Log entries are joined with "\n\r" and returned to the caller rather than written to
			// a file.
			string ret = "Suta Taxable Wages were recalculated with the following logging info:\n\r\n\r";
			foreach(string r in logarray)
			{
				ret +=  r + "\n\r";
			}
			return ret;
		}

		#region Overridden string representation

		public override string ToString()
		{
			// CombineMagDataSets logs this value as the submitter company name.
			return this.DataSetName;
		}

		#endregion

		#region overridden xmlread* methods

		public XmlReadMode ReadXml(string filename, ProgressBar curbar) 
		{
			// Existing rows are cleared first, so the file replaces the current contents instead
			// of adding to them.
			this.Clear();
			
			//set up the logging object
			int resourcenum = 0;
			// Tries log base names "import0", "import1" and so on until MakeLog does not throw.
			while(true)
			{
				try
				{
					MakeLog("import" + resourcenum.ToString());
				}
				catch(Exception lwr)
				{
					lwr.ToString();
					resourcenum ++;
					continue;
				}
				break;
			}
			// The progress maximum is the file's line count, because ReadXmlTable sets the bar
			// from the reader's line number.
			curbar.Maximum = GetLineCount(filename);
			XmlTextReader xtr = new XmlTextReader(filename);

			bool reading = true;
			while(reading)
			{
				//get the dataSetName
				if(xtr.Name == "xml")
				{
					while(xtr.Read())
					{
						if(xtr.NodeType == XmlNodeType.Element)
						{
							this.DataSetName = xtr.Name;
							break;
						}
					}
				}

				// An element named like one of the data set's tables is handed to ReadXmlTable,
				// which returns the reader at the next table's element or at the end; any other
				// node is skipped.
				if(this.Tables.Contains(xtr.Name) && xtr.NodeType == XmlNodeType.Element)
				{
					xtr = ReadXmlTable(xtr, this.Tables[xtr.Name], curbar);
				}
				else
				{
					reading = xtr.Read();
				}
			}
			xtr.Close();
			// Rows are stored as read into the existing tables, so no schema from the file is
			// used.
			return XmlReadMode.IgnoreSchema;
		}

		public XmlTextReader ReadXmlTable(XmlTextReader xtr, DataTable dt, ProgressBar curbar)
		{
			do
			{
				// An element named after dt starts a new row; its child elements are treated as
				// columns.
				if(xtr.Name == dt.TableName && xtr.NodeType == XmlNodeType.Element)
				{
					//insert a data row into the current table
					DataRow dr = dt.NewRow();
					while(xtr.Read())
					{
						if(xtr.NodeType != XmlNodeType.Whitespace)
						{
							if(xtr.NodeType != XmlNodeType.Whitespace && xtr.NodeType != XmlNodeType.Element && xtr.NodeType != XmlNodeType.EndElement)
							{
								WriteIfLogging("There was an unexpected NodeType in the Xml.  NodeType - '" + xtr.NodeType.ToString() + "' NodeName - '" + xtr.Name + "' NodeValue - '" + xtr.Value + "'.");
							}

							// A second row element inside the same row starts a fresh row and
							// drops the partial one.
							if(xtr.Name == dt.TableName && xtr.NodeType == XmlNodeType.Element)
							{
								//first ensure here that the name is the same cause this would have to get called again
								dr = dt.NewRow();
							}
							else
							{
								// The bar is only updated on line numbers that are multiples of
								// 500.
								if(xtr.LineNumber % 500 == 0)
								{
									curbar.Value = xtr.LineNumber;
								}
								// The end tag of the row element adds the row; constraint failures
								// are logged and the row is dropped, and the inner loop ends
								// either way.
								if(xtr.Name == dt.TableName && xtr.NodeType == XmlNodeType.EndElement)
								{
									//row is finished so lets add it then break
									try
									{
										dt.Rows.Add(dr);
									}
									catch(System.Data.InvalidConstraintException ic)
									{
										WriteIfLogging("You attempted to add a row that caused an Invalid Constraint Exception for table '" + dt.TableName + "'. Error: " + ic.Message);
										ic.ToString();
									}
									catch(ConstraintException ce)
									{
										WriteIfLogging("You attempted to add a row that caused a Constraint Exception for table '" + dt.TableName + "'.  Error: " + ce.Message);
										ce.ToString();
									}
									catch(Exception e)
									{
										WriteIfLogging("There was an unexpected error inserting the data for table '" + dt.TableName + "' with Primary Key values of (" + GetKeysForError(dr, dt) + ")");
										e.ToString();
									}
									break;
								}
								if(xtr.NodeType == XmlNodeType.Element)
								{
									//we are dealing with an element that is an internal table element
									string field = xtr.Name;
									// For a non-empty element, the reader moves to its text node
									// so Value is the cell text; for an empty element Value is the
									// element's own, empty, value.
									if(!xtr.IsEmptyElement)
										xtr.Read();
									try
									{
										// The column is found by element name, so an element that
										// names no column is logged and ignored.
										dr[field] = xtr.Value;
									}
									catch(Exception e)
									{
										WriteIfLogging("Error attempting to put data in field '" + field + "' into table '" + dt.TableName + "', the data was '" + xtr.Value + "'. Error: " + e.Message);
									}
								}
							}
						}
					}
				}
				else if(this.Tables.Contains(xtr.Name) && xtr.NodeType == XmlNodeType.Element)
				{
					//here try to see if the node is another table
					return xtr;
				}
			}
			while(xtr.Read());
			return xtr;
		}


		/// <summary>
		/// Formats the primary key for error messages as "CompanyID = 'C1', EmployeeID = 'E1'",
		/// cutting the final ", "; if any step fails, the text built so far is returned.
		/// </summary>
		private string GetKeysForError(System.Data.DataRow dr, System.Data.DataTable dt)
		{
			DataColumn[] dca = dt.PrimaryKey;
			string key = string.Empty;
			try
			{
				foreach(System.Data.DataColumn dc in dca)
				{
					key += dc.ColumnName + " = '" + dr[dc.ColumnName].ToString() + "', ";
				}
				if(key != string.Empty)
					key = key.Substring(0,key.Length - 2);
			}
			catch(Exception e)
			{
				e.ToString();
			}
			return key;
		}

		#endregion

		#region Code to Transfer InfoReturn liabilities

		public void CopyOld941ScheduleBIntoLiabilities(bool deletePriorValues = true)
		{
			if(this.Company941ScheduleB.Rows.Count == 0)
			{
				//nothing to copy
				return;
			}
			// Exactly one submitter row is required, because its ReportingDate fixes the quarter
			// that the Month values refer to.
			DataRow[] drs = this.CompanyInfoTable.Select("IsSubmitter = '1'");
			if(drs.Length != 1)
			{
				//need to have a submitter
				return;
			}
			if(drs[0]["ReportingDate"] == DBNull.Value || drs[0]["ReportingDate"] == null)
			{
				//need to have the date.
				return;
			}

			DateTime ReportingDate = DateTime.MaxValue;
			if(DateTime.TryParse(drs[0]["ReportingDate"].ToString(), out ReportingDate))
			{
				foreach(DataRow dr in Company941ScheduleB.Rows)
				{
					string ccID = dr["CompanyID"].ToString();
					int Month = 0;
					int Day = 0;
					if(int.TryParse(dr["Month"].ToString(), out Month) &&
						Month >= 1 && Month <= 3 &&
						int.TryParse(dr["Day"].ToString(), out Day))
					{
	                    //here we have to not assume that the quarter starts in the same year as the end of the quarter (suppose the last month is January)
	                    DateTime actuMonth = new DateTime(ReportingDate.Year, ReportingDate.Month, 1).AddMonths(Month - 3);
	                    // Day must exist in that month, so day 31 is rejected for a 30-day month.
	                    if(Day >= 1 && Day <= DateTime.DaysInMonth(actuMonth.Year,actuMonth.Month))
	                    {
	                        decimal DailyTaxLiability = 0;
	                        if(dr["DailyTaxLiability"] != null && dr["DailyTaxLiability"] != DBNull.Value && decimal.TryParse(dr["DailyTaxLiability"].ToString(), out DailyTaxLiability))
	                        {
	                            DateTime ldate = new DateTime(actuMonth.Year,actuMonth.Month,Day);
	                            //here we can add the row
	                            DataRow addRow = this.Liabilities.NewRow();
	                            addRow["CompanyID"] = ccID;
	                            addRow["Jurisdiction"] = "US";
	                            addRow["Type"] = "Withholding";
	                            addRow["SubType"] = "";
	                            addRow["LiabilityDate"] = ldate;
	                            addRow["LiabilityAmount"] = DailyTaxLiability;
	                            // Each valid row becomes a federal "US" Withholding liability for
	                            // its company, dated on that computed day.
	                            this.Liabilities.AddandCombine(addRow);
	                        }
	                    }
	                }
				}
			}

			// Reached whenever the early returns are passed, even if ReportingDate did not parse,
			// so Schedule B rows can be cleared without any being copied.
			if(deletePriorValues)
				this.Company941ScheduleB.Rows.Clear();
		}

		public void CopyOldPayrollTaxDepositsIntoLiabilities(bool deletePriorValues = true)
		{
			if(this.PayrollTaxTable.Rows.Count == 0)
			{
				//nothing to copy
				return;
			}
			foreach(DataRow dr in PayrollTaxTable.Rows)
			{
				string ccID = dr["CompanyID"].ToString();
				if(dr["State"] != null && dr["State"] != DBNull.Value)
				{
					string State = dr["State"].ToString().ToUpper().Trim();
					// Only two-letter state codes, after trimming and upper-casing, are used,
					// giving jurisdictions such as "US-TX".
					if(State.Length == 2)
					{
						string Juris = "US-" + State;
						decimal AmountWithheld = 0;
						DateTime WagesPaidDate;
						// Both the amount and the wages-paid date must parse, or the row is
						// skipped.
						if(dr["AmountWithheld"] != null && dr["AmountWithheld"] != DBNull.Value && decimal.TryParse(dr["AmountWithheld"].ToString(), out AmountWithheld) &&
							dr["WagesPaidDate"] != null && dr["WagesPaidDate"] != DBNull.Value && DateTime.TryParse(dr["WagesPaidDate"].ToString(), out WagesPaidDate))
						{
							DataRow addRow = this.Liabilities.NewRow();
							addRow["CompanyID"] = ccID;
							addRow["Jurisdiction"] = Juris;
							addRow["Type"] = "Withholding";
							addRow["SubType"] = "";
							addRow["LiabilityDate"] = WagesPaidDate;
							addRow["LiabilityAmount"] = AmountWithheld;
							this.Liabilities.AddandCombine(addRow);
						}
					}
				}
			}

			// Clears the whole deposit table when requested, including rows that were skipped
			// above.
			if(deletePriorValues)
				this.PayrollTaxTable.Rows.Clear();
		}

		#endregion
	}

}
