/*
 * Supplies the invoice listing report with its data and column formatting. GetDesignerDataSource
 * builds a report command from the given database setting and asks it for the listing data source
 * under default criteria. BeforePrint registers a display format for each known column name and
 * then initialises the report with them. The two methods share no state: each works from the
 * setting it is handed or the one carried by the report.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class ARInvoiceListingReportTypeHandler : BaseReportTypeHandler
    {
        #region BaseReportTypeHandler 成员

        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // The command comes from its Create factory for this setting rather than being
            // constructed directly.
            ARInvoiceReportCommand cmd = ARInvoiceReportCommand.Create(dbSetting);

            // A new, unfilled criteria object is passed, so the designer gets the listing's data
            // shape without any user-chosen filters.
            return cmd.GetDocumentListingReportDesignerDataSource(new ARInvoiceReportingCriteria());

        }
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast assumes every report reaching this handler derives from BaseReport; any
            // other XtraReport throws InvalidCastException here. The formatter draws its settings
            // from the report's own DBSetting.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Columns are matched by name. The five date fields get Date format, CurrencyRate,
            // ToAccountRate and ToHomeRate get Rate, and every other registered amount column gets
            // ForCurrency.
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            formatter.AddColumnFormat("Total", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            formatter.AddColumnFormat("NetTotal", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("Tax", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalTax", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("TaxCurrencyTax", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("Outstanding", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("ToAccountRate", FormatStringType.Rate);
            formatter.AddColumnFormat("Subtotal", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("CR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("DR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("HomeCR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("HomeDR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("OrgCR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("OrgDR", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("Amount", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("NetAmount", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalNetAmount", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("KnockOffAmount", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
            formatter.AddColumnFormat("Total2", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalTotal2", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("TaxableAmt", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("LocalTaxableAmt", FormatStringType.ForCurrency);
            formatter.AddColumnFormat("TaxCurrencyTaxableAmt", FormatStringType.ForCurrency);

            // InitReport runs last, once the whole list of column formats has been registered on
            // the formatter.
            formatter.InitReport(report);
           
        }

        #endregion
    }
}
