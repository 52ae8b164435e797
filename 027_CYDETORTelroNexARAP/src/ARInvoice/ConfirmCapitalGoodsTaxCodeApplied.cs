/*
 * Declares a bool-returning delegate type taking accNo, taxCode and isCapitalGoodsTaxCode.
 */
namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
}
