/*
 * Delegate returning a boolean decision for an account number, tax code and capital-goods flag.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
}
