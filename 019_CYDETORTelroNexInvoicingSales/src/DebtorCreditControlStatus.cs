/*
 * Three credit control outcomes for a debtor, without DefaultString labels.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public enum DebtorCreditControlStatus
    {
        NoBlock,
        Block,
        NeedPassword
    }
}
