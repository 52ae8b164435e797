/*
 * Gives the creditor aging report its designer data source, and sets display formats on the report
 * just before it prints. BeforePrint builds one ReportFormatter from the report's own DBSetting.
 * It registers a format type for each column name the report may bind: dates, amounts, currency
 * values, rates, and the aging bucket columns, which are numbered and month-named. Then it hands
 * the formatter to the report through InitReport, so all registrations must come before that final
 * call.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    using CYDETOR;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Report;
    using DevExpress.XtraReports.UI;
    using System.Drawing.Printing;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Gets a CreditorAging through Create for the given database setting and returns that
        /// object's report designer data source unchanged.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return CreditorAging.Create(dbSetting).GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report must derive from BaseReport, since its DBSetting is read through a cast; any
        /// other XtraReport makes the cast throw InvalidCastException before any format is set.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);

            // Each name is matched to a format category: Date, Amount, Currency, Rate or UnitCost.
            // Keep these names in step with the column names the report binds.
            rf.AddColumnFormat("FromDate" , FormatStringType.Date);
            rf.AddColumnFormat("ToDate" , FormatStringType.Date);
            rf.AddColumnFormat("Balance" , FormatStringType.Amount);
            rf.AddColumnFormat("LocalBalance" , FormatStringType.Amount);
            rf.AddColumnFormat("LocalBalanceAfterGL", FormatStringType.Amount);
            rf.AddColumnFormat("PaymentAmt" , FormatStringType.Currency);
            rf.AddColumnFormat("LocalPaymentAmt", FormatStringType.Currency);
            rf.AddColumnFormat("CurrencyRate" , FormatStringType.Rate);
            rf.AddColumnFormat("RevalueRate" , FormatStringType.Rate);
            rf.AddColumnFormat("TotalOverDue" , FormatStringType.Currency);
            rf.AddColumnFormat("LocalTotalOverDue" , FormatStringType.Currency);
            rf.AddColumnFormat("CreditLimit" , FormatStringType.Currency);
            rf.AddColumnFormat("OverdueLimit" , FormatStringType.Currency);
            rf.AddColumnFormat("ExpiryDate" , FormatStringType.Date);
            rf.AddColumnFormat("DocDate" , FormatStringType.Date);
            rf.AddColumnFormat("DocDate2" , FormatStringType.Date);
            rf.AddColumnFormat("DueDate" , FormatStringType.Date);
            rf.AddColumnFormat("AgingDate" , FormatStringType.Date);
            rf.AddColumnFormat("Outstanding" , FormatStringType.Currency);
            rf.AddColumnFormat("LocalOutstanding" , FormatStringType.Currency);
            rf.AddColumnFormat("MTDPay" , FormatStringType.Currency);
            rf.AddColumnFormat("PDCheque" , FormatStringType.Currency);
            rf.AddColumnFormat("MTDSPA" , FormatStringType.Currency);
            rf.AddColumnFormat("YTDSPA" , FormatStringType.Currency);
            rf.AddColumnFormat("LastPayDate" , FormatStringType.Date);
            rf.AddColumnFormat("LastPayAmount", FormatStringType.Currency);
            rf.AddColumnFormat("LastPayLocalAmount", FormatStringType.Currency);
            rf.AddColumnFormat("GainLoss", FormatStringType.Currency);
	        rf.AddColumnFormat("TotalGainLoss", FormatStringType.Currency);

            rf.AddColumnFormat("ReportDate", FormatStringType.Date);


            // Runs for i from 0 to 23 inclusive, which is 24 passes adding four names each, 96 in
            // all. For example, i = 5 adds Aging5, Aging5AndOver, LocalAging5 and
            // LocalAging5AndOver, all formatted as UnitCost.
            for (int i=0; i <= 23; i++)
            {
                // Invariant culture keeps the number as plain digits, so the built names match the
                // column names whatever the current culture is.
                string x = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                rf.AddColumnFormat(string.Format("Aging{0}", x), FormatStringType.UnitCost);
                rf.AddColumnFormat(string.Format("Aging{0}AndOver", x), FormatStringType.UnitCost);
                
                rf.AddColumnFormat(string.Format("LocalAging{0}", x), FormatStringType.UnitCost);
                rf.AddColumnFormat(string.Format("LocalAging{0}AndOver", x), FormatStringType.UnitCost);
            }

            // Month-named aging columns use the same UnitCost format as the numbered buckets.
            rf.AddColumnFormat("AgingJan", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingFeb", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingMar", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingApr", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingMay", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingJun", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingJul", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingAug", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingSep", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingOct", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingNov", FormatStringType.UnitCost);
            rf.AddColumnFormat("AgingDec", FormatStringType.UnitCost);

            // Local-currency versions of the twelve month columns, also formatted as UnitCost.
            rf.AddColumnFormat("LocalAgingJan", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingFeb", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingMar", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingApr", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingMay", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingJun", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingJul", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingAug", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingSep", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingOct", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingNov", FormatStringType.UnitCost);
            rf.AddColumnFormat("LocalAgingDec", FormatStringType.UnitCost);


	     // Runs last so that every column format registered above is already in the formatter when
	     // it is applied to the report.
	     rf.InitReport(report); 
        }
    }
}
