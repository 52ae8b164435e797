/*
 * Cash-flow categories are valued by position, so None is 0 and the default.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum CashFlowCategory
	{
		None,
		Operating,
		Investing,
		Financing
	};
}
