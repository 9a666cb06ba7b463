using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Syvetix.Tests.Engine
{
	public class MagDataSetTests
	{
		static MagDataSet TwoCompanies()
		{
			var mds = new MagDataSet();
			foreach (var c in new[] { new[] { "A", "1" }, new[] { "B", "0" } })
			{
				DataRow r = mds.CompanyInfoTable.NewRow();
				r["CompanyID"] = c[0];
				r["IsSubmitter"] = c[1];
				mds.CompanyInfoTable.AddRow(r);
			}
			return mds;
		}

		static void Add(DataTableEx t, params string[] pairs)
		{
			DataRow r = t.NewRow();
			for (int i = 0; i < pairs.Length; i += 2)
				r[pairs[i]] = pairs[i + 1];
			t.Rows.Add(r);
		}

		[Fact]
		public void CombineCompaniesMovesAndSumsIntoSubmitterAndLogsToCallersWriter()
		{
			MagDataSet mds = TwoCompanies();
			Add(mds.EmployeeInfoTable, "CompanyID", "A", "EmployeeID", "1");
			Add(mds.EmployeeInfoTable, "CompanyID", "B", "EmployeeID", "2");
			Add(mds.CompanyStateW2, "CompanyID", "A", "State", "CA", "AmountWithheld", "10");
			Add(mds.CompanyStateW2, "CompanyID", "B", "State", "CA", "AmountWithheld", "5.5");
			Add(mds.CompanyStateW2, "CompanyID", "B", "State", "NY", "AmountWithheld", "3");
			var mem = new MemoryStream();
			var log = new StreamWriter(mem);

			mds.CombineCompanies("A", new ArrayList { "B" }, log, new ProgressBar(), new Label(), false);
			log.WriteLine("caller's own line");
			log.Flush();

			Assert.Equal(new[] { "A", "A" }, mds.EmployeeInfoTable.Select().Select(r => r["CompanyID"].ToString()));
			Assert.Equal(15.5m, decimal.Parse(mds.CompanyStateW2.Select("CompanyID = 'A' and State = 'CA'")[0]["AmountWithheld"].ToString()));
			Assert.Single(mds.CompanyStateW2.Select("CompanyID = 'A' and State = 'NY'"));
			Assert.Empty(mds.CompanyInfoTable.Select("CompanyID = 'B'"));
			string text = Encoding.UTF8.GetString(mem.ToArray());
			Assert.Contains("BEGINNING LOG for combining 'B' into 'A'", text);
			Assert.Contains("caller's own line", text);
		}

		[Fact]
		public void CombiningCompanyIdsWithAnApostropheMatchesThemLiterally()
		{
			MagDataSet a = new MagDataSet(), b = new MagDataSet();
			Add(a.CompanyInfoTable, "CompanyID", "O'B");
			Add(b.CompanyInfoTable, "CompanyID", "O'B");
			MagDataSet both = MagDataSet.CombineMagDataSets(new[] { a, b }, "O'B");
			Assert.Equal(new[] { "O'B", "O'B+" }, both.CompanyInfoTable.Select().Select(r => r["CompanyID"].ToString()));

			MagDataSet mds = TwoCompanies();
			Add(mds.CompanyInfoTable, "CompanyID", "O'B", "IsSubmitter", "0");
			Add(mds.EmployeeInfoTable, "CompanyID", "O'B", "EmployeeID", "1");
			Add(mds.CompanyStateW2, "CompanyID", "O'B", "State", "CA", "AmountWithheld", "5");
			mds.CombineCompanies("A", new ArrayList { "O'B" }, new StreamWriter(new MemoryStream()), new ProgressBar(), new Label(), false);
			Assert.Equal("A", mds.EmployeeInfoTable.Rows[0]["CompanyID"]);
			Assert.Equal("A", mds.CompanyStateW2.Rows[0]["CompanyID"]);
			Assert.Empty(mds.CompanyInfoTable.Select("CompanyID = 'O''B'"));
		}

		[Fact]
		public void CombineSSNWagesMergesEmployeesSharingAnSSN()
		{
			MagDataSet mds = TwoCompanies();
			Add(mds.EmployeeInfoTable, "CompanyID", "A", "EmployeeID", "1", "SSN", "123456789");
			Add(mds.EmployeeInfoTable, "CompanyID", "A", "EmployeeID", "2", "SSN", "123456789");
			Add(mds.EmployeeFedW2, "CompanyID", "A", "EmployeeID", "1", "FederalWages", "100");
			Add(mds.EmployeeFedW2, "CompanyID", "A", "EmployeeID", "2", "FederalWages", "50.25");

			mds.CombineSSNWages(mds.EmployeeFedW2);

			DataRow only = Assert.Single(mds.EmployeeFedW2.Select());
			Assert.Equal("1", only["EmployeeID"]);
			Assert.Equal(150.25m, decimal.Parse(only["FederalWages"].ToString()));
		}

		[Theory]
		[InlineData("0.00000", "0.00000", 0)]
		[InlineData("10.00", "0.00000", 1)]
		public void AddandCombineSkipsAllZeroStateW2Rows(string wages, string withheld, int rows)
		{
			MagDataSet mds = TwoCompanies();
			DataRow r = mds.EmployeeStateW2.NewRow();
			r["CompanyID"] = "A"; r["EmployeeID"] = "1"; r["State"] = "CA";
			r["QuarterlyStateWages"] = wages; r["QuarterlyStateTaxWithheld"] = withheld;

			mds.EmployeeStateW2.AddandCombine(r);

			Assert.Equal(rows, mds.EmployeeStateW2.Rows.Count);
		}

		[Fact]
		public void ReadXmlKeepsARowWhoseLastFieldIsAnEmptyElement()
		{
			string tmp = Path.GetTempFileName();
			File.WriteAllText(tmp, "<?xml version=\"1.0\"?><NewDataSet>"
				+ "<EmployeeInfo><CompanyID>A</CompanyID><EmployeeID>1</EmployeeID><SSN/></EmployeeInfo>"
				+ "<EmployeeInfo><CompanyID>A</CompanyID><EmployeeID>2</EmployeeID><SSN>9</SSN></EmployeeInfo></NewDataSet>");
			var mds = new MagDataSet();

			mds.ReadXml(tmp, new ProgressBar());
			File.Delete(tmp);

			Assert.Equal(new[] { "1", "2" }, mds.EmployeeInfoTable.Select().Select(r => r["EmployeeID"].ToString()));
		}

		[Fact]
		public void Copy1099InfoFillsNamedFieldsAndLeavesTheBoxesOfAnUnlistedTypeAlone()
		{
			MagDataSet mds = TwoCompanies();
			Add(mds.Vendor1099Info, "CompanyID", "A", "VendorID", "V", "Type", "misc", "State", "", "Box1", "100");
			Add(mds.Vendor1099Info, "CompanyID", "A", "VendorID", "V", "Type", "R", "State", "", "Box1", "900", "Box4", "90");

			mds.Copy1099InfoFromBoxesToNewColumns();

			Assert.Equal("100", mds.Vendor1099Info.Rows[0]["Box1"].ToString());
			DataRow r = mds.Vendor1099Info.Rows[1];
			Assert.Equal(new[] { "900", "90", "" }, new[] { r["GrossDistribution"].ToString(), r["FederalIncomeTaxWithheld"].ToString(), r["Box4"].ToString() });
		}

		[Fact]
		public void CheckSumFollowsTheData()
		{
			string tmp = Path.GetTempFileName();
			MagDataSet one = TwoCompanies(), two = TwoCompanies();
			string first = one.CalculateCheckSum(tmp);
			Assert.False(string.IsNullOrEmpty(first));
			Assert.Equal(first, two.CalculateCheckSum(tmp));
			two.CompanyInfoTable.Rows[1]["CompanyName"] = "Changed";
			Assert.NotEqual(first, two.CalculateCheckSum(tmp));
			File.Delete(tmp);
		}

		[Theory]
		[InlineData("10000", "4000", 7000, 3000, 1000, 3000)]
		[InlineData("5000", "2000", 5000, 0, 2000, 0)]
		[InlineData("12000", "2000", 7000, 5000, 0, 2000)]
		public void ReCalculateTaxableSutaWagesAppliesTheWageBase(string annual, string quarter, decimal annualTaxable, decimal annualExcess, decimal quarterTaxable, decimal quarterExcess)
		{
			MagDataSet mds = TwoCompanies();
			Add(mds.CompanySutaTable, "CompanyID", "A", "State", "OH", "SutaWageBase", "7000");
			Add(mds.EmployeeSutaInfo, "CompanyID", "A", "EmployeeID", "1", "State", "OH", "AnnualSutaWages", annual, "QuarterlySutaWages", quarter);

			mds.ReCalculateTaxableSutaWages(null);

			DataRow r = mds.EmployeeSutaInfo.Rows[0];
			Assert.Equal(new[] { annualTaxable, annualExcess, quarterTaxable, quarterExcess },
				new[] { "AnnualTaxableWages", "AnnualSutaExcessWages", "QuarterlyTaxableWages", "QuarterlySutaExcessWages" }.Select(c => decimal.Parse(r[c].ToString())));
		}
	}
}
