/*
 * Bool callback handed a long detail key and a location string.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmChangingLocationEventHandler(long dtlKey, string location);
}
