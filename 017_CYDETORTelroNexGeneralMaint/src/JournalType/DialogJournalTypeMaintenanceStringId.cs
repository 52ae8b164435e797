/*
 * Declares localizable captions for four journal entry types, plus a plain enum with the same
 * members.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.JournalType
{
    [LocalizableString]
    public enum DialogJournalTypeMaintenanceStringId
    {
        [DefaultString("Payment Method")]
        PaymentMethod,

        [DefaultString("Journal Entry Only")]
        JournalEntryOnly,

        [DefaultString("A/R Entry or Sales Entry")]
        AREntryOrSalesEntry,

        [DefaultString("A/P Entry or Purchase Entry")]
        APEntryOrPurchaseEntry,
    }

    /// <summary>
    /// The members follow the caption enum one for one in the same order, so both share the values
    /// 0 to 3. Reordering only one of them breaks that match.
    /// </summary>
    public enum EntryTypeEnum
    {
        PaymentMethod,
        JournalEntryOnly,
        AREntryOrSalesEntry,
        APEntryOrPurchaseEntry,
    }
}
