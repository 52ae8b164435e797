using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    /// <summary>
    /// MainTransaction is 0, so it is the default value.
    /// </summary>
    public enum ActionType
    {
        MainTransaction,
        PurchasePaymentTransaction,
        // The creditor list (the main transaction query), which a report builder run limits to
        // 50 rows (alias, same value).
        ReportBuilder = MainTransaction
    }

    /// <summary>
    /// Setting ShowAll to 0 makes it the default. Cancelled and UnCancelled follow as 1 and 2.
    /// </summary>
    public enum CancelledOption
    {
        ShowAll = 0,
        Cancelled,
        UnCancelled
    }
}
