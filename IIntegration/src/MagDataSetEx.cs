/*
 * Turns rows of this data set's vendor, employee and recipient tables into XML elements, with one
 * private writer method per table. Each method takes a company ID plus a vendor, employee or
 * recipient ID and picks the matching rows with a DataTable filter expression. For every row it
 * emits a start element, in most methods a few key values as attributes, a child element per
 * column that IsPrimaryKey does not exclude, and then the matching end call. All element calls go
 * to the shared ox member, and the Suta writer also uses the shared wroteoi flag, so the caller
 * decides where in the document each block lands. Errors leave each method either rethrown
 * unchanged or wrapped in a new Exception that carries the original message.
 */
using System;
using System.Data;
using System.Xml;


namespace Syvetix
{
    public partial class MagDataSet : System.Data.DataSet
    {


        #region *** Private Functions ***


        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteVendor1042Info(string compid, string vendid)
        {
            try
            {
                // dt is used both to select rows and to walk the column list, so every Form1042
                // element is built from the same column set in the table's column order.
                DataTable dt = Vendor1042Info;

                // In a Select filter, text literals sit in single quotes, so doubling each quote
                // keeps an ID such as O'Neil valid as 'O''Neil'. A null compid or vendid throws at
                // Replace and leaves through the catch block. When no row matches, no Form1042
                // element is written at all.
                foreach (DataRow dr in dt.Select("VendorID = '" + vendid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    //<Form1042 IncomeCode="01" CountryCode="CN">
                    ox.WriteStartElement("Form1042");

                    // Create elements
                    ox.WriteAttributeString("IncomeCode", (dr["IncomeCode"] ?? "").ToString());
                    // Both attributes come straight after the start call and before any child
                    // element, which is the order System.Xml writers require. A DataRow gives
                    // DBNull rather than null for an empty cell, and DBNull turns into empty text,
                    // so an empty cell yields an empty attribute. Unless IsPrimaryKey excludes
                    // these columns, the loop below writes them again as child elements.
                    ox.WriteAttributeString("CountryCode", (dr["CountryCode"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Columns for which IsPrimaryKey returns true are not written in any form.
                        if (!IsPrimaryKey(dc))
                        {
                            //<ExemptLOB >true</ExemptLOB>
                            //<PensionTreatyArt17>true</PensionTreatyArt17>
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // The name test is a substring match, so any column whose name
                                // contains Indicator anywhere takes this branch. NumToBool runs
                                // twice per such column, once to test and once to write. A column
                                // whose converted text equals "False" gets no element, so a false
                                // indicator shows up only as a missing element.
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //<TreatyAllowErnAmt>-0.01</TreatyAllowErnAmt>
                                //<OtherIncomeAmt>-0.02</OtherIncomeAmt>
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    // Closes Form1042. Each start call in this loop body is paired with this end
                    // call, so the nesting stays balanced from row to row.
                    ox.WriteEndElement();
                }
            }
            catch
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // this method passes errors up unchanged, unlike the wrapping catch blocks further
                // down.
                throw;
            }
        }


        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteVendorContractInfo(string compid, string vendid)
        {
            try
            {
                DataTable dt = VendorContractInfo;

                // Same shape as WriteVendor1042Info over VendorContractInfo: one Contract element
                // per row matching the vendor and company, with the same quote doubling in the
                // filter.
                foreach (DataRow dr in dt.Select("VendorID = '" + vendid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    // Create FormContract
                    ox.WriteStartElement("Contract");

                    // Create elements
                    ox.WriteAttributeString("ContractID", (dr["ContractID"] ?? "").ToString());
                    // ContractID and State become attributes, and they may also appear as child
                    // elements if IsPrimaryKey does not exclude their columns.
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Excludes Foreign Keys
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element

                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // The wrapper is a plain Exception whose text embeds ex.Message. The original
                // exception is not attached as InnerException, so its type and stack trace stop
                // here.
                throw new Exception(String.Format("Error while reforming the information for Vendor Contract ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Writes one Form1099 element per matching Vendor1099Info row. Box columns are translated
        /// through a box-code mapping keyed by type, box name and reporting year and written as
        /// Box1099 elements. Other columns follow the usual indicator and default rules.
        /// </summary>
        private void WriteVendor1099Info(string compid, string vendid)
        {
            try
            {
                DataTable dt = Vendor1099Info;

                foreach (DataRow dr in dt.Select("VendorID = '" + vendid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("Form1099");

                    // Create elements
                    if (dr.Table.Columns.Contains("State"))
                    {
                        // Written only when the table has a State column. Because dr.Table is dt,
                        // this check gives the same answer for every row.
                        ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());
                    }

                    // The raw Type text is kept because it serves twice: as the Type attribute,
                    // and, through GetAtlasTypeFromTFCType and the 1042 test below, to steer how
                    // box values are written.
                    var trueType = (dr["Type"] ?? "").ToString();

                    ox.WriteAttributeString("Type", trueType);

                    // Get the element properties based on the column names
                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Excludes Foreign Keys
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else if (dc.ColumnName.StartsWith("Box"))
                            {
                                #region Inserts <Box1099 BoxCode="" IsCurrency="true"> for every 1099 box value

                                // The converted type is the first part of the mapping key. It is
                                // recomputed for every Box column of the row from the same input.
                                var type = GetAtlasTypeFromTFCType(trueType);
                                // Drops the first three characters, which the StartsWith test
                                // guarantees are Box, then trims and lowercases. For example,
                                // Box1a gives 1a and Box 7 gives 7, so the lookup is always made
                                // with a lowercase box name.
                                var atlasColumn = dc.ColumnName.Substring(3).Trim().ToLower();

                                // Stays null unless the mapping lookup succeeds, and it is only
                                // read inside that branch.
                                var newBoxCode = (string)null;

                                decimal tempAmount;
                                // Only a holder for TryParse output; each TryParse call below
                                // overwrites it.
                                tempAmount = default(decimal);

                                // Strips dollar signs and thousands separators before parsing, so
                                // $1,234.50 becomes 1234.50. An empty cell becomes empty text,
                                // which later fails to parse.
                                var fullAmount = (dr[dc.ColumnName] ?? "").ToString().Replace("$", "").Replace(",", "");

                                // The key combines the converted type, the lowercased box name and
                                // the year of ReporingDate, so the same box column can map to
                                // different codes in different reporting years.
                                Syvetix.EFP.XmlData.TypeTFCBoxCodeYearKey typeTFCBoxCodeYearKey = new Syvetix.EFP.XmlData.TypeTFCBoxCodeYearKey(type, atlasColumn, ReporingDate.Year);

                                // A column with no entry for this key produces no Box1099 element.
                                // The else branch below only logs, and only when the cell held a
                                // value.
                                if (Syvetix.EFP.XmlData.Ten99TFCBoxCodeMapping.ContainsKey(typeTFCBoxCodeYearKey))
                                {

                                    newBoxCode = Syvetix.EFP.XmlData.Ten99TFCBoxCodeMapping[typeTFCBoxCodeYearKey].BoxCode;

                                    //1042s have "leading zeroes" that need to be preserved so it writes it as a string
                                    if (trueType.Contains("1042") && fullAmount.Length > 1 && fullAmount.StartsWith("0") && !fullAmount.Contains(".") && decimal.TryParse(fullAmount, out tempAmount))
                                    {
                                        // This path keeps the stripped text as is so that leading
                                        // zeros survive; decimal parsing would turn 01 into 1. It
                                        // needs a type containing 1042, at least two characters, a
                                        // leading 0, no decimal point, and text that still parses
                                        // as a number. So 05 qualifies, but 0.5, 0 and 0A do not.
                                        // It is the only call here whose last argument is true.
                                        WriteBox1099Element("Box1099", newBoxCode, fullAmount, true);
                                    }
                                    else if (decimal.TryParse(fullAmount, out tempAmount))
                                    {
                                        // Other numeric text is passed as a decimal, so the
                                        // decimal overload of WriteBox1099Element decides how it
                                        // is formatted; 1234.50 from the example above arrives as
                                        // 1234.50m. This TryParse follows the current culture's
                                        // number format.
                                        WriteBox1099Element("Box1099", newBoxCode, tempAmount, false);
                                    }
                                    else
                                    {
                                        // Text that does not parse is written as it came from the
                                        // cell, including the dollar signs and commas that were
                                        // stripped only for parsing. An empty cell with a mapping
                                        // also ends here and is written as empty text.
                                        WriteBox1099Element("Box1099", newBoxCode, (dr[dc.ColumnName] ?? "").ToString(), false);
                                    }
                                }
                                else
                                {
                                    // An empty cell with no mapping is skipped silently; only a
                                    // non-empty value gets a log line.
                                    if (!string.IsNullOrEmpty(fullAmount))
                                    {
                                        // The message names the key parts that failed to match and
                                        // the stripped value, so a box that vanished from the
                                        // output can be traced to a missing type, box or year
                                        // entry in the mapping.
                                        WriteIfLogging(string.Format("Potential Error: could not match a TFCBoxCode '{0}'/Year '{1}'/Type '{2}', but it had a value of '{3}'. This means it won't be added to the out.xml", typeTFCBoxCodeYearKey.TFCBoxCode, typeTFCBoxCodeYearKey.Year, typeTFCBoxCodeYearKey.Type, fullAmount));
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeSutaInfo(string compid, string empid)
        {
            try
            {
                // Each matching EmployeeSutaInfo row becomes one Suta element, so an employee with
                // rows for several states gets several Suta elements.
                DataTable dt = EmployeeSutaInfo;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    //Check and write OfficerIndicator once per employee regardless of number of states they may have info for
                    if (!wroteoi && NumToBool(dr["OfficerIndicator"]) != "False")
                    {
                        // This element is written before Suta is opened, so it lands in whatever
                        // element is open when the method is called, not inside Suta. The test
                        // above passes the raw cell object to NumToBool, while this write passes
                        // its text.
                        WriteDataElement("OfficerIndicator", NumToBool((dr["OfficerIndicator"] ?? "").ToString()));
                        // wroteoi is declared outside this method, so once set it also suppresses
                        // OfficerIndicator for later calls until something outside this method
                        // clears it. If only a later row carries a non-false value, that row
                        // supplies the element.
                        wroteoi = true;
                    }

                    ox.WriteStartElement("Suta");

                    // Create elements
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {

                        // OfficerIndicator is left out here because it is handled above at
                        // employee level. Without this test it would go through the Indicator
                        // branch and be repeated in every Suta element.
                        if (!IsPrimaryKey(dc)
                            && dc.ColumnName != "OfficerIndicator")
                        {
                            //Write properties for all collections where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1 || dc.ColumnName.StartsWith("WorkedOn12th"))
                            {
                                // Columns starting with WorkedOn12th are treated like indicators:
                                // they are written only when NumToBool does not give "False".
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    if (dc.ColumnName.StartsWith("WorkedOn12th"))
                                    {
                                        // The element name keeps only the last character of the
                                        // column name after the WorkedOn12th prefix, so a column
                                        // named WorkedOn12thMonth2 is written as WorkedOn12th2.
                                        WriteDataElement("WorkedOn12th" + dc.ColumnName[dc.ColumnName.Length - 1].ToString(), NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    }
                                    else
                                    {
                                        WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    }
                                }
                            }
                            else
                            {
                                //Write property for "defult" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee SUTA ({0})", ex.Message));
            }
        }


        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeStateOtherInfo(string compid, string empid)
        {
            try
            {
                // Rows of EmployeeStateOtherInfo become StateOther elements with a State
                // attribute. Indicators are filtered through NumToBool, and all other non-key
                // columns are written as text.
                DataTable dt = EmployeeStateOtherInfo;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("StateOther");

                    // Create elements
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee State Other ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeStateW2Info(string compid, string empid)
        {
            try
            {
                // EmployeeStateW2 rows become StateW2 elements under the same rules as StateOther.
                DataTable dt = EmployeeStateW2;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("StateW2");

                    // Create elements
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element

                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Writes one LocalW2 element per matching EmployeeLocalW2 row, identified by the State,
        /// LocalCode and MunicipalityCode attributes.
        /// </summary>
        private void WriteEmployeeLocalW2Info(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeLocalW2;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("LocalW2");

                    // Create elements
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());
                    ox.WriteAttributeString("LocalCode", (dr["LocalCode"] ?? "").ToString());
                    ox.WriteAttributeString("MunicipalityCode", (dr["MunicipalityCode"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // NumToBool gets the raw cell object for this test and the cell's
                                // text for the write below; both go through the same helper.
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element

                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Works like WriteEmployeeLocalW2Info, but over EmployeeLocalOther and with a fourth
        /// attribute, TaxType.
        /// </summary>
        private void WriteEmployeeLocalOtherInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeLocalOther;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("LocalOther");

                    // Create elements
                    ox.WriteAttributeString("State", (dr["State"] ?? "").ToString());
                    ox.WriteAttributeString("LocalCode", (dr["LocalCode"] ?? "").ToString());
                    ox.WriteAttributeString("MunicipalityCode", (dr["MunicipalityCode"] ?? "").ToString());
                    ox.WriteAttributeString("TaxType", (dr["TaxType"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee Local Other data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Writes one ChildSupport element per matching EmployeeChildSupport row, identified by the
        /// Type, CaseNumber and ChildSupportDate attributes.
        /// </summary>
        private void WriteEmployeeChildSupportInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeChildSupport;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("ChildSupport");

                    // Create elements
                    ox.WriteAttributeString("Type", (dr["Type"] ?? "").ToString());
                    ox.WriteAttributeString("CaseNumber", (dr["CaseNumber"] ?? "").ToString());
                    // The date attribute is the cell's ToString text, so its format follows the
                    // column's data type and, for date values, the current culture.
                    ox.WriteAttributeString("ChildSupportDate", (dr["ChildSupportDate"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeDependentInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeDependent;

                // Each Dependent element is filled first with the dependent's own columns and then
                // with that dependent's 1095-C rows.
                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("Dependent");

                    // The ID is read once because it serves both as the attribute and as the third
                    // filter value in the nested 1095-C lookup.
                    string depid = (dr["DependentID"] ?? "").ToString();

                    // Create elements
                    ox.WriteAttributeString("DependentID", depid);

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {

                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                //Write properties for all Indicators where NumToBool != false
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());

                            }
                        }

                    }

                    // Format INTO dependent valid 1095-c information
                    WriteEmployeeDependent1095CInfo(compid, empid, depid);

                    // WriteEmployeeDependent1095CInfo must run before this end call; otherwise its
                    // Dependent1095C elements would become siblings of Dependent instead of its
                    // children.
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee Dependent data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeDependent1095CInfo(string compid, string empid, string depid)
        {
            try
            {
                DataTable dt = EmployeeDependent1095C;

                // Filters on DependentID as well as employee and company, so only rows of the
                // dependent currently open in WriteEmployeeDependentInfo are written inside it.
                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "' and DependentID = '" + depid.Replace("'", "''") + "'"))
                {
                    // There are no attributes: every column that IsPrimaryKey lets through goes
                    // out as a child element.
                    ox.WriteStartElement("Dependent1095C");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {

                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                //Write properties for all Indicators where NumToBool != false
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());

                            }
                        }
                    }

                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee Dependent 1095C data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Writes one Insurance element per matching EmployeeInsurance row, identified by the Type
        /// and Provider attributes.
        /// </summary>
        private void WriteEmployeeInsuranceInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeInsurance;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("Insurance");

                    // Create elements
                    ox.WriteAttributeString("Type", (dr["Type"] ?? "").ToString());
                    ox.WriteAttributeString("Provider", (dr["Provider"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee Insurance data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployee1095CInfo(string compid, string empid)
        {
            try
            {
                // As with the other writers, an employee with no Employee1095C rows gets no
                // Employee1095C element.
                DataTable dt = Employee1095C;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    // If we get any data for Employee1095C, write it back to EFP
                    ox.WriteStartElement("Employee1095C");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee 1095C data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Writes one Transit element per matching row. Unlike the other writers here, it has no
        /// attributes and no Indicator handling, so every non-key column is written as its plain
        /// text.
        /// </summary>
        private void WriteEmployeeTransitInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeTransit;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("Transit");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write property for "default" element
                            WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee 1095C data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeContribution401kInfo(string compid, string empid)
        {
            try
            {
                // Each Contribution401k row gets its own element, and each of those elements then
                // carries its own SpecialAmounts block.
                DataTable dt = EmployeeContribution401k;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("Contribution401k");

                    // Create elements
                    ox.WriteAttributeString("Type", (dr["Type"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }

                    // This lookup filters only on employee and company, not on the contribution's
                    // Type, so an employee with two Contribution401k rows gets the same
                    // SpecialAmounts list inside both.
                    DataRow[] drSpecials = Employee401kSpecialAmounts.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");

                    // The SpecialAmounts wrapper is written only when at least one row matched, so
                    // an empty list leaves no empty wrapper element.
                    if (drSpecials.Length > 0)
                    {
                        ox.WriteStartElement("SpecialAmounts");

                        foreach (DataRow drSpecial in drSpecials)
                        {
                            ox.WriteStartElement("SpecialAmount");

                            ox.WriteAttributeString("Category", (drSpecial["Category"] ?? "").ToString());
                            // Attribute names differ from column names: Type comes from
                            // SpecialCode and Value from SpecialAmount, while Category keeps its
                            // own name.
                            ox.WriteAttributeString("Type", (drSpecial["SpecialCode"] ?? "").ToString());
                            ox.WriteAttributeString("Value", (drSpecial["SpecialAmount"] ?? "").ToString());

                            ox.WriteEndElement();
                        }

                        // Closes SpecialAmounts; the next end call closes Contribution401k. Both
                        // must stay inside the row loop, in this order, to keep the nesting
                        // balanced.
                        ox.WriteEndElement();
                    }

                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeOtherDeductionInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeOtherDeduction;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    // Three attributes identify each deduction: Type, OtherDeductionCode and
                    // MunicipalityCode.
                    ox.WriteStartElement("OtherDeduction");

                    // Create elements
                    ox.WriteAttributeString("Type", (dr["Type"] ?? "").ToString());
                    ox.WriteAttributeString("OtherDeductionCode", (dr["OtherDeductionCode"] ?? "").ToString());
                    ox.WriteAttributeString("MunicipalityCode", (dr["MunicipalityCode"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                }
                            }
                            else
                            {
                                //Write property for "default" element
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeFederalW2Info(string compid, string empid)
        {
            try
            {
                // FederalW2 rows are written in two passes over the same columns: first every
                // column except the Box12 ones, then the Box12 columns inside one Box12 wrapper.
                DataTable dt = EmployeeFedW2;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("FederalW2");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Any column whose name contains Box12 anywhere, including one starting
                        // with or, is held back for the second pass.
                        if (!IsPrimaryKey(dc) && dc.ColumnName.IndexOf("Box12") == -1)
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // Unlike most writers in this file, a false indicator is not
                                // dropped. A non-false one is written converted, and a false one
                                // falls through to write the cell's raw text.
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    // continue skips the raw write just below; without it a
                                    // non-false indicator would appear twice, once converted and
                                    // once raw.
                                    continue;
                                }

                                // Reached only when NumToBool gives "False". The element then
                                // holds the cell's unconverted text rather than the converted
                                // value.
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                            else
                            {
                                //Write properties for all other elements
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }

                    // The Box12 wrapper is opened even when the table has no Box12 columns, so
                    // every FederalW2 element contains one, possibly empty.
                    ox.WriteStartElement("Box12");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc) && dc.ColumnName.IndexOf("Box12") > -1)
                        {
                            // Takes the text after the first Box12 in the name as the code:
                            // Box12DD gives DD, and orBox12DD also gives DD.
                            var twocharCodeMatch = dc.ColumnName.Substring(dc.ColumnName.IndexOf("Box12") + 5);

                            // A column starting with or is written as orAmount and any other Box12
                            // column as Amount, both with the same code, so the two values for one
                            // code stay apart in the output.
                            if (dc.ColumnName.StartsWith("or"))
                            {
                                WriteBox12Element("orAmount", twocharCodeMatch, (dr[dc.ColumnName] ?? "").ToString());
                            }
                            else
                            {
                                WriteBox12Element("Amount", twocharCodeMatch, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    // The first end call closes Box12 and the second closes FederalW2; dropping or
                    // reordering either unbalances the nesting for the next row.
                    ox.WriteEndElement();
                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee W2 data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeCanadaInfo(string compid, string empid)
        {
            try
            {
                // Canada rows are written like FederalW2 rows. Columns containing OtherInformation
                // are skipped, and an OtherInformation block is built from the
                // EmployeeCanadaOtherInfo table instead.
                DataTable dt = EmployeeCanada;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    // Create ECanada
                    ox.WriteStartElement("Canada");


                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Exclude Foreign Keys and the InfoAmount which is handled seperately
                        if (!IsPrimaryKey(dc) && dc.ColumnName.IndexOf("OtherInformation") == -1)
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // Same fallthrough as FederalW2: non-false indicators go out
                                // converted and skip ahead, while false ones reach the raw write
                                // below.
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    continue;
                                }

                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }

                    // Other-information rows are matched on employee and company only, so every
                    // Canada element for one employee gets the same list.
                    DataRow[] drOI = EmployeeCanadaOtherInfo.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");

                    if (drOI.Length > 0)
                    {
                        ox.WriteStartElement("OtherInformation");

                        foreach (DataRow drInfo in drOI)
                        {
                            // WriteBox12Element is reused with the element name InfoAmount,
                            // passing OtherInfoCode as the code and OtherInfoAmount as the value.
                            WriteBox12Element("InfoAmount", (drInfo["OtherInfoCode"] ?? "").ToString(), (drInfo["OtherInfoAmount"] ?? "").ToString());
                        }

                        ox.WriteEndElement();
                    }

                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee Canada data ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteEmployeeCanadaROEInfo(string compid, string empid)
        {
            try
            {
                // CanadaROE rows follow the same fallthrough pattern, written with one combined
                // condition instead of nested ifs.
                DataTable dt = EmployeeCanadaROEInfo;

                foreach (DataRow dr in dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("CanadaROE");


                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Exclude Foreign Keys
                        if (!IsPrimaryKey(dc))
                        {
                            //Write properties for all Indicators where NumToBool != false
                            if (dc.ColumnName.IndexOf("Indicator") > -1 && NumToBool(dr[dc.ColumnName]) != "False")
                            {
                                WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                            }
                            else
                            {
                                // Reached by every non-indicator column and by each Indicator
                                // column whose raw value NumToBool converts to "False". Such an
                                // indicator is written as raw text here, not omitted.
                                WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                            }
                        }
                    }
                    ox.WriteEndElement();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Employee ROE data ({0})", ex.Message));
            }
        }
        
        /// <summary>
        /// Write the Xml of a DataRow
        /// </summary>
        private void WriteRecipientT4Info(string compid, string recipientID)
        {
            try
            {
                DataTable dt = RecipientT4Info;

                // Rows are selected by RecipientID rather than by an employee or vendor ID; the
                // quote doubling is the same.
                foreach (DataRow dr in dt.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("CanadaT4");
                    // SlipNumber is the only attribute. Its column is also written as a child
                    // element unless IsPrimaryKey excludes it.
                    ox.WriteAttributeString("SlipNumber", (dr["SlipNumber"] ?? "").ToString());   

                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Excludes Foreign Keys and the InfoAmount which is handled seperately
                        if (!IsPrimaryKey(dc) && !dc.ColumnName.Contains("OtherInformation"))
                        {
                            // Indicators that convert to something other than "False" are written
                            // converted and continue past the shared raw write. All other columns,
                            // false indicators included, fall through to it.
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    continue;
                                }
                            }

                            WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                        }
                    }

                    // T4 other-information rows are looked up per recipient and company, not per
                    // slip, so a recipient with several CanadaT4 slips gets the same
                    // OtherInformationT4 list in each.
                    DataRow[] infoByRecipientID = RecipientT4OtherInfo.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");

                    if (infoByRecipientID.Length > 0)
                    {
                        ox.WriteStartElement("OtherInformationT4");

                        foreach (DataRow drInfo in infoByRecipientID)
                        {
                            // Each entry goes through WriteBox12Element as InfoAmountT4, with the
                            // code from OtherInfoCode and the value from OtherInfoAmount.
                            WriteBox12Element("InfoAmountT4", (drInfo["OtherInfoCode"] ?? "").ToString(), (drInfo["OtherInfoAmount"] ?? "").ToString());
                        }

                        ox.WriteEndElement();
                    }

                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error while reforming the information for Recipient T4 data ({0})", ex.Message));
            }
        }
        
        /// <summary>
        /// T4A counterpart of WriteRecipientT4Info. It has the same row selection, SlipNumber
        /// attribute, indicator fallthrough and per-recipient other-information list, but uses the
        /// T4A tables and element names.
        /// </summary>
        private void WriteRecipientT4AInfo(string compid, string recipientID)
        {
            try
            {
                DataTable dt = RecipientT4AInfo;

                foreach (DataRow dr in dt.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'"))
                {
                    ox.WriteStartElement("CanadaT4A");
                    ox.WriteAttributeString("SlipNumber", (dr["SlipNumber"] ?? "").ToString());

                    foreach (DataColumn dc in dt.Columns)
                    {
                        //Excludes Foreign Keys and the InfoAmount which is handled seperately
                        if (!IsPrimaryKey(dc) && !dc.ColumnName.Contains("OtherInformation"))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool((dr[dc.ColumnName] ?? "").ToString()) != "False")
                                {
                                    WriteDataElement(dc.ColumnName, NumToBool((dr[dc.ColumnName] ?? "").ToString()));
                                    continue;
                                }
                            }

                            WriteDataElement(dc.ColumnName, (dr[dc.ColumnName] ?? "").ToString());
                        }
                    }

                    // As for T4, matching is per recipient and company rather than per slip.
                    DataRow[] infoByRecipientID = RecipientT4AOtherInfo.Select("RecipientID = '" + recipientID.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");

                    if (infoByRecipientID.Length > 0)
                    {
                        ox.WriteStartElement("OtherInformationT4A");

                        foreach (DataRow drInfo in infoByRecipientID)
                        {
                            WriteBox12Element("InfoAmountT4A", (drInfo["OtherInfoCode"] ?? "").ToString(), (drInfo["OtherInfoAmount"] ?? "").ToString());
                        }

                        ox.WriteEndElement();
                    }

                    ox.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // The caller receives a new Exception carrying only the message text under a T4A
                // label; the original exception's type and stack trace are not kept.
                throw new Exception(String.Format("Error while reforming the information for Recipient T4A data ({0})", ex.Message));
            }
        }

        #endregion
    }
}
