/*
 * Declares a bool-returning delegate type that receives a DBSetting, a DataTable and a
 * TaxTransSeverity value.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
