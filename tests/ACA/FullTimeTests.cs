using System;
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
  }
}
