/*
 * Delegate signature for handlers taking a sender and DebtorSavedEventArgs, returning nothing.
 */
namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public delegate void DebtorSavedEventHandler(object sender, DebtorSavedEventArgs e);
}
