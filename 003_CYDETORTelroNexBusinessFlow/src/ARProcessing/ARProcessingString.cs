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

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    /// <summary>
    /// Log messages for assembly request processing windows. Each default string has one {0} slot,
    /// so callers pass exactly one argument.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum ARProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Assembly Request Processing List window.")]
        OpenedAssemblyRequestProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Assembly window.")]
        OpenedGenerateAssemblyWindow,
        /// <summary>
        /// The Opened message marks the print window appearing. The Inquired message that follows
        /// marks the report being run from it.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened Print Assembly Request Processing window.")]
        OpenedPrintAssemblyRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Assembly Request Processing.")]
        InquiredPrintAssemblyRequestProcessing
    }
}
