/*
 * Holds three localizable enums for the document item transaction listing: its captions, messages
 * and log texts, the choices for two grouping levels, and the sort choices. Each member's default
 * text sits in its DefaultStringAttribute. Members get int values from 0 in declaration order, so
 * inserting one mid-list shifts the value of every member after it.
 */
namespace CYDETOR.TelroNex
{
    using System;
    using CYDETOR.Localization;

    namespace Stock.DocumentItemTransaction
    {
        /// <summary>
        /// Filter captions, one document number header per document type, validation messages and
        /// log entries for the listing. Members with {0} expect one argument each.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum DocumentItemTransactionString
        {
            [DefaultStringAttribute("Switch To Basic Options")]
            BasicOptions,

            [DefaultStringAttribute("Switch To Advanced Options")]
            AdvancedOptions,

            [DefaultStringAttribute("Hide &Options")]
            HideOptions,

            [DefaultStringAttribute("Show &Options")]
            ShowOptions,

            /// <summary>
            /// Each grouping caption has one {0} slot; with Item Group as the argument, the first
            /// reads Group By Level 1: Item Group.
            /// </summary>
            [DefaultStringAttribute("Group By Level 1: {0}")]
            GroupByLevel1,

            [DefaultStringAttribute("Group By Level 2: {0}")]
            GroupByLevel2,

            /// <summary>
            /// FromDate and ToDate each take the date text to show after the label as their single
            /// argument.
            /// </summary>
            [DefaultStringAttribute("From Date: {0}")]
            FromDate,

            [DefaultStringAttribute("To Date: {0}")]
            ToDate,

            [DefaultStringAttribute("Included Documents: {0}")]
            IncludedDocuments,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Item Group")]
            ItemGroup,

            [DefaultStringAttribute("Item Type")]
            ItemType,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("Location")]
            Location,

            /// <summary>
            /// The \n inside the text breaks the message onto two lines wherever the text is shown
            /// unchanged.
            /// </summary>
            [DefaultStringAttribute("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
            ErrorMessage_FromDateLargerThanToDate,

            /// <summary>
            /// Text for the case where both grouping levels name the same option.
            /// </summary>
            [DefaultStringAttribute("Group Level 1 cannot be same with Group Level 2")]
            ErrorMessage_Level1CannotSameWithLevel2,

            /// <summary>
            /// DeliveryOrderNo through WriteOffNo are seventeen document number headers, one for
            /// each document type the listing can include.
            /// </summary>
            [DefaultStringAttribute("Delivery Order No.")]
            DeliveryOrderNo,

            [DefaultStringAttribute("Invoice No.")]
            InvoiceNo,

            [DefaultStringAttribute("Cash Sale No.")]
            CashSaleNo,

            [DefaultStringAttribute("Credit Note No.")]
            CreditNoteNo,

            [DefaultStringAttribute("Debit Note No.")]
            DebitNoteNo,

            [DefaultStringAttribute("Delivery Return No.")]
            DeliveryReturnNo,

            [DefaultStringAttribute("Goods Received No.")]
            GoodsReceivedNo,

            [DefaultStringAttribute("Purchase Invoice No.")]
            PurchaseInvoiceNo,

            [DefaultStringAttribute("Cash Purchase No.")]
            CashPurchaseNo,

            [DefaultStringAttribute("Purchase Return No.")]
            PurchaseReturnNo,

            [DefaultStringAttribute("Goods Return No.")]
            GoodsReturnNo,

            [DefaultStringAttribute("Stock Adjustment No.")]
            ADjustmentNo,

            [DefaultStringAttribute("Stock Issue No.")]
            IssueNo,

            [DefaultStringAttribute("Stock Receive No.")]
            ReceiveNo,

            [DefaultStringAttribute("Stock Transfer No.")]
            TransferNo,

            [DefaultStringAttribute("Stock UOM Conversion No.")]
            UOMConversionNo,

            [DefaultStringAttribute("Stock Write Off No.")]
            WriteOffNo,

            /// <summary>
            /// Fill {0} with the subject of the sentence, the one who opened the window or ran the
            /// inquiry.
            /// </summary>
            [DefaultStringAttribute("{0} opened Document Item Transaction Listing window.")]
            OpenedDocumentItemTransactionListingWindow,

            [DefaultStringAttribute("{0} inquired on Document Item Transaction Listing.")]
            InquiredDocumentItemTransactionListing,

            [DefaultStringAttribute("Document Item Transaction Listing Report")]
            DocumentItemTransactionListingReport,
        }

        /// <summary>
        /// Choices for each grouping level. None is 0, so it is also what a field of this type
        /// holds before anything assigns it.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum DocumentItemTransactionListingGroupByOption
        {
            [DefaultStringAttribute("None")]
            None,

            [DefaultStringAttribute("Account No.")]
            AccNo,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo,

            [DefaultStringAttribute("Item Group")]
            ItemGroup,

            [DefaultStringAttribute("Item Type")]
            ItemType
        }

        /// <summary>
        /// Sort choices. DocumentDate is 0, so a field of this type holds DocumentDate until it is
        /// set.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum DocumentItemTransactionListingSortByOption
        {
            [DefaultStringAttribute("Document Date")]
            DocumentDate,

            [DefaultStringAttribute("Document Type")]
            DocumentType,

            [DefaultStringAttribute("Account No.")]
            AccNo,

            [DefaultStringAttribute("Item Code")]
            ItemCode,

            [DefaultStringAttribute("Project No.")]
            ProjectNo,

            [DefaultStringAttribute("Department No.")]
            DepartmentNo
        }
    }
}
