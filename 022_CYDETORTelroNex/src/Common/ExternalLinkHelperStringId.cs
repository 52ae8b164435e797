/*
 * Default texts for confirming a deletion: the question shown and the Delete caption.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum ExternalLinkHelperStringId
    {
        [DefaultString("Are You Sure You Want To Delete?")]
        ConfirmToDelete,

        [DefaultString("Delete")]
        Delete
    }
}
