/*
 * Parameterless bool callback; a multicast invocation returns only the last handler's result.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfimUpdatePriceBookRulesEventHandler();
}
