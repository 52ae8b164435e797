/*
 * The same three cancellation filters as the DebtorCollection enum, but a separate type.
 */
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    public enum CancelledType
    {
        ShowAllDocument,
        ShowCancelledOnly,
        ShowUncancelledOnly
    }
}
