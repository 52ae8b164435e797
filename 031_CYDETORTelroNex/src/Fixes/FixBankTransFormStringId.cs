/*
 * Declares localizable message keys for a bank transaction fix, each paired through DefaultString
 * with its default text. The seven Repost members each carry one {0} placeholder, so code that
 * formats them must pass one argument; the other members take none.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting one shifts the
    /// numeric value of every member after it.
    /// </summary>
    [LocalizableString]
    public enum FixBankTransFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Bank Transaction completed successfully.")]
        ShowMessage_SuccessFixBankTrans,

        [DefaultString("Repost A/R Payment {0}")]
        RepostARPayment,

        [DefaultString("Repost A/R Refund {0}")]
        RepostARRefund,

        [DefaultString("Repost A/R Deposit {0}")]
        RepostARDeposit,

        [DefaultString("Repost A/P Payment {0}")]
        RepostAPPayment,

        [DefaultString("Repost A/P Refund {0}")]
        RepostAPRefund,

        [DefaultString("Repost A/P Deposit {0}")]
        RepostAPDeposit,

        [DefaultString("Fix Bank Charges completed successfully.")]
        ShowMessage_SuccessFixBankCharges,

        [DefaultString("Repost Cash Transaction {0}")]
        RepostCashTransaction,
    }
}
