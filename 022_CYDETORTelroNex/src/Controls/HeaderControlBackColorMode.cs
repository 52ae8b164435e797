/*
 * Two header background modes: Accounting (0) and POS (1).
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Controls
{
    public enum HeaderControlBackColorMode
    {
        Accounting,
        POS
    }
}
