/*
 * Three cancellation choices: ShowAll (0), Cancelled (1), UnCancelled (2).
 */
namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    public enum CancelledOption
    {
        ShowAll,
        Cancelled,
        UnCancelled,
    }
}
