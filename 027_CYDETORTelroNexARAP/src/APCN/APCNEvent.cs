/*
 * Declares three delegate types for A/P credit notes, each returning a bool: one takes no
 * arguments, one takes an account number, tax code and capital-goods flag, and one takes database
 * settings, a table and a tax severity.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
