/*
 * Delegate taking no arguments and returning a boolean answer.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
}
