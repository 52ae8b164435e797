/*
 * Three document filters by cancellation state; ShowAllDocument is 0.
 */
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    public enum CancelledType
    {
        ShowAllDocument,
        ShowCancelledOnly,
        ShowUncancelledOnly
    }
}
