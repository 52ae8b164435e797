/*
 * Declares the refund copy of the tax-transaction confirmation callback with identical parameters;
 * code in this namespace binds the unqualified name here, not to the imported APPayment type.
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
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
