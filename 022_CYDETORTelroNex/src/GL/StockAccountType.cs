/*
 * Stock account kinds: opening, closing and balance stock.
 */
namespace CYDETOR.TelroNex.GL
{
    public enum StockAccountType
    {
        OpenStock,
        CloseStock,
        BalanceStock
    }
}
