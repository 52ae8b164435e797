/*
 * Four underline modes are valued by position, from PeriodRange 0 through Custom 3.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum UnderlineMode
	{
		PeriodRange,
		Numeric,
		All,
		Custom
	};
}
