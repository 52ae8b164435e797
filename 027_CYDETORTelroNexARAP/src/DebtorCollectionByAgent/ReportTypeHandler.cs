/*
 * Connects the debtor collection by agent report to the reporting framework. It builds a sample
 * data source for the report designer from empty criteria, and before printing it registers number
 * and date formats for the report's columns by name.
 */
using CYDETOR.TelroNex.ARAP.Report;
using System.Drawing.Printing;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The helper is given fresh criteria for the same database, so the designer sees the
            // data source's structure built from default criteria rather than a user's filters.
            DebtorCollectionByAgentHelper h = DebtorCollectionByAgentHelper.Create(dbSetting);
            h.Criteria = new DebtorCollectionByAgentCriteria(dbSetting);
            // InquireReportBuilder is called on the helper before the designer data source is
            // requested from it.
            h.InquireReportBuilder();
            return h.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The direct cast throws InvalidCastException if the report does not derive from
            // BaseReport. The report's own DBSetting chooses the formatting.
            ReportFormatter f = new ReportFormatter(((BaseReport)report).DBSetting);
            // Amount columns come first, including local-currency and original-amount variants.
            // Rates follow at 366 and dates at 369, each matched by column name.
            f.AddColumnFormat("Prepayment", FormatStringType.Amount);
            f.AddColumnFormat("LocalPrepayment", FormatStringType.Amount);
            f.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("OriginalPaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("OriginalLocalPaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("LocalInvoiceAmt", FormatStringType.Amount);
            f.AddColumnFormat("Amount", FormatStringType.Amount);
            f.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            f.AddColumnFormat("Outstanding", FormatStringType.Amount);
            f.AddColumnFormat("LocalOutstanding", FormatStringType.Amount);
            f.AddColumnFormat("GainLossAmount", FormatStringType.Amount);
            f.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
            f.AddColumnFormat("ToDebtorRate", FormatStringType.Rate);
            f.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            f.AddColumnFormat("DocDate", FormatStringType.Date);
            f.AddColumnFormat("DueDate", FormatStringType.Date);
            f.AddColumnFormat("FromDate", FormatStringType.Date);
            f.AddColumnFormat("ToDate", FormatStringType.Date);
            // InitReport runs last, after every column format has been registered.
            f.InitReport(report);
        }
        
    }
}
