/*
 * Lists eighteen supplier-side function identifiers, each carrying DefaultString text, under an
 * enum marked LocalizableString. They are numbered by position from Item at 0 to
 * SupplierConsignment at 17. The first fourteen members repeat DEFAULTSUPPLIERFUNCTIONSStringId in
 * the same order, so those names share numbers across both enums.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum ALLSUPPLIERFUNCTIONSStringId
    {
        [CYDETOR.Localization.DefaultString("Item")]
        Item,
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor,
        [CYDETOR.Localization.DefaultString("Request Quotation")]
        RequestQuotation,
        [CYDETOR.Localization.DefaultString("Purchase Order")]
        PurchaseOrder,
        [CYDETOR.Localization.DefaultString("Goods Received Note")]
        GoodsReceivedNote,
        [CYDETOR.Localization.DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [CYDETOR.Localization.DefaultString("Cash Purchase")]
        CashPurchase,
        [CYDETOR.Localization.DefaultString("Purchase Return")]
        PurchaseReturn,
        [CYDETOR.Localization.DefaultString("Cancel P/O")]
        CancelPO,
        [CYDETOR.Localization.DefaultString("Goods Return")]
        GoodsReturn,
        [CYDETOR.Localization.DefaultString("A/P Payment")]
        APPayment,
        [CYDETOR.Localization.DefaultString("A/P Refund")]
        APRefund,
        [CYDETOR.Localization.DefaultString("A/P Deposit")]
        APDeposit,
        [CYDETOR.Localization.DefaultString("A/R and A/P Contra")]
        ARAndAPContra,
        /// <summary>
        /// APInvoice (14) through SupplierConsignment (17) are the four members absent from
        /// DEFAULTSUPPLIERFUNCTIONSStringId. Placing them after the shared block keeps the shared
        /// numbers aligned, and inserting one above ARAndAPContra would shift them.
        /// </summary>
        [CYDETOR.Localization.DefaultString("A/P Invoice")]
        APInvoice,
        [CYDETOR.Localization.DefaultString("A/P Credit Note")]
        APCreditNote,
        [CYDETOR.Localization.DefaultString("A/P Debit Note")]
        APDebitNote,
        [CYDETOR.Localization.DefaultString("Supplier Consignment")]
        SupplierConsignment
    }
}
