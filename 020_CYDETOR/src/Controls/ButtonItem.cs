/*
 * Declares the handler signature for button item click events.
 */
namespace CYDETOR.Controls
{
    public delegate void ButtonItemClickEventHandler(object sender, ButtonItemClickEventArgs e);
}
