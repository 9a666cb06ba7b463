namespace Syvetix.AffordableCareAct
{
	public class Aca1095Lines14To16Results
	{
		public int MonthIndex { get; internal set; }
		public string Line14Code { get; internal set; }
		public int DPICoverageCode { get; internal set; }
		public bool IsRequiredToReportEmployeeCost { get; internal set; }
		public string Line16Code { get; internal set; }
		public string Line15Amount { get; internal set; }
	}
}
