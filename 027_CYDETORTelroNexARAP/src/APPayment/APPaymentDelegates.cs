/*
 * Defines a void, event-style delegate taking a sender and APPaymentGetGainLossEventArgs.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public delegate void APPaymentGetGainLossEventHandler(object sender, APPaymentGetGainLossEventArgs e);
}
