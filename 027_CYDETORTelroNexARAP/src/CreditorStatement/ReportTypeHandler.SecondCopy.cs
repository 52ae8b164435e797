/*
 * Links the creditor statement report to its designer data source and sets number and date formats
 * before the report prints. GetDesignerDataSource builds a CreditorStatement for the given
 * database setting and returns the data it offers the designer. BeforePrint creates a
 * ReportFormatter from the report's own DBSetting and registers, by column name, which fields
 * print as currency and which as dates. It covers the plain amounts, the aging buckets and their
 * local-currency twins. Only after every column is registered does InitReport apply the formats to
 * the report, so any new column must be added before that last call.
 */
#region Using Directives

using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETORData = CYDETOR.TelroNex.Data;

#endregion

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    /// <summary>
    /// Overrides the two hooks of BaseReportTypeHandler that this report needs: one for the report
    /// designer and one for print time.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// A new CreditorStatement is created on each call, so no state is shared between designer
        /// sessions.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
		{
            // The designer receives whatever shape GetReportDesignerDataSource returns; the column
            // names formatted in BeforePrint are expected to appear in it.
            return CreditorStatement.Create(dbSetting).GetReportDesignerDataSource();
		}

        /// <summary>
        /// The report is cast to BaseReport to reach its DBSetting; a report of any other type
        /// makes the cast throw before any format is set.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // Format string 
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Document-currency money columns: balance, debit, credit, amount and payment amount
            // share the currency format with the credit and overdue limits further down.
            formatter.AddColumnFormat("Balance", FormatStringType.Currency);
            formatter.AddColumnFormat("Debit", FormatStringType.Currency);
            formatter.AddColumnFormat("Credit", FormatStringType.Currency);
            formatter.AddColumnFormat("Amount", FormatStringType.Currency);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Currency);
            // The Local-prefixed columns hold the same figures in local currency and get the same
            // currency format, so the two sets print alike.
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalBalance", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalDebit", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalCredit", FormatStringType.Currency);
            // The two limit columns are formatted as currency too, so they line up with the
            // balances they are set against.
            formatter.AddColumnFormat("CreditLimit", FormatStringType.Currency);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Currency);

            // Every date column, including both document dates and the report's from and to dates,
            // uses the date format from the same DBSetting, so dates follow the database's
            // settings rather than the machine's.
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate2", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("AgingDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Twenty-four numbered aging buckets, 0 through 23, each formatted as currency; a
            // bucket numbered 24 or more would print unformatted unless a line is added for it
            // here.
            formatter.AddColumnFormat("Aging0", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging1", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging2", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging3", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging4", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging5", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging6", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging7", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging8", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging9", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging10", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging11", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging12", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging13", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging14", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging15", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging16", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging17", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging18", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging19", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging20", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging21", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging22", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging23", FormatStringType.Currency);
            // The AndOver columns run over the same numbers, 0 through 23, and need the same
            // currency format; a new bucket number needs a line in this group as well.
            formatter.AddColumnFormat("Aging0AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging1AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging2AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging3AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging4AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging5AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging6AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging7AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging8AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging9AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging10AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging11AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging12AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging13AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging14AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging15AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging16AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging17AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging18AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging19AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging20AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging21AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging22AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("Aging23AndOver", FormatStringType.Currency);
            // Twelve aging columns keyed by month name instead of bucket number, all currency.
            formatter.AddColumnFormat("AgingJan", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingFeb", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingMar", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingApr", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingMay", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingJun", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingJul", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingAug", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingSep", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingOct", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingNov", FormatStringType.Currency);
            formatter.AddColumnFormat("AgingDec", FormatStringType.Currency);
            // The local-currency mirror of the numbered buckets, again 0 through 23; it must stay
            // the same length as the document-currency list above.
            formatter.AddColumnFormat("LocalAging0", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging1", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging2", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging3", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging4", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging5", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging6", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging7", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging8", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging9", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging10", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging11", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging12", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging13", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging14", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging15", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging16", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging17", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging18", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging19", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging20", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging21", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging22", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging23", FormatStringType.Currency);
            // Local-currency AndOver columns, matching the document-currency AndOver list one for
            // one.
            formatter.AddColumnFormat("LocalAging0AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging1AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging2AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging3AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging4AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging5AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging6AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging7AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging8AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging9AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging10AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging11AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging12AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging13AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging14AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging15AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging16AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging17AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging18AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging19AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging20AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging21AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging22AndOver", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAging23AndOver", FormatStringType.Currency);
            // Local-currency month columns, matching the twelve month columns above.
            formatter.AddColumnFormat("LocalAgingJan", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingMar", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingApr", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingMay", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingJun", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingJul", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingAug", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingSep", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingOct", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingNov", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAgingDec", FormatStringType.Currency);
            // Applies every registered format to the report in one step; a column registered after
            // this call would not be formatted for this print.
            formatter.InitReport(report);
        }

    }
}
