/*
 * Row kinds are valued by position: Text 0, Account 1, Formula 2, so Text is the default.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum RowType
	{
		Text,
		Account,
		Formula
	};
}
