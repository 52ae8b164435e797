#region Using Directives

using System.Collections.Generic;
using System.Data.SqlClient;

using CYDETOR.TelroNex.PeriodCheck;
using CYDETOR.TelroNex.UOM;
using CYDETOR.TelroNex.ReferenceNo;
using CYDETOR.TelroNex.CustomField;
using CYDETOR.TelroNex.StockControl;
using CYDETOR.TelroNex.TemporaryOpenDocument;
using CYDETOR.TelroNex.ArAp;
using CYDETOR.TelroNex.InventorySetting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.DocumentFiltering;
using CYDETOR.TelroNex.MasterSetting;
using CYDETOR.TelroNex.DefaultValue;
using CYDETOR.TelroNex.ProjectDimension;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Manufacturing.AssemblyOrder;
using CYDETOR.TelroNex.Formula;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SalesOrderProcessing.SalesOrder;
using CYDETOR.TelroNex.Manufacturing.AssemblyOrderRequest;
using CYDETOR.TelroNex.Invoicing.Service;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.BDO;
using CYDETOR.TelroNex.CurrentDocument;
using CYDETOR.TelroNex.AccountQuery;
using CYDETOR.TelroNex.PurchaseOrderProcessing.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.View;
using CYDETOR.TelroNex.Document;
using CYDETOR.Formula.TreeBuilder;
using CYDETOR.Formula;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    /// <summary>
    /// Log messages for delivery request processing windows. Each default string has one {0} slot,
    /// so callers pass exactly one argument.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum DRProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Delivery Request Processing List window.")]
        OpenedDeliveryRequestProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Delivery Order window.")]
        OpenedGenerateDeliveryOrderWindow,
        /// <summary>
        /// The member name spells "request" in lower case. Keep it as it is, since callers
        /// reference the member by this exact name.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened Pre-Delivery Request Processing window.")]
        OpenedPreDeliveryrequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Print Delivery Request Processing window.")]
        OpenedPrintDeliveryRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Delivery Request Processing.")]
        InquiredPrintDeliveryRequestProcessing
	}

    /// <summary>
    /// Pre-delivery actions, parallel to DRProcessingFilterTypeOption: KIV, Search and Listing have
    /// the values 0, 1 and 2 in both.
    /// </summary>
    public enum PreDRProcessingAction
    {
        KIV,
        Search,
        Listing
    }
}
