namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	/// <summary>
	/// The implicit values from 0 to 7 follow declaration order, so add new members only at the
	/// end.
	/// </summary>
	public enum PeriodType
	{
		MTD,		// Month to Date
		QTD,		// Quarter to Date
		YTD,		// year to Date
		Month,	// specific month
		Quarter,	// specific quarter
		Year,		// specific year
		Absolute,	// Absolute value
		FixedDate	// Fixed Date - Balance B/F BS
	};
}
