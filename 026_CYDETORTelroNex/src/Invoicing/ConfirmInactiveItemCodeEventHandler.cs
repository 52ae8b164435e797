/*
 * Bool callback receiving invalidList as one string rather than a collection.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmInactiveItemCodeEventHandler(string invalidList);
}
