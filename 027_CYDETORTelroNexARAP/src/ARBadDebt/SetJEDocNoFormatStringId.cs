/*
 * A prompt asking for the Journal Entry number used for a bad debt recovery, plus the same "{0}
 * (ARIV No: {1})" format that adds an invoice number.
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
