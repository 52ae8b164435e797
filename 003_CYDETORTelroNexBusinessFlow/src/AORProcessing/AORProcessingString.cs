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

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    /// <summary>
    /// Log messages for assembly order request processing windows. Each default string has a single
    /// {0} slot, so callers pass exactly one argument.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum AORProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Assembly Order Request Processing List window.")]
        OpenedAORProcessingListWindow,
        [CYDETOR.Localization.DefaultString("{0} opened Generate Assembly Order window.")]
        OpenedGenerateAssemblyOrderWindow,
        /// <summary>
        /// The Opened message is logged when the print window appears. The Inquired message that
        /// follows covers running the inquiry from that window.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened Print Assembly Order Request Processing window.")]
        OpenedPrintAssemblyOrderRequestProcessingWindow,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Assembly Order Request Processing.")]
        InquiredPrintAssemblyOrderRequestProcessing
    }
}
