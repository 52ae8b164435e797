/*
 * Bool callback handed a long detail key and an item code string.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmChangingItemCodeEventHandler(long dtlKey, string itemCode);
}
