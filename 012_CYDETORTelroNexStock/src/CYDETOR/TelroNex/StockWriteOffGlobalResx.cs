/*
 * Declares the stock write-off module's two localizable enums, one for master and one for detail
 * column captions; no message enum sits beside them. Each member's DefaultStringAttribute gives
 * its English default text, and each value is the member's zero-based position. The nested
 * namespace places both in CYDETOR.TelroNex.Stock.StockWriteOff.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    namespace Stock.StockWriteOff
    {
        /// <summary>
        /// The master grid and audit trail column captions of the StockWriteOff, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockWriteOffColumnStringId
        {
            /// <summary>
            /// MasterSearchFields is 0 and StockWriteOff is 16, with Date closing the enum at 18.
            /// </summary>
            [DefaultStringAttribute("Master Search Fields")]
            MasterSearchFields,

            [DefaultStringAttribute("Stock Write Off No")]
            StockWriteOffNo,

            [DefaultStringAttribute("Stock Write Off Date")]
            StockWriteOffDate,

            [DefaultStringAttribute("Description")]
            Description,

            [DefaultStringAttribute("Total")]
            Total,

            [DefaultStringAttribute("Note")]
            Note,

            /// <summary>
            /// These defaults match the receive and transfer remark members, but each enum's
            /// members are translated separately.
            /// </summary>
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

            [DefaultStringAttribute("Stock Write Off")]
            StockWriteOff,

            [DefaultStringAttribute("Document No.")]
            DocumentNo,

            [DefaultStringAttribute("Date")]
            Date,
        }

        /// <summary>
        /// The detail grid and audit trail column captions of the StockWriteOff, named as their callers use them; the
        /// default text is the English wording until a translation replaces it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockWriteOffDetailColumnStringId
        {
            /// <summary>
            /// This enum has the same eighteen names as the receive detail enum, in a different
            /// order. Detail, for example, is 0 there and 13 here.
            /// </summary>
            [DefaultStringAttribute("Detail Search Fields")]
            DetailSearchFields,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("Item Description")]
            ItemDescription,

            [DefaultStringAttribute("Item Further Description")]
            ItemFurtherDescription,

            [DefaultStringAttribute("Location")]
            Location,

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

            /// <summary>
            /// SerialNoList is 17, the last value. A new member appended after it takes 18 and
            /// leaves all others unchanged.
            /// </summary>
            [DefaultStringAttribute("Serial No List")]
            SerialNoList,
        }
    }
}
