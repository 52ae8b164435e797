/*
 * Gathers the stock issue enums: the modes of the issue screens, captions for master and detail
 * columns, and texts for postings, log entries, report titles and window captions. Localizable
 * members take their default text from DefaultStringAttribute, and values follow declaration order
 * from 0. StockIssueAction, unlike StockAdjustmentAction, carries no Serializable attribute.
 */
namespace CYDETOR.TelroNex
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using CYDETOR.Localization;

    namespace Stock.StockIssue
    {
        /// <summary>
        /// New is 0, View 1 and Edit 2. Since 0 is what a field of this type holds before
        /// assignment, an unset action reads as New.
        /// </summary>
        public enum StockIssueAction
        {
            New,
            View,
            Edit
        }


        /// <summary>
        /// Master column captions. They match the stock adjustment set member for member and carry
        /// the same numbers; only the three members that hold the document name differ.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockIssueColumnStringId
        {
            [DefaultStringAttribute("Stock Issue")]
            StockIssue,

            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock Issue No.")]
            StockIssueNo,

            [DefaultStringAttribute("Stock Issue Date")]
            StockIssueDate,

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
        /// Detail captions with the same names as the stock adjustment detail set, in a different
        /// order: Project No. and Department No. come before Project and Department, and Sub-Total
        /// comes before Quantity. So SubTotal is 13 here but 16 in
        /// StockAdjustmentDetailColumnStringId, and matching the two sets by number pairs wrong
        /// captions.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockIssueDetailColumnStringId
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

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Project")]
            Project,

            [DefaultStringAttribute("Department")]
            Department,

            [DefaultStringAttribute("Sub-Total")]
            SubTotal,

            [DefaultStringAttribute("Quantity")]
            Quantity,

            [DefaultStringAttribute("Unit Cost")]
            UnitCost,

            [DefaultStringAttribute("Serial No List")]
            SerialNoList,

            [DefaultStringAttribute("Numbering")]
            Numbering
        }


        /// <summary>
        /// Posting, log, report and window texts. PostFromStockIssue comes first, so each later
        /// member is numbered one higher than its stock adjustment counterpart; for example,
        /// ViewStockIssue is 4 where ViewStockAdjustment is 3.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockIssueString
        {
            /// <summary>
            /// PostFromStockIssue takes one {0}, placed after the colon.
            /// </summary>
            [DefaultStringAttribute("Post from Stock Issue: {0}")]
            PostFromStockIssue,

            [DefaultStringAttribute("{0} opened Stock Issue window.")]
            OpenedStockIssueWindow,

            [DefaultStringAttribute("Stock Issue {0}")]
            StockIssue,

            /// <summary>
            /// {0} is the subject and {1} is the issue named. Formatting through String.Format with
            /// only one argument throws FormatException.
            /// </summary>
            [DefaultStringAttribute("{0} viewed Stock Issue {1} in edit mode.")]
            ViewStockIssueInEditMode,

            [DefaultStringAttribute("{0} viewed Stock Issue {1}.")]
            ViewStockIssue,

            [DefaultStringAttribute("{0} cancels Stock Issue {1}.")]
            CancelStockIssue,

            [DefaultStringAttribute("{0} un-cancels Stock Issue {1}.")]
            UncancelStockIssue,

            [DefaultStringAttribute("{0} edited Stock Issue {1}.")]
            EditedStockIssue,

            /// <summary>
            /// The print window texts come in open and inquiry pairs, each with a single {0}.
            /// </summary>
            [DefaultStringAttribute("{0} opened Print Stock Issue Detail Listing window.")]
            OpenedPrintStockIssueDetailListingWindow,

            [DefaultStringAttribute("{0} inquired on Print Stock Issue Detail Listing.")]
            InquiredPrintStockIssueDetailListing,

            [DefaultStringAttribute("Stock Issue Detail Listing")]
            StockIssueDetailListing,

            [DefaultStringAttribute("{0} opened Print Stock Issue Listing window.")]
            OpenedPrintStockIssueListingWindow,

            [DefaultStringAttribute("{0} inquired on Print Stock Issue Listing.")]
            InquiredPrintStockIssueListing,

            /// <summary>
            /// BatchPrintStockIssue reads Batch Stock Issue, and PrintStockIssueListing reads Stock
            /// Issue Listing, so the text does not follow the member name.
            /// </summary>
            [DefaultStringAttribute("Batch Stock Issue")]
            BatchPrintStockIssue,

            [DefaultStringAttribute("Stock Issue Listing")]
            PrintStockIssueListing,

            /// <summary>
            /// Create, update and delete entries each take the subject as {0} and the issue as {1}.
            /// </summary>
            [DefaultStringAttribute("{0} created new Stock Issue {1}.")]
            CreateNewStockIssue,

            [DefaultStringAttribute("{0} updated Stock Issue {1}.")]
            UpdatedStockIssue,

            [DefaultStringAttribute("{0} deleted Stock Issue {1}.")]
            DeletedStockIssue,

            /// <summary>
            /// Combined title for batch printing and the listing, with no placeholders.
            /// </summary>
            [DefaultStringAttribute("Batch Print Stock Issue / Print Stock Issue Listing")]
            BatchPrintStockIssueOrStockIssueListing,

            [DefaultStringAttribute("Print Stock Issue Detail Listing")]
            PrintStockIssueDetailListing
        }
    }
}
