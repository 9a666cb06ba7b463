/*
 * Plain field holders for employee hours and pay data, each tied to an EmployeeID through the
 * shared base, with no logic.
 */
namespace IDpiDataSource.Models
{
    /// <summary>
    /// Base Model class for Hours summaries in Eligibility and 1095/1094
    /// </summary>
    public class AcaHoursModelStub
    {
        public string EmployeeID;
    }

    public class AcaW2HoursSummaryModel:AcaHoursModelStub
    {
        /// <summary>
        /// Twelve elements each, starting at zero.
        /// </summary>
        public decimal[] FederalWages = new decimal[12];
        public decimal[] Tips = new decimal[12];
    }

    public class AcaRateOfPayHoursModel:AcaHoursModelStub
    {
        public int Year;
        public string Paycode;
        public int Month;
        /// <summary>
        /// Separate fields, so the rate and check frequencies can differ.
        /// </summary>
        public Syvetix.AffordableCareAct.AcaFrequency PayPeriodForPayrate;
        public Syvetix.AffordableCareAct.AcaFrequency PayPeriodForCheck;
        public Syvetix.AffordableCareAct.MonthlyWage.PayType PayType;
        public decimal PayRate;
    }
}
