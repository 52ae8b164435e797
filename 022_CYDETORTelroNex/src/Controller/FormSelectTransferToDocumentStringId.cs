/*
 * Default prompt asking the user to select a document to drill down into.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Controller
{
    [LocalizableString()]
    internal enum FormSelectTransferToDocumentStringId
    {
        [DefaultString("Please select a document to drill down.")]
        PleaseSelectADocument
    }
}
