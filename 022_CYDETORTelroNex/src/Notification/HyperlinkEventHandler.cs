/*
 * Event signature for hyperlink events, passing the sender and a HyperlinkEventArgs.
 */
namespace CYDETOR.TelroNex.Notification
{
    delegate void HyperlinkEventHandler(object sender, HyperlinkEventArgs e);
}
