/*
 * Declares a delegate type that takes no arguments and returns bool.
 */
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();
}
