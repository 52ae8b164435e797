/*
 * Lists fifteen customer-side function identifiers, each carrying DefaultString text, under an
 * enum marked LocalizableString. They are numbered by position from Item at 0 to ARAndAPContra at
 * 14.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum DEFAULTCUSTOMERFUNCTIONSStringId
    {
        /// <summary>
        /// These fifteen are the first fifteen members of ALLCUSTOMERFUNCTIONSStringId, in the same
        /// order, so each name has one number in both. ALLCUSTOMERFUNCTIONSStringId adds four more
        /// members after ARAndAPContra, so a member added here at the end would take 15, which is
        /// ARInvoice's number there.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Item")]
        Item,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor,
        [CYDETOR.Localization.DefaultString("Quotation")]
        Quotation,
        [CYDETOR.Localization.DefaultString("Sales Order")]
        SalesOrder,
        [CYDETOR.Localization.DefaultString("Delivery Order")]
        DeliveryOrder,
        [CYDETOR.Localization.DefaultString("Invoice")]
        Invoice,
        [CYDETOR.Localization.DefaultString("Cash Sale")]
        CashSale,
        [CYDETOR.Localization.DefaultString("Credit Note")]
        CreditNote,
        [CYDETOR.Localization.DefaultString("Debit Note")]
        DebitNote,
        [CYDETOR.Localization.DefaultString("Cancel S/O")]
        CancelSO,
        [CYDETOR.Localization.DefaultString("Delivery Return")]
        DeliveryReturn,
        [CYDETOR.Localization.DefaultString("A/R Payment")]
        ARPayment,
        [CYDETOR.Localization.DefaultString("A/R Refund")]
        ARRefund,
        [CYDETOR.Localization.DefaultString("A/R Deposit")]
        ARDeposit,
        [CYDETOR.Localization.DefaultString("A/R and A/P Contra")]
        ARAndAPContra
    }
}
