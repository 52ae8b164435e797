/*
 * One format string that places an invoice number in parentheses after the {0} text.
 */
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARBadDebt;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum SetCNDocNoFormatStringId
    {
        [DefaultString("{0} (ARIV No: {1})")]
        Code_ARIVNo
    }
}
