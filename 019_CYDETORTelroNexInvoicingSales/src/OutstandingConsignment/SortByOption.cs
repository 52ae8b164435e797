/*
 * Internal sort choices for outstanding consignments: DebtorCode (0) or DebtorName (1).
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment
{
    [LocalizableString]
    internal enum SortByOption
    {
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Name")]
        DebtorName
    }
}
