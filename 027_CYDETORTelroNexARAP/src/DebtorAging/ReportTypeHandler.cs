/*
 * Supplies the debtor aging report's designer data and its column formatting.
 * GetDesignerDataSource builds a DebtorAging for the given setting and returns its designer data
 * source. BeforePrint creates a ReportFormatter from the report's own DBSetting and maps each
 * known column name to a format kind: date, amount, unit cost, rate or quantity. The mapped names
 * include generated numbered aging bucket names and month-named bucket names. Every name is
 * registered before the single InitReport call at the end.
 */
using System;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    /// <summary>
    /// Overrides the base handler's two hooks for this report type; it keeps no state, so each call
    /// starts fresh.
    /// </summary>
    public class ReportTypeHandler: BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A new DebtorAging is created on each call from dbSetting; nothing is cached between
            // designer requests.
            return DebtorAging.Create(dbSetting).GetReportDesignerDataSource();
        }        
        
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to be a BaseReport; any other XtraReport throws
            // InvalidCastException here, before any format is added. The formatter takes its
            // settings from the report's DBSetting rather than from a handler field.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Balance figures use Amount, whereas the payment, overdue, limit and outstanding
            // columns below use UnitCost and the two rate columns use Rate.
            formatter.AddColumnFormat("Balance", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalanceAfterGL", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.UnitCost);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.UnitCost);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            formatter.AddColumnFormat("RevalueRate", FormatStringType.Rate);         
            formatter.AddColumnFormat("TotalOverDue", FormatStringType.UnitCost);
            formatter.AddColumnFormat("LocalTotalOverDue", FormatStringType.UnitCost);
            formatter.AddColumnFormat("CreditLimit", FormatStringType.UnitCost);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.UnitCost);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("AgingDate", FormatStringType.Date);
            formatter.AddColumnFormat("Outstanding", FormatStringType.UnitCost);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.UnitCost);
            formatter.AddColumnFormat("MTDPay", FormatStringType.UnitCost);
            formatter.AddColumnFormat("PDCheque", FormatStringType.UnitCost);
            formatter.AddColumnFormat("MTDSPA", FormatStringType.UnitCost);
            formatter.AddColumnFormat("YTDSPA", FormatStringType.UnitCost);
            formatter.AddColumnFormat("LastPayDate", FormatStringType.Date);
            formatter.AddColumnFormat("LastPayAmount", FormatStringType.UnitCost);
            formatter.AddColumnFormat("LastPayLocalAmount", FormatStringType.UnitCost);
            formatter.AddColumnFormat("GainLoss", FormatStringType.UnitCost);
            formatter.AddColumnFormat("TotalGainLoss", FormatStringType.UnitCost);
            formatter.AddColumnFormat("ReportDate", FormatStringType.Date);

            // The bound is inclusive: i runs from 0 to 23, giving 24 passes that add four names
            // each, 96 in all. For i = 5 the names are Aging5, Aging5AndOver, LocalAging5 and
            // LocalAging5AndOver, all formatted as Qty.
            for (int i= 0; i <= 23; i++)
            {
                // InvariantCulture keeps the generated column name independent of the current
                // thread culture.
                String sAgingNo = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                formatter.AddColumnFormat(String.Format("Aging{0}", sAgingNo), FormatStringType.Qty);
                formatter.AddColumnFormat(String.Format("Aging{0}AndOver", sAgingNo), FormatStringType.Qty);

                formatter.AddColumnFormat(String.Format("LocalAging{0}", sAgingNo), FormatStringType.Qty);
                formatter.AddColumnFormat(String.Format("LocalAging{0}AndOver", sAgingNo), FormatStringType.Qty);
            }
            // Twelve month-named buckets follow, then their twelve Local counterparts, all
            // formatted as Qty; these are listed by hand rather than generated by the loop.
            formatter.AddColumnFormat("AgingJan", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingFeb", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingMar", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingApr", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingMay", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingJun", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingJul", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingAug", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingSep", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingOct", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingNov", FormatStringType.Qty);
            formatter.AddColumnFormat("AgingDec", FormatStringType.Qty);

            formatter.AddColumnFormat("LocalAgingJan", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingMar", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingApr", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingMay", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingJun", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingJul", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingAug", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingSep", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingOct", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingNov", FormatStringType.Qty);
            formatter.AddColumnFormat("LocalAgingDec", FormatStringType.Qty);
            // Applies the accumulated mapping to the report as the last step, after the 29 fixed,
            // 96 numbered and 24 month-named columns are registered.
            formatter.InitReport(report);
        }
    }
}
