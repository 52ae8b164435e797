/*
 * Rounding choices with explicit values 0 to 2, so reordering members keeps their numbers.
 */
namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
	public enum Roundings
	{
		StandardRounding	= 0,
		RoundUpto			= 1,
		RoundDownto			= 2,
	}
}
