/*
 * Supplies the report designer with sample tax transaction data and sets date and decimal display
 * formats on named columns just before a report prints. The designer data comes from a helper
 * whose saved criteria are swapped for fresh default criteria.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            TaxTransactionListingFormHelper helper;
            helper = TaxTransactionListingFormHelper.Create(dbSetting);
            // The new criteria replace the loaded ones. Because this helper has no data yet,
            // GetReportDataSource works out a default date range and runs the query itself.
            helper.Criteria = new TaxTransactionListingFormCriteria();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport, otherwise it throws; the
            // formatter is built from that report's own DBSetting.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            formatter.AddColumnFormat("DocDate", FormatStringType.GeneralDate);
            formatter.AddColumnFormat("TaxDate", FormatStringType.GeneralDate);
            formatter.AddColumnFormat("FromDate", FormatStringType.GeneralDate);
            formatter.AddColumnFormat("ToDate", FormatStringType.GeneralDate);
            formatter.AddColumnFormat("TaxableAmt", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("LocalTaxableAmt", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("Tax", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("LocalTax", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("Total", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.DocumentDecimal);
            formatter.AddColumnFormat("TaxRate", FormatStringType.DocumentDecimal);

            // The calls above only register formats; InitReport applies them to the report, so it
            // has to come after every AddColumnFormat.
            formatter.InitReport(report);
        }
    }
}
