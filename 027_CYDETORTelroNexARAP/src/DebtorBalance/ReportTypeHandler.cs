/*
 * Supplies the data source a report designer works against, and the column formatting applied just
 * before a report prints. The designer source comes from a helper that is given new criteria and
 * then run once. Printing registers a numeric, date or currency format for each named column, then
 * hands the whole set to the formatter in one step.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The as cast means Create must return a DebtorBalanceHelper; any other result leaves
            // dh null, and the next line throws.
            DebtorBalanceHelper dh = DebtorBalanceHelper.Create(dbSetting) as DebtorBalanceHelper;
            dh.Criteria = new DebtorBalanceCriteria(dbSetting);
            // Runs after Criteria is assigned and before the data source is read, so the data
            // source follows this inquiry.
            dh.InquireReportBuilder();

            return dh.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast throws unless the report is a BaseReport, whose DBSetting the formatter is
            // built from.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            #region Building Format
            formatter.AddColumnFormat("CreditLimit", FormatStringType.Numeric);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Numeric);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            formatter.AddColumnFormat("LocalCurrencyRate", FormatStringType.Currency);
            formatter.AddColumnFormat("BalanceBF", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalBalanceBF", FormatStringType.Numeric);
            formatter.AddColumnFormat("CurrentBalance", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalCurrentBalance", FormatStringType.Numeric);
            formatter.AddColumnFormat("BalanceCF", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalBalanceCF", FormatStringType.Numeric);
            formatter.AddColumnFormat("Amount", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Numeric);
            formatter.AddColumnFormat("GainLossAmount", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalAmountBeforeGL", FormatStringType.Numeric);
            formatter.AddColumnFormat("TotalCurrentBalanceGainLoss", FormatStringType.Numeric);
            formatter.AddColumnFormat("TotalBFGainLoss", FormatStringType.Numeric);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);

            // Called only after every format is registered, so the formatter receives the full
            // list when it initialises the report.
            formatter.InitReport(report);

            #endregion
        }
    }
}
