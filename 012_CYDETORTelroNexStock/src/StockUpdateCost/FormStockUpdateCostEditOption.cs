/*
 * Carries one boolean option, ShowProceedNewStockUpdateCost, which starts true unless a caller
 * sets it.
 */
namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    public class FormStockUpdateCostEditOption
    {
        public bool ShowProceedNewStockUpdateCost { get; set; } = true;
    }
}
