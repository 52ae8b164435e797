/*
 * Lists the localizable message keys for Purchase Request Processing windows, each filling {0}
 * from one format argument. It also lists the four actions available in pre-purchase request
 * processing.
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

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    [CYDETOR.Localization.LocalizableString]
    public enum PRProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Purchase Request Processing List window.")]
        OpenedPurchaseRequestProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Purchase Order window.")]
        OpenedGeneratePurchaseOrderWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Pre-Purchase Request Processing window.")]
        OpenedPrePurchaseRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Print Purchase Request Processing window.")]
        OpenedPrintPurchaseRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Purchase Request Processing.")]
        InquiredPrintPurchaseRequestProcessing
    }

    /// <summary>
    /// The ordinals are EmptyCreditor 0, KIV 1, Search 2 and Listing 3. They align by position with
    /// ShowEmptyCreditorOnly through Listing in PRProcessingFilterTypeOption, so a member added to
    /// only one of them breaks that numeric match.
    /// </summary>
    public enum PrePRProcessingAction
    {
        EmptyCreditor,
        KIV,
        Search,
        Listing
    }
}
