/*
 * Declares localizable message keys for a cash sale fix: an ADMIN-only refusal, a success text,
 * and a repost text whose {0} placeholder needs one argument.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixORNoFromCashSaleFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Bank Transaction completed successfully.")]
        ShowMessage_SuccessFixBankTrans,

        [DefaultString("Repost Cash Sale {0}")]
        RepostCashSale,
    }
}
