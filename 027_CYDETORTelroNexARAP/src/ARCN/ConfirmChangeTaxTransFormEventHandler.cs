/*
 * Callback given a DBSetting, a DataTable and a TaxTransSeverity; it returns bool.
 */
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
