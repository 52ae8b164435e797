/*
 * Callback with no arguments whose bool result is the handler's answer.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
}
