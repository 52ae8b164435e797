/*
 * Signature for handlers told a grid update begins, given a masterView flag.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void BeginGridUpdateEventHandler(bool masterView);
}
