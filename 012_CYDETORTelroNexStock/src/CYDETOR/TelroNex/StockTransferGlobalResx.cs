/*
 * Declares the stock transfer module's localizable enums: master and detail column captions,
 * messages with format placeholders, and two captions of the entry form's dialogs. Each member's
 * DefaultStringAttribute gives its English default text. Members carry no explicit values, so each
 * equals its zero-based position within its own enum. The nested namespace places them in
 * CYDETOR.TelroNex.Stock.StockTransfer.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    namespace Stock.StockTransfer
    {
        /// <summary>
        /// The master grid and audit trail column captions of the StockTransfer, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockTransferColumnStringId
        {
            /// <summary>
            /// MasterSearchFields is 0 here. In StockReceiveColumnStringId the same name is 9, so a
            /// value from one enum cannot be read as the other.
            /// </summary>
            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock Transfer No")]
            StockTransferNo,

            [DefaultStringAttribute("Stock Transfer Date")]
            StockTransferDate,

            /// <summary>
            /// FromLocation and ToLocation appear only in this master enum. The transfer detail
            /// enum has no Location member, unlike the receive and write-off detail enums.
            /// </summary>
            [DefaultStringAttribute("From Location")]
            FromLocation,

            [DefaultStringAttribute("To Location")]
            ToLocation,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Total")]
            Total,

            [DefaultStringAttribute("Note")]
            Note,

            [DefaultStringAttribute("Remark 1")]
            Remark1,

            [DefaultStringAttribute("Remark 2")]
            Remark2,

            [DefaultStringAttribute("Remark 3")]
            Remark3,

            [DefaultStringAttribute("Remark 4")]
            Remark4,

            [DefaultStringAttribute("Ref. Doc. No.")]
            RefDocNo,

            [DefaultStringAttribute("Created User ID")]
            CreatedUserID,

            [DefaultStringAttribute("Last Modified User ID")]
            LastModifiedUserID,

            [DefaultStringAttribute("Created Timestamp")]
            CreatedTimestamp,

            [DefaultStringAttribute("Last Modified")]
            LastModified,

            [DefaultStringAttribute("Cancelled Document")]
            CancelledDocument,

            /// <summary>
            /// StockTransfer, DocumentNo and Date follow the audit columns, which makes
            /// StockTransfer 18, DocumentNo 19 and Date 20.
            /// </summary>
            [DefaultStringAttribute("Stock Transfer")]
            StockTransfer,

            [DefaultStringAttribute("Document No.")]
            DocumentNo,

            [DefaultStringAttribute("Date")]
            Date,

            /// <summary>
            /// Reason, AuthorisedBy and Ref have no counterpart in the receive, UOM conversion or
            /// write-off column enums. Ref is a member apart from RefDocNo, with its own shorter
            /// default.
            /// </summary>
            [DefaultStringAttribute("Reason")]
            Reason,

            [DefaultStringAttribute("Authorised By")]
            AuthorisedBy,

            [DefaultStringAttribute("Ref")]
            Ref,
        }

        /// <summary>
        /// The detail grid and audit trail column captions of the StockTransfer, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockTransferDetailColumnStringId
        {
            /// <summary>
            /// The detail enum starts again at 0 with DetailSearchFields. Detail, which is 0 in the
            /// receive detail enum, is 12 here.
            /// </summary>
            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("Item Description")]
            ItemDescription,

            [DefaultStringAttribute("Item Further Description")]
            ItemFurtherDescription,

            /// <summary>
            /// Project and ProjectNo are separate members with different defaults, as are
            /// Department and DepartmentNo, so their captions change independently.
            /// </summary>
            [DefaultStringAttribute("Project")]
            Project,

            [DefaultStringAttribute("Department")]
            Department,

            [DefaultStringAttribute("Batch No.")]
            BatchNo,

            [DefaultStringAttribute("UOM")]
            UOM,

            [DefaultStringAttribute("Quantity")]
            Quantity,

            [DefaultStringAttribute("Unit Cost")]
            UnitCost,

            [DefaultStringAttribute("Sub-Total")]
            SubTotal,

            [DefaultStringAttribute("Numbering")]
            Numbering,

            [DefaultStringAttribute("Detail")]
            Detail,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Serial No List")]
            SerialNoList,
        }

        /// <summary>
        /// The messages and captions of the StockTransfer, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockTransferString
        {
            /// <summary>
            /// This message takes only {0}. The Edited, Uncancel, Cancel, View, Create, Updated and
            /// Deleted messages each take {0} and {1}.
            /// </summary>
            [DefaultStringAttribute("Stock Transfer {0}")]
            StockTransfer,

            [DefaultStringAttribute("Edited Stock Transfer {0} {1}")]
            EditedStockTransfer,

            [DefaultStringAttribute("Uncancel Stock Transfer {0} {1}")]
            UncancelStockTransfer,

            [DefaultStringAttribute("Cancel Stock Transfer {0} {1}")]
            CancelStockTransfer,

            [DefaultStringAttribute("View Stock Transfer In Edit Mode {0} {1}")]
            ViewStockTransferInEditMode,

            [DefaultStringAttribute("View Stock Transfer {0} {1}")]
            ViewStockTransfer,

            [DefaultStringAttribute("Stock Transfer Detail Listing")]
            StockTransferDetailListing,

            /// <summary>
            /// A translation may reorder the two placeholders, such as "{1} {0}". Each index still
            /// selects the same argument, so only their positions in the text change.
            /// </summary>
            [DefaultStringAttribute("Create New Stock Transfer {0} {1}")]
            CreateNewStockTransfer,

            [DefaultStringAttribute("Updated Stock Transfer {0} {1}")]
            UpdatedStockTransfer,

            [DefaultStringAttribute("Deleted Stock Transfer {0} {1}")]
            DeletedStockTransfer,

            /// <summary>
            /// This message has no placeholder, so its text is complete without arguments.
            /// </summary>
            [DefaultStringAttribute("Different From Location And To Location")]
            DifferentFromLocationAndToLocation,

            /// <summary>
            /// {0} opens this sentence, as in the stock receive window message.
            /// </summary>
            [DefaultStringAttribute("{0} opened Stock Transfer window.")]
            OpenedStockTransferWindow,

            [DefaultStringAttribute("Batch Print Stock Transfer / Print Stock Transfer Listing")]
            BatchPrintStockTransferOrStockTransferListing,

            [DefaultStringAttribute("Print Stock Transfer Detail Listing")]
            PrintStockTransferDetailListing,
        }

        /// <summary>Captions of the stock transfer entry form's dialogs.</summary>
        [LocalizableStringAttribute()]
        public enum StockTransEntryStringId
        {
            /// <summary>
            /// This enum uses the shortened name StockTrans. FurtherDescription is 0 and
            /// CopyFromOtherStockTrans is 1.
            /// </summary>
            [DefaultStringAttribute("Further Description")]
            FurtherDescription,

            [DefaultStringAttribute("Copy From Other Stock Transfer")]
            CopyFromOtherStockTrans,
        }
    }
}
