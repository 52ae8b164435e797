/*
 * Names four arithmetic operations for a global price change calculation.
 */
namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public enum CalculateMethods
    {
        Multiply,
        Divide,
        Add,
        Subtract
    }
}
