/*
 * Gives the balance screens three localizable messages: no account number given, the account
 * number through {0}, and a document type that cannot be drilled into.
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.ARAP.CreditorBalance;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.DebtorBalance;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP
{
    [LocalizableString]
    public enum UCBalanceStringId
    {
        [DefaultString("No AccNo provided.")]
        ShowMessage_NoAccNo,
        [DefaultString("AccNo is {0}.")]
        ShowMessage_AccNo,
        [DefaultString("Invalid document type. Unable to drill down.")]
        ErrorMessage_InvalidDocType
    }
}
