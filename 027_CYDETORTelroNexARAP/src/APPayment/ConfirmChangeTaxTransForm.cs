/*
 * Declares the callback for confirming tax transaction changes; it receives a DBSetting, a
 * DataTable and a TaxTransSeverity, and answers with bool.
 */
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
