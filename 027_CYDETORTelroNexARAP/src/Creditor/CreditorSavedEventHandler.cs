/*
 * Delegate signature for handlers taking a sender and CreditorSavedEventArgs, returning nothing.
 */
namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public delegate void CreditorSavedEventHandler(object sender, CreditorSavedEventArgs e);
}
