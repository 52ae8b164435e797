/*
 * Sender-and-args event callback; it returns nothing, so handlers report back through e or side
 * effects.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public delegate void APPaymentGetGainLossEventHandler(object sender, APPaymentGetGainLossEventArgs e);
}
