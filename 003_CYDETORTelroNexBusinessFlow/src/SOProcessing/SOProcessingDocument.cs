/*
 * Declares three-stage status enums for assembly order, delivery order and order processing, plus
 * a selector for the kind of update. It also declares the message key logged when the Sales Order
 * Processing List window opens.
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

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    /// <summary>
    /// Each status enum runs NotYetProcess 0, the Requested stage 1 and the Finish stage 2. Numeric
    /// order therefore follows stage order, and inserting a member shifts every later value.
    /// </summary>
    public enum AORPStatus
    {
        NotYetProcess,
        AssemblyOrderProcessingRequested,
        FinishAssemblyOrderProcessing
    }

    public enum DPStatus
    {
        NotYetProcess,
        DeliveryOrderProcessingRequested,
        FinishDeliveryOrderProcessing
    }

    public enum OPStatus
    {
        NotYetProcess,
        OrderProcessingRequested,
        FinishOrderProcessing
    }

    /// <summary>
    /// Differs from the AOProcessing UpdateType: it has DRProcessing instead of ARProcessing, and
    /// PRProcessing is 0 here but 1 there. Only AORProcessing has the same ordinal, 2, in both.
    /// </summary>
    public enum UpdateType
    {
        PRProcessing,
        DRProcessing,
        AORProcessing
    }

    [CYDETOR.Localization.LocalizableString]
    public enum SOProcessingString
    {
        [CYDETOR.Localization.DefaultString("{0} opened Sales Order Processing List window.")]
        OpenedSalesOrderProcessingListWindow
    }
}
