/*
 * Price check outcomes, where AboveMaximum and BelowMinimum alias values 0 and 1, and a
 * minimum/maximum price pair.
 */
namespace CYDETOR.TelroNex.Common
{
    public enum PriceStatus
    {
        AboveMaximumPrice,
        BelowMinimumPrice,
        NormalPrice,
        AboveMaximum = AboveMaximumPrice, BelowMinimum = BelowMinimumPrice
    }

    public struct MinMaxPrice
    {
        public decimal MinPrice;
        public decimal MaxPrice;
    }
}
