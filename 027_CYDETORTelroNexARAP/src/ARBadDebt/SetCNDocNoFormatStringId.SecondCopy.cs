/*
 * Localizable format that joins a code with its ARIV number.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum SetCNDocNoFormatStringId
    {
        [DefaultString("{0} (ARIV No: {1})")]
        Code_ARIVNo
    }
}
