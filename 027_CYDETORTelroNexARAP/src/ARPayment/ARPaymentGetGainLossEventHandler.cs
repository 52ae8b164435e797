/*
 * Declares a void delegate type taking a sender object and ARPaymentGetGainLossEventArgs.
 */
namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public delegate void ARPaymentGetGainLossEventHandler(object sender, ARPaymentGetGainLossEventArgs e);
}
