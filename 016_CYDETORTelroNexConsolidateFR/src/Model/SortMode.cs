/*
 * Sort choices are valued by position, so None is 0 and the default.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum SortMode
	{
		None,
		AccNo,
		Description
	}
}
