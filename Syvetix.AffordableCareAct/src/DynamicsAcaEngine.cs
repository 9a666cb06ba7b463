using System;
using System.Collections.Generic;
using System.Linq;
namespace Syvetix.AffordableCareAct
{
  public class DynamicsAcaEngine
  {
    /// <summary>
    /// These are bit flags that make up a coverage code; each is a distinct power of two, so adding
    /// a set of them equals OR-ing them, and each flag can be masked back out.
    /// </summary>
    private static int MecSelfBinary = 0x01;
    private static int MecDepBinary = 0x02;
    private static int MinimumValueBinary = 0x04;
    private static int AffordableBinary = 0x08;
    private static int MecSpouseBinary = 0x10;
    private static int EnrolledInOfferedMecBinary = 0x20;  // Dynamics only for 1095 calcs.
    /// <summary>
    /// This bit is set when the employee was not full-time, so a cleared bit means full-time.
    /// </summary>
    public static int NeverFullTimeThisYearBinary = 0x40;
    private static int NonFullTimeEnrolledInSelfInsuredMecBinary = 0x80;
    private static int OffersConditionalSpousalCoverageBinary = 0x100;
    private static Dictionary<int, string> _dpiCodeTo1095Box14Mapping; // Instantiated on first use.
    private static Dictionary<int, String> DpiCodeTo1095Box14Mapping
    {
      get
      {
        if(_dpiCodeTo1095Box14Mapping == null) {
          // We start with mapping for Minimum Essential, Minimum Value, Affordability and Spouse. Then we'll add bits for Enrolled In Offered MEC, full-time status, and conditional spousal coverage.
          _dpiCodeTo1095Box14Mapping = new Dictionary<int, string>();
          // -1 is a break in service.
          _dpiCodeTo1095Box14Mapping.Add(-1, "1H");
          // Among the five-bit keys, any key without the self bit gives 1H. With self MEC but no
          // minimum value the code is 1F. Otherwise spouse and dependents choose among 1B, 1C, 1D
          // and 1E. Affordability changes the result only when all five bits are set, giving 1A
          // instead of 1E.
          _dpiCodeTo1095Box14Mapping.Add(0, "1H");
          _dpiCodeTo1095Box14Mapping.Add(MecSelfBinary, "1F"); // MEC self
          _dpiCodeTo1095Box14Mapping.Add(MecDepBinary, "1H"); // MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSelfBinary+MecDepBinary, "1F"); // MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MinimumValueBinary, "1H"); // MEC MV
          _dpiCodeTo1095Box14Mapping.Add(MinimumValueBinary+MecSelfBinary, "1B"); // MEC MV, MEC self
          _dpiCodeTo1095Box14Mapping.Add(MinimumValueBinary+MecDepBinary, "1H"); // MEC MV, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MinimumValueBinary+MecDepBinary+MecSelfBinary, "1C"); // MEC MV, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary, "1H"); // MEC affordability
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MecSelfBinary, "1F"); // MEC affordability, MEC self
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MecDepBinary, "1H"); // MEC affordability, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MecDepBinary+MecSelfBinary, "1F"); // MEC affordability, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MinimumValueBinary, "1H"); // MEC affordability, MEC MV
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MinimumValueBinary+MecSelfBinary, "1B"); // MEC affordability, MEC MV, MEC self
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MinimumValueBinary+MecDepBinary, "1H"); // MEC affordability, MEC MV, MEC dep 
          _dpiCodeTo1095Box14Mapping.Add(AffordableBinary+MinimumValueBinary+MecDepBinary+MecSelfBinary, "1C"); // MEC affordability, MEC MV, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary, "1H"); // MEC spouse
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MecSelfBinary, "1F"); // MEC spouse, MEC self
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MecDepBinary, "1H"); // MEC spouse, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MecDepBinary+MecSelfBinary, "1F"); // MEC spouse, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MinimumValueBinary, "1H"); // MEC spouse, MEC MV
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MinimumValueBinary+MecSelfBinary, "1D"); // MEC spouse, MEC MV, MEC self
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MinimumValueBinary+MecDepBinary, "1H"); // MEC spouse, MEC MV, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+MinimumValueBinary+MecDepBinary+MecSelfBinary, "1E"); // MEC spouse, MEC MV, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary, "1H"); // MEC spouse, MEC affordability
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MecSelfBinary, "1F"); // MEC spouse, MEC affordability, MEC self
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MecDepBinary, "1H"); // MEC spouse, MEC affordability, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MecDepBinary+MecSelfBinary, "1F"); // MEC spouse, MEC affordability, MEC self, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MinimumValueBinary, "1H"); // MEC spouse, MEC affordability, MEC MV
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MinimumValueBinary+MecSelfBinary, "1D"); // MEC spouse, MEC affordability, MEC MV, MEC self
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MinimumValueBinary+MecDepBinary, "1H"); // MEC spouse, MEC affordability, MEC MV, MEC dep
          _dpiCodeTo1095Box14Mapping.Add(MecSpouseBinary+AffordableBinary+MinimumValueBinary+MecDepBinary+MecSelfBinary, "1A"); // MEC spouse, MEC affordability, MEC MV, MEC self, MEC dep
          // For each low value i, the enrolled (0x20), never-full-time (0x40) and non-full-time
          // self-insured (0x80) bits are layered on, and the higher key copies the code of i. The
          // exception is keys carrying both 0x40 and 0x80, which become 1G. For example, 0x4F
          // (never full-time plus self, dependents, minimum value and affordability) copies key
          // 15, which is 1C. The seven adds for each i cover 0x20–0xFF without overlap, so Add
          // never meets a duplicate key.
          for(var i=0; i<32; i++) {
            // Add codes for the enrolled, never full-time and non-full-time self-insured bits. Creates codes 32-255.
            _dpiCodeTo1095Box14Mapping.Add(EnrolledInOfferedMecBinary + i, _dpiCodeTo1095Box14Mapping[i]); 
            _dpiCodeTo1095Box14Mapping.Add(NeverFullTimeThisYearBinary + i, _dpiCodeTo1095Box14Mapping[i]); 
            _dpiCodeTo1095Box14Mapping.Add(NeverFullTimeThisYearBinary + EnrolledInOfferedMecBinary + i, _dpiCodeTo1095Box14Mapping[i]);
            _dpiCodeTo1095Box14Mapping.Add(NonFullTimeEnrolledInSelfInsuredMecBinary + i, _dpiCodeTo1095Box14Mapping[i]); 
            _dpiCodeTo1095Box14Mapping.Add(NonFullTimeEnrolledInSelfInsuredMecBinary + EnrolledInOfferedMecBinary + i, _dpiCodeTo1095Box14Mapping[i]);
            _dpiCodeTo1095Box14Mapping.Add(NeverFullTimeThisYearBinary + NonFullTimeEnrolledInSelfInsuredMecBinary + i, "1G");
            _dpiCodeTo1095Box14Mapping.Add(NeverFullTimeThisYearBinary + EnrolledInOfferedMecBinary + NonFullTimeEnrolledInSelfInsuredMecBinary + i, "1G");
          }
          // Add codes for conditional spousal offer of coverage. Creates codes 256-511.
          for(var i=0; i<256; i++) {
            // This reads keys 0–255, which all exist by now. A conditional spousal offer turns 1D
            // into 1J and 1E into 1K, and leaves every other code unchanged, including 1A and 1G.
            // Example: 0x115 (spouse, minimum value and self, plus 0x100) gets 1J because key 0x15
            // is 1D.
            if(_dpiCodeTo1095Box14Mapping[i] == "1D") {
              _dpiCodeTo1095Box14Mapping.Add(OffersConditionalSpousalCoverageBinary + i, "1J");
            } else if(_dpiCodeTo1095Box14Mapping[i] == "1E") {
              _dpiCodeTo1095Box14Mapping.Add(OffersConditionalSpousalCoverageBinary + i, "1K");
            } else {
              _dpiCodeTo1095Box14Mapping.Add(OffersConditionalSpousalCoverageBinary + i, _dpiCodeTo1095Box14Mapping[i]);
            }
          }
        }
        return _dpiCodeTo1095Box14Mapping;
      }
    }
    /// <summary>
    /// A break-in-service code of -1 has every bit set in two's complement, so without the sign
    /// check it would read as enrolled.
    /// </summary>
    public static bool EnrolledInOfferedMEC(Int32 dpiCode) {
      if(dpiCode < 0) return false;
      return ((dpiCode & EnrolledInOfferedMecBinary) == EnrolledInOfferedMecBinary);
    }
    /// <summary>
    /// Full-time is read from the absence of the never-full-time bit, and any negative code is
    /// reported as not full-time.
    /// </summary>
    public static bool IsFullTime(Int32 dpiCode) {
      if(dpiCode < 0) return false; // Unknown
      return ((dpiCode & NeverFullTimeThisYearBinary) != NeverFullTimeThisYearBinary);
    }
    public static IList<Aca1095Lines14To16Results> GetAca1095Lines14To16Results(IList<Aca1095Lines14To16Inputs> acaInputsObjects) {
      if(acaInputsObjects == null) { throw new ArgumentNullException("acaInputsObjects"); }
      if(acaInputsObjects.Count != 12) { throw new ArgumentException("Exactly 12 input objects must be provided.", "acaInputsObjects"); }
      if(acaInputsObjects.Contains(null)) { throw new ArgumentException("Provided input objects must not be null.", "acaInputsObjects"); }

      var results = new List<Aca1095Lines14To16Results>();
      foreach(var inputs in acaInputsObjects) {
        var acaLine14Result = new Aca1095Lines14To16Results { MonthIndex = inputs.MonthIndex, DPICoverageCode = inputs.DPICoverageCode };
        // Get Line14Code value
        // 1. Get the transitional Line14Code
        var cc = inputs.CoverageCodeInputs;
        var line14Code = AcaCoverageCodeFromCoverageCalculation(cc.MECSelf, cc.MECDependents, cc.MECSpouse, cc.MinimumValue, cc.Affordability,
                                                                cc.IsEnrolledInOfferedMEC, cc.IsNonFullTimeEnrolledInSelfInsuredMec, 
                                                                cc.WasEverFullTimeDuringYear, cc.IsOfferedButTerminated, cc.IsSpousalConditionallyOffered);
        // 2. Get the final Line14Code
        var shci = inputs.SafeHarborCodeInputs;
        // A not-employed month is forced to 1H and then reaches the shared steps, where 1H needs
        // no cost reporting and the safe-harbor lookup returns 2A.
        if(shci.SafeHarbor == AcaSafeHarbor.NotEmployed) {
          acaLine14Result.Line14Code = "1H";
        } else {
          string line14CodeFromInt;
          if(DynamicsAcaEngine.DpiCodeTo1095Box14Mapping.TryGetValue(line14Code, out line14CodeFromInt)) {
            if(line14CodeFromInt == "1A") {
              if(shci.SafeHarbor == AcaSafeHarbor.NotFullTime) {
                acaLine14Result.Line14Code = "1E";
                acaLine14Result.IsRequiredToReportEmployeeCost = DynamicsAcaEngine.Line14CodesThatRequireCostReporting.Contains("1E");
                acaLine14Result.Line15Amount = acaLine14Result.IsRequiredToReportEmployeeCost ? inputs.LowestMVCost.ToString() : "";
                acaLine14Result.Line16Code = cc.IsEnrolledInOfferedMEC ? "2C" : "2B";
                results.Add(acaLine14Result);
                continue;
              } else {
                acaLine14Result.Line14Code = "1A";
                acaLine14Result.IsRequiredToReportEmployeeCost = DynamicsAcaEngine.Line14CodesThatRequireCostReporting.Contains("1A");
                acaLine14Result.Line15Amount = acaLine14Result.IsRequiredToReportEmployeeCost ? inputs.LowestMVCost.ToString() : "";
                acaLine14Result.Line16Code = "";
                results.Add(acaLine14Result);
                continue;
              }
            }
            // A 1G in any month replaces the whole year: earlier results are discarded, all 12
            // months become 1G, and the remaining months are never evaluated.
            if(line14CodeFromInt == "1G") {
              // 1G's must be overwritten for each month, due to having to reset the 16 and 15 line values to be blank.
              results.Clear();
              for(int i=0; i<12; i++) {
                acaLine14Result = new Aca1095Lines14To16Results();
                acaLine14Result.Line14Code = "1G";
                acaLine14Result.IsRequiredToReportEmployeeCost = DynamicsAcaEngine.Line14CodesThatRequireCostReporting.Contains("1G");
                acaLine14Result.Line15Amount = acaLine14Result.IsRequiredToReportEmployeeCost ? acaInputsObjects[i].LowestMVCost.ToString() : "";
                acaLine14Result.Line16Code = "";
                acaLine14Result.DPICoverageCode = acaInputsObjects[i].DPICoverageCode;
                acaLine14Result.MonthIndex = i;
                acaLine14Result.Line15Amount = "";
                results.Add(acaLine14Result);
              }
              return results;
            } else {
              // At this point, the line14 code is 1B, 1C, 1D, 1E, 1F, 1H, 1J, or 1K
              acaLine14Result.Line14Code = line14CodeFromInt;
            }
          } else {
            // No mapping exists for the coverage code.
            acaLine14Result.Line14Code = "";
          }
        }
        // 2. Get the safe harbor code
        shci = inputs.SafeHarborCodeInputs;
        acaLine14Result.IsRequiredToReportEmployeeCost = DynamicsAcaEngine.Line14CodesThatRequireCostReporting.Contains(acaLine14Result.Line14Code);
        acaLine14Result.Line15Amount = acaLine14Result.IsRequiredToReportEmployeeCost ? inputs.LowestMVCost.ToString() : "";
        acaLine14Result.Line16Code = DynamicsAcaEngine.Aca1095SafeHarborCodeFromEnum(shci.SafeHarbor, shci.IsEnrolledInMEC);
        results.Add(acaLine14Result);
      }
      return results;
    }

    /// <summary>
    /// Builds the 12 monthly inputs from three parallel lists: coverage bitmasks, safe-harbor
    /// statuses and lowest minimum-value costs. Each list is read at indexes 0–11, so each needs at
    /// least 12 entries. Every bitmask is decoded back into statuses and flags, and
    /// GetAca1095Lines14To16Results re-encodes them.
    /// </summary>
    public static IList<Aca1095Lines14To16Results> GetAca1095Lines14and16ResultsFromDPICodes(List<Int32> dpiCoverageCodes, List<AcaSafeHarbor> safeHarborStatuses, List<decimal> lowestMVCosts, bool memberOfAutomaticFullTimeGroup) {
      IList<Aca1095Lines14To16Inputs> InputsObjects = new List<Aca1095Lines14To16Inputs>();
      // Fill the array
      for (int i = 0; i < 12; i++)
      {
        var inputsObj = new Aca1095Lines14To16Inputs();
        InputsObjects.Add(inputsObj);
        var covInputs = new CoverageCodeInputs();
        var harborInputs = new SafeHarborCodeInputs();
        int dpiCode = dpiCoverageCodes[i];
        // Enrollment is read from the bitmask itself and feeds both the coverage flag and the
        // safe-harbor input.
        bool enrolledInMec = DynamicsAcaEngine.EnrolledInOfferedMEC(dpiCode);
        inputsObj.DPICoverageCode = dpiCode;
        inputsObj.MonthIndex = i;
        inputsObj.CoverageCodeInputs = covInputs;
        inputsObj.SafeHarborCodeInputs = harborInputs;
        AcaCoverageStatus mecSelf;
        AcaCoverageStatus mecDep;
        AcaCoverageStatus mecSpouse;
        AcaCoverageStatus minVal;
        AcaCoverageStatus afford;
        bool wasFullTimeThisMonth;
        bool nonFullTimeEnrolledInSelfInsuredMec;
        bool spousalCoverage;
        // Negative codes are not decoded, because -1 would read as every bit set.
        if (dpiCode >= 0)
        {
          DynamicsAcaEngine.FillAcaCoverageStatusesFromDPICode(dpiCode, out mecSelf, out mecDep, out mecSpouse, out minVal, out afford, out wasFullTimeThisMonth, out nonFullTimeEnrolledInSelfInsuredMec, out spousalCoverage);
        }
        else
        {
          // Set all values to no coverage required, if current month was a break in service.
          AcaCoverageStatus noCoverage = AcaCoverageStatus.NoCoverageRequired;
          // Setting self MEC to NoCoverageRequired makes the coverage calculation return -1, which
          // the table maps to 1H.
          afford = noCoverage;
          minVal = noCoverage;
          mecSpouse = noCoverage;
          mecDep = noCoverage;
          mecSelf = noCoverage;
          nonFullTimeEnrolledInSelfInsuredMec = false;
          spousalCoverage = false;
          wasFullTimeThisMonth = false;
        }
        covInputs.Affordability = afford;
        covInputs.IsEnrolledInOfferedMEC = enrolledInMec;
        // A not-employed month is never counted as full-time. Otherwise the month counts as
        // full-time if the never-full-time bit is clear or the employee is in the automatic
        // full-time group. Example: a code without 0x40 in a month marked NotEmployed gives false.
        covInputs.WasEverFullTimeDuringYear = (safeHarborStatuses[i] != AcaSafeHarbor.NotEmployed) 
          && (DynamicsAcaEngine.IsFullTime(dpiCode) || memberOfAutomaticFullTimeGroup);
        // The self-insured flag is kept only when the month is not full-time. Such a month encodes
        // with both 0x40 and 0x80 set, so it maps to 1G.
        covInputs.IsNonFullTimeEnrolledInSelfInsuredMec = !covInputs.WasEverFullTimeDuringYear && nonFullTimeEnrolledInSelfInsuredMec;
        covInputs.IsOfferedButTerminated = safeHarborStatuses[i] == AcaSafeHarbor.OfferedButTerminated;
        covInputs.IsSpousalConditionallyOffered = spousalCoverage;
        covInputs.MECDependents = mecDep;
        covInputs.MECSelf = mecSelf;
        covInputs.MECSpouse = mecSpouse;
        covInputs.MinimumValue = minVal;
        harborInputs.IsEnrolledInMEC = enrolledInMec;
        harborInputs.SafeHarbor = safeHarborStatuses[i];
        inputsObj.LowestMVCost = lowestMVCosts[i];
      }
      return DynamicsAcaEngine.GetAca1095Lines14To16Results(InputsObjects);
    }
    public static List<string> Line14CodesThatRequireCostReporting { get; } = new List<string> { "1B", "1C", "1D", "1E", "1J", "1K" };

    /// <summary>
    /// Builds monthly inputs from an employee's full-year breakdown and runs them through
    /// GetAca1095Lines14To16Results. Each month's statuses, flags and safe harbor come from the
    /// breakdown. Full-time status is the year-level flag OR'd with membership in the full-time
    /// new-hire group.
    /// </summary>
    public static List<Aca1095Lines14To16Results> GetAca1095Lines14To16ResultsFromBreakdown(EmployeeCoverageCollection employeeCoverages, string companyIDToMatch, bool memberOfFullTimeNewHireGroup = false) 
    {
      // Decide the Aca Coverage Code.
      List<Aca1095Lines14To16Inputs> result = new List<Aca1095Lines14To16Inputs>();
      if (employeeCoverages.FullYearMonthlyBreakdown != null)
      {
        for (int monthIndex = 0; monthIndex < 12; monthIndex++)
        {
          AcaCoverageStatus minimumValueStatus = employeeCoverages.FullYearMonthlyBreakdown.MinimumValueBreakdown.GetStatusForMonth(monthIndex);
          AcaCoverageStatus minimumEssentialSelfStatus = employeeCoverages.FullYearMonthlyBreakdown.MinimumEssentialCoverageSelfBreakdown.GetStatusForMonth(monthIndex);
          AcaCoverageStatus minimumEssentialDependentsStatus = employeeCoverages.FullYearMonthlyBreakdown.MinimumEssentialCoverageDependentsBreakdown.GetStatusForMonth(monthIndex);
          AcaCoverageStatus spouseMecStatus = employeeCoverages.FullYearMonthlyBreakdown.MinimumEssentialCoverageSpouseBreakdown.GetStatusForMonth(monthIndex);
          // Reads the affordable minimum-value breakdown, which serves as the month's general
          // affordability input.
          AcaCoverageStatus spouseAffordabiltyStatus = employeeCoverages.FullYearMonthlyBreakdown.AffordableMinimumValueBreakdown.GetStatusForMonth(monthIndex);
          bool enrolledInOfferedMec = employeeCoverages.FullYearMonthlyBreakdown.EnrolledInMecBreakdown[monthIndex];
          bool nonFullTimeEnrolledInSelfInsuredMec = employeeCoverages.FullYearMonthlyBreakdown.NonFullTimeEnrolledInSelfInsuredMec[monthIndex];
          bool spousalOfferOfCoverage = employeeCoverages.FullYearMonthlyBreakdown.SpousalCoverageOffered[monthIndex];
          if (employeeCoverages.CompanyReportingCoverageByMonth != null && !String.IsNullOrEmpty(companyIDToMatch))
          {
            if (employeeCoverages.CompanyReportingCoverageByMonth[monthIndex] != companyIDToMatch)
            {
              // An employee should only have coverage reported for the month covering the specific company that was entered.
              minimumEssentialSelfStatus = AcaCoverageStatus.NoCoverageRequired;
            }
          }
          bool offeredButTerminated = employeeCoverages.FullYearMonthlyBreakdown.SafeHarborMonthlyBreakdown[monthIndex] == AcaSafeHarbor.OfferedButTerminated;
          Int32 dynamicsCoverageCode = DynamicsAcaEngine.AcaCoverageCodeFromCoverageCalculation(minimumEssentialSelfStatus, minimumEssentialDependentsStatus, 
                                                                                                spouseMecStatus, minimumValueStatus, spouseAffordabiltyStatus, 
                                                                                                enrolledInOfferedMec, nonFullTimeEnrolledInSelfInsuredMec, 
                                                                                                employeeCoverages.FullYearMonthlyBreakdown.EligibilityBreakdown.WasFullTimeThisYear || 
                                                                                                  memberOfFullTimeNewHireGroup, offeredButTerminated,
                                                                                                spousalOfferOfCoverage);
          CoverageCodeInputs covInputs = new CoverageCodeInputs();
          covInputs.Affordability = spouseAffordabiltyStatus;
          covInputs.MECSelf = minimumEssentialSelfStatus;
          covInputs.MECDependents = minimumEssentialDependentsStatus;
          covInputs.MinimumValue = minimumValueStatus;
          covInputs.MECSpouse = spouseMecStatus;
          covInputs.IsEnrolledInOfferedMEC = enrolledInOfferedMec;
          covInputs.IsNonFullTimeEnrolledInSelfInsuredMec = nonFullTimeEnrolledInSelfInsuredMec;
          covInputs.IsOfferedButTerminated = offeredButTerminated;
          covInputs.IsSpousalConditionallyOffered = spousalOfferOfCoverage;
          covInputs.WasEverFullTimeDuringYear = employeeCoverages.FullYearMonthlyBreakdown.EligibilityBreakdown.WasFullTimeThisYear || memberOfFullTimeNewHireGroup;
          SafeHarborCodeInputs harborInputs = new SafeHarborCodeInputs();
          harborInputs.IsEnrolledInMEC = enrolledInOfferedMec;
          harborInputs.SafeHarbor = employeeCoverages.FullYearMonthlyBreakdown.SafeHarborMonthlyBreakdown[monthIndex];

          Aca1095Lines14To16Inputs lineInput = new Aca1095Lines14To16Inputs();
          lineInput.CoverageCodeInputs = covInputs;
          lineInput.SafeHarborCodeInputs = harborInputs;
          lineInput.DPICoverageCode = dynamicsCoverageCode;
          lineInput.LowestMVCost = employeeCoverages.LowestEmployeeCostPerMonthThatProvidesMinimumValue[monthIndex];
          lineInput.MonthIndex = monthIndex;

          result.Add(lineInput);
        }
      }
      // The null check comes after the loop. A null breakdown skips the loop and returns an empty
      // list here, instead of passing zero inputs to GetAca1095Lines14To16Results, which would
      // reject them for not being 12.
      if (employeeCoverages.FullYearMonthlyBreakdown == null)
      {
        return new List<Aca1095Lines14To16Results>();
      }
      return DynamicsAcaEngine.GetAca1095Lines14To16Results(result).ToList();
    }

    /// <summary>
    /// Looks up a single coverage code without the adjustments that GetAca1095Lines14To16Results
    /// applies, such as 1A becoming 1E or 1G spreading to the whole year. A not-employed month
    /// gives 1H, and an unknown code gives a blank.
    /// </summary>
    public static string Aca1095CoverageCodeFromDPICoverage(Int32 dpiValue, bool IsEmployed = true) {
      if(IsEmployed == false) {
        return "1H";
      }
      if (DpiCodeTo1095Box14Mapping.ContainsKey(dpiValue)) {
        return DpiCodeTo1095Box14Mapping[dpiValue];              
      } else {
        return ""; // Front end handles blanks.
      }
    }

    /// <summary>
    /// Uses the dictionary indexer, so a code outside -1..511 throws KeyNotFoundException instead
    /// of returning false.
    /// </summary>
    public static bool RequiredToReportEmployeeCost(Int32 dpiValue) {
        return Line14CodesThatRequireCostReporting.Contains(DpiCodeTo1095Box14Mapping[dpiValue]);
    }

    /// <summary>
    /// Enum.TryParse is case-sensitive here and also accepts numeric strings; anything it cannot
    /// parse yields None.
    /// </summary>
    public static AcaSafeHarbor AcaSafeHarborFromString(String safeHarborString) {
      AcaSafeHarbor result;
      if(Enum.TryParse(safeHarborString, out result)) return result;
      return AcaSafeHarbor.None	;
    }

    /// <summary>
    /// Convenience overload that decodes only the five coverage statuses and discards the
    /// full-time, self-insured and spousal flags.
    /// </summary>
    public static void FillAcaCoverageStatusesFromDPICode(Int32 dpiValue, out AcaCoverageStatus mecSelfStatus, out AcaCoverageStatus mecDepStatus,
                                                          out AcaCoverageStatus mecSpouseStatus, out AcaCoverageStatus minValueStatus, out AcaCoverageStatus affordableStatus)
    {
      bool wasFullTimeThisMonth;
      bool nonFullTimeEnrolledInSelfInsuredMec;
      bool spousalCoverage;
      FillAcaCoverageStatusesFromDPICode(dpiValue, out mecSelfStatus, out mecDepStatus, out mecSpouseStatus, out minValueStatus, out affordableStatus, out wasFullTimeThisMonth, out nonFullTimeEnrolledInSelfInsuredMec, out spousalCoverage);
    }
    /// <summary>
    /// Decodes each bit independently: a set bit gives FullyCovered and a clear bit gives the
    /// matching not-covered status. Full-time is the absence of 0x40, and the enrolled bit 0x20 is
    /// not decoded here. Encoding maps both FullyCovered and NoCoverageRequiredButOffered to a set
    /// bit, so decoding returns FullyCovered for either. A negative value decodes as fully covered
    /// and not full-time, which is why the DPI-code builder checks the sign first.
    /// </summary>
    public static void FillAcaCoverageStatusesFromDPICode(Int32 dpiValue, out AcaCoverageStatus mecSelfStatus, out AcaCoverageStatus mecDepStatus, 
                                                          out AcaCoverageStatus mecSpouseStatus, out AcaCoverageStatus minValueStatus, out AcaCoverageStatus affordableStatus,
                                                          out bool wasFullTimeThisYear, out bool nonFullTimeEnrolledInSelfInsuredMec, out bool spousalCoverage) {
      wasFullTimeThisYear = ((dpiValue & DynamicsAcaEngine.NeverFullTimeThisYearBinary) != DynamicsAcaEngine.NeverFullTimeThisYearBinary);
      nonFullTimeEnrolledInSelfInsuredMec = ((dpiValue & DynamicsAcaEngine.NonFullTimeEnrolledInSelfInsuredMecBinary) == DynamicsAcaEngine.NonFullTimeEnrolledInSelfInsuredMecBinary);
      spousalCoverage = ((dpiValue & DynamicsAcaEngine.OffersConditionalSpousalCoverageBinary) == DynamicsAcaEngine.OffersConditionalSpousalCoverageBinary);
      mecSelfStatus = ((dpiValue & MecSelfBinary) == MecSelfBinary) ? AcaCoverageStatus.FullyCovered : AcaCoverageStatus.SelfNotCovered;
      mecDepStatus = ((dpiValue & MecDepBinary) == MecDepBinary) ? AcaCoverageStatus.FullyCovered : AcaCoverageStatus.DependentsNotCovered;
      minValueStatus = ((dpiValue & MinimumValueBinary) == MinimumValueBinary) ? AcaCoverageStatus.FullyCovered : AcaCoverageStatus.NoMinimumValueOffered;
      affordableStatus = ((dpiValue & AffordableBinary) == AffordableBinary) ? AcaCoverageStatus.FullyCovered : AcaCoverageStatus.NoAffordableOffered;
      mecSpouseStatus = ((dpiValue & MecSpouseBinary) == MecSpouseBinary) ? AcaCoverageStatus.FullyCovered : AcaCoverageStatus.SpouseNotCovered;
    }

    /// <summary>
    /// If parsing fails, safeHarbor keeps the enum's default value and is mapped like any other
    /// value.
    /// </summary>
    public static string Aca1095SafeHarborCodeFromDPICode(String dpiSafeHarbor, bool enrolledInMec) {
      AcaSafeHarbor safeHarbor;
      Enum.TryParse(dpiSafeHarbor, out safeHarbor);
      return Aca1095SafeHarborCodeFromEnum(safeHarbor, enrolledInMec);
    }

    /// <summary>
    /// The order of checks sets precedence. Not employed gives 2A before anything else, and
    /// enrollment gives 2C over any specific safe harbor. After that, offered-but-terminated,
    /// NotFullTime and OfferedJanuary2015 give 2B. For example, Afford_W2 with enrollment gives 2C,
    /// not 2F. Unlisted harbors give a blank.
    /// </summary>
    private static string Aca1095SafeHarborCodeFromEnum(AcaSafeHarbor safeHarbor, bool enrolledInMec) {
      if(safeHarbor == AcaSafeHarbor.NotEmployed) return "2A"; // Not employed
      if(enrolledInMec) return "2C"; // If enrolled in MEC
      if(safeHarbor == AcaSafeHarbor.OfferedButTerminated) return "2B"; // Not enrolled in MEC and Traditional MEC offered
      if(safeHarbor == AcaSafeHarbor.NotFullTime || safeHarbor == AcaSafeHarbor.OfferedJanuary2015) return "2B"; // Not enrolled in MEC and Traditional MEC offered
      switch(safeHarbor) {
        case AcaSafeHarbor.LimitedNonAssessment : return "2D";
        case AcaSafeHarbor.Multiemployer : return "2E";
        case AcaSafeHarbor.Afford_W2 : return "2F";
        case AcaSafeHarbor.Afford_PovertyLine : return "2G";
        case AcaSafeHarbor.Afford_RateOfPay : return "2H";
        case AcaSafeHarbor.TransitionRelief : return "2I";
      }
      return ""; // Front end handles blanks.
    }

    /// <summary>
    /// Encodes one month into a coverage code by adding flags, with NoCoverageRequiredButOffered
    /// counted the same as FullyCovered. It returns -1 when self MEC is not required, or when self
    /// MEC was offered, not enrolled in, and the month is offered-but-terminated. Example: all five
    /// coverages offered, enrolled, full-time and no conditional spousal offer gives 1+2+4+8+16+32
    /// = 63, which maps to 1A like key 31.
    /// </summary>
    private static Int32 AcaCoverageCodeFromCoverageCalculation(AcaCoverageStatus mecSelf, AcaCoverageStatus mecDependents,
                                                                AcaCoverageStatus mecSpouse, AcaCoverageStatus minimumValue, AcaCoverageStatus affordability,
                                                                bool enrolledInOfferedMEC,  bool NonFullTimeEnrolledInSelfInsuredMec,
                                                                bool wasEverFullTimeDuringYear, bool offeredButTerminated, bool spousalOfferOfCoverage)
    {
      // Returns -1 when break in service.
      if (mecSelf == AcaCoverageStatus.NoCoverageRequired) return -1;
      if (mecSelf == AcaCoverageStatus.FullyCovered && !enrolledInOfferedMEC && offeredButTerminated) return -1;
      // The flags are disjoint powers of two, so the sum always falls within 0–511, the range of
      // the table's non-negative keys.
      int coverageStatus =
          ((mecSelf == AcaCoverageStatus.FullyCovered || mecSelf == AcaCoverageStatus.NoCoverageRequiredButOffered) ? DynamicsAcaEngine.MecSelfBinary : 0) +
          ((mecDependents == AcaCoverageStatus.FullyCovered || mecDependents == AcaCoverageStatus.NoCoverageRequiredButOffered) ? DynamicsAcaEngine.MecDepBinary : 0) +
          ((minimumValue == AcaCoverageStatus.FullyCovered || minimumValue == AcaCoverageStatus.NoCoverageRequiredButOffered) ? DynamicsAcaEngine.MinimumValueBinary : 0) +
          ((affordability == AcaCoverageStatus.FullyCovered || affordability == AcaCoverageStatus.NoCoverageRequiredButOffered) ? DynamicsAcaEngine.AffordableBinary : 0) +
          ((mecSpouse == AcaCoverageStatus.FullyCovered || mecSpouse == AcaCoverageStatus.NoCoverageRequiredButOffered) ? DynamicsAcaEngine.MecSpouseBinary : 0) +
          (enrolledInOfferedMEC ? DynamicsAcaEngine.EnrolledInOfferedMecBinary : 0) +
          (NonFullTimeEnrolledInSelfInsuredMec ? DynamicsAcaEngine.NonFullTimeEnrolledInSelfInsuredMecBinary : 0) +
          (wasEverFullTimeDuringYear ? 0 : DynamicsAcaEngine.NeverFullTimeThisYearBinary) +
          (spousalOfferOfCoverage ? DynamicsAcaEngine.OffersConditionalSpousalCoverageBinary : 0);
      return coverageStatus;
    }
  }
}
