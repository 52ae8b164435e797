/*
 * Sets up the payment listing report for the designer and for printing. GetDesignerDataSource
 * builds the designer's data source from a newly created, unfilled criteria object. BeforePrint
 * builds a formatter from the report's database setting and maps column names to date or decimal
 * format types. It then applies those mappings to the report.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class APPaymentListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The criteria object is newly constructed here, so no caller-supplied filter values
            // reach the designer data source.
            return APPaymentReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new APPaymentReportingCriteria());
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires the incoming report to derive from BaseReport; any other
            // XtraReport throws InvalidCastException before any formatting is registered.
            ReportFormatter rformatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Columns are matched by name, so these entries must match the data source's column
            // names for the date format to be applied.
            rformatter.AddColumnFormat("DocDate", FormatStringType.DateFormat);
            rformatter.AddColumnFormat("FromDate", FormatStringType.DateFormat);
            rformatter.AddColumnFormat("ToDate", FormatStringType.DateFormat);
            rformatter.AddColumnFormat("RCHQDate", FormatStringType.DateFormat);
            rformatter.AddColumnFormat("TransDate", FormatStringType.DateFormat);
            rformatter.AddColumnFormat("KnockOffDate", FormatStringType.DateFormat);

            // All debit, credit, amount and outstanding columns share DecimalFormatCount0,
            // including OrgAmount and Outstanding, which sit beside the rate columns.
            rformatter.AddColumnFormat("CR", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("DR", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("HomeCR", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("HomeDR", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("OrgCR", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("OrgDR", FormatStringType.DecimalFormatCount0);

            rformatter.AddColumnFormat("Amount", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("LocalAmount", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("NetAmount", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("RefundAmt", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("LocalNetAmount", FormatStringType.DecimalFormatCount0);

            rformatter.AddColumnFormat("KnockOffAmount", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("PaymentAmt", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("CreditorPaymentAmt", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("LocalUnappliedAmount", FormatStringType.DecimalFormatCount0);

            // Only the three rate columns use DecimalFormatCount3.
            rformatter.AddColumnFormat("ToHomeRate", FormatStringType.DecimalFormatCount3);
            rformatter.AddColumnFormat("ToBankRate", FormatStringType.DecimalFormatCount3);
            rformatter.AddColumnFormat("CurrencyRate", FormatStringType.DecimalFormatCount3);
            rformatter.AddColumnFormat("OrgAmount", FormatStringType.DecimalFormatCount0);
            rformatter.AddColumnFormat("Outstanding", FormatStringType.DecimalFormatCount0);

            rformatter.AddColumnFormat("PaidAmount", FormatStringType.DecimalFormatCount0);

            // InitReport runs last, after every column mapping has been added, so all of them are
            // registered when the formatter is applied to the report.
            rformatter.InitReport(report);
        }
    }
}
