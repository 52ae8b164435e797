/*
 * Localizable string keys with default English labels for debtor and creditor notes.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum UCInquiryStringId
    {
        [DefaultString("Debtor Note")]
        DebtorNote, 
        [DefaultString("Creditor Note")]
        CreditorNote,
    }
}
