using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XLS_GOConnector;
using Xunit;

namespace Syvetix.Tests.XLS
{
    public class XLSConnectorTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "xls-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        void Write(string relative, params string[] lines)
        {
            string path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        const string CompanyHeader = "CompanyName,Address1,Address2,City,State,Zip,Phone,CompanyID,EIN";

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ChosenFolderGivesOneCompanyPerFolder(bool perCompanyFolders)
        {
            if (perCompanyFolders)
            {
                Write("North/Company.csv", CompanyHeader, "\"North, Inc\",1 Main,Suite 2,Akron,OH,44301,555-0101,NORTH,11-1111111");
                Write("South/Company.tab", CompanyHeader.Replace(',', '\t'), "South LLC\t2 Elm\t\tMiami\tFL\t33101\t555-0202\tSOUTH\t22-2222222");
            }
            else
            {
                Write("Company.csv", CompanyHeader, "\"North, Inc\",1 Main,Suite 2,Akron,OH,44301,555-0101,NORTH,11-1111111");
            }
            var connector = new XLSConnector();
            var control = connector.ConnectionControl;
            var folder = control.Controls.OfType<TextBox>().Single();
            folder.Text = root;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(folder, new object[] { EventArgs.Empty });

            var companies = connector.TheirCompaniesToSync.Cast<GenericTheirCompany>().OrderBy(c => c.TheirCompanyID).ToList();
            Assert.Equal(perCompanyFolders ? new[] { "NORTH", "SOUTH" } : new[] { "NORTH" }, companies.Select(c => c.TheirCompanyID));
            Assert.Equal("North, Inc (11-1111111)", companies[0].ToString());
            Assert.Equal(perCompanyFolders ? "North" : "", companies[0].companyFileDirectory);
            Assert.Equal(new[] { "North, Inc", "1 Main", "Suite 2", "", "Akron", "OH", "44301", "", "555-0101", "NORTH", "11-1111111" }, connector.GetCompanyInfo(companies[0]));
        }
    }
}
