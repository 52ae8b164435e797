/*
 * Supplies report-designer data and print-time column formatting for AP deposit reports. Each
 * handler builds an APDepositCommand from the given DBSetting and asks it for a designer data
 * source. BeforePrint registers date, rate and currency formats by column name on a
 * ReportFormatter, then applies them to the report. The listing handler inherits that formatting
 * unchanged and only swaps the data source.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public class APDepositReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return APDepositCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report must be a BaseReport, or the cast throws InvalidCastException; the
            // formatter is built from that report's DBSetting.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)(object)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("RCHQDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("TransDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("CurrencyRate", FormatStringType.LongRate);

            formatter.AddColumnFormat("CR", FormatStringType.Currency);
            formatter.AddColumnFormat("DR", FormatStringType.Currency);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Currency);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Currency);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Currency);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Currency);
            formatter.AddColumnFormat("Amount", FormatStringType.Currency);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("TransferedAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("ForfeitedAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Currency);
            formatter.AddColumnFormat("BankCharge", FormatStringType.Currency);
            // Conversion rates to home, bank and deposit currency use LongRate, like CurrencyRate,
            // rather than Currency.
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.LongRate);
            formatter.AddColumnFormat("ToBankRate", FormatStringType.LongRate);
            formatter.AddColumnFormat("ToDepositRate", FormatStringType.LongRate);

            // InitReport is called only after every column format is registered, so it works from
            // the complete set.
            formatter.InitReport(report);
        }
    }

    public class APDepositListingReportTypeHandler : APDepositReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Passes a newly constructed APDepositReportingCriteria, so the designer gets the
            // listing source for that object's constructor values.
            return APDepositCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new APDepositReportingCriteria());
        }
    }

}
