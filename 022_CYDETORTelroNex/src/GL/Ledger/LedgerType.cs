namespace CYDETOR.TelroNex.GL.Ledger
{
    /// <summary>
    /// General, Debtor and Creditor each select one ledger.
    /// </summary>
    public enum LedgerType
    {
        All,
        AllWithDebtorCreditorControl,
        General,
        Debtor,
        Creditor
    }
}
