/*
 * Callback that takes one long dtlKey value and returns nothing.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void ShowSerialNumberEntryFormEventHandler(long dtlKey);
}
