using System;
using System.Collections.Generic;
using System.Threading;
using Syvetix.AffordableCareAct;
using Xunit;

namespace Syvetix.Tests.ACA {
  public class FullTimeTests {
    [Theory]
    [InlineData(30, AcaEmployeeStatus.FullTime)]
    [InlineData(20, AcaEmployeeStatus.NonFullTime)]
    public void StatusFromWeeklyHoursOverTheMeasurementPeriod(int hoursPerWeek, AcaEmployeeStatus expected) {
      var employee = new AcaEmployee("E1", new DateTime(2015, 1, 5), AcaEmployeeStatus.NonFullTime, new DateTime(2018, 1, 1));
      for(var day = new DateTime(2017, 12, 4); day < new DateTime(2019, 1, 1); day = day.AddDays(7))
        employee.AddAcaHours(new AcaHours(day, false, AcaHoursType.Hourly, hoursPerWeek));
      employee.Calculate(new AcaPeriodByMonths(new DateTime(2018, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 0),
        new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12),
        DayOfWeek.Monday, new DateTime(2019, 1, 15), CancellationToken.None);
      Assert.Equal(expected, employee.StatusForThisMeasurementPeriod);
    }

    [Fact]
    public void NewHireInAutomaticFullTimeGroupIsFullTimeAndKeepsClassAndType() {
      var employee = new AcaEmployee("E2", new DateTime(2018, 3, 5), AcaEmployeeStatus.NonFullTime, new DateTime(2018, 1, 1)) {
        EmployeeClass = "FTCLASS", EmploymentType = "REG",
        MovedToFullTimeGroupEvents = new List<MovedToFullTimeGroupInfo> { new MovedToFullTimeGroupInfo(new DateTime(2018, 3, 5), "FTCLASS", "REG", true) } };
      for(var day = new DateTime(2018, 3, 5); day < new DateTime(2019, 6, 1); day = day.AddDays(7))
        employee.AddAcaHours(new AcaHours(day, false, AcaHoursType.Hourly, 10));
      employee.Calculate(new AcaPeriodByMonths(new DateTime(2018, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 0),
        new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12),
        DayOfWeek.Monday, new DateTime(2019, 5, 15), CancellationToken.None);
      Assert.Equal(AcaEmployeeStatus.FullTime, employee.StatusForThisMeasurementPeriod);
      Assert.Equal(("FTCLASS", "REG"), (employee.EmployeeClass, employee.EmploymentType));
    }

    [Fact]
    public void HoursBeforeTheHireDateMoveTheCalculatedHireDateEarlier() {
      var employee = new AcaEmployee("E3", new DateTime(2018, 6, 4), AcaEmployeeStatus.NonFullTime, new DateTime(2018, 1, 1));
      for(var day = new DateTime(2018, 3, 5); day < new DateTime(2019, 6, 1); day = day.AddDays(7))
        employee.AddAcaHours(new AcaHours(day, false, AcaHoursType.Hourly, 35));
      employee.Calculate(new AcaPeriodByMonths(new DateTime(2018, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 0),
        new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12), new AcaPeriodByMonths(new DateTime(2019, 1, 1), 12),
        DayOfWeek.Monday, new DateTime(2019, 5, 15), CancellationToken.None);
      Assert.Equal(new DateTime(2018, 3, 5), employee.CalculatedHireDate);
      Assert.Equal(new DateTime(2018, 3, 5), employee.MeasurementPeriod.StartDate);
    }

    [Fact]
    public void StabilityPeriodStartsTheDayAfterAnAdministrativePeriodOfNinetyDays() {
      var group = new DynamicsAcaMeasurementGroup { MeasurementPeriod = new AcaPeriodByMonths(new DateTime(2018, 1, 1), 12),
        AdministrativePeriod = new AcaPeriodXDays(new DateTime(2019, 1, 1), 90), StabilityPeriodForFullTimeStatus = new AcaPeriodByMonths(new DateTime(2019, 4, 2), 12),
        StabilityPeriodForNonFullTimeStatus = new AcaPeriodByMonths(new DateTime(2019, 4, 2), 12) };
      group.SetMeasurementGroupStartDate(new DateTime(2018, 1, 1));
      Assert.Equal(new DateTime(2019, 3, 31), group.AdministrativePeriod.EndDate);
      Assert.Equal(new DateTime(2019, 4, 1), group.StabilityPeriodForFullTimeStatus.StartDate);
    }
  }
}
