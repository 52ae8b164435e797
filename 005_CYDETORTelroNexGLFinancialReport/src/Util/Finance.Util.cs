/*
 * Enums for how negative numbers are shown and which trial balance is reported; each long
 * TBReportType name aliases a short one.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
    #region Enums

    public enum NegativeFormat { Normal, Parenthesis, Back };

    public enum TBReportType { All, Debtor, Creditor, OverAllTrialBalance = All, DebtorBalance = Debtor, CreditorBalance = Creditor };

    #endregion

}
