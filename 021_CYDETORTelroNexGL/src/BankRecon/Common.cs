/*
 * Two enumerations: which bank reconciliation report is produced, and whether a reconciliation is
 * new, viewed or edited.
 */
namespace CYDETOR.TelroNex.GL.BankRecon
{
    /// <summary>
    /// 報表類型列舉
    /// </summary>
    public enum BankReconReportType
    {
        BankReconciliationReport,
        BankReconciledTransactionReport
    }

    /// <summary>
    /// 銀行對帳動作列舉
    /// </summary>
    public enum BankReconAction
    {
        New,
        View,
        Edit
    }
}
