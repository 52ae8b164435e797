/*
 * Standard sender-and-arguments signature for print events carrying PrintEventArgs.
 */
namespace CYDETOR.TelroNex.Controls
{
    public delegate void PrintEventHandler(object sender, PrintEventArgs e);
}
