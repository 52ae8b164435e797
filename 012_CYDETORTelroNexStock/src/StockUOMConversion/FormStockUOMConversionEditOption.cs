/*
 * Holds one option flag, ShowProceedNewStockUOMConversion, which starts true unless a caller sets
 * it to false.
 */
namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    public class FormStockUOMConversionEditOption
    {
        public FormStockUOMConversionEditOption()
        { }

        public bool ShowProceedNewStockUOMConversion { get; set; } = true;
    }
}
