/*
 * Declares two bool-returning confirmation callbacks for deposit tax handling, one parameterless,
 * one taking settings, table and severity.
 */
using System.Data;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
