/*
 * Four amount kinds with explicit integers: Difference 0, Begin 1, End 2, NetCash 3.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum AmountType
	{
		Difference = 0,
		Begin = 1,
		End = 2,
		NetCash = 3
	};
}
