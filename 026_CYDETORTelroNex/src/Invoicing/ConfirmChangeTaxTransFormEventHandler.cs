/*
 * Bool callback handed DB settings, a DataTable and a TaxTransSeverity value.
 */
using CYDETOR.TelroNex.Tax;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
