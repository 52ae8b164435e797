using System;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraBars;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Common
{
    #region TaxSummaryCallerType
    /// <summary>
    /// Names the kind of module that opens the tax summary, so one summary screen can serve general
    /// ledger, A/R and A/P, and sales and purchase callers.
    /// </summary>
    public enum TaxSummaryCallerType
    {
        GL,
        ARAP,
        SalesPurchase,
        // The names the GL's (021) cash book and journal entry windows pass (aliases of GL).
        CashBook = GL, InvokeFromTransactionForm = GL,
        // The cash sale entries' (019) names (aliases of SalesPurchase).
        CashSales = SalesPurchase, CashSale = SalesPurchase,
        // The cash purchase entry's (028) name (alias of SalesPurchase).
        CashPurchase = SalesPurchase,
        // The goods received note entry's (028) name (alias of SalesPurchase).
        PurchaseGoodsReceivedNote = SalesPurchase,
    }
    #endregion

    #region TaxSummaryBy
    /// <summary>
    /// Chooses whether the tax summary groups its lines by tax code or by GST code.
    /// </summary>
    public enum TaxSummaryBy
    {
        TaxCode,
        GSTCode
    }
    #endregion

    #region IsPrintCancelledDocumentOption
    /// <summary>
    /// Kept only for code that still refers to it. New code should use the replacement named in the
    /// attribute, because the compiler warns on every use of this enum.
    /// </summary>
    [Obsolete("Use CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption instead.")]
    public enum IsPrintCancelledDocumentOption
    {
        Cancelled,
        Uncancelled,
        Both
    }
    #endregion

    #region IsPrintActiveDocumentOption
    /// <summary>
    /// Kept only for code that still refers to it. New code should use the replacement named in the
    /// attribute, because the compiler warns on every use of this enum.
    /// </summary>
    [Obsolete("Use CYDETOR.TelroNex.SearchFilter.ActiveDocumentOption instead.")]
    public enum IsPrintActiveDocumentOption
    {
        Active,
        Inactive,
        Both
    }
    #endregion
}
