using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.AffordableCareAct;
using Xunit;

namespace Syvetix.Tests.ACA {
  public class Aca1095Tests {
    [Theory]
    [InlineData(0x3F, AcaSafeHarbor.Afford_W2, "1A", "", "")]
    [InlineData(0x05, AcaSafeHarbor.Afford_W2, "1B", "50.5", "2F")]
    [InlineData(0x25, AcaSafeHarbor.Afford_RateOfPay, "1B", "50.5", "2C")]
    [InlineData(0x1F, AcaSafeHarbor.NotFullTime, "1E", "50.5", "2B")]
    [InlineData(0x115, AcaSafeHarbor.Afford_PovertyLine, "1J", "50.5", "2G")]
    [InlineData(0xC1, AcaSafeHarbor.NotFullTime, "1G", "", "")]
    [InlineData(-1, AcaSafeHarbor.Afford_W2, "1H", "", "2F")]
    [InlineData(0x1F, AcaSafeHarbor.NotEmployed, "1H", "", "2A")]
    public void LinesFromDpiCodes(int dpiCode, AcaSafeHarbor safeHarbor, string line14, string line15, string line16) {
      var results = DynamicsAcaEngine.GetAca1095Lines14and16ResultsFromDPICodes(Enumerable.Repeat(dpiCode, 12).ToList(),
        Enumerable.Repeat(safeHarbor, 12).ToList(), Enumerable.Repeat(50.5m, 12).ToList(), false);
      Assert.Equal(12, results.Count);
      Assert.All(results, r => Assert.Equal((line14, line15, line16), (r.Line14Code, r.Line15Amount, r.Line16Code)));
    }

    [Fact]
    public void LinesFromCoverageBreakdownFollowTheOffer() {
      var eligibility = new AcaMonthlyEligibilityBreakdown(2019);
      for(int i = 0; i < 12; i++) eligibility.FullYearFullTimeStatus[i] = true;
      var plan = new CoverageInformation { Code = "MED", Category = CoverageCategory.EmployeeOnly, ProvidesMinimumValue = true,
        DefaultEmployeeCost = 80m, DefaultFrequency = AcaFrequency.Monthly };
      var offer = new EmployeeCoverageInformation(new DateTime(2019, 7, 1), new DateTime(1900, 1, 1), plan) { EnrollmentOption = AcaCoverageEnrollmentOption.Enrolled };
      var coverages = new EmployeeCoverageCollection { Coverages = { offer }, MaximumAffordablePrice = 100m };
      coverages.FullYearMonthlyBreakdown = new AcaEmployeeCoverageMonthlyBreakdowns(eligibility, false, new DateTime(2010, 1, 1));
      var results = DynamicsAcaEngine.GetAca1095Lines14To16ResultsFromBreakdown(coverages, null);
      Assert.Equal(Enumerable.Repeat("1H", 6).Concat(Enumerable.Repeat("1B", 6)), results.Select(r => r.Line14Code));
      Assert.Equal(("2C", "80"), (results[11].Line16Code, results[11].Line15Amount));
      Assert.Equal(80m, coverages.LowestEmployeeCostPerMonthThatProvidesMinimumValue[11]);
      Assert.Contains(AcaCoverageStatus.SelfNotCovered, coverages.CompleteCoverageStatus);
    }

    [Fact]
    public void FullTimeNewHireGroupMemberEnrolledInSelfInsuredPlanIsReportedAsOffered() {
      var eligibility = new AcaMonthlyEligibilityBreakdown(2019);
      var plan = new CoverageInformation { Code = "MED", Category = CoverageCategory.EmployeeOnly, ProvidesMinimumValue = true,
        IsSelfInsuredCoverage = true, DefaultEmployeeCost = 80m, DefaultFrequency = AcaFrequency.Monthly };
      var offer = new EmployeeCoverageInformation(new DateTime(2019, 1, 1), new DateTime(1900, 1, 1), plan) { EnrollmentOption = AcaCoverageEnrollmentOption.Enrolled };
      var coverages = new EmployeeCoverageCollection { Coverages = { offer }, MaximumAffordablePrice = 100m };
      coverages.FullYearMonthlyBreakdown = new AcaEmployeeCoverageMonthlyBreakdowns(eligibility, false, new DateTime(2010, 1, 1));
      var results = DynamicsAcaEngine.GetAca1095Lines14To16ResultsFromBreakdown(coverages, null, true);
      Assert.Equal(12, results.Count);
      Assert.All(results, r => Assert.Equal(("1B", "2C"), (r.Line14Code, r.Line16Code)));
    }
  }
}
