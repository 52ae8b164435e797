/*
 * Declares a single localizable message key, ShowMessage_FinishFix, whose default text has no
 * placeholder and so needs no formatting arguments.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixRevalueFormStringId
    {       
        [DefaultString("Finish Fix.")]
        ShowMessage_FinishFix,
    }
}
