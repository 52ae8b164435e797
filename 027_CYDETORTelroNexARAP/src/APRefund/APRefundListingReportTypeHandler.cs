/*
 * Supplies the AP refund listing report with sample data for the report designer and sets display
 * formats for its columns before printing. The designer data comes from APRefundReportCommand,
 * built against the given database setting. At print time, a ReportFormatter built from the
 * report's own database setting records a format type for each named column, then applies them to
 * the report.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public class APRefundListingReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Builds the command for the given database setting and asks it for listing data shaped
        /// for the designer.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A new, unconfigured criteria object is passed rather than one supplied by a caller.
            return APRefundReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new APRefundReportingCriteria());
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast throws InvalidCastException if the report passed in is not a CYDETOR
            // BaseReport.
            ReportFormatter rptFormatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            // Dates use the short date format.
            rptFormatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("RCHQDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("TransDate", FormatStringType.ShortDate);
            // Credit, debit and amount columns use the currency format type.
            rptFormatter.AddColumnFormat("CR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("DR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("HomeCR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("HomeDR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("OrgCR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("OrgDR", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("Amount", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("LocalAmount", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("NetAmount", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("KnockOffAmount", FormatStringType.CurrencyDesignDecimal);
            // Exchange rate columns use the rate format type, not the currency one.
            rptFormatter.AddColumnFormat("ToHomeRate", FormatStringType.RateDesignDecimal);
            rptFormatter.AddColumnFormat("ToBankRate", FormatStringType.RateDesignDecimal);
            rptFormatter.AddColumnFormat("CurrencyRate", FormatStringType.RateDesignDecimal);
            rptFormatter.AddColumnFormat("ToCreditorRate", FormatStringType.RateDesignDecimal);
            rptFormatter.AddColumnFormat("PaymentAmt", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.CurrencyDesignDecimal);
            rptFormatter.AddColumnFormat("CreditorPaymentAmt", FormatStringType.CurrencyDesignDecimal);
            // Called last, once every column format has been registered.
            rptFormatter.InitReport(report);
        }

    }
}
