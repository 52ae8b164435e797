/*
 * Parameterless void callback; attached handlers run in subscription order.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void EndGridUpdateEventHandler();
}
