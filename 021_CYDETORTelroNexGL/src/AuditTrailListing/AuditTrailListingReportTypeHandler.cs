/*
 * Connects the audit trail listing to the report framework: it gives the designer sample data and
 * sets column formats before printing. GetDesignerDataSource builds a helper, replaces the loaded
 * criteria with a fresh default one, runs the current-year-to-today inquiry and returns the same
 * data source used by print and preview. BeforePrint registers a format for each named column and
 * then calls InitReport with the report.
 */
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public class AuditTrailListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            AuditTrailListingHelper helper = new AuditTrailListingHelper(dbSetting);
            // Replaces the criteria the constructor loaded from the saved setting, so designer
            // data does not depend on the user's last selection.
            helper.Criteria = new AuditTrailListingCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast throws InvalidCastException if the report is not a BaseReport; its
            // DBSetting drives the formatter.
            ReportFormatter rptFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            rptFormatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("CurrencyRate", FormatStringType.Number_9v5);
            rptFormatter.AddColumnFormat("Debit", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("Credit", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalDebit", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalCredit", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("NetTotal", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalNetTotal", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("Tax", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("TaxRate", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalTax", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("BankReconDate", FormatStringType.ShortDate);
            rptFormatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.ShortDate);
            // Every column format is registered before InitReport is called on the report.
            rptFormatter.InitReport(report);
        }
    }
}
