/*
 * Declares the progress callback delegate and an account-group enum whose long names alias PnL and
 * BS.
 */
namespace CYDETOR.TelroNex.GL.FinancialReport
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public enum SetAccountGroupType { PnL = 0, BS = 1, ProfitLoss = PnL, BalanceSheet = BS };
}
