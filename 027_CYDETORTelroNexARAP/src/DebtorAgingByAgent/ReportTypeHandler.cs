/*
 * Supplies the debtor-aging-by-agent report type's hooks for the report designer and for printing.
 * GetDesignerDataSource builds a helper from the database setting, gives it a new criteria object,
 * runs InquireReportBuilder and then returns the helper's designer data source. BeforePrint
 * creates a formatter from the setting carried by the report, registers a format type for each
 * column name it lists, and then hands the report to InitReport. The two methods share no state,
 * and each call builds its own helper or formatter.
 */
using System.Globalization;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        // This method is for DataSource Setup
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The helper, its criteria and the returned data source all come from the same
            // dbSetting passed in by the caller.
            DebtorAgingByAgentHelper helper = DebtorAgingByAgentHelper.Create(dbSetting);
            helper.Criteria = new DebtorAgingByAgentCriteria(dbSetting);
            // Runs with the criteria assigned just above, and the designer data source is read
            // only after this call returns.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        // This method contains column formatting
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to be a BaseReport; any other XtraReport makes this
            // line throw an InvalidCastException before any format is registered.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Balance columns use the Amount format type, while the payment, overdue, limit and
            // outstanding figures below use Unit.
            formatter.AddColumnFormat("Balance", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalance", FormatStringType.Amount);            
            formatter.AddColumnFormat("LocalBalanceAfterGL", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Unit);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Unit);
            formatter.AddColumnFormat("TotalOverDue", FormatStringType.Unit);
            formatter.AddColumnFormat("LocalTotalOverDue", FormatStringType.Unit);
            formatter.AddColumnFormat("CreditLimit", FormatStringType.Unit);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Unit);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("AgingDate", FormatStringType.Date);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Unit);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Unit);
            formatter.AddColumnFormat("MTDPay", FormatStringType.Unit);
            formatter.AddColumnFormat("PDCheque", FormatStringType.Unit);
            formatter.AddColumnFormat("MTDSPA", FormatStringType.Unit);
            formatter.AddColumnFormat("YTDSPA", FormatStringType.Unit);
            formatter.AddColumnFormat("LastPayDate", FormatStringType.Date);
            formatter.AddColumnFormat("LastPayAmount", FormatStringType.Unit);
            formatter.AddColumnFormat("LastPayLocalAmount", FormatStringType.Unit);
            formatter.AddColumnFormat("TotalGainLoss", FormatStringType.Unit);
            formatter.AddColumnFormat("ReportDate", FormatStringType.Date);


            // Runs 24 times, for month 0 through 23, and registers four names on each pass, 96 in
            // all; for month 5 these are Aging5, Aging5AndOver, LocalAging5 and
            // LocalAging5AndOver.
            for (int month = 0; month <= 23; month++)
            {
                // The invariant culture keeps the generated column names free of the current
                // culture's number formatting.
                string text = month.ToString(CultureInfo.InvariantCulture);
                formatter.AddColumnFormat(string.Format("Aging{0}", text), FormatStringType.CustomNumber);
                formatter.AddColumnFormat(string.Format("Aging{0}AndOver", text), FormatStringType.CustomNumber);
                formatter.AddColumnFormat(string.Format("LocalAging{0}", text), FormatStringType.CustomNumber);
                formatter.AddColumnFormat(string.Format("LocalAging{0}AndOver", text), FormatStringType.CustomNumber);
            }
            // The month-name aging columns, twelve plain and twelve Local ones, use the same
            // CustomNumber type as the numbered buckets.
            formatter.AddColumnFormat("AgingJan", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingFeb", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingMar", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingApr", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingMay", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingJun", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingJul", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingAug", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingSep", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingOct", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingNov", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("AgingDec", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingJan", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingMar", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingApr", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingMay", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingJun", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingJul", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingAug", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingSep", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingOct", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingNov", FormatStringType.CustomNumber);
            formatter.AddColumnFormat("LocalAgingDec", FormatStringType.CustomNumber);


            // Called last, after every column format has been registered, and with the same report
            // that was passed in.
            formatter.InitReport(report);
        }
    }
}
