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
        Creditor,

        /// <summary>
        /// Names the ledger criteria, its report row and the ledger SQL read for the same five
        /// values. The SQL filters by special account type: AllTransactionLedger takes every
        /// account, StandardLedgerAndClosingLedger adds only the SDC/SCC control accounts to the
        /// general ones, StandardLedger the general ones, OpeningLedger the SDR (debtor) ones and
        /// ClosingLedger the SCR (creditor) ones. Summarized is the transaction drill-down's whole
        /// ledger of one account.
        /// </summary>
        AllLedger = All, AllTransactionLedger = All, Summarized = All,
        AllLedger_DebitCreditControlOnly = AllWithDebtorCreditorControl, StandardLedgerAndClosingLedger = AllWithDebtorCreditorControl,
        GeneralLedger = General, StandardLedger = General,
        DebtorLedger = Debtor, OpeningLedger = Debtor,
        CreditorLedger = Creditor, ClosingLedger = Creditor,
        // The ledger window's (021 FormLedger) names for its four choices: every ledger account, the
        // same with the debtor/creditor control accounts, the debtors', the creditors' and the
        // general (asset, liability, income, expense) accounts.
        LedgerAccounts = All, ControlAccounts = AllWithDebtorCreditorControl, Debtors = Debtor, Creditors = Creditor, Assets = General,
        // The multi-dimensional ledger analysis's (021) names, mapped by the accounts each one's
        // query takes: every ledger account; the general ones with the SDC/SCC control accounts;
        // the general ones only; the SDR (debtor) ones.
        RECEIVABLE = All, PAYABLE = AllWithDebtorCreditorControl, RECEIVABLE_AND_PAYABLE = General, RECEIVABLE_EXCLUDE_GENERAL_ENTRY = Debtor
    }
}
