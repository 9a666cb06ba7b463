using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using Syvetix.GSUtils.IO;

namespace XLS_GOConnector
{
    public partial class XLSConnector
    {
        public UserControl MultiCompanyConfigurationControl => null;

        public UserControl MultiCompanyConfigurationControl2 => null;

        public UserControl ReportValidation => null;

        public UserControl SpecialTaxMapping => null;

        /// <summary>
        /// Upload flags read while the pool threads set them (see SendFile).
        /// </summary>
        private bool[] UploadStatusValues
        {
            get
            {
                lock (individualFileUpLoadStatus)
                {
                    return individualFileUpLoadStatus.Values.ToArray();
                }
            }
        }

        /// <summary>
        /// Writes a .csv or Excel data file as a tab delimited file in the TAB folder (one sub-folder per company)
        /// and returns its path; a .tab file is already tab delimited and is returned as it is.
        /// </summary>
        public string BuildTabDelimitedFile(string file, bool isCsv, GenericTheirCompany company)
        {
            if (!isCsv && Path.GetExtension(file).ToLower() == ".tab")
            {
                return file;
            }

            string tabFolder = Path.Combine(settings.FileDirectory, "TAB");
            if (company != null)
            {
                tabFolder = Path.Combine(tabFolder, company.companyFileDirectory);
            }
            Directory.CreateDirectory(tabFolder);
            string tabFile = Path.Combine(tabFolder, Path.GetFileNameWithoutExtension(file) + ".tab");

            using (StreamWriter sw = new StreamWriter(tabFile, false))
            {
                if (isCsv)
                {
                    using (TextFieldParser parser = new TextFieldParser(file))
                    {
                        parser.SetDelimiters(",");
                        parser.HasFieldsEnclosedInQuotes = true;
                        while (!parser.EndOfData)
                        {
                            sw.WriteLine(ToTabLine(parser.ReadFields()));
                        }
                    }
                }
                else
                {
                    using (TableFileXLReader2 xlReader = new TableFileXLReader2(file))
                    {
                        sw.WriteLine(ToTabLine(xlReader.Headers));
                        Dictionary<string, string> values;
                        while ((values = xlReader.ReadLine()) != null)
                        {
                            sw.WriteLine(ToTabLine(xlReader.Headers.Select(h => values[h])));
                        }
                    }
                }
            }
            return tabFile;
        }

        private static string ToTabLine(IEnumerable<string> cells)
        {
            return string.Join("\t", cells.Select(c => Regex.Replace(c ?? "", @"[\t\r\n]", " ")));
        }
    }
}
