using System;

namespace Syvetix.AffordableCareAct
{
	/// <summary>
	/// Inputs for Line14 from a single month in the code.
	/// </summary>
	public class Aca1095Lines14To16Inputs
	{
		/// <summary>
		/// The builders in DynamicsAcaEngine set this to the month's zero-based position, 0 to 11.
		/// </summary>
		public Int32 MonthIndex { get; set; }
		public CoverageCodeInputs CoverageCodeInputs { get; set; }
		public Int32 DPICoverageCode { get; set; }
		public decimal LowestMVCost { get; set; }
		public SafeHarborCodeInputs SafeHarborCodeInputs { get; set; }
	}

	public class CoverageCodeInputs
	{
		public AcaCoverageStatus MECSelf { get; set; }
		public AcaCoverageStatus MECSpouse { get; set; }
		public AcaCoverageStatus MECDependents { get; set; }
		public AcaCoverageStatus MinimumValue { get; set; }
		public AcaCoverageStatus Affordability { get; set; }
		public bool IsEnrolledInOfferedMEC { get; set; }
		public bool IsNonFullTimeEnrolledInSelfInsuredMec { get; set; }
		public bool WasEverFullTimeDuringYear { get; set; }
		public bool IsOfferedButTerminated { get; set; }
		public bool IsSpousalConditionallyOffered { get; set; }
	}

	public class SafeHarborCodeInputs
	{
		public AcaSafeHarbor SafeHarbor { get; set; }
		public bool IsEnrolledInMEC { get; set; }
	}
}
