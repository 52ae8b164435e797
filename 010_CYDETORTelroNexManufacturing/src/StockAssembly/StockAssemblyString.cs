/*
 * Display labels, validation messages and audit-log templates for stock assembly documents, their
 * list, their listings and batch printing, each member holding its wording in a DefaultString
 * attribute. Values follow declaration order from ItemType = 0, so inserting a member renumbers
 * every member after it. In the two-argument audit templates {0} fills the sentence subject and
 * {1} the document, and callers must pass them in that order.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    [LocalizableString]
    public enum StockAssemblyString
    {
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Doc No")]
        DocNo,
        [DefaultString("Doc Date")]
        DocDate,
        [DefaultString("Serial No List")]
        SerialNoList,
        [DefaultString("Print?")]
        Print,
        /// <summary>
        /// OverheadCost and OverHeadCost further down are distinct members whose texts differ only
        /// in letter case; pick by member name, not by text.
        /// </summary>
        [DefaultString("Overhead Cost")]
        OverheadCost,
        [DefaultString("Remark")]
        Remark,
        /// <summary>
        /// Stock_Assembly is the plain caption, while StockAssembly further down takes a {0}
        /// argument: formatting it with "SA-1" gives "Stock Assembly SA-1".
        /// </summary>
        [DefaultString("Stock Assembly")]
        Stock_Assembly,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Assembly Cost")]
        AssemblyCost,
        /// <summary>
        /// The trailing underscore marks the variant whose text ends in a period; DepartmentNo just
        /// below has none, and ProjectNo_ and ProjectNo follow the same pattern.
        /// </summary>
        [DefaultString("Department No.")]
        DepartmentNo_,
        [DefaultString("Department No")]
        DepartmentNo,
        [DefaultString("Project No.")]
        ProjectNo_,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Numbering")]
        Numbering,
        [DefaultString("OverHead Cost")]
        OverHeadCost,
        [DefaultString("Sub-Total")]
        SubTotal,
        [DefaultString("Item Cost")]
        ItemCost,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Department")]
        Department,
        [DefaultString("Project")]
        Project,
        [DefaultString("Location")]
        Location,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("Item Further Description")]
        ItemFurtherDescription,
        [DefaultString("Item Description")]
        ItemDescription,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Detail Search Fields")]
        DetailSearchFields,
        [DefaultString("Cancelled Document")]
        CancelledDocument,
        [DefaultString("Last Modified")]
        LastModified,
        [DefaultString("Created Timestamp")]
        CreatedTimestamp,
        [DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultString("Created User ID")]
        CreatedUserID,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo,
        [DefaultString("Remark 1")]
        Remark1,
        [DefaultString("Remark 2")]
        Remark2,
        [DefaultString("Remark 3")]
        Remark3,
        [DefaultString("Remark 4")]
        Remark4,
        [DefaultString("Note")]
        Note,
        [DefaultString("Total")]
        Total,
        [DefaultString("Description")]
        Description,
        [DefaultString("Stock Assembly Date")]
        StockAssemblyDate,
        [DefaultString("Stock Assembly No.")]
        StockAssemblyNo,
        [DefaultString("Master Search Fields")]
        MasterSearchField,
        /// <summary>
        /// These two validation messages are complete sentences with no placeholders, so they need
        /// no arguments.
        /// </summary>
        [DefaultString("Finish Goods Location should not leave blank.")]
        FinishGoodsLocationShouldNotBlank,
        [DefaultString("Finish Goods Item Code should not leave blank.")]
        FinishGoodsItemCodeShouldNotBlank,
        [DefaultString("Dismantled")]
        Dismantled,
        [DefaultString("Cancelled")]
        Cancelled,
        /// <summary>
        /// The slash joins two print functions in one fixed caption that takes no arguments.
        /// </summary>
        [DefaultString("Batch Print Stock Assembly / Print Stock Assembly Listing")]
        BatchPrintStockAssembly_PrintStockAssemblyListing,
        [DefaultString("Print Stock Assembly Detail Listing")]
        PrintStockAssemblyDetailListing,
        [DefaultString("{0} opened Stock Assembly List window.")]
        OpenStockAssembly,
        [DefaultString("Stock Assembly {0}")]
        StockAssembly,
        /// <summary>
        /// Edit-mode viewing and plain viewing have separate templates, chosen by mode;
        /// ViewStockAssembly with ("ADMIN", "SA-1") yields "ADMIN viewed Stock Assembly SA-1."
        /// </summary>
        [DefaultString("{0} viewed Stock Assembly {1} in edit mode.")]
        ViewStockAssemblyInEditMode,
        [DefaultString("{0} viewed Stock Assembly {1}.")]
        ViewStockAssembly,
        [DefaultString("{0} edited Stock Assembly {1}.")]
        EditedStockAssembly,
        /// <summary>
        /// The cancel and un-cancel templates are in present tense, unlike the past-tense create,
        /// update and delete templates that follow.
        /// </summary>
        [DefaultString("{0} cancels Stock Assembly {1}.")]
        CancelStockAssembly,
        [DefaultString("{0} un-cancels Stock Assembly {1}.")]
        UncancelStockAssembly,
        [DefaultString("{0} created new Stock Assembly {1}.")]
        CreatedNewStockAssembly,
        [DefaultString("{0} updated Stock Assembly {1}.")]
        UpdatedStockAssembly,
        [DefaultString("{0} deleted Stock Assembly {1}.")]
        DeletedStockAssembly,
        [DefaultString("{0} opened Print Stock Assembly Detail Listing window.")]
        OpenedPrintStockAssemblyDetailListing,
        [DefaultString("{0} inquired on Print Stock Assembly Detail Listing.")]
        InquiredPrintStockAssemblyDetailListing,
        [DefaultString("Stock Assembly Detail Listing")]
        StockAssemblyDetailListing,
        [DefaultString("{0} opened Print Stock Assembly Listing window.")]
        OpenedPrintStockAssemblyListing,
        [DefaultString("{0} inquired on Print Stock Assembly Listing.")]
        InquiredPrintStockAssemblyListing,
        [DefaultString("{0} inquired on Batch Print Stock Assembly.")]
        InquiredBatchPrintStockAssembly,
        [DefaultString("Batch Stock Assembly")]
        BatchStockAssembly,
        [DefaultString("Stock Assembly Listing")]
        StockAssemblyListing,
        [DefaultString("Batch Print Stock Assembly")]
        BatchPrintStockAssembly,
        [DefaultString("Print Stock Assembly Listing")]
        PrintStockAssemblyListing,
        /// <summary>
        /// The document reference sits inside square brackets, so passing "SA-1" gives "Print Stock
        /// Assembly [SA-1]"; C# allows the trailing comma after this last member.
        /// </summary>
        [DefaultString("Print Stock Assembly [{0}]")]
        PrintStockAssembly,
    }
}
