/*
 * Writes one company's data from the dataset's tables as XML through the shared ox writer, with
 * one method for each section of the company. Each method filters its table with DataTable.Select
 * on the company ID and opens an element for each matching row. It writes the row's key fields as
 * attributes, then writes every column that IsPrimaryKey does not flag through WriteDataElement.
 * Columns whose name contains Indicator are turned into True or False text by NumToBool. Some
 * sections wrap their rows in a container element that appears even when there are no rows, while
 * others write nothing for a company without rows. The vendor, employee and recipient writers nest
 * per-row detail writers inside each row's element and advance the shared prog progress bar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace Syvetix
{
    public partial class MagDataSet : System.Data.DataSet
    {

        /// <summary>
        /// Writes one Company8027Info element for each Company8027 row of the company, with no
        /// enclosing container, so a company without rows adds nothing to the output.
        /// EstablishmentID goes out as an attribute ahead of the column elements.
        /// </summary>
        private void WriteCompany8027Info(string compid)
        {
            try
            {
                DataTable dt = Company8027;
                // The company ID is embedded in a Select filter expression, so each single quote
                // is doubled to keep the string literal closed: compid A'B gives CompanyID =
                // 'A''B'. A null compid throws on Replace inside the try, and the catch below
                // rewraps that error.
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Company8027Info");
                    // Attributes must be written straight after the start element and before any
                    // child content, which is why this comes before the column loop. A DBNull cell
                    // turns into an empty string through ToString, so the attribute is written
                    // empty rather than left out.
                    ox.WriteAttributeString("EstablishmentID", dr["EstablishmentID"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Columns that IsPrimaryKey flags stay out of the element body. The
                        // remaining columns are written in the table's own column order.
                        if (!IsPrimaryKey(dc))
                        {
                            // Any column with Indicator anywhere in its name takes the boolean
                            // path, whether the word is at the start, middle or end of the name.
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // An indicator is written only when it reads as true, so a false,
                                // empty or null indicator produces no element at all. The raw cell
                                // object is passed here, and NumToBool treats anything that is not
                                // a string as False, including DBNull or a number.
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            }
                            else
                            {
                                // Non-indicator columns hand the raw cell object to
                                // WriteDataElement. Some sections further down convert it to text
                                // first instead.
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    // Closes this row's element. Every element opened in an iteration is closed in
                    // the same iteration, so the writer returns to its starting depth after each
                    // row.
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                // Any failure is rethrown as a plain Exception whose message names this section
                // and carries the original message. This covers a missing column named in an
                // attribute lookup and an invalid writer state.
                throw new Exception("Error while reforming the information for Company 8027 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Payments container holding one Payment element per row. The container is
        /// written even when the company has no payments, which leaves an empty Payments element.
        /// </summary>
        private void WritePayments(string compid)
        {
            try
            {
                DataTable dt = Payments;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                // Opened before the row loop and closed after it, so all Payment elements nest
                // inside this container.
                ox.WriteStartElement("Payments");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Payment");

                    // Jurisdiction, Type, SubType and PaymentDate are copied to attributes before
                    // any child elements. Each attribute holds the cell's ToString text, so a
                    // DateTime cell would follow the current culture's date format.
                    ox.WriteAttributeString("Jurisdiction", dr["Jurisdiction"]?.ToString() ?? "");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");
                    ox.WriteAttributeString("SubType", dr["SubType"]?.ToString() ?? "");
                    ox.WriteAttributeString("PaymentDate", dr["PaymentDate"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                // Closes Payments after the loop. If a row throws, control jumps to the catch
                // before this point and the container stays open in the writer.
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Payments (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Follows the same shape as the Payments writer but reads the PaymentHistories table. It
        /// produces a PaymentHistories container with PaymentHistory children keyed by the same
        /// four attributes.
        /// </summary>
        private void WritePaymentHistories(string compid)
        {
            try
            {
                DataTable dt = PaymentHistories;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("PaymentHistories");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("PaymentHistory");

                    ox.WriteAttributeString("Jurisdiction", dr["Jurisdiction"]?.ToString() ?? "");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");
                    ox.WriteAttributeString("SubType", dr["SubType"]?.ToString() ?? "");
                    ox.WriteAttributeString("PaymentDate", dr["PaymentDate"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Payment Histories (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Liabilities container with one Liability per row. The date attribute here is
        /// LiabilityDate rather than PaymentDate.
        /// </summary>
        private void WriteLiabilities(string compid)
        {
            try
            {
                DataTable dt = Liabilities;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("Liabilities");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Liability");

                    ox.WriteAttributeString("Jurisdiction", dr["Jurisdiction"]?.ToString() ?? "");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");
                    ox.WriteAttributeString("SubType", dr["SubType"]?.ToString() ?? "");
                    ox.WriteAttributeString("LiabilityDate", dr["LiabilityDate"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Liabilities (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Works like the Liabilities writer, with EmployeeID added as the first attribute so each
        /// detail names its employee. Rows are still selected by company alone, so every employee's
        /// details land in one LiabilityDetails list.
        /// </summary>
        private void WriteLiabilityDetails(string compid)
        {
            try
            {
                DataTable dt = LiabilityDetails;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("LiabilityDetails");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("LiabilityDetail");

                    ox.WriteAttributeString("EmployeeID", dr["EmployeeID"]?.ToString() ?? "");
                    ox.WriteAttributeString("Jurisdiction", dr["Jurisdiction"]?.ToString() ?? "");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");
                    ox.WriteAttributeString("SubType", dr["SubType"]?.ToString() ?? "");
                    ox.WriteAttributeString("LiabilityDate", dr["LiabilityDate"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for LiabilityDetails (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Totals container with one Total per row, identified by its State and TotalName
        /// attributes. Values are converted to text before they are written, so WriteDataElement
        /// receives strings here.
        /// </summary>
        private void WriteTotals(string compid)
        {
            try
            {
                DataTable dt = Totals;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("Totals");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Total");

                    ox.WriteAttributeString("State", dr["State"]?.ToString() ?? "");
                    ox.WriteAttributeString("TotalName", dr["TotalName"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // The test receives the raw cell while the written value is built
                                // from its text. A non-string cell, such as an integer 1,
                                // therefore fails the test and is left out even though its text
                                // would read as true.
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                // ToString turns DBNull into an empty string, so a null
                                // non-indicator column is still written, with empty text.
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Totals (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanyFederalW2Info element per matching row, with no container and no
        /// attributes. Every value travels as a child element.
        /// </summary>
        private void WriteCompanyFederalW2Info(string compid)
        {
            try
            {
                DataTable dt = CompanyFedW2;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyFederalW2Info");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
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
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company FederalW2 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes an EParameters container with one EParameter per row, in which every field
        /// becomes an attribute and no child elements are written. p and val are declared outside
        /// the try so the catch can report the parameter being written when a failure occurs.
        /// </summary>
        private void WriteCompanyEParameterInfo(string compid)
        {
            string p = string.Empty;
            string val = string.Empty;
            try
            {
                DataTable dt = CompanyEParameters;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("EParameters");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("EParameter");
                    // The as cast leaves p null when the cell is not a string, for example DBNull.
                    // String concatenation in the catch then shows it as empty.
                    p = dr["ParameterName"] as string;
                    // Name comes from ParameterName. Unless ParameterName is a primary-key column,
                    // the loop below also writes it a second time, as an attribute called
                    // ParameterName.
                    ox.WriteAttributeString("Name", dr["ParameterName"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // ParameterValue is matched by exact name and written as the Value
                        // attribute. This test runs before IsPrimaryKey, so the value is written
                        // whether or not that column is flagged as a key.
                        if (dc.ColumnName == "ParameterValue")
                        {
                            // A non-string cell gives null here through the as cast.
                            val = dr[dc.ColumnName] as string;
                            ox.WriteAttributeString("Value", val);
                        }
                        else if (!IsPrimaryKey(dc))
                        {
                            string d = dr[dc.ColumnName] as string;
                            // val records the value of the latest column for the error message,
                            // prefixed with a fixed label. The prefixed text never reaches the
                            // XML.
                            val = "Primary Key :" + d;
                            // Every other non-key column becomes an attribute named after the
                            // column itself. A column named Name or Value would clash with the
                            // attributes written above.
                            ox.WriteAttributeString(dc.ColumnName, d);
                        }
                    }
                    ox.WriteEndElement();
                    // Both are cleared after each completed row. A failure after the loop, such as
                    // closing the container, then reports empty names instead of the last row's
                    // values.
                    p = string.Empty;
                    val = string.Empty;
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                // The message appends the parameter name and the last captured value to help
                // locate the failing row. Both are empty when the failure happens before the first
                // row or after a row has finished.
                throw new Exception("Error while reforming the information for EParamters (" + err.Message + "), ParameterName: " + p + " ParameterValue: " + val);
            }
        }

        /// <summary>
        /// Writes an EncryptedFields container with one EncryptedField per row, keyed by a
        /// FieldName attribute. Values are converted to text before both the indicator test and the
        /// write, so a numeric 1 in an indicator column reads as true here.
        /// </summary>
        private void WriteCompanyEncryptedFields(string compid)
        {
            try
            {
                DataTable dt = CompanyEncryptedFields;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                ox.WriteStartElement("EncryptedFields");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("EncryptedField");
                    ox.WriteAttributeString("FieldName", dr["FieldName"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                // A cell holding Y gives the text Y, NumToBool returns True, and
                                // the element is written with True. For N, or for DBNull (empty
                                // text), nothing is written.
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Encrypted Fields (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Applies the same pattern as the federal W2 writer to the CompanyCanada table. It writes
        /// one CompanyCanadaInfo element per row, with no container and no attributes.
        /// </summary>
        private void WriteCompanyCanadaInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyCanada;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyCanadaInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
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
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company FederalW2 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Besides primary-key columns, this writer skips every column whose name contains Health,
        /// so those fields never appear in CompanyNewHireInfo.
        /// </summary>
        private void WriteCompanyNewHireInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyNewHire;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyNewHireInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc) && (dc.ColumnName.IndexOf("Health") == -1))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]) != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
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
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company NewHire Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Unlike most sections, this one writes indicators even when they are false. Every
        /// indicator column that is not a key and has no Health in its name yields an element
        /// holding True or False.
        /// </summary>
        private void WriteCompanySSNVInfo(string compid)
        {
            try
            {
                DataTable dt = CompanySSNVInfo;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanySSNVInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc) && (dc.ColumnName.IndexOf("Health") == -1))
                        {
                            // The raw cell goes to NumToBool, so DBNull or any non-string value is
                            // written as False.
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                                WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            else
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company SSNV Info (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Follows the same rules as the SSNV writer: Health columns are skipped, and indicators
        /// are always written, false ones included.
        /// </summary>
        private void WriteCompanyEEOInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyEEOInfo;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyEEOInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc) && (dc.ColumnName.IndexOf("Health") == -1))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                                WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]));
                            else
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]);
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company EEO Info (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanyWorkersCompensationInfo element per row, with WCClassCode as an
        /// attribute. A company with several class codes therefore gets several sibling elements
        /// and no container.
        /// </summary>
        private void WriteCompanyWorkersCompensationInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyWorkersCompensation;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyWorkersCompensationInfo");
                    ox.WriteAttributeString("WCClassCode", dr["WCClassCode"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company Workers Compensation Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Worksites container with one Worksite per row. Each worksite may carry a nested
        /// CurrentEmploymentStatistics element built from a second table, and Health columns are
        /// skipped in both the worksite and the statistics.
        /// </summary>
        private void WriteCompanyWorksiteInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyWorksiteInfo;

                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                ox.WriteStartElement("Worksites");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Worksite");
                    // Kept in a local because the ID serves both as the attribute and as the
                    // lookup key for the statistics rows below.
                    string worksiteId = dr["WorksiteID"]?.ToString() ?? "";
                    ox.WriteAttributeString("WorksiteID", worksiteId);
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc) && (dc.ColumnName.IndexOf("Health") == -1))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }

                    // Statistics rows are matched on WorksiteID alone, not on CompanyID, with
                    // quotes doubled as in the company filter. A worksite ID of W'1 gives
                    // WorksiteID = 'W''1'.
                    DataRow[] emplStatsRows = CompanyCurrentEmploymentStatisticsInfo.Select("WorksiteID = '" + worksiteId.Replace("'", "''") + "'");
                    // The statistics element is written only when a match exists, and it uses only
                    // the first matching row. Any further matches for the same worksite are
                    // ignored.
                    if (emplStatsRows.Length > 0)
                    {
                        ox.WriteStartElement("CurrentEmploymentStatistics");
                        // The columns come from the statistics table itself, so the same key,
                        // Health and Indicator rules are applied to that table's schema.
                        foreach (DataColumn emplStatsInfo in CompanyCurrentEmploymentStatisticsInfo.Columns)
                        {
                            if (!IsPrimaryKey(emplStatsInfo) && (emplStatsInfo.ColumnName.IndexOf("Health") == -1))
                            {
                                if (emplStatsInfo.ColumnName.IndexOf("Indicator") > -1)
                                {
                                    if (NumToBool(emplStatsRows[0][emplStatsInfo.ColumnName]?.ToString() ?? "") != "False")
                                        WriteDataElement(emplStatsInfo.ColumnName, NumToBool(emplStatsRows[0][emplStatsInfo.ColumnName]?.ToString() ?? ""));
                                }
                                else
                                {
                                    WriteDataElement(emplStatsInfo.ColumnName, emplStatsRows[0][emplStatsInfo.ColumnName]?.ToString() ?? "");
                                }
                            }
                        }
                        ox.WriteEndElement();
                    }

                    // Closes the Worksite after its statistics, so CurrentEmploymentStatistics,
                    // when present, is the last child of each Worksite.
                    ox.WriteEndElement();
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company Multi Worksite Info (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanyStateW2Info element per row, with a State attribute. A company with
        /// rows for three states gets three sibling elements.
        /// </summary>
        private void WriteCompanyStateW2Info(string compid)
        {
            try
            {
                DataTable dt = CompanyStateW2;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyStateW2Info");
                    ox.WriteAttributeString("State", dr["State"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company StateW2 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanyLocalW2Info element per row. Each is identified by the State,
        /// LocalCode and MunicipalityCode attributes, which are written before the column elements.
        /// </summary>
        private void WriteCompanyLocalW2Info(string compid)
        {
            try
            {
                DataTable dt = CompanyLocalW2;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyLocalW2Info");
                    ox.WriteAttributeString("State", dr["State"]?.ToString() ?? "");
                    ox.WriteAttributeString("LocalCode", dr["LocalCode"]?.ToString() ?? "");
                    ox.WriteAttributeString("MunicipalityCode", dr["MunicipalityCode"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company StateW2 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanyContribution401kInfo element per row, told apart by its Type
        /// attribute, with indicator and value text handled as in the state writers.
        /// </summary>
        private void WriteCompanyContribution401kInfo(string compid)
        {
            try
            {
                DataTable dt = CompanyContribution401k;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanyContribution401kInfo");
                    ox.WriteAttributeString("Type", dr["Type"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company StateW2 Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one CompanySutaInfo element per row, keyed by State. Values are converted to text
        /// before both the indicator test and the write.
        /// </summary>
        private void WriteCompanySutaInfo(string compid)
        {
            try
            {
                DataTable dt = CompanySutaTable;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("CompanySutaInfo");
                    ox.WriteAttributeString("State", dr["State"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    ox.WriteEndElement();
                }

            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Company Suta Info(" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Vendors container with one Vendor per row and nests each vendor's 1099,
        /// contract-labor and 1042 details inside that vendor's element. It also drives the prog
        /// progress bar while it runs.
        /// </summary>
        private void WriteVendors(string compid)
        {
            try
            {
                DataTable dt = VendorInfo;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                prog.Value = 0;
                // The bar's position restarts at zero while its maximum grows by this company's
                // vendor count, so the maximum keeps whatever earlier calls added. For example, a
                // maximum of 10 and 5 vendors gives 15, and the position reaches 5 after the loop.
                prog.Maximum += tmpRows.Length;

                ox.WriteStartElement("Vendors");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Vendor");
                    // The attribute is written as VendorID but read from the VendorId column.
                    // DataRow lookups by name fall back to a case-insensitive match, so either
                    // spelling finds a single column of that name.
                    ox.WriteAttributeString("VendorID", dr["VendorId"]?.ToString() ?? "");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            if (dc.ColumnName.IndexOf("Indicator") > -1)
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }

                    //write vendor 1099 information
                    WriteVendor1099Info(compid, dr["VendorId"]?.ToString() ?? "");

                    //write vendor contract labor information
                    if (!writingSchema)
                        WriteVendorContractInfo(compid, dr["VendorId"]?.ToString() ?? "");

                    //write vendor 1042S information
                    WriteVendor1042Info(compid, dr["VendorId"]?.ToString() ?? "");

                    // The detail writers run before this end element, so their output nests inside
                    // the Vendor. Contract-labor details are left out whenever writingSchema is
                    // set.
                    ox.WriteEndElement();
                    // Advances the bar once per vendor, after all of that vendor's details have
                    // been written.
                    prog.Increment(1);
                }

                ox.WriteEndElement();
            }
            catch
            {
                // Rethrows the original exception unchanged. Vendor failures, including those from
                // the nested detail writers, reach the caller without the section-naming wrapper
                // used elsewhere.
                throw;
            }
        }

        /// <summary>
        /// Writes an Employees container with one Employee per row. Each Employee holds the
        /// employee's columns, then OfficerIndicator, then the nested detail sections in a fixed
        /// order, and prog advances as in the vendor writer.
        /// </summary>
        private void WriteEmployees(string compid)
        {
            try
            {
                DataTable dt = EmployeeInfoTable;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");

                prog.Value = 0;
                // The maximum grows by the employee count on top of whatever earlier sections
                // added, and the position is reset to zero.
                prog.Maximum += tmpRows.Length;

                ox.WriteStartElement("Employees");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Employee");
                    ox.WriteAttributeString("EmployeeID", dr["EmployeeId"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // OfficerIndicator is held back from the column loop so it can be written
                        // after all other columns and tracked in wroteoi.
                        if (!IsPrimaryKey(dc) && dc.ColumnName != "OfficerIndicator")
                        {
                            // NewHireIndicator is excluded from the boolean conversion and falls
                            // through to the else branch. Its stored text is therefore written as
                            // it is, even when empty.
                            if (dc.ColumnName.IndexOf("Indicator") > -1 && dc.ColumnName != "NewHireIndicator")
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }
                    // Reset for each employee, so after this block wroteoi describes only the
                    // current employee.
                    wroteoi = false;
                    // The officer element is written only when the text reads as true, such as Y
                    // or 1. Otherwise no OfficerIndicator element appears for this employee.
                    if (NumToBool(dr["OfficerIndicator"]?.ToString() ?? "") != "False")
                    {
                        string oi = dr["OfficerIndicator"]?.ToString() ?? "";
                        // wroteoi becomes true only when the officer text is non-empty and the
                        // cell is not DBNull.
                        if (oi.Length > 0 && oi != null && dr["OfficerIndicator"] != System.DBNull.Value)
                            wroteoi = true;
                        WriteDataElement("OfficerIndicator", NumToBool(dr["OfficerIndicator"]?.ToString() ?? ""));
                    }

                    //write employee federal W2 information
                    WriteEmployeeFederalW2Info(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee Canada information
                    WriteEmployeeCanadaInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee Canada ROE
                    WriteEmployeeCanadaROEInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee suta information
                    WriteEmployeeSutaInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee other state information
                    WriteEmployeeStateOtherInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee state w2 information
                    WriteEmployeeStateW2Info(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee local w2 information
                    WriteEmployeeLocalW2Info(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee local other information
                    WriteEmployeeLocalOtherInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee 401k information
                    WriteEmployeeContribution401kInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee 1095C information
                    WriteEmployee1095CInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee transit information
                    WriteEmployeeTransitInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee other deduction information
                    WriteEmployeeOtherDeductionInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee child support information
                    WriteEmployeeChildSupportInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    // Each detail writer receives the company ID and the employee's ID text. A
                    // DBNull employee ID is passed as an empty string.
                    WriteEmployeeDependentInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee health insurance information
                    WriteEmployeeInsuranceInfo(compid, dr["EmployeeId"]?.ToString() ?? "");

                    //write employee extra information
                    WriteEmployeeExtraInfo(compid, dr["EmployeeId"]?.ToString() ?? "");
                    // Closes the Employee only after all the detail writers have run, so their
                    // elements become its children and keep the call order shown above.
                    ox.WriteEndElement();
                    prog.Increment(1);
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                // Errors from the nested detail writers are caught here too, so their own section
                // messages end up nested inside this one, as in Employee Data (Error ... (original
                // message)).
                throw new Exception("Error while reforming the information for Employee Data (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Writes one ExtraInfo element for each row matching both the employee and the company.
        /// Every non-key column is written as text with no Indicator handling, so a flag column
        /// keeps its stored value.
        /// </summary>
        private void WriteEmployeeExtraInfo(string compid, string empid)
        {
            try
            {
                DataTable dt = EmployeeExtra;
                // Both IDs are quote-escaped. An employee ID of 12'3 in company C1 gives
                // EmployeeID = '12''3' and CompanyID = 'C1'.
                DataRow[] tmpRows = dt.Select("EmployeeID = '" + empid.Replace("'", "''") + "' and CompanyID = '" + compid.Replace("'", "''") + "'");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("ExtraInfo");

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                        }
                    }
                    ox.WriteEndElement();
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Employee Insurance data (" +
                    err.Message + ")");
            }
        }

        /// <summary>
        /// Writes a Recipients container with one Recipient per row, with the recipient's T4, T4A
        /// and T5 details nested inside it. prog advances once per recipient.
        /// </summary>
        private void WriteRecipients(string compid)
        {
            try
            {
                DataTable dt = RecipientInfoTable;
                DataRow[] tmpRows = dt.Select("CompanyID = '" + compid.Replace("'", "''") + "'");
                prog.Value = 0;
                prog.Maximum += tmpRows.Length;

                ox.WriteStartElement("Recipients");

                foreach (DataRow dr in tmpRows)
                {
                    ox.WriteStartElement("Recipient");
                    ox.WriteAttributeString("RecipientID", dr["RecipientID"]?.ToString() ?? "");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!IsPrimaryKey(dc))
                        {
                            // Matches the same columns as the IndexOf tests elsewhere, namely any
                            // name containing Indicator.
                            if (dc.ColumnName.Contains("Indicator"))
                            {
                                if (NumToBool(dr[dc.ColumnName]?.ToString() ?? "") != "False")
                                    WriteDataElement(dc.ColumnName, NumToBool(dr[dc.ColumnName]?.ToString() ?? ""));
                            }
                            else
                            {
                                WriteDataElement(dc.ColumnName, dr[dc.ColumnName]?.ToString() ?? "");
                            }
                        }
                    }

                    //write recipient t4 information
                    WriteRecipientT4Info(compid, dr["RecipientID"]?.ToString() ?? "");

                    //write recipient t4A information
                    WriteRecipientT4AInfo(compid, dr["RecipientID"]?.ToString() ?? "");

                    //write recipient t5 information
                    WriteRecipientT5Info(compid, dr["RecipientID"]?.ToString() ?? "");

                    // Closes the Recipient after the three detail writers, so their output nests
                    // inside it.
                    ox.WriteEndElement();
                    prog.Increment(1);
                }
                ox.WriteEndElement();
            }
            catch (Exception err)
            {
                throw new Exception("Error while reforming the information for Recipient Data (" + err.Message + ")");
            }
        }

        /// <summary>
        /// Maps a cell to the text True or False. Only a string input can be true; any other object
        /// returns False without conversion, including null, DBNull or a boxed number.
        /// </summary>
        private string NumToBool(object o)
        {
            string num = o as string;
            if (num == null)
                return "False";
            // True values are matched after lower-casing: 1, t, true, y, s, p, d and x. So Y and
            // TRUE give True, while yes, 0 or 2 give False, and so does " y" because the text is
            // not trimmed.
            if (num == "1" || num.ToLower() == "t" || num.ToLower() == "true" || num.ToLower() == "y" || num.ToLower() == "s" || num.ToLower() == "p" || num.ToLower() == "d" || num.ToLower() == "x")
                return "True";
            return "False";
        }
    }
}
