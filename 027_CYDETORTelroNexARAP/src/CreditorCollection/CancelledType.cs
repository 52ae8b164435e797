/*
 * Three-way filter on cancelled status, with ShowAllDocument as value 0.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorCollection
{
    public enum CancelledType
    {
        ShowAllDocument,
        ShowCancelledOnly,
        ShowUncancelledOnly
    }
}
