/*
 * Three cancellation choices: all documents, cancelled only, uncancelled only (values 0-2).
 */
namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    public enum CancelledType
    {
        ShowAllDocument,
        ShowCancelledOnly,
        ShowUncancelledOnly
    }
}
