/*
 * Declares a void handler type that takes a sender and ARPaymentGetGainLossEventArgs.
 */
namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public delegate void ARPaymentGetGainLossEventHandler(object sender, ARPaymentGetGainLossEventArgs e);
}
