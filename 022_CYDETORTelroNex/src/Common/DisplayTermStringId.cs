/*
 * Default message for a credit term that cannot be found; {0} names that term.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum DisplayTermStringId
    {
        [DefaultString("Credit Term {0} not found")]
        CreditTermNotFound
    }
}
