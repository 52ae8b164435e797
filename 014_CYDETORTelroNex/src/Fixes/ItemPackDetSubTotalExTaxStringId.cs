/*
 * Holds the texts for a routine that fixes the SubTotalExTax of item package detail rows: a
 * completion message, start and done progress texts, and the document-type names used in
 * StartFixing's {0}. The names cover sales and purchase documents only and include no consignment
 * entries.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum ItemPackDetSubTotalExTaxStringId
    {
        [DefaultString("Fix Item Package Detail SubTotalExTax completed successfully.")]
        InfoMessage_ItemPackDetSubTotalExTaxFixed,
        /// <summary>
        /// {0} is doctype name.
        /// </summary>
        [DefaultString("Start fixing {0}...")]
        StartFixing,
        /// <summary>
        /// StartFix and Done are fixed texts with no placeholder, unlike StartFixing above.
        /// </summary>
        [DefaultString("Start Fix")]
        StartFix,
        [DefaultString("Done")]
        Done,
        /// <summary>
        /// Quotation is 4 here because the four message members come first. The names match
        /// MoreObjectTypeStringId's, but the numbers do not; Quotation is 26 there.
        /// </summary>
        [DefaultString("Quotation")]
        Quotation,
        [DefaultString("Sales Order")]
        SalesOrder,
        [DefaultString("Delivery Order")]
        DeliveryOrder,
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sales")]
        CashSales,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("Cancel S/O")]
        CancelSO,
        [DefaultString("Delivery Return")]
        DeliveryReturn,
        [DefaultString("Request Quotation")]
        RequestQuotation,
        [DefaultString("Purchase Order")]
        PurchaseOrder,
        [DefaultString("Goods Received Note")]
        GoodsReceivedNote,
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [DefaultString("Cash Purchase")]
        CashPurchase,
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("Cancel P/O")]
        CancelPO,
        [DefaultString("Goods Return")]
        GoodsReturn
    }
}
