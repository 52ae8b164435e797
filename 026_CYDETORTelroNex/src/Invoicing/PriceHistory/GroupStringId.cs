/*
 * Four internal grouping choices: by debtor, by creditor, by both, or by item code. Each is tagged
 * with its default display text for localization.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    [LocalizableString()]
    internal enum GroupStringId
    {
        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("Debtor And Creditor Code")]
        DebtorAndCreditorCode,

        [DefaultString("Item Code")]
        ItemCode,
    }
}
