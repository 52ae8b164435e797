/*
 * Gives the debtor statement report type a data source for the report designer and a set of column
 * display formats applied just before printing. GetDesignerDataSource builds a DebtorStatement
 * command from the given database setting and returns whatever that command offers as its designer
 * data source. BeforePrint builds a ReportFormatter from the report's own DBSetting, pairs a long
 * list of column names with either a number format or a long date format, and only then passes the
 * report to InitReport, so every format has to be added before that final call.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    /// <summary>
    /// Overrides two hooks of BaseReportTypeHandler and keeps no fields, so each call works only
    /// from its own arguments.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A new command is created on every call, so nothing is cached between calls; the data
            // source comes from that command rather than from a query written here.
            DebtorStatement cmd = DebtorStatement.Create(dbSetting);
            return cmd.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Only prepares formatting for the report about to print; the PrintEventArgs are not read.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, because the cast throws InvalidCastException
            // otherwise, before any format is added; the formatter is built from the DBSetting the
            // report itself carries, not from anything in e.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Nine amount columns take the number format: Balance, Debit, Credit, Amount and
            // PaymentAmt, plus Local versions of PaymentAmt, Balance, Debit and Credit; Amount has
            // no Local entry in this list.
            formatter.AddColumnFormat("Balance", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Debit", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Credit", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Amount", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.NumberFormat); 
            formatter.AddColumnFormat("LocalBalance", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalDebit", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalCredit", FormatStringType.NumberFormat);

            // The two limit columns are amounts as well, so they get the same number format as the
            // balances above.
            formatter.AddColumnFormat("CreditLimit", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.NumberFormat);
            // Document, due and aging dates use the long date format instead of a number format;
            // each name is a literal string, so renaming a field in the report means changing the
            // string here too.
            formatter.AddColumnFormat("DocDate", FormatStringType.LongDateFormat);
            formatter.AddColumnFormat("DueDate", FormatStringType.LongDateFormat);
            formatter.AddColumnFormat("AgingDate", FormatStringType.LongDateFormat);

            // FromDate and ToDate are listed apart from the document dates but take the same long
            // date format, making five long date entries in all.
            formatter.AddColumnFormat("FromDate", FormatStringType.LongDateFormat);
            formatter.AddColumnFormat("ToDate", FormatStringType.LongDateFormat);
            
            // Aging0 through Aging23 are 24 numbered aging columns added one by one; nothing here
            // builds names in a loop, so a column such as Aging24 would need its own line.
            formatter.AddColumnFormat("Aging0", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging1", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging2", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging3", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging4", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging5", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging6", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging7", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging8", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging9", FormatStringType.NumberFormat);

            // Buckets 10 to 19 continue the same pattern with no gap in the numbering.
            formatter.AddColumnFormat("Aging10", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging11", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging12", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging13", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging14", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging15", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging16", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging17", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging18", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging19", FormatStringType.NumberFormat);

            // The numbered series stops at 23, so Aging23 is the highest bucket name this method
            // formats.
            formatter.AddColumnFormat("Aging20", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging21", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging22", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging23", FormatStringType.NumberFormat);


            // The AndOver series mirrors the numbered buckets, again 0 to 23, so each bucket has a
            // separate companion entry; for example Aging3 and Aging3AndOver are two lines, both
            // number formatted.
            formatter.AddColumnFormat("Aging0AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging1AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging2AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging3AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging4AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging5AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging6AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging7AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging8AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging9AndOver", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("Aging10AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging11AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging12AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging13AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging14AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging15AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging16AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging17AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging18AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging19AndOver", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("Aging20AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging21AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging22AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("Aging23AndOver", FormatStringType.NumberFormat);

            // Twelve month-named aging columns, Jan to Dec, complete the non-Local set: 9 amounts
            // + 2 limits + 24 + 24 + 12 = 71 number format entries before the Local set begins.
            formatter.AddColumnFormat("AgingJan", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingFeb", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingMar", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingApr", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingMay", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingJun", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingJul", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingAug", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingSep", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingOct", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingNov", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("AgingDec", FormatStringType.NumberFormat);


            // The Local set repeats the aging names with a Local prefix, first LocalAging0 to
            // LocalAging23, so every Aging column above gets exactly one Local counterpart across
            // this and the next two series.
            formatter.AddColumnFormat("LocalAging0", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging1", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging2", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging3", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging4", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging5", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging6", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging7", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging8", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging9", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("LocalAging10", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging11", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging12", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging13", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging14", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging15", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging16", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging17", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging18", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging19", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("LocalAging20", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging21", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging22", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging23", FormatStringType.NumberFormat);


            // LocalAging0AndOver to LocalAging23AndOver match the AndOver series above, another 24
            // entries.
            formatter.AddColumnFormat("LocalAging0AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging1AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging2AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging3AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging4AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging5AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging6AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging7AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging8AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging9AndOver", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("LocalAging10AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging11AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging12AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging13AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging14AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging15AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging16AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging17AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging18AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging19AndOver", FormatStringType.NumberFormat);

            formatter.AddColumnFormat("LocalAging20AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging21AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging22AndOver", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAging23AndOver", FormatStringType.NumberFormat);

            // The twelve Local month columns end the list, bringing the Local aging set to 24 + 24
            // + 12 = 60 entries, the same count as the non-Local aging set.
            formatter.AddColumnFormat("LocalAgingJan", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingMar", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingApr", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingMay", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingJun", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingJul", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingAug", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingSep", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingOct", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingNov", FormatStringType.NumberFormat);
            formatter.AddColumnFormat("LocalAgingDec", FormatStringType.NumberFormat);

            // InitReport is the only call that receives the report and comes after all 136
            // formats, 131 number and 5 long date, so any new column format must be added above
            // this line.
            formatter.InitReport(report);
        }
    }
}
