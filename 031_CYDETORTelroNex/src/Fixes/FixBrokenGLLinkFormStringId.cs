/*
 * Declares localizable message keys for a broken G/L link fix, each with default text from
 * DefaultString. The success text takes one {0} argument, while the delete text takes two, {0} and
 * {1}, in that order.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixBrokenGLLinkFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Broken G/L Details completed successfully with {0} broken link.")]
        ShowMessage_SuccessFixBrokenGLDetails,

        [DefaultString("Delete broken G/L Details: {0}, Source Key = {1}")]
        DeleteBrokenGLDetails,
    }
}
