/*
 * Declares three localizable string tables for stock cost updates: master column captions, detail
 * column captions, and messages and window titles. Each member's DefaultStringAttribute holds its
 * default text. Numbered placeholders mark where callers supply values, and their count differs
 * from member to member. Localizer.GetString takes members of such enums and returns their current
 * text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    namespace Stock.StockUpdateCost
    {
        /// <summary>
        /// The master grid and audit trail column captions of the StockUpdateCost, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUpdateCostColumnStringId
        {
            /// <summary>
            /// The master captions from StockUpdateCost through CancelledDocument take two format
            /// arguments where they have placeholders.
            /// </summary>
            [DefaultStringAttribute("Stock Update Cost {0} {1}")]
            StockUpdateCost,

            [DefaultStringAttribute("Document No. {0} {1}")]
            DocumentNo,

            [DefaultStringAttribute("Date {0} {1}")]
            Date,

            [DefaultStringAttribute("Description {0} {1}")]
            Description,

            [DefaultStringAttribute("Update To Real Cost {0} {1}")]
            UpdateToRealCost,

            /// <summary>
            /// From here to the end of this enum the captions have no placeholders and need no
            /// arguments.
            /// </summary>
            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock Update Cost No")]
            StockUpdateCostNo,

            [DefaultStringAttribute("Stock Update Cost Date")]
            StockUpdateCostDate,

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

            [DefaultStringAttribute("Cancelled Document")]
            CancelledDocument,
        }

        /// <summary>
        /// The detail grid and audit trail column captions of the StockUpdateCost, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUpdateCostDetailColumnStringId
        {
            [DefaultStringAttribute("Detail {0} {1}")]
            Detail,

            /// <summary>
            /// ItemCode and UOM take three arguments, where the other detail captions take two. A
            /// caller filling them with string.Format must pass all three or the call throws
            /// FormatException.
            /// </summary>
            [DefaultStringAttribute("Item Code {0} {1} {2}")]
            ItemCode,

            [DefaultStringAttribute("UOM {0} {1} {2}")]
            UOM,

            [DefaultStringAttribute("Description {0} {1}")]
            Description,

            [DefaultStringAttribute("Old Cost {0} {1}")]
            OldCost,

            [DefaultStringAttribute("New Cost {0} {1}")]
            NewCost,

            /// <summary>
            /// The search-field heading has no placeholder, like its master counterpart.
            /// </summary>
            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,
        }

        /// <summary>
        /// The messages and captions of the StockUpdateCost, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUpdateCostString
        {
            [DefaultStringAttribute("View Stock Update Cost In Edit Mode {0} {1}")]
            ViewStockUpdateCostInEditMode,

            [DefaultStringAttribute("View Stock Update Cost {0} {1}")]
            ViewStockUpdateCost,

            /// <summary>
            /// This StockUpdateCost takes one argument, unlike the two of the member of the same
            /// name in StockUpdateCostColumnStringId. They belong to different enums, so they do
            /// not clash.
            /// </summary>
            [DefaultStringAttribute("Stock Update Cost {0}")]
            StockUpdateCost,

            [DefaultStringAttribute("Edited Stock Update Cost {0} {1}")]
            EditedStockUpdateCost,

            [DefaultStringAttribute("Uncancel Stock Update Cost {0} {1}")]
            UncancelStockUpdateCost,

            [DefaultStringAttribute("Cancel Stock Update Cost {0} {1}")]
            CancelStockUpdateCost,

            [DefaultStringAttribute("Create New Stock Update Cost {0} {1}")]
            CreateNewStockUpdateCost,

            /// <summary>
            /// Updated and Deleted take three arguments, one more than the other action messages
            /// above them.
            /// </summary>
            [DefaultStringAttribute("Updated Stock Update Cost {0} {1} {2}")]
            UpdatedStockUpdateCost,

            [DefaultStringAttribute("Deleted Stock Update Cost {0} {1} {2}")]
            DeletedStockUpdateCost,

            /// <summary>
            /// The window-opened and inquiry messages take a single argument.
            /// </summary>
            [DefaultStringAttribute("Opened Print Stock Update Cost Listing Window {0}")]
            OpenedPrintStockUpdateCostListingWindow,

            [DefaultStringAttribute("Inquired Print Stock Update Cost Listing {0}")]
            InquiredPrintStockUpdateCostListing,

            /// <summary>
            /// The batch print and listing titles from here down, except the window message below,
            /// have no placeholders and are used as written.
            /// </summary>
            [DefaultStringAttribute("Batch Print Stock Update Cost")]
            BatchPrintStockUpdateCost,

            [DefaultStringAttribute("Print Stock Update Cost Listing")]
            PrintStockUpdateCostListing,

            [DefaultStringAttribute("Stock Update Cost Detail Listing")]
            StockUpdateCostDetailListing,

            [DefaultStringAttribute("Opened Stock Update Cost Window {0}")]
            OpenedStockUpdateCostWindow,

            [DefaultStringAttribute("Batch Print Stock Update Cost Or Stock Update Cost Listing")]
            BatchPrintStockUpdateCostOrStockUpdateCostListing,

            [DefaultStringAttribute("Print Stock Update Cost Detail Listing")]
            PrintStockUpdateCostDetailListing,
        }
    }
}
