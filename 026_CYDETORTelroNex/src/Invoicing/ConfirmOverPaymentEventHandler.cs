/*
 * Bool callback taking no arguments; only the returned bool carries the answer.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmOverPaymentEventHandler();
}
