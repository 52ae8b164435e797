/*
 * Collects shared localizable labels for the stock module as one enum marked LocalizableString:
 * report captions, option labels, batch-print titles and permission messages. Each member's
 * English default text comes from its DefaultString attribute. Some texts are fixed labels and
 * others are templates with {0}, typically paired as a caption with a filled-in value. Values are
 * implicit, so Cancelled is 0 and each following member adds one.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockStringId
    {
        [DefaultString("Cancelled")]
        Cancelled,

        /// <summary>
        /// {0} is placed between "Edit" and "MRU Items", so the filled-in value becomes part of the
        /// title.
        /// </summary>
        [DefaultString("Edit {0} MRU Items")]
        EditRemarkMRUItems,

        /// <summary>
        /// {0} takes a count, e.g. 42 gives "Total number: 42".
        /// </summary>
        [DefaultString("Total number: {0}")]
        TotalNumber,

        [DefaultString("Consign In")]
        ConsignIn,

        [DefaultString("Consign Out")]
        ConsignOut,

        [DefaultString("All")]
        All,

        [DefaultString("Document No")]
        DocumentNo,

        [DefaultString("Document Date")]
        DocumentDate,

        [DefaultString("Item")]
        Item,

        /// <summary>
        /// The batch-print and listing titles come in pairs, one pair per stock document kind, from
        /// adjustment through write off. Each pair keeps the Batch Print / Print ... Listing
        /// wording.
        /// </summary>
        [DefaultString("Batch Print Stock Adjustment")]
        BatchPrintStockAdjustment,

        [DefaultString("Print Stock Adjustment Listing")]
        PrintStockAdjustmentListing,

        [DefaultString("Batch Print Stock Issue")]
        BatchPrintStockIssue,

        [DefaultString("Print Stock Issue Listing")]
        PrintStockIssueListing,

        [DefaultString("Batch Print Stock Receive")]
        BatchPrintStockReceive,

        [DefaultString("Print Stock Receive Listing")]
        PrintStockReceiveListing,

        [DefaultString("Batch Print Stock Transfer")]
        BatchPrintStockTransfer,

        [DefaultString("Print Stock Transfer Listing")]
        PrintStockTransferListing,

        [DefaultString("Batch Print Stock UOM Conversion")]
        BatchPrintStockUOMConversion,

        [DefaultString("Print Stock UOM Conversion Listing")]
        PrintStockUOMConversionListing,

        [DefaultString("Batch Print Stock Update Cost")]
        BatchPrintStockUpdateCost,

        [DefaultString("Print Stock Update Cost Listing")]
        PrintStockUpdateCostListing,

        [DefaultString("Batch Print Stock Write Off")]
        BatchPrintStockWriteOff,

        [DefaultString("Print Stock Write Off Listing")]
        PrintStockWriteOffListing,

        /// <summary>
        /// This and the From Date, To Date and Date texts carry a label, a colon, then {0}. The
        /// filled-in value appears after the colon as given, with no formatting applied by the text
        /// itself.
        /// </summary>
        [DefaultString("Report Date: {0}")]
        ReportDate,

        [DefaultString("Doc Date")]
        DocDate,

        [DefaultString("Doc No")]
        DocNo,

        [DefaultString("Item Code")]
        ItemCode,

        [DefaultString("Item Group")]
        ItemGroup,

        [DefaultString("Item Type")]
        ItemType,

        [DefaultString("Location")]
        Location,

        [DefaultString("Project No")]
        ProjectNo,

        [DefaultString("Department No")]
        DepartmentNo,

        [DefaultString("Group By")]
        GroupBy,

        [DefaultString("From Location")]
        FromLocation,

        [DefaultString("To Location")]
        ToLocation,

        [DefaultString("From Date: {0}")]
        FromDate,

        [DefaultString("To Date: {0}")]
        ToDate,

        [DefaultString("Show By Location")]
        ShowByLocation,

        /// <summary>
        /// Follows the same label-colon-{0} pattern as Batch Option and Item Active Option. Here
        /// {0} holds the chosen UOM option's wording.
        /// </summary>
        [DefaultString("UOM Options: {0}")]
        UOMOption,

        [DefaultString("Stock Item")]
        StockItem,

        [DefaultString("Stock Group")]
        StockGroup,

        [DefaultString("Date: {0}")]
        Date,

        [DefaultString("By Location")]
        ByLocation,

        [DefaultString("Batch Option: {0}")]
        BatchOption,

        [DefaultString("Print Active Item")]
        PrintActiveItem,

        [DefaultString("Print Inactive Item")]
        PrintInactiveItem,

        [DefaultString("Include Zero Balance")]
        IncludeZeroBalance,

        [DefaultString("Use Company Name")]
        UseCompanyName,

        [DefaultString("Include Non Transaction Item(s)")]
        IncludeNonTransactionItem,

        [DefaultString("Location Code")]
        LocationCode,

        [DefaultString("Stock Item Type")]
        StockItemType,

        [DefaultString("Stock Item Batch Number")]
        StockItemBatch,

        [DefaultString("Sales Consignment")]
        SalesConsignment,

        [DefaultString("Purchase Consignment")]
        PurchaseConsignment,

        [DefaultString("Show By Branch")]
        ShowByBranch,

        [DefaultString("Use Desc2 for Header")]
        UseDesc2ForHeader,

        [DefaultString("Use Desc for Header")]
        UseDescForHeader,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Show Batch No")]
        ShowBatchNo,

        [DefaultString("Detail")]
        Detail,

        [DefaultString("Calculate All UOMs")]
        CalculateAllUOMs,

        /// <summary>
        /// This &amp; is followed by a space and sits between two phrases, unlike the &amp; before
        /// a letter in the Options captions of the other enums.
        /// </summary>
        [DefaultString("Include Outstanding P/O & Outstanding S/O")]
        IncludeOutstandingPOOutstandingSO,

        [DefaultString("Show Batch")]
        ShowBatch,

        [DefaultString("Don't Show Batch")]
        DontShowBatch,

        [DefaultString("Include Empty Batch")]
        IncludeEmptyBatch,

        /// <summary>
        /// The text already contains two colons, and {0} takes the number of aging months, e.g. 6
        /// gives "Grid Options : Aging Months: 6".
        /// </summary>
        [DefaultString("Grid Options : Aging Months: {0}")]
        GridOptionsAgingMonths,

        [DefaultString("Show Quantity")]
        ShowQuantity,

        [DefaultString("Show Cost")]
        ShowCost,

        [DefaultString("Item Active Option: {0}")]
        ItemActiveOption,

        [DefaultString("None")]
        None,

        /// <summary>
        /// The text itself limits merging to FIFO and LIFO, and there is no space before the
        /// opening parenthesis.
        /// </summary>
        [DefaultString("Merge Same Cost(FIFO and LIFO only)")]
        MergeSameCostFIFOAndLIFO,

        [DefaultString("Stock Location: {0}")]
        StockLocation,

        [DefaultString("Do Not Show Zero Balance Quantity")]
        DoNotShowZeroBalanceQuantity,

        [DefaultString("Do Not Show Zero Balance Quantity And Zero Balance Cost")]
        DoNotShowZeroBalanceQuantityAndZeroBalanceCost,

        [DefaultString("Show All Records")]
        ShowAllRecords,

        [DefaultString("Print Stock Control")]
        PrintStockControl,

        [DefaultString("Print Non-Stock Control")]
        PrintNonStockControl,

        /// <summary>
        /// {0} is the document number. This text and the preview and export texts below differ only
        /// in the verb, so each action reports its own refusal.
        /// </summary>
        [DefaultString("You do not have the permission to print a printed Document No. {0}.")]
        NoPermissionToPrintPrintedDocument,

        [DefaultString("You do not have the permission to preview a printed Document No. {0}.")]
        NoPermissionToPreviewPrintedDocument,

        [DefaultString("You do not have the permission to export a printed Document No. {0}.")]
        NoPermissionToExportPrintedDocument
    }
}
