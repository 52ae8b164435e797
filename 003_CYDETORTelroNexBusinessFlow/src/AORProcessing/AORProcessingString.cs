/*
 * Holds the localizable message keys for Assembly Order Request Processing. Each default text is a
 * template whose single {0} slot is filled from one argument when the message is formatted.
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

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    [CYDETOR.Localization.LocalizableString]
    public enum AORProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Assembly Order Request Processing List window.")]
        OpenedAORProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Assembly Order window.")]
        OpenedGenerateAssemblyOrderWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Print Assembly Order Request Processing window.")]
        OpenedPrintAssemblyOrderRequestProcessingWindow,
        /// <summary>
        /// The three keys above record a window being opened. This one records an inquiry on the
        /// print processing, so its default text reads "inquired on" instead of "opened".
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Assembly Order Request Processing.")]
        InquiredPrintAssemblyOrderRequestProcessing
    }
}
