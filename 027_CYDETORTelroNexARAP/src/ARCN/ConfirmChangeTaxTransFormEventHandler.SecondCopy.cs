/*
 * Delegate returning a boolean decision from database settings, a data table and a tax transaction
 * severity.
 */
using CYDETOR.TelroNex.Tax;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
