/*
 * Declares localizable message keys for a post to detail fix: an ADMIN-only refusal, two success
 * texts, and two texts that each carry one {0} placeholder.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixPostToDetailProbFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Post To Detail Problem completed successfully.")]
        ShowMessage_SuccessFixPostToDetailProb,

        [DefaultString("Re-upgrade Last Year Balance completed successfully.")]
        ShowMessage_SuccessReupgradeLastYearBal,

        /// <summary>
        /// Both {0} texts need exactly one argument; if String.Format is given no value for the
        /// slot, it throws FormatException.
        /// </summary>
        [DefaultString("Repost Cash Book Entry {0}")]
        RepostCashBookEntry,

        [DefaultString("This function will retrieve the Post To Detail status of Cash Book Entry of TelroNex XP or Premier 3.5 and repost the Cash Book Entry in {0}.")]
        RetrievePostToDetailStatus,
    }
}
