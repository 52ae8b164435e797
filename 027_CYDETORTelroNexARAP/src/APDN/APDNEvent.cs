/*
 * Declares three bool-returning delegate types for A/P debit notes. They have the same names and
 * parameters as the credit note delegates but live in a separate namespace, so each module has its
 * own types.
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

namespace CYDETOR.TelroNex.ARAP.APDN
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();    
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
