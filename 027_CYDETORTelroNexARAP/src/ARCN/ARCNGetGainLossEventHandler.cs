/*
 * Delegate for handlers that receive ARCNGetGainLossEventArgs from a sender.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate void ARCNGetGainLossEventHandler(object sender, ARCNGetGainLossEventArgs e);
}
