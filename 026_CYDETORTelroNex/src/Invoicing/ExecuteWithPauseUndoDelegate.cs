/*
 * Void callback receiving a Windows Forms MethodInvoker as its only argument.
 */
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void ExecuteWithPauseUndoDelegate(MethodInvoker sDelegate);
}
