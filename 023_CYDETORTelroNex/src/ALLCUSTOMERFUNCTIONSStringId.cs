/*
 * Lists nineteen customer-side function identifiers, each carrying DefaultString text, under an
 * enum marked LocalizableString. Values come from declaration order, from Item at 0 to Consignment
 * at 18. The first fifteen members repeat DEFAULTCUSTOMERFUNCTIONSStringId in the same order, so
 * each shared name has the same number in both enums.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum ALLCUSTOMERFUNCTIONSStringId
    {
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
        ARAndAPContra,
        /// <summary>
        /// ARInvoice (15) through Consignment (18) are the four members absent from
        /// DEFAULTCUSTOMERFUNCTIONSStringId. Keeping them after the shared block keeps the shared
        /// numbers aligned, and inserting one above ARAndAPContra would break that.
        /// </summary>
        [CYDETOR.Localization.DefaultString("A/R Invoice")]
        ARInvoice,
        [CYDETOR.Localization.DefaultString("A/R Credit Note")]
        ARCreditNote,
        [CYDETOR.Localization.DefaultString("A/R Debit Note")]
        ARDebitNote,
        [CYDETOR.Localization.DefaultString("Consignment")]
        Consignment
    }
}
