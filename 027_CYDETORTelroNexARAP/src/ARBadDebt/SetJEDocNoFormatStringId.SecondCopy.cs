/*
 * Localizable prompt for the journal entry document number of a bad debt recovery, plus a format
 * that joins a code with its ARIV number.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum SetJEDocNoFormatStringId
    {
        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the bad debt recovery:")]
        SpecifyJEDocNoWillBeGeneratedBadDebtRecovery,
        [DefaultString("{0} (ARIV No: {1})")]
        Code_ARIVNo
    }
}
