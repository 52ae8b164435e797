/*
 * Declares the refund copy of the bool confirmation callback; inside this namespace, the
 * unqualified name binds here before the imported APPayment one.
 */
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
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
}
