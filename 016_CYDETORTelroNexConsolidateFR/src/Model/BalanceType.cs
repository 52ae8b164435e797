/*
 * Two balance sides with explicit values: Debit is 0, Credit is 1.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum BalanceType
	{
		Debit = 0,
		Credit = 1
	}
}
