using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GP_GOConnector;
using IGOConnector;
using Xunit;

namespace Syvetix.Tests.GP
{
    public class GPConnectorTests
    {
        static GP_Connector Connector(int pcid, params string[] modules)
        {
            var c = new GP_Connector { ParentCompanyID = pcid };
            c.SetModulesToSync(modules);
            return c;
        }

        [Theory]
        [InlineData(0, "", 15, "GO_CompanyStateW2Infos")]
        [InlineData(18723, "", 14, "GO_PayRecordsView")]
        [InlineData(0, "emp-paystub", 36, "GO_TimeOffValues")]
        [InlineData(0, "emp-efp", 22, "GO_Company941")]
        [InlineData(20542, "emp-dda", 15, "GO_Classes")]
        public void ObjectsToSyncUpFollowModulesAndCompany(int pcid, string module, int count, string origin)
        {
            var objects = Connector(pcid, module).GetObjectsToSyncUp();
            Assert.Equal(count, objects.Count);
            Assert.Contains(objects, o => o.Origin == origin);
            Assert.Equal(pcid != 18723, objects.Any(o => o.Origin == "GO_CompanyStateW2Infos"));
            Assert.All(objects, o => Assert.NotEmpty(o.KeyValues));
        }

        [Theory]
        [InlineData(0, "", 18, 20)]
        [InlineData(0, "emp-bft", 23, 25)]
        [InlineData(15873, "emp-bft", 18, 25)]
        [InlineData(612, "", 23, 20)]
        [InlineData(32730, "", 18, 0)]
        public void ObjectsToSyncDownAndTheirProcs(int pcid, string module, int objects, int procs)
        {
            var c = Connector(pcid, module);
            var down = c.GetObjectsToSyncDown();
            Assert.Equal(objects, down.Count);
            Assert.All(down, o => Assert.StartsWith("Outbound", o.Origin));
            Assert.Equal(procs, c.GetDownloadTablesAndProcs().Count);
        }

        [Fact]
        public void WhereBuildersQuoteTheirValues()
        {
            var inner = new GPInnerCompany { Seperater = "Department", Database = "TWO", GroupingValues = new List<string> { "ADMN", "O'NEIL" } };
            Assert.Equal("WHERE Department in ('ADMN','O''NEIL') ", inner.WhereClauseForInnerCompanyEmployees());
            Assert.Equal("", new GPInnerCompany().WhereClauseForInnerCompanyEmployees());
            var facility = new GPBinaryStreamFacility("F'1", "Facility", "", "BSDB", "", "", "", "", "", "");
            Assert.Equal("WHERE bsEmps.BSSI_Facility_ID = 'F''1' ", facility.WhereClauseForBinaryStreamFacilityEmployees());
        }

        [Fact]
        public void CompaniesMapToTheirDatabases()
        {
            Assert.Equal("TWO", GP_Connector.GetDatabase(new GPInnerCompany { Database = "TWO" }));
            Assert.Equal("MAIN", GP_Connector.GetDatabase(new GPCombinedCompany("SUB", "Sub", "", "MAIN", false, "Sub")));
            Assert.Equal("BSDB", GP_Connector.GetDatabase(new GPBinaryStreamFacility("F1", "Facility", "", "BSDB", "", "", "", "", "", "")));
            Assert.Equal("TWO", GP_Connector.GetDatabase(new TheirCompany("TWO", "Fabrikam", "")));
        }

        [Fact]
        public void SettingsSurviveTheSavedConnector()
        {
            var settings = new GPConnectorSettings { Server = "gpsql", Username = "sa", Password = "pw", IncludeInactiveEmployees = false };
            settings.IncludeDirectDepositOnly = true;
            settings.CurrentlySyncingGPIDs.Add(new TheirCompany("TWO", "Fabrikam", "555", "12-3456789"));
            settings.LimitingFactors2["TWO"] = new List<LimitingFactor2> { new LimitingFactor2() };
            var c = new GP_Connector();
            c.InitializeFromSettings(settings);
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, c);
            stream.Position = 0;
            var back = (GP_Connector)new BinaryFormatter().Deserialize(stream);
            var s = (GPConnectorSettings)back.DataSourceSettings;
            Assert.Equal(("gpsql", "sa", "pw", false, 2), (s.Server, s.Username, s.Password, s.IncludeInactiveEmployees, s.GetPayStubOption()));
            Assert.Equal("12-3456789", back.TheirCompaniesToSync.Single().TheirCompanyEIN);
            Assert.Single(s.LimitingFactors2["TWO"]);
            Assert.Null(back.ValidateConfiguration());
            Assert.NotNull(new GP_Connector().ValidateConfiguration());
        }

        [Theory]
        [InlineData(2, 1000, 2, 0, 26000)]
        [InlineData(2, 0, 2, 4, 60000)]
        [InlineData(1, 1000, 2, 4, null)]
        public void AnnualizedSalaryFromPayFrequency(int payType, int perPeriod, int period, int basePeriod, int? annual)
        {
            var pt = new Syvetix.GreatPlainsIntegration.PayType(true, 5000m, payType, period, "", 1m, perPeriod, basePeriod);
            Assert.Equal(annual, (int?)pt.AnnualizedSalary);
        }
    }
}
