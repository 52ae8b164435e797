/*
 * Void callback receiving QuotationCalcSubTotalEventArgs as its single argument.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void CalcSubTotalEventHandler(QuotationCalcSubTotalEventArgs e);
}
