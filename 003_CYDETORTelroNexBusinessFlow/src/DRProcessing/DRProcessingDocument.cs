/*
 * Defines the localizable message keys for Delivery Request Processing windows, each taking one
 * {0} argument. It also defines the action chosen in pre-delivery request processing.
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

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    [CYDETOR.Localization.LocalizableString]
    public enum DRProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Delivery Request Processing List window.")]
        OpenedDeliveryRequestProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Delivery Order window.")]
        OpenedGenerateDeliveryOrderWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Pre-Delivery Request Processing window.")]
        OpenedPreDeliveryrequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Print Delivery Request Processing window.")]
        OpenedPrintDeliveryRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Delivery Request Processing.")]
        InquiredPrintDeliveryRequestProcessing
	}

    /// <summary>
    /// The ordinals are KIV 0, Search 1 and Listing 2. They match ShowAllInKIV, Search and Listing
    /// in DRProcessingFilterTypeOption position by position, so adding a member to only one of the
    /// two enums breaks that numeric correspondence.
    /// </summary>
    public enum PreDRProcessingAction
    {
        KIV,
        Search,
        Listing
    }
}
