/*
 * Three choices with fixed integers: All 0, Debtor 1, Creditor 2.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Util
{
	public enum TBReportType
	{
		All = 0, 
		Debtor = 1, 
		Creditor = 2
	}
}
