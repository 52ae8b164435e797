/*
 * Localizable texts for item group maintenance and the stock group report. Field captions, the
 * word "to", audit trail lines, a validation message and window audit messages sit in one internal
 * enum. The report header lines sit in a public enum. Only code inside this assembly can use the
 * internal enum, while the report criteria enum is visible to other assemblies.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    /// <summary>
    /// The field captions come first, followed by the single word "to". The audit trail, validation
    /// and window messages come after them.
    /// </summary>
    [LocalizableString]
    internal enum ItemGroupString
    {
        [DefaultString("Balance Stock Account Code")]
        BalanceStockAccountCode,
        [DefaultString("Short Code")]
        ShortCode,
        [DefaultString("Purchase Return Account Code")]
        PurchaseReturnAccountCode,
        [DefaultString("Purchase Account Code")]
        PurchaseAccountCode,
        [DefaultString("Purchase Discount Account Code")]
        PurchaseDiscountAccountCode,
        [DefaultString("Sales Discount Account Code")]
        SalesDiscountAccountCode,
        [DefaultString("Sales Return Account Code")]
        SalesReturnAccountCode,
        [DefaultString("Sales Account Code")]
        SalesAccountCode,
        [DefaultString("Cash Sale Account Code")]
        CashSaleAccountCode,
        [DefaultString("Note")]
        Note,
        [DefaultString("Desc2")]
        Desc2,
        [DefaultString("Description")]
        Description,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("to")] To,
        /// <summary>
        /// These three audit trail lines each take one placeholder after the item group label. The
        /// Updated and Deleted messages below take two.
        /// </summary>
        [DefaultString("Delete Item Group: {0}")]
        DeleteItemGroupAuditTrail,
        [DefaultString("Edit Item Group: {0}")]
        EditItemGroupAuditTrail,
        [DefaultString("New Item Group: {0}")]
        NewItemGroupAuditTrail,
        [DefaultString("Empty Item Group is not allowed.")]
        NotAllowedEmptyItemGroup,
        [DefaultString("{0} opened Item Group Maintenance window.")]
        OpenedItemGroupMaintenanceWindow,
        [DefaultString("{0} created new Item Group.")]
        CreatedItemGroup,
        [DefaultString("{0} updated Item Group {1}.")]
        UpdatedItemGroup,
        [DefaultString("{0} deleted Item Group {1}.")]
        DeletedItemGroup,
        [DefaultString("{0} opened Print Stock Group Listing.")]
        OpenedPrintStockGroupListing,
        [DefaultString("{0} inquired on Print Stock Group Listing.")]
        InquiredPrintStockGroupListing,
        [DefaultString("Stock Group Report.")]
        StockGroupReport,
    }

    /// <summary>
    /// Report header lines for the stock group listing. FilterOpt fills {0}, and NoFilter is the
    /// fixed line used when there is no filter.
    /// </summary>
    [LocalizableString]
    public enum StockGroupReportingCriteriaStringId
    {
        [DefaultString("Filter Options: No Filter")]
        NoFilter,
        [DefaultString("Filter Options: {0}")]
        FilterOpt,
        [DefaultString("Report Options: Sort By: Item Group")]
        SortByItemGroup,
        [DefaultString("Report Options: Sort By: Description")]
        SortByDescription,
        [DefaultString("Item Group" )]          ItemGroup
    }
}
