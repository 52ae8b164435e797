/*
 * Supplies the localizable message keys for Assembly Request Processing activity. Every default
 * string holds one {0} placeholder, which is supplied as a single argument at format time.
 */
#region Using Directives

using System.Collections.Generic;
using System.Data.SqlClient;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Document;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    [CYDETOR.Localization.LocalizableString]
    public enum ARProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Assembly Request Processing List window.")]
        OpenedAssemblyRequestProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Assembly window.")]
        OpenedGenerateAssemblyWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Print Assembly Request Processing window.")]
        OpenedPrintAssemblyRequestProcessingWindow,
        /// <summary>
        /// Pairs with OpenedPrintAssemblyRequestProcessingWindow. That key covers opening the print
        /// window, and this one covers an inquiry on the same print processing.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Assembly Request Processing.")]
        InquiredPrintAssemblyRequestProcessing
    }
}
