/*
 * Lists fourteen supplier-side function identifiers, each carrying DefaultString text, under an
 * enum marked LocalizableString. They are numbered by position from Item at 0 to ARAndAPContra at
 * 13.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum DEFAULTSUPPLIERFUNCTIONSStringId
    {
        /// <summary>
        /// These fourteen are the first fourteen members of ALLSUPPLIERFUNCTIONSStringId, in the
        /// same order, so each name has one number in both. There, APInvoice follows as 14, so a
        /// member added here at the end would collide with it by number.
        /// </summary>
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
        ARAndAPContra
    }
}
