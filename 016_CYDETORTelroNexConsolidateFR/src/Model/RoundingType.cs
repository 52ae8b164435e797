/*
 * Each rounding member's value is the number in its name, and only None is 0.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum RoundingType
	{
		None = 0, 
		Ten = 10, 
		Hundred = 100, 
		Thousand = 1000, 
		TenThousand = 10000 
	};
}
