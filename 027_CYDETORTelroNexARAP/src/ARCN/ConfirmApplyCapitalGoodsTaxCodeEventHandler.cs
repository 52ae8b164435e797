/*
 * Callback given an account, a tax code and a capital-goods flag; it returns bool.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
}
