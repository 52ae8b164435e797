/*
 * Localizable captions for ledger types and the ledger report title.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.Ledger
{
    /// <summary>
    /// Offers an All choice alongside the General, Sales and Purchase ledgers.
    /// </summary>
    [LocalizableString]
    public enum LedgerTypeStringId
    {
        [DefaultString("All Ledger")]
        All,

        [DefaultString("General Ledger")]
        General,

        [DefaultString("Sales Ledger")]
        Sales,

        [DefaultString("Purchase Ledger")]
        Purchase
    }

    [LocalizableString]
    public enum LedgerString
    {
        [DefaultString("Ledger Report")]
        LedgerReport
    }
}
