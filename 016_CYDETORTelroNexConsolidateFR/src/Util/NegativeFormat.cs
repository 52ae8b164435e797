/*
 * Three ways to format negatives, fixed at the integers 0, 1 and 2.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Util
{
	public enum NegativeFormat
	{
		Normal = 0,
		Parenthesis = 1,
		Back = 2
	}
}
