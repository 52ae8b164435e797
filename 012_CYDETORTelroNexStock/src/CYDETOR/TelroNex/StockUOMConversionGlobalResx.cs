/*
 * Declares the stock UOM conversion module's three localizable enums: master column captions,
 * detail column captions, and messages. Each member's DefaultStringAttribute holds the English
 * default text. Members carry no explicit values, so each equals its zero-based declaration
 * position. The nested namespace places them in CYDETOR.TelroNex.Stock.StockUOMConversion.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    namespace Stock.StockUOMConversion
    {
        /// <summary>
        /// The master grid and audit trail column captions of the StockUOMConversion, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUOMConversionColumnStringId
        {
            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock UOM Conversion No")]
            StockUOMConversionNo,

            [DefaultStringAttribute("Stock UOM Conversion Date")]
            StockUOMConversionDate,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Note")]
            Note,

            /// <summary>
            /// FromDocType and FromDocNo are found only in this master enum. Unlike the receive,
            /// transfer and write-off masters, it has no Total, Remark1 to Remark4 or RefDocNo
            /// member.
            /// </summary>
            [DefaultStringAttribute("From Doc Type")]
            FromDocType,

            [DefaultStringAttribute("From Doc No")]
            FromDocNo,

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
            /// StockUOMConversion is 12, after the audit columns. DocumentNo is then 13 and Date
            /// 14.
            /// </summary>
            [DefaultStringAttribute("Stock UOM Conversion")]
            StockUOMConversion,

            [DefaultStringAttribute("Document No.")]
            DocumentNo,

            [DefaultStringAttribute("Date")]
            Date,
        }

        /// <summary>
        /// The detail grid and audit trail column captions of the StockUOMConversion, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUOMConversionDetailColumnStringId
        {
            /// <summary>
            /// Detail values restart at 0. Detail is 10 here, against 0 in the receive detail enum
            /// and 12 in the transfer one.
            /// </summary>
            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("Location")]
            Location,

            [DefaultStringAttribute("Project")]
            Project,

            [DefaultStringAttribute("Department")]
            Department,

            [DefaultStringAttribute("Batch No.")]
            BatchNo,

            /// <summary>
            /// FromUOM, ToUOM, FromQuantity and ToQuantity replace the single UOM and Quantity
            /// members of the other detail enums. There is no UnitCost, SubTotal, Numbering or
            /// SerialNoList member here.
            /// </summary>
            [DefaultStringAttribute("From UOM")]
            FromUOM,

            [DefaultStringAttribute("To UOM")]
            ToUOM,

            [DefaultStringAttribute("From Quantity")]
            FromQuantity,

            [DefaultStringAttribute("To Quantity")]
            ToQuantity,

            [DefaultStringAttribute("Detail")]
            Detail,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,
        }

        /// <summary>
        /// The messages and captions of the StockUOMConversion, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockUOMConversionString
        {
            /// <summary>
            /// This message has no placeholder and needs no argument, like the transfer's
            /// DifferentFromLocationAndToLocation.
            /// </summary>
            [DefaultStringAttribute("Different From UOM And To UOM")]
            DifferentFromUOMAndToUOM,

            [DefaultStringAttribute("Stock UOM Conversion Detail Listing")]
            StockUOMConversionDetailListing,

            [DefaultStringAttribute("Create New Stock UOM Conversion {0} {1}")]
            CreateNewStockUOMConversion,

            [DefaultStringAttribute("Updated Stock UOM Conversion {0} {1}")]
            UpdatedStockUOMConversion,

            [DefaultStringAttribute("Deleted Stock UOM Conversion {0} {1}")]
            DeletedStockUOMConversion,

            [DefaultStringAttribute("View Stock UOM Conversion In Edit Mode {0} {1}")]
            ViewStockUOMConversionInEditMode,

            [DefaultStringAttribute("View Stock UOM Conversion {0} {1}")]
            ViewStockUOMConversion,

            /// <summary>
            /// StockUOMConversion is 7 among the messages and takes one placeholder, {0}.
            /// </summary>
            [DefaultStringAttribute("Stock UOM Conversion {0}")]
            StockUOMConversion,

            [DefaultStringAttribute("Edited Stock UOM Conversion {0} {1}")]
            EditedStockUOMConversion,

            [DefaultStringAttribute("Uncancel Stock UOM Conversion {0} {1}")]
            UncancelStockUOMConversion,

            [DefaultStringAttribute("Cancel Stock UOM Conversion {0} {1}")]
            CancelStockUOMConversion,

            /// <summary>
            /// Here {0} ends the sentence, while the receive and transfer window messages open with
            /// it. The index, not its place, decides which argument appears.
            /// </summary>
            [DefaultStringAttribute("Opened Stock UOM Conversion Window {0}")]
            OpenedStockUOMConversionWindow,

            [DefaultStringAttribute("Batch Print Stock UOM Conversion Or Stock UOM Conversion Listing")]
            BatchPrintStockUOMConversionOrStockUOMConversionListing,

            [DefaultStringAttribute("Print Stock UOM Converstion Detail Lisitng")]
            PrintStockUOMConverstionDetailLisitng,
        }
    }
}
