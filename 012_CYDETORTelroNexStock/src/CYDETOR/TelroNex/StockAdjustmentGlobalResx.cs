/*
 * Gathers the stock adjustment enums: the modes New, View and Edit, the captions for master and
 * detail columns, and the texts for log entries, report titles and window captions. Each
 * localizable member pairs with its default text through DefaultStringAttribute. Values come from
 * declaration order starting at 0, so New is 0 and Edit is 2. Moving or inserting a member
 * renumbers every member after it.
 */
namespace CYDETOR.TelroNex
{
    using System;
    using System.Collections.Generic;
    using CYDETOR.Localization;

    namespace Stock.StockAdjustment
    {
        /// <summary>
        /// New is 0, View 1 and Edit 2. If values are stored or serialized by number, reordering
        /// these members changes what existing data reads back as.
        /// </summary>
        [Serializable]
        public enum StockAdjustmentAction
        {
            New,
            View,
            Edit
        }


        /// <summary>
        /// Captions for the master record columns: number, date, total, note, four remarks, the
        /// created and modified user and timestamp fields, and the cancelled flag.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockAdjustmentColumnStringId
        {
            [DefaultStringAttribute("Stock Adjustment")]
            StockAdjustment,

            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock Adjustment No.")]
            StockAdjustmentNo,

            [DefaultStringAttribute("Stock Adjustment Date")]
            StockAdjustmentDate,

            [DefaultStringAttribute("Total")]
            Total,

            [DefaultStringAttribute("Note")]
            Note,

            [DefaultStringAttribute("Document No.")]
            DocumentNo,

            [DefaultStringAttribute("Date")]
            Date,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Ref. Doc. No.")]
            RefDocNo,

            [DefaultStringAttribute("Remark 1")]
            Remark1,

            [DefaultStringAttribute("Remark 2")]
            Remark2,

            [DefaultStringAttribute("Remark 3")]
            Remark3,

            [DefaultStringAttribute("Remark 4")]
            Remark4,

            [DefaultStringAttribute("Created User ID")]
            CreatedUserID,

            [DefaultStringAttribute("Last Modified User ID")]
            LastModifiedUserID,

            [DefaultStringAttribute("Created Timestamp")]
            CreatedTimestamp,

            [DefaultStringAttribute("Last Modified")]
            LastModified,

            [DefaultStringAttribute("Cancelled Document")]
            CancelledDocument
        }


        /// <summary>
        /// Captions for detail lines, covering item, unit of measure, location, batch, project,
        /// department, quantity, unit cost, serial numbers, sub-total and numbering.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockAdjustmentDetailColumnStringId
        {
            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,

            [DefaultStringAttribute("Detail")]
            Detail,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("UOM")]
            UOM,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Item Description")]
            ItemDescription,

            [DefaultStringAttribute("Item Further Description")]
            ItemFurtherDescription,

            [DefaultStringAttribute("Location")]
            Location,

            [DefaultStringAttribute("Batch No.")]
            BatchNo,

            /// <summary>
            /// Project and ProjectNo, like Department and DepartmentNo, are separate members with
            /// separate texts, so changing one caption leaves the other unchanged.
            /// </summary>
            [DefaultStringAttribute("Project")]
            Project,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department")]
            Department,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Quantity")]
            Quantity,

            [DefaultStringAttribute("Unit Cost")]
            UnitCost,

            [DefaultStringAttribute("Serial No List")]
            SerialNoList,

            [DefaultStringAttribute("Sub-Total")]
            SubTotal,

            [DefaultStringAttribute("Numbering")]
            Numbering
        }


        /// <summary>
        /// Log, report and window texts. In the two-slot entries, {0} is the subject and {1} is the
        /// adjustment named, so both arguments are needed in that order. With A and X1, the view
        /// entry reads A viewed Stock Adjustment X1.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockAdjustmentString
        {
            [DefaultStringAttribute("{0} opened Stock Adjustment window.")]
            OpenedStockAdjustmentWindow,

            /// <summary>
            /// StockAdjustment takes a single {0}, unlike the two-slot log texts around it.
            /// </summary>
            [DefaultStringAttribute("Stock Adjustment {0}")]
            StockAdjustment,

            [DefaultStringAttribute("{0} viewed Stock Adjustment {1} in edit mode.")]
            ViewStockAdjustmentInEditMode,

            [DefaultStringAttribute("{0} viewed Stock Adjustment {1}.")]
            ViewStockAdjustment,

            [DefaultStringAttribute("{0} cancels Stock Adjustment {1}.")]
            CancelStockAdjustment,

            [DefaultStringAttribute("{0} un-cancels Stock Adjustment {1}.")]
            UncancelStockAdjustment,

            [DefaultStringAttribute("{0} edited Stock Adjustment {1}.")]
            EditedStockAdjustment,

            /// <summary>
            /// The detail listing and the listing each come as a pair: one log text for opening the
            /// print window and one for running the inquiry, each with a single {0}.
            /// </summary>
            [DefaultStringAttribute("{0} opened Print Stock Adjustment Detail Listing window.")]
            OpenedPrintStockAdjustmentDetailListingWindow,

            [DefaultStringAttribute("{0} inquired on Print Stock Adjustment Detail Listing.")]
            InquiredPrintStockAdjustmentDetailListing,

            [DefaultStringAttribute("Stock Adjustment Detail Listing")]
            StockAdjustmentDetailListing,

            [DefaultStringAttribute("{0} opened Print Stock Adjustment Listing window.")]
            OpenedPrintStockAdjustmentListingWindow,

            [DefaultStringAttribute("{0} inquired on Print Stock Adjustment Listing.")]
            InquiredPrintStockAdjustmentListing,

            /// <summary>
            /// Member names do not always echo their text. BatchPrintStockAdjustment reads Batch
            /// Stock Adjustment, and PrintStockAdjustmentListing reads Stock Adjustment Listing.
            /// </summary>
            [DefaultStringAttribute("Batch Stock Adjustment")]
            BatchPrintStockAdjustment,

            [DefaultStringAttribute("Stock Adjustment Listing")]
            PrintStockAdjustmentListing,

            /// <summary>
            /// Create, update and delete entries each take the subject as {0} and the adjustment as
            /// {1}.
            /// </summary>
            [DefaultStringAttribute("{0} created new Stock Adjustment {1}.")]
            CreateNewStockAdjustment,

            [DefaultStringAttribute("{0} updated Stock Adjustment {1}.")]
            UpdatedStockAdjustment,

            [DefaultStringAttribute("{0} deleted Stock Adjustment {1}.")]
            DeletedStockAdjustment,

            /// <summary>
            /// Combined title covering batch printing and the listing. Like the title after it, it
            /// has no placeholders.
            /// </summary>
            [DefaultStringAttribute("Batch Print Stock Adjustment / Print Stock Adjustment Listing")]
            BatchPrintStockAdjustmentOrStockAdjustmentListing,

            [DefaultStringAttribute("Print Stock Adjustment Detail Listing")]
            PrintStockAdjustmentDetailListing
        }
    }
}
