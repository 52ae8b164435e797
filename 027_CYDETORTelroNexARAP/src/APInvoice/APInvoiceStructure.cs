/*
 * Declares three bool-returning confirmation callbacks; the two whose names match the APDeposit
 * ones are still distinct types, so instances don't convert between them.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
