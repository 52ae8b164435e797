/*
 * Declares two bool-returning confirmation callbacks; the second receives a database setting, a
 * DataTable and a severity.
 */
namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
