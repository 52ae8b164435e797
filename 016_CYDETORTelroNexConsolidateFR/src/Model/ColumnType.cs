/*
 * Three column kinds are valued by position: Description 0, PeriodRange 1, Expression 2.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum ColumnType
	{
		Description,
		PeriodRange,
		Expression
	}
}
