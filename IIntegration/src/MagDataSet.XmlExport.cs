/*
 * Builds one XML document from the dataset's company payroll-tax tables, and separately computes a
 * checksum of the whole serialized dataset. XMLExport first merges the special-information rows
 * into company tables through AddSpecialInfo, then opens the shared writer ox and has
 * WriteCompanies emit a NewDataSet root holding one Company element per company row, with the
 * submitter first. WriteCompany writes the row's own columns, split into Contact, PaidPreparer,
 * ReturnSigner and CompanyPaymentInfo groups, then calls a fixed series of per-table writers
 * filtered by CompanyID. These writers share ox, the progress controls and the writingSchema flag,
 * so they only work between the writer's creation in XMLExport and its Close. Column values pass
 * through WriteDataElement, which emits an element with a Value attribute only for non-blank
 * strings.
 */
namespace Syvetix
{
	/// <summary>
	/// Mag Media DataSet
	/// </summary>
	using System;
	using System.Data;
	using System.Xml;
	using System.Collections;
	using System.Windows.Forms;
	using System.Text;
	using System.Security.Cryptography;
	using System.Runtime.Serialization;
	using System.IO;
    using System.Linq;
    using System.Collections.Generic;

    public partial class MagDataSet : DataSet
	{
        /// <summary>
        /// Serializes the whole dataset with DataContractSerializer to filePath, hashes the
        /// resulting file bytes with MD5 and returns the hash as Base64. The 16-byte digest always
        /// becomes a 24-character string ending in "==". The file is scratch space: it is deleted
        /// before and after the hash is taken.
        /// </summary>
        public string CalculateCheckSum(string filePath)
		{
            try
            {
                // FileMode.CreateNew throws when the file already exists, so any earlier file at
                // this path is removed first; its contents are lost.
                if (File.Exists(filePath)) { File.Delete(filePath); }
                DataContractSerializer serializer = new DataContractSerializer(typeof(MagDataSet));
                using (FileStream fs = new FileStream(filePath, FileMode.CreateNew))
                {
                    serializer.WriteObject(fs, this);
                }
                byte[] hash;
                using (MD5 md5 = MD5.Create())
                {
                    // The file is reopened for reading only after the writing stream's using block
                    // has closed it, so the hash covers the complete serialized output.
                    using (FileStream fs = File.OpenRead(filePath))
                    {
                        hash = md5.ComputeHash(fs);
                    }
                }
                return Convert.ToBase64String(hash);
            }
            catch
            {
                // Any failure in serializing, hashing or file access returns an empty string
                // instead of throwing, so callers must treat "" as "no checksum".
                return "";
            }
            finally
            {
                // Runs after either return, so nothing is left at filePath once the method ends,
                // whether it succeeded or not.
                File.Delete(filePath);
            }

        }

		/// <summary>
		/// Copies each usable special-information row into the company table that its MagMediaType
		/// selects. It reads the row's type, FieldName, Value, CompanyID and Jurisdiction, then
		/// passes them to that table's PropComp. Rows with a null or blank Value are skipped
		/// silently. Rows with no FieldName or no recognized type are only logged. A failure in
		/// PropComp stops the whole pass and surfaces as a doubly wrapped exception.
		/// </summary>
		public void AddSpecialInfo()
		{

			try
			{
				DataTable d = SpecialTable;
				// A missing special table is not an error; the export simply proceeds without
				// special information.
				if (d == null) {return;}
				Hashtable ht=null;

				DataTableEx tbl = null;
                foreach (DataRow dr in d.Rows)
                {
                    // Reset for every row so that a row with an unknown or missing type cannot
                    // inherit the previous row's target table.
                    tbl = null;
                    // A fresh table per row keeps Hashtable.Add from throwing on keys already
                    // added for the previous row.
                    ht = new Hashtable();
                    if (dr["Value"] != DBNull.Value)
                    {
                        // Whitespace-only values count as empty; such rows make no change to any
                        // table.
                        string specialvalue = dr["Value"]?.ToString().Trim() ?? "";
                        if (specialvalue != String.Empty)
                        {
                            // Columns are visited in table order. The w2 case below reads the
                            // jurisdiction from ht, so it only sees it if the Jurisdiction column
                            // comes before MagMediaType.
                            foreach (DataColumn colname in d.Columns)
                            {
                                if (colname.ColumnName == "Jurisdiction")
                                {
                                    // The jurisdiction text is stored under both State and
                                    // Jurisdiction keys.
                                    ht.Add("State", dr[colname.ColumnName]?.ToString() ?? "");
                                    ht.Add("Jurisdiction", dr[colname.ColumnName]?.ToString() ?? "");
                                }
                                else if (colname.ColumnName == "MagMediaType")
                                {
                                    // The comparison is case-insensitive: "W2", "w2" and "W2 "
                                    // lowercase to "w2", "w2" and "w2 ", so only the first two
                                    // match. A null type reaches default.
                                    switch (dr[colname.ColumnName]?.ToString().ToLower())
                                    {
                                        case "suta":
                                            tbl = CompanySutaTable;
                                            break;
                                        case "newhire":
                                            tbl = CompanyNewHire;
                                            // A new-hire row whose FieldName is exactly BranchCode
                                            // after trimming is redirected to the SUTA company
                                            // table instead of the new-hire table.
                                            if ((dr["FieldName"]?.ToString().Trim() ?? "") == "BranchCode")
                                            {
                                                tbl = CompanySutaTable;
                                            }
                                            break;
                                        case "w2":
                                            // Example: with Jurisdiction "US" the row goes to
                                            // CompanyFedW2, while "GA" or an empty jurisdiction
                                            // (column missing, null, or not yet visited) goes to
                                            // CompanyStateW2.
                                            string jurisdiction = ht["Jurisdiction"]?.ToString() ?? "";
                                            if (jurisdiction == "US")
                                            {
                                                tbl = CompanyFedW2;
                                            }
                                            else
                                            {
                                                tbl = CompanyStateW2;
                                            }
                                            //this had to be modified
                                            //because for "STGATAIAMENDED" the code to
                                            //write the tables did not 
                                            //distinguish between CompanyStateW2 and CompanyFedW2
                                            //and thus tried to write comp info for the Fed
                                            //to the StateW2 table and thus the STGA Extract
                                            //broke
                                            break;
                                        case "1099":
                                            tbl = Company1099Info;
                                            break;
                                        case "401k":
                                            tbl = CompanyContribution401k;
                                            break;
                                        case "evs":
                                            tbl = CompanySSNVInfo;
                                            break;
                                        // Unmatched types leave tbl null, which is reported below
                                        // as an unrecognized tax type.
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // Any other column value is kept in ht as the raw object,
                                    // DBNull included.
                                    ht.Add(colname.ColumnName, dr[colname.ColumnName]);		
                                }
                            }
                            // A row without a field name cannot be applied, so it is only logged
                            // and the loop moves on.
                            if ((dr["FieldName"]?.ToString() ?? "") == "" || (dr["FieldName"]?.ToString() ?? "") == null)
                            {
                                WriteIfLogging("There was no fieldname for a special information row.");
                            }
                            else
                            {
                                if (tbl == null)
                                {
                                    WriteIfLogging("The package attempted to add special information for an unrecognized or unspecified tax type.");
                                    // Reading a column the table may lack throws, so this
                                    // diagnostic line is guarded to keep logging from aborting the
                                    // whole pass.
                                    try
                                    {
                                        WriteIfLogging("\tThe type was : " + dr["MagMediaType"]?.ToString());
                                    }
                                    catch
                                    {
                                        //swallow
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // state stays null when Jurisdiction is DBNull, which is
                                        // different from passing an empty string to PropComp.
                                        string state = null;
                                        if (dr["Jurisdiction"] != DBNull.Value)
                                        {
                                            state = dr["Jurisdiction"]?.ToString() ?? "";
                                        }
                                        // CompanyID, FieldName and Value are passed as strings,
                                        // along with the flag true and the state.
                                        tbl.PropComp(dr["CompanyID"]?.ToString() ?? "",
                                                     dr["FieldName"]?.ToString() ?? "",
                                                     dr["Value"]?.ToString() ?? "", true, state);
                                    }
                                    catch (Exception ex)
                                    {
                                        // The message wraps the inner exception's message only.
                                        // The outer catch wraps it again, e.g. "Error while
                                        // processing Special Info.  More information: Could not
                                        // perform a data update-- ... (inner text)".
                                        throw new Exception("Could not perform a data update-- the data was incompatible with earlier data (" + ex.Message + ")");
                                    }
                                }
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				// Every failure in this method surfaces as a plain Exception carrying only message
				// text; the original exception type and stack are not attached.
				throw new Exception("Error while processing Special Info.  More information: " + ex.Message);
			}

			return;
		}

        /// <summary>
        /// Returns fifteen new, unattached DataColumn objects: eight from the first array followed
        /// by seven from the second. Each column has the default string data type.
        /// </summary>
        IEnumerable<DataColumn> GetCOVID941Columns()
        {
            var refundableColumns = new[]
        {
               new DataColumn("QualifiedSickLeaveWages"),
               new DataColumn("QualifiedFamilyLeaveWages"),
               new DataColumn("NonrefundableSickAndFamilyLeaveCredit"),
               new DataColumn("NonrefundableEmployeeRetentionCredit"),
               new DataColumn("DeferredEmployerShareSocialSecurityTax"),
               new DataColumn("RefundableSickAndFamilyLeaveCredit"),
               new DataColumn("RefundableEmployeeRetentionCredit"),
               new DataColumn("Form7200TotalQuarterlyAdvancesReceived")
        };

            var nonrefundableColumns = new[]
            {
               new DataColumn("QualifiedHealthPlanExpensesAndSickLeaveWages"),
               new DataColumn("QualifiedHealthPlanExpensesAndFamilyLeaveWages"),
               new DataColumn("QualifiedEmployeeRetentionCreditWages"),
               new DataColumn("QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages"),
               new DataColumn("Form5884CQuarterlyCredit"),
               new DataColumn("QualifiedMarchEmployeeRetentionCreditWages"),
               new DataColumn("QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages")
            };

            // The arrays are built fresh on every call. A DataColumn can belong to only one table,
            // so each call's columns can be added to a different table.
            return refundableColumns.Concat(nonrefundableColumns);
        }

        /// <summary>
        /// Returns twelve new, unattached string columns in a fixed order, built fresh on each call
        /// for the same reason.
        /// </summary>
        IEnumerable<DataColumn> GetCOVID941Twenty21AdditionColumns()
        {
            var twenty21Columns = new[]
            {
                new DataColumn("QualifiedSickLeaveWagesPrevious4Quarters"),
                new DataColumn("QualifiedFamilyLeaveWagesPrevious4Quarters"),

                new DataColumn("NonrefundableSickAndFamilyLeaveCreditQ1"),
                new DataColumn("RefundableSickAndFamilyLeaveCreditQ1"),

                new DataColumn("NonRefundableCobraCredit"),
                new DataColumn("RefundableCobraCredit"),
                new DataColumn("COBRACreditCount"),

                new DataColumn("QualifiedHealthPlanExpensesAndSickLeaveWagesQ1"),
                new DataColumn("QualifiedHealthPlanExpensesAndFamilyLeaveWagesQ1"),

                new DataColumn("CollectivelyBargainedQualifiedSickLeaveWages"),
                new DataColumn("CollectivelyBargainedQualifiedFamilyLeaveWages"),
                new DataColumn("RecoveryStartUpBuisnessIndicator")
            };

            return twenty21Columns;
        }
        /// <summary>
        /// Used when there is no UI; the progress bars and label are created only to satisfy the
        /// main overload and are never shown.
        /// </summary>
        public void XMLExport(string outname)
        {
            XMLExport(outname, new ProgressBar(), new ProgressBar(), new Label());
        }
        /// <summary>
        /// Run order matters: the controls are stored first, special information is merged into the
        /// company tables, and only then is the output file created and filled.
        /// </summary>
        public void XMLExport(string outname, ProgressBar pbar, ProgressBar pbartot, Label stagelabel)
		{
			try
			{
                // These fields are read by WriteCompanies and WriteCompany, so they must be set
                // before any writing starts.
                this.prog = pbar;
                this.progtot = pbartot;

                this.stage = stagelabel;

                // Runs before the file is opened, so a failure here leaves any existing file at
                // outname untouched.
                AddSpecialInfo();
                // XmlTextWriter creates or overwrites outname and declares the document's encoding
                // as ASCII; ox is the shared writer used by every Write method.
                this.ox = new XmlTextWriter(outname, ASCIIEncoding.ASCII);

                ox.WriteStartDocument();
                // The NewDataSet root encloses every Company element and is closed once
                // WriteCompanies returns.
                ox.WriteStartElement("NewDataSet");
                this.WriteCompanies();
                ox.WriteEndElement();
                ox.Close();
              
                // The bars are forced to full only on success; after a failure they keep their
                // partial values.
                pbar.Value = pbar.Maximum;
                pbartot.Value = pbartot.Maximum;
			}
			catch (Exception)
			{
                // Closes whatever part of the document was written so the file handle is released,
                // then rethrows the original exception unchanged.
                ox?.Close();
				throw;
			}
		}

		/// <summary>
		/// Writes &lt;elementName Value="..."/&gt; with the trimmed text, or nothing when the value
		/// is null, DBNull or blank. For example "  12.50 " becomes Value="12.50".
		/// </summary>
		private void WriteDataElement(string elementName, object avalue)
		{
			if (avalue==null) {return;}
			if (avalue==DBNull.Value) {return;}
			try
			{
				// The value must already be a string. Any other type, such as a decimal or
				// DateTime in the cell, fails the cast and is reported below.
				string value = (string)avalue;
				if (value.Trim().Length > 0)
				{
					ox.WriteStartElement(elementName);
					ox.WriteAttributeString("Value",value.Trim());
					ox.WriteEndElement();
				}
			}
			catch (Exception)
			{
				// The new exception's message is just the element name. Callers wrap it, e.g.
				// "Error while reforming the information for Company Info (BankName)".
				throw new Exception(elementName);
			}
		}

		/// <summary>
		/// Like WriteDataElement but adds a trimmed Code attribute before Value. A null code throws
		/// inside the try and is reported by element name.
		/// </summary>
		private void WriteBox12Element(string elementname, string code, object avalue)
		{
			if (avalue==null) {return;}
			if (avalue==DBNull.Value) {return;}
			try
			{
				string value = (string)avalue;
				if (value.Trim().Length > 0)
				{
					ox.WriteStartElement(elementname);
					ox.WriteAttributeString("Code",code.Trim());
					ox.WriteAttributeString("Value",value.Trim());
					ox.WriteEndElement();
				}
			}
			catch (Exception)
			{
                throw new Exception(elementname);
			}
		}

        /// <summary>
        /// Writes &lt;elementname Number="..." Value="..."/&gt;. Zero amounts are dropped unless
        /// alwaysWrite is set, and non-string values are accepted through ToString.
        /// </summary>
        private void WriteBox1099Element(string elementname, string number, object avalue, bool alwaysWrite = false)
		{
			
			if (avalue==null) {return;}
			if (avalue==DBNull.Value) {return;}

			try
			{
				string value = avalue.ToString().Trim();
                
				if (value.Trim().Length > 0)
				{
                    // Only values made entirely of digits, periods and commas are candidates for
                    // the zero check. Text like "N/A" or "-0" is always written.
                    bool allowskip = true;
                    for (int i = 0; i < value.Trim().Length; i++)
                    {
                        if (!Char.IsDigit(value[i]) && (value[i] != '.') && (value[i] != ','))
                        {
                            allowskip = false;
                            break;
                        }
                    }

                    if (allowskip)
                    {
                        try
                        {
                            decimal dvalue;
                            dvalue = 0;
                            // Example: "0.00" or "0" parses to zero and returns without writing;
                            // "12.50" parses as non-zero and is written. A value that does not
                            // parse is written as it is.
                            if (decimal.TryParse(value, out dvalue))
                            {
                                if (dvalue == 0)
                                {
                                    if (!alwaysWrite)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            //swallow
                            //probably a number, but not accounting for locale-related decimals, etc...
                        }
                    }

                    // Reached for every non-blank value that was not skipped as zero. A null
                    // number throws here and is reported by element name.
                    ox.WriteStartElement(elementname);
                    ox.WriteAttributeString("Number", number.Trim());
                    ox.WriteAttributeString("Value", value.Trim());
                    ox.WriteEndElement();
                }
			}
			catch (Exception)
			{
                throw new Exception(elementname);
			}
		}

		/// <summary>
		/// Matches by column name against the owning table's primary key; a table without a primary
		/// key makes every column non-key. Key columns are left out of the per-column elements in
		/// every writer below.
		/// </summary>
		private bool IsPrimaryKey(DataColumn col)
		{
			foreach(DataColumn keycol in col.Table.PrimaryKey)
			{
				if (keycol.ColumnName == col.ColumnName) {return true;}
			}
			return false;
		}
		/// <summary>
		/// Requires exactly one row with IsSubmitter '1' and writes it before all other companies,
		/// since the output order follows call order.
		/// </summary>
		private void WriteCompanies()
		{
			DataTable comp = CompanyInfoTable;
			// The total progress bar is sized to the company count; WriteCompany increments it
			// once per company, so it ends exactly full.
			progtot.Value = 0;
			progtot.Maximum = comp.Rows.Count;

            // The filter compares against the string '1', so rows whose IsSubmitter is DBNull or
            // any other text are not submitters.
            DataRow[] submitter = comp.Select("IsSubmitter = '1'");
            if (submitter.Length < 1)
            {
                throw new Exception("There are no submitter companies, without a submitter company, magnetic media will not be processed correctly.");
            }
            if (submitter.Length > 1)
            {
                throw new Exception("There is more than one submitter company, without exactly one submitter company, magnetic media will not be processed correctly.");
            }

            // The submitter is written before the loop so that its Company element is the first
            // child of the root.
            WriteCompany(submitter[0]);

            foreach (DataRow dr in comp.Rows)
            {
                // The comparison is by row reference, so the submitter row is skipped here and
                // written only once.
                if (dr != submitter[0])
                {
                    WriteCompany(dr);
                }
            }
			
		}
		
		/// <summary>
		/// Emits one Company element: attributes, then the row's own columns, then four grouped
		/// child elements, then a fixed sequence of per-table sections keyed by CompanyID. The
		/// element is closed only at the end.
		/// </summary>
		private void WriteCompany(DataRow dr)
		{
            stage.Text = "Processing " + dr["CompanyName"].ToString();
            // Pumps the UI message queue so the stage label repaints during a long export on the
            // UI thread.
            System.Windows.Forms.Application.DoEvents();
            try
			{
				ox.WriteStartElement("Company");
				ox.WriteAttributeString("CompanyID",dr["CompanyID"]?.ToString() ?? "");
                // This writes back into the dataset row itself, so a null submitter flag stays "0"
                // after the export, and a later checksum sees that value.
                if (dr["IsSubmitter"] == DBNull.Value) { dr["IsSubmitter"] = "0"; }

                ox.WriteAttributeString("IsSubmitter", dr["IsSubmitter"]?.ToString() ?? "");
                // CreatorName is written only for the submitter. The combined flag chooses which
                // of two literal spellings is written.
                if (dr["IsSubmitter"].ToString() == "1")
                {
                    //Write CreatorName ONLY if this is the IsSubmitter
                    if (combined)
                        {
                            WriteDataElement("CreatorName", "SyveTix Software");
                        }
                    else
                    {
                        WriteDataElement("CreatorName", "Syvetix Software");
                    }

                }
                

				// Columns with the listed prefixes are excluded here because the grouped sections
				// below write them; IsSubmitter is already an attribute.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (!IsPrimaryKey(dc) && 
						!dc.ColumnName.StartsWith("Contact") &&
						!dc.ColumnName.StartsWith("Pre") &&
						!dc.ColumnName.StartsWith("Bank") &&
						!dc.ColumnName.StartsWith("Payment") && 
						!dc.ColumnName.StartsWith("Liability") &&
						!dc.ColumnName.StartsWith("Convenience") && 
						!dc.ColumnName.StartsWith("Credit") &&
						!dc.ColumnName.StartsWith("Approved")&& 
						!dc.ColumnName.StartsWith("PaidPreparer")&&
						!dc.ColumnName.StartsWith("ReturnSigner")&&
                        dc.ColumnName != "IsSubmitter")
					{
						// "Indicator" anywhere in the name triggers the NumToBool conversion, and
						// a result of "False" writes nothing.
						if (dc.ColumnName.IndexOf("Indicator") > -1)
						{
							if (NumToBool(dr[dc.ColumnName]) != "False")
							{
								WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
							}
						}
						else
						{
							WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
						}
					}
				}
		
				// CONTACT
				ox.WriteStartElement("Contact");
				// The Contact group also takes every column starting with "Pre". The wrapper
				// element is written even when no column matches.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (dc.ColumnName.StartsWith("Contact") || dc.ColumnName.StartsWith("Pre"))
					{
						WriteDataElement(dc.ColumnName,dr[dc.ColumnName]);
					}
				}
				ox.WriteEndElement();
		
				// PAIDPREPARER
				ox.WriteStartElement("PaidPreparer");
				// Indicator columns under PaidPreparer are converted the same way as the top-level
				// ones.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (dc.ColumnName.StartsWith("PaidPreparer"))
					{
						if (dc.ColumnName.IndexOf("Indicator") > -1)
						{
							if (NumToBool(dr[dc.ColumnName]) != "False")
							{
								WriteDataElement(dc.ColumnName,NumToBool(dr[dc.ColumnName]));
							}
						}
						else
						{
							WriteDataElement(dc.ColumnName,dr[dc.ColumnName]);
						}
					}
				}
				ox.WriteEndElement();
		
				ox.WriteStartElement("ReturnSigner");
				// The ReturnSigner group follows the same rules as PaidPreparer, with an
				// always-present wrapper and indicator conversion.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (dc.ColumnName.StartsWith("ReturnSigner"))
					{
						if (dc.ColumnName.IndexOf("Indicator") > -1)
						{
							if (NumToBool(dr[dc.ColumnName]) != "False")
							{
								WriteDataElement(dc.ColumnName,NumToBool(dr[dc.ColumnName]));
							}
						}
						else
						{
							WriteDataElement(dc.ColumnName,dr[dc.ColumnName]);
						}
					}
				}
				ox.WriteEndElement();

				// PAYMENT INFO
				ox.WriteStartElement("CompanyPaymentInfo");
				// Values in the payment group are written raw; unlike the other groups,
				// indicator-named columns here are not passed through NumToBool.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (dc.ColumnName.StartsWith("Bank") || 
						dc.ColumnName.StartsWith("Payment") || 
						dc.ColumnName.StartsWith("Liability") ||
						dc.ColumnName.StartsWith("Convenience") || 
						dc.ColumnName.StartsWith("Credit") ||
						dc.ColumnName.StartsWith("Approved") )
					{
						WriteDataElement(dc.ColumnName,dr[dc.ColumnName]);
					}
				}
				ox.WriteEndElement();
			}
			catch (Exception ex)
			{
				// Only the Company attributes and grouped sections are covered by this wrapper.
				// The section writers below throw their own messages, and the Company element is
				// left open if they fail.
				throw new Exception("Error while reforming the information for Company Info (" + ex.Message + ")");
			}

			// The call order below fixes the order of the child sections inside Company;
			// reordering these calls changes the output document.
			WriteCompanyEParameterInfo(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyEncryptedFields(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyNewHireInfo(dr["CompanyID"]?.ToString() ?? "");
	
			WriteCompanySSNVInfo(dr["CompanyID"]?.ToString() ?? "");

            WriteCompanyEEOInfo(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyWorksiteInfo(dr["CompanyID"]?.ToString()?? "");

			WriteCompanyFederalW2Info(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyCanadaInfo(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanySutaInfo(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyStateW2Info(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyLocalW2Info(dr["CompanyID"]?.ToString() ?? "");

			WriteCompanyContribution401kInfo(dr["CompanyID"]?.ToString() ?? "");
			
			WriteCompany1099Info(dr["CompanyID"]?.ToString() ?? "");

            WriteCompanyChildSupportInfo(dr["CompanyID"]?.ToString() ?? "");
			
            WriteCompany941Info(dr["CompanyID"]?.ToString() ?? "");

            WriteCompany940Info(dr["CompanyID"]?.ToString() ?? "");

            WriteCompany945Info(dr["CompanyID"]?.ToString() ?? "");

            WriteCompany1094CInfo(dr["CompanyID"]?.ToString() ?? "");

            WriteCompanyW3Info(dr["CompanyID"]?.ToString() ?? "");

            WriteCompany8027Info(dr["CompanyID"]?.ToString() ?? "");

			WritePayrollInfo(dr["CompanyID"]?.ToString() ?? "");

            WriteCompanyWorkersCompensationInfo(dr["CompanyID"]?.ToString() ?? "");

            // Payments, payment histories, liabilities, liability details and totals are left out
            // whenever writingSchema is set.
            if (!this.writingSchema)
            {
                WritePayments(dr["CompanyID"]?.ToString() ?? "");

                WritePaymentHistories(dr["CompanyID"]?.ToString() ?? "");

                WriteLiabilities(dr["CompanyID"]?.ToString() ?? "");

                WriteLiabilityDetails(dr["CompanyID"]?.ToString() ?? "");

                WriteTotals(dr["CompanyID"]?.ToString() ?? "");
            }

            // Employee, recipient and vendor data are written last, after all company-level
            // sections.
            WriteEmployees(dr["CompanyID"]?.ToString() ?? "");

            WriteRecipients(dr["CompanyID"]?.ToString() ?? "");
            WriteVendors(dr["CompanyID"]?.ToString() ?? "");

			ox.WriteEndElement();  // Company
            // Counted only after the Company element closes, so a failed company leaves the total
            // bar short.
            progtot.Increment(1);
		}



		/// <summary>
		/// Writes a PayrollTaxDeposits wrapper holding one TaxDeposit per payroll-tax row of the
		/// company, with State and WagesPaidDate as attributes plus every non-key column as
		/// elements.
		/// </summary>
		private void WritePayrollInfo(string compid)
		{
			try
			{
				DataTable dt = PayrollTaxTable;
				// Single quotes are doubled for the Select filter syntax: a CompanyID of O'Neil
				// becomes 'O''Neil' and still matches exactly.
				DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
				// With no rows the method returns before opening the wrapper, so no empty
				// PayrollTaxDeposits element is written.
				if (drs.Length == 0) {return;}

				ox.WriteStartElement("PayrollTaxDeposits");


				foreach (DataRow dr in drs)
				{
					ox.WriteStartElement("TaxDeposit");
					ox.WriteAttributeString("State",dr["State"]?.ToString() ?? "");
					ox.WriteAttributeString("WagesPaidDate",dr["WagesPaidDate"]?.ToString() ?? "");

					foreach (DataColumn dc in dt.Columns)
					{
						if (!IsPrimaryKey(dc))
						{
							if (dc.ColumnName.IndexOf("Indicator") > -1)
							{
								if (NumToBool(dr[dc.ColumnName]) != "False")
								{
									WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
								}
							}
							else
							{
								WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
							}
						}
					}
					ox.WriteEndElement();
				}

				ox.WriteEndElement(); // PayrollTaxDeposits
			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Company Payroll (" + ex.Message + ")");
			}
	
		}

		/// <summary>
		/// Writes one Company1099Info element per matching row, with no wrapper; a company without
		/// rows gets nothing.
		/// </summary>
		private void WriteCompany1099Info(string compid)
		{

			try
			{
				DataTable dt = Company1099Info;
				DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


				foreach (DataRow dr in drs)
				{
					ox.WriteStartElement("Company1099Info");

					foreach (DataColumn dc in dt.Columns)
					{
						if (!IsPrimaryKey(dc))
						{
							if (dc.ColumnName.IndexOf("Indicator") > -1)
							{
								if (NumToBool(dr[dc.ColumnName]) != "False")
								{
									WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
								}
							}
							else
							{
								WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
							}
						}
					}
					ox.WriteEndElement();
				}

			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Company 1099 Info(" + ex.Message + ")");
			}
		}

		/// <summary>
		/// Like the 1099 writer, but each element also carries the row's Type as an attribute.
		/// </summary>
		private void WriteCompanyChildSupportInfo(string compid)
		{

			try
			{
				DataTable dt = CompanyChildSupport;
				DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


				foreach (DataRow dr in drs)
				{
					ox.WriteStartElement("CompanyChildSupportInfo");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
					{
						if (!IsPrimaryKey(dc))
						{
							if (dc.ColumnName.IndexOf("Indicator") > -1)
							{
								if (NumToBool(dr[dc.ColumnName]) != "False")
								{
									WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
								}
							}
							else
							{
								WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
							}
						}
					}
					ox.WriteEndElement();
				}

			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Company Child Support Info(" + ex.Message + ")");
			}
		}
		

		/// <summary>
		/// For each 941 row it writes the non-key columns, three ScheduleB months of daily
		/// liabilities, and, outside schema mode, any Schedule R rows, all inside Company941Info.
		/// </summary>
		private void WriteCompany941Info(string compid)
		{

			try
			{
				DataTable dt = Company941;
				DataTable schedB = Company941ScheduleB;



				DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


				foreach (DataRow dr in drs)
				{
					ox.WriteStartElement("Company941Info");

					foreach (DataColumn dc in dt.Columns)
					{
						if (!IsPrimaryKey(dc))
						{
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                                }
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
						}
					}

					// Months 1 through 3 are always emitted, so each Company941Info holds exactly
					// three ScheduleB elements, even when a month has no daily rows.
					for (int i = 1; i < (3 + 1); i++)
					{
						// Month is compared as text, so stored values must be "1", "2" or "3"
						// exactly. A value like "01" would not match.
						DataRow[] schedBrows = schedB.Select("CompanyID = '" + compid.Replace("'", "''") + "'" + " and Month = '" + i.ToString() + "'");
						ox.WriteStartElement("ScheduleB");
                        ox.WriteAttributeString("Month", i.ToString());	

						foreach (DataRow db in schedBrows)
						{
							ox.WriteStartElement("DailyTaxLiability");
                            ox.WriteAttributeString("Day", db["Day"]?.ToString() ?? "");
							// A null daily liability is written as "0.00" rather than being
							// dropped, so every listed day carries a value.
							ox.WriteAttributeString("Value", db["DailyTaxLiability"].GetType() == typeof(DBNull) ? "0.00" : (db["DailyTaxLiability"]?.ToString() ?? ""));
							ox.WriteEndElement();
						}
						ox.WriteEndElement();
					}

                    // Schedule R data is not written in schema mode, and its wrapper appears only
                    // when the company has at least one Schedule R row.
                    if (!this.writingSchema)
                    {
                        DataTable schedR = this.Company941ScheduleR;
                        DataRow[] schedRrows = schedR.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                        if (schedRrows.Length > 0)
                        {
                            ox.WriteStartElement("Company941ScheduleRs");
                            foreach (DataRow schedRrow in schedRrows)
                            {
                                ox.WriteStartElement("Company941ScheduleR");
                                ox.WriteAttributeString("Number", schedRrow["Number"]?.ToString() ?? "");
                                ox.WriteAttributeString("CompID", schedRrow["CompID"]?.ToString() ?? "");
                                foreach (DataColumn dc in schedR.Columns)
                                {
                                    if (!IsPrimaryKey(dc))
                                    {
                                        if (dc.ColumnName.IndexOf("Indicator") > -1)
                                        {
                                            if (NumToBool(schedRrow[dc.ColumnName]) != "False")
                                            {
                                                WriteDataElement(dc.ColumnName, NumToBool(schedRrow[dc.ColumnName]));
                                            }
                                        }
                                        else
                                        {
                                            WriteDataElement(dc.ColumnName, schedRrow[dc.ColumnName]);
                                        }
                                    }
                                }
                                ox.WriteEndElement();
                            }
                            ox.WriteEndElement();
                        }

                    }

					ox.WriteEndElement();
				}

			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Company 941 Info(" + ex.Message + ")");
			}
		}

        /// <summary>
        /// Writes one Company945Info element per matching row, with indicator columns converted and
        /// key columns left out.
        /// </summary>
        private void WriteCompany945Info(string compid)
        {


            try
            {
                DataTable dt = Company945;



                DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


                foreach (DataRow dr in drs)
                {
                    ox.WriteStartElement("Company945Info");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                                }
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }


                    ox.WriteEndElement();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while reforming the information for Company 945 Info(" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Writes one Company1094CInfo per row, with its columns and a Company1094COtherALEMembers
        /// list of member rows for the same company.
        /// </summary>
        private void WriteCompany1094CInfo(string compid)
        {


            try
            {
                DataTable dt = Company1094C;
                DataTable dt2 = Company1094COtherALE;



                DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


                foreach (DataRow dr in drs)
                {
                    ox.WriteStartElement("Company1094CInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            // Values are turned into text first, so DBNull becomes "" and
                            // WriteDataElement then writes nothing for it.
                            string anyValue = dr[dc.ColumnName].ToString();
                            if (dc.ColumnName.Contains("Indicator"))
                            {
                                if (NumToBool(anyValue) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool(anyValue));
                                }

                                else if ((dc.ColumnName.Contains("Section4980HTransitionReliefIndicatorMonth")) && (anyValue == "A" || anyValue == "B"))
                                {
                                    // Reached only when NumToBool gives "False". For the
                                    // Section4980H transition relief month columns, a raw "A" or
                                    // "B" is then kept as the letter instead of being dropped.
                                    WriteDataElement(dc.ColumnName, anyValue);
                                }
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, anyValue);
                            }
                        }
                    }

                    // The member list wrapper is written even when the company has no other-ALE
                    // rows. It repeats the same company-wide list inside every Company1094CInfo
                    // row.
                    ox.WriteStartElement("Company1094COtherALEMembers");
                    DataRow[] otherAleRows = dt2.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                    foreach (DataRow otherAleRow in otherAleRows)
                    {
                        ox.WriteStartElement("Company1094COtherALEMember");
                        // OtherALEMemberID is always written as an attribute, even when empty, in
                        // addition to any non-key column elements.
                        ox.WriteAttributeString("OtherALEMemberID", otherAleRow["OtherALEMemberID"].ToString());
                        foreach (DataColumn dc in dt2.Columns)
                        {
                            if (!IsPrimaryKey(dc))
                            {
                                if (dc.ColumnName.IndexOf("Indicator") > -1)
                                {
                                    if (NumToBool(otherAleRow[dc.ColumnName]) != "False")
                                    {
                                        WriteDataElement(dc.ColumnName, NumToBool(otherAleRow[dc.ColumnName]));
                                    }
                                }
                                else
                                {
                                    WriteDataElement(dc.ColumnName, otherAleRow[dc.ColumnName]);
                                }
                            }
                        }
                        ox.WriteEndElement();
                    }
                    ox.WriteEndElement();


                    ox.WriteEndElement();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while reforming the information for Company 1094C Info(" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Writes each 940 row's columns, a state credit reduction list, and, outside schema mode,
        /// any Schedule R client rows inside Company940Info.
        /// </summary>
        private void WriteCompany940Info(string compid)
		{


			try
			{
				DataTable d40 = Company940;
                DataTable d40reducs = Company940StateCreditReductions;

				DataRow[] drs = d40.Select("CompanyID = '" + compid.Replace("'", "''") + "'");


				foreach (DataRow dr in drs)
				{
					ox.WriteStartElement("Company940Info");

					foreach (DataColumn dc in d40.Columns)
					{
						if (!IsPrimaryKey(dc))
						{
							if (dc.ColumnName.IndexOf("Indicator") > -1)
							{
								if (NumToBool(dr[dc.ColumnName]) != "False")
								{
									WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
								}
							}
							else
							{
								WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
							}
						}
					}

                    // The credit reduction wrapper is always present, and it is empty when the
                    // company has no reduction rows.
                    ox.WriteStartElement("Company940StateCreditReductions");
                    DataRow[] d40reducrows = d40reducs.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                    foreach (DataRow c in d40reducrows)
                    {
                        ox.WriteStartElement("Company940StateCreditReduction");
                        // Each reduction is identified by its State attribute; the non-key columns
                        // follow as elements.
                        ox.WriteAttributeString("State", c["State"].ToString());
                        foreach (DataColumn dc in d40reducs.Columns)
                        {
                            if (!IsPrimaryKey(dc))
                            {
                                if (dc.ColumnName.IndexOf("Indicator") > -1)
                                {
                                    if (NumToBool(c[dc.ColumnName]) != "False")
                                    {
                                        WriteDataElement(dc.ColumnName, NumToBool(c[dc.ColumnName]));
                                    }
                                }
                                else
                                {
                                    WriteDataElement(dc.ColumnName, c[dc.ColumnName]);
                                }
                            }
                        }
                        ox.WriteEndElement();
                    }
                    ox.WriteEndElement();

                    // Same gating as the 941 Schedule R: skipped in schema mode and written only
                    // when rows exist.
                    if (!this.writingSchema)
                    {
                        DataTable schedR = this.Company940ScheduleR;
                        DataRow[] schedRrows = schedR.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                        if (schedRrows.Length > 0)
                        {
                            ox.WriteStartElement("Company940ScheduleRs");
                            foreach (DataRow schedRrow in schedRrows)
                            {
                                ox.WriteStartElement("Company940ScheduleR");
                                // ClientCompanyID identifies each Schedule R row as an attribute.
                                // An empty string is written when the value is null.
                                ox.WriteAttributeString("ClientCompanyID", schedRrow["ClientCompanyID"]?.ToString() ?? "");
                                foreach (DataColumn dc in schedR.Columns)
                                {
                                    if (!IsPrimaryKey(dc))
                                    {
                                        if (dc.ColumnName.IndexOf("Indicator") > -1)
                                        {
                                            if (NumToBool(schedRrow[dc.ColumnName]) != "False")
                                            {
                                                WriteDataElement(dc.ColumnName, NumToBool(schedRrow[dc.ColumnName]));
                                            }
                                        }
                                        else
                                        {
                                            WriteDataElement(dc.ColumnName, schedRrow[dc.ColumnName]);
                                        }
                                    }
                                }
                                ox.WriteEndElement();
                            }
                            ox.WriteEndElement();
                        }

                    }

					ox.WriteEndElement();

				}

			}
			catch (Exception ex)
			{
				throw new Exception("Error while reforming the information for Company 940 Info(" + ex.Message + ")");
			}
		}

        /// <summary>
        /// Writes one CompanyW3Info element per matching row, using the same indicator and
        /// primary-key rules as the other company writers.
        /// </summary>
        private void WriteCompanyW3Info(string compid)
        {

            try
            {
                DataTable dt = CompanyW3;

                DataRow[] drs = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in drs)
                {
                    ox.WriteStartElement("CompanyW3Info");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                                }
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    ox.WriteEndElement();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while reforming the information for Company W3 Info(" + ex.Message + ")");
            }
        }
	}


}
