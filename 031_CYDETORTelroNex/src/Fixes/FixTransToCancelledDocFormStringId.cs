/*
 * Declares two localizable message keys for the transfer to cancelled documents fix: an ADMIN-only
 * refusal and a success text, neither taking arguments.
 */
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixTransToCancelledDocFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Transfer To Cancelled Documents completed successfully.")]
        ShowMessage_SuccessFixTransToCancelledDoc,
    }
}
