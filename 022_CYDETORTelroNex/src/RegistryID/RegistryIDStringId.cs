/*
 * Localizable statement texts: a payment request with a note that discrepancies must be reported
 * in writing, and a returned cheque caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.RegistryID
{
    [LocalizableString]
    enum RegistryIDStringId
    {
        [DefaultString("We shall be grateful if you will let us have payment as soon as possible. Any discrepancy in this statement must be reported to us in writing within 10 days.")]
        StatementWord,

        [DefaultString("RETURNED CHEQUE")]
        ReturnedCheque
    }
}
