/*
 * Declares a five-member form-action enum and a void delegate taking a sender and a
 * ContraGetGainLossEventArgs; neither carries logic.
 */
using CYDETOR.Localization;
using CYDETOR.Data;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    public enum ContraFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }

    public delegate void ContraGetGainLossEventHandler(object sender, ContraGetGainLossEventArgs e);
}
