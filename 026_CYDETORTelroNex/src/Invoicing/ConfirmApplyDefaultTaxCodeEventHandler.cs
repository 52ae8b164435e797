/*
 * Bool callback with no arguments; the handler's return value is its answer.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
}
