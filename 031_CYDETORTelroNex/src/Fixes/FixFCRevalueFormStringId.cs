/*
 * Declares two localizable message keys for a foreign currency revaluation fix: a refusal text for
 * anyone but the ADMIN user and a success text, neither of which has a placeholder.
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
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixFCRevalueFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,

        [DefaultString("Fix Foreign Currency Revaluation completed successfully.")]
        ShowMessage_SuccessFixForeignCurrency,
    }
}
