namespace Syvetix.AffordableCareAct
{
  public class AcaEngine
  {
    public enum BreakInServiceRule { [System.ComponentModel.Description("None")]None, [System.ComponentModel.Description("13 Weeks")]ThirteenWeeks, [System.ComponentModel.Description("26 Weeks")]TwentySixWeeks }
    public const int ACA_FIRST_YEAR_SAFE_HARBOR = 2015;
    public static decimal AcaAffordabilityDeterminationPercentage(int planYear) {
      switch (planYear)
      {
        case 2015:  // Per the approved 11/6/2013 3rd Circular: http://www.irs.gov/pub/irs-drop/a-13-54.pdf
          return 0.0956M;
        case 2016:  // Per the approved 4/15/2015 4th Circular: https://www.irs.gov/pub/irs-drop/a-15-21.pdf
          return 0.0966M;
        case 2017: // Per the approved 5/16/2016 6th Circular: https://www.irs.gov/pub/irs-drop/a-16-33.pdf
          return 0.0969M;
        case 2018:  // Per the approved circular: http://www.irs.gov/pub/irs-drop/a-14-30.pdf
          return 0.0956M;
        case 2019:  // Per the approved circular: http://www.irs.gov/pub/irs-drop/n-15-37.pdf
          return 0.0986M;
        case 2020:  // Per the approved circular: https://www.irs.gov/pub/irs-drop/n-16-37.pdf
          return 0.0978M;
        default:  // Per the IRS circular 7/3/2014: http://www.irs.gov/pub/irs-drop/n-14-37.pdf
          return 0.0986M; // Use 9.86% for any later year
      }
    }
    public static decimal AcaPovertyLineSafeHarborMonthlyPremiumMax(int calendarYear, int planYear)
    {
      return AcaEngine.AcaPovertyLineSafeHarborAnnualPremiumMax(calendarYear, planYear) / 12; 
    }
    public static decimal AcaPovertyLineSafeHarborAnnualPremiumMax(int calendarYear, int planYear)
    {
      return AcaEngine.AcaIndividualPovertyLine(calendarYear) * AcaEngine.AcaPovertyLineSafeHarborPercentage(planYear);
    }
    public static decimal AcaIndividualPovertyLine(int calendarYear) {
      switch (calendarYear) {
        case 2015:  // Per federal register (updated January 2015): http://aspe.hhs.gov/poverty/14poverty.cfm
          return new decimal(11770);
        case 2016:  // Per federal register (updated January 2016): http://aspe.hhs.gov/poverty/15poverty.cfm
          return new decimal(11880);
        case 2017:  // As of 1/12/17: http://aspe.hhs.gov/poverty-taxonomy  2016 section under 2013 - 2016
          return new decimal(12060);
        case 2018:  // As of 1/12/17: http://aspe.hhs.gov/poverty-taxonomy  2016 section under 2013 - 2016
          return new decimal(12140);
        case 2019:  // As of 9/8/2018: https://aspe.hhs.gov/2018-poverty-guidelines
          return new decimal(12490);
        default: // As of 9/8/2018: https://aspe.hhs.gov/2018-poverty-guidelines
          return new decimal(12490);
      }
    }
    public static decimal AcaPovertyLineSafeHarborPercentage(int calendarYear)
    {
      return AcaEngine.AcaAffordabilityDeterminationPercentage(calendarYear);
    }
    public static decimal RequiredMECCoveragePercentageForYear(int calendarYear)
    {
      switch (calendarYear) {
        case 2014:
        case 2015:
          return 70M;
        case 2016:
        case 2017:
          return 95M;
      }
      return calendarYear >= 2016 ? 95M : 100M;
    }
  }
}
