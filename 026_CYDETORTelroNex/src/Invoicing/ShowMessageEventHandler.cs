/*
 * Callback that receives one message string and returns nothing.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void ShowMessageEventHandler(string msg);
}
