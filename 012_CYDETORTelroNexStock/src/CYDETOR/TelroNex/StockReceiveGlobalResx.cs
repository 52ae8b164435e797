/*
 * Declares the stock receive module's three localizable enums: master column captions, detail
 * column captions, and messages whose default texts carry format placeholders. Each member's
 * DefaultStringAttribute holds its English default text. No member sets a value, so each takes its
 * zero-based position within its own enum. The nested namespace places all three in
 * CYDETOR.TelroNex.Stock.StockReceive.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    namespace Stock.StockReceive
    {
        /// <summary>
        /// The master grid and audit trail column captions of the StockReceive, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockReceiveColumnStringId
        {
            /// <summary>
            /// StockReceive is 0, DocumentNo 1, Date 2, and so on by position. Inserting a member
            /// above another shifts every later value, so appending at the end keeps existing
            /// numbers stable.
            /// </summary>
            [DefaultStringAttribute("Stock Receive")]
            StockReceive,

            [DefaultStringAttribute("Document No.")]
            DocumentNo,

            [DefaultStringAttribute("Date")]
            Date,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Ref. Doc. No.")]
            RefDocNo,

            /// <summary>
            /// Remark1 to Remark4 are this enum's own members with fixed defaults. RemarkNameEntity
            /// takes its captions from ReportColumnStringId, not from these.
            /// </summary>
            [DefaultStringAttribute("Remark 1")]
            Remark1,

            [DefaultStringAttribute("Remark 2")]
            Remark2,

            [DefaultStringAttribute("Remark 3")]
            Remark3,

            [DefaultStringAttribute("Remark 4")]
            Remark4,

            /// <summary>
            /// MasterSearchFields has the value 9 here, but 0 in the transfer, UOM conversion and
            /// write-off master enums. Equal names across these enums never imply equal values.
            /// </summary>
            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            /// <summary>
            /// StockReceiveNo and StockReceiveDate say the same as DocumentNo and Date with the
            /// module's name added. Being separate members, each pair can be translated on its own.
            /// </summary>
            [DefaultStringAttribute("Stock Receive No")]
            StockReceiveNo,

            [DefaultStringAttribute("Stock Receive Date")]
            StockReceiveDate,

            [DefaultStringAttribute("Total")]
            Total,

            [DefaultStringAttribute("Note")]
            Note,

            [DefaultStringAttribute("Created User ID")]
            CreatedUserID,

            [DefaultStringAttribute("Last Modified User ID")]
            LastModifiedUserID,

            [DefaultStringAttribute("Created Timestamp")]
            CreatedTimestamp,

            [DefaultStringAttribute("Last Modified")]
            LastModified,

            /// <summary>
            /// The trailing comma after the last member is valid C#, so a new member can be
            /// appended without editing this line.
            /// </summary>
            [DefaultStringAttribute("Cancelled Document")]
            CancelledDocument,
        }

        /// <summary>
        /// The detail grid and audit trail column captions of the StockReceive, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockReceiveDetailColumnStringId
        {
            /// <summary>
            /// Values restart at 0 with Detail. StockReceiveDetailColumnStringId.Detail and
            /// StockReceiveColumnStringId.StockReceive therefore share 0 but are distinct types.
            /// </summary>
            [DefaultStringAttribute("Detail")]
            Detail,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("UOM")]
            UOM,

            /// <summary>
            /// Description also exists in the master enum. The two members are separate, so master
            /// and detail captions may differ once translated.
            /// </summary>
            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Location")]
            Location,

            [DefaultStringAttribute("Batch No.")]
            BatchNo,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Quantity")]
            Quantity,

            [DefaultStringAttribute("Unit Cost")]
            UnitCost,

            [DefaultStringAttribute("Serial No List")]
            SerialNoList,

            [DefaultStringAttribute("Numbering")]
            Numbering,

            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,

            [DefaultStringAttribute("Item Description")]
            ItemDescription,

            [DefaultStringAttribute("Item Further Description")]
            ItemFurtherDescription,

            [DefaultStringAttribute("Project")]
            Project,

            [DefaultStringAttribute("Department")]
            Department,

            [DefaultStringAttribute("Sub-Total")]
            SubTotal,
        }

        /// <summary>
        /// The messages and captions of the StockReceive, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockReceiveString
        {
            /// <summary>
            /// Under composite formatting, a translation that uses an index past the arguments
            /// supplied throws FormatException. Translations should keep exactly the placeholders
            /// of the default.
            /// </summary>
            [DefaultStringAttribute("Stock Receive {0}")]
            StockReceive,

            /// <summary>
            /// {0} and {1} pick their arguments by index, not by place. A translation may write
            /// them in either order and each still shows the same value.
            /// </summary>
            [DefaultStringAttribute("Create New Stock Receive {0} {1}")]
            CreateNewStockReceive,

            [DefaultStringAttribute("Updated Stock Receive {0} {1}")]
            UpdatedStockReceive,

            [DefaultStringAttribute("Deleted Stock Receive {0} {1}")]
            DeletedStockReceive,

            [DefaultStringAttribute("View Stock Receive In Edit Mode {0} {1}")]
            ViewStockReceiveInEditMode,

            [DefaultStringAttribute("View Stock Receive {0} {1}")]
            ViewStockReceive,

            [DefaultStringAttribute("Stock Receive Detail Listing")]
            StockReceiveDetailListing,

            [DefaultStringAttribute("Edited Stock Receive {0} {1}")]
            EditedStockReceive,

            [DefaultStringAttribute("Uncancel Stock Receive {0} {1}")]
            UncancelStockReceive,

            [DefaultStringAttribute("Cancel Stock Receive {0} {1}")]
            CancelStockReceive,

            /// <summary>
            /// Unlike the other messages, {0} opens this sentence rather than following the module
            /// name.
            /// </summary>
            [DefaultStringAttribute("{0} opened Stock Receive window.")]
            OpenedStockReceiveWindow,

            [DefaultStringAttribute("Batch Print Stock Receive / Print Stock Receive Listing")]
            BatchPrintStockReceiveOrStockReceiveListing,

            [DefaultStringAttribute("Print Stock Receive Detail Listing")]
            PrintStockReceiveDetailListing,
        }
    }
}
