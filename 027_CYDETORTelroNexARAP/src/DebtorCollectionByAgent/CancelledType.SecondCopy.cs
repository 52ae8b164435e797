/*
 * Same three cancellation choices, declared separately in this by-agent namespace.
 */
namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    public enum CancelledType
    {
        ShowAllDocument,
        ShowCancelledOnly,
        ShowUncancelledOnly
    }
}
