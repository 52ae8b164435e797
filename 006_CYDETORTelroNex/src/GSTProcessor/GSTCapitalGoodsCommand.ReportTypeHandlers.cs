/*
 * Supplies report type handlers for capital goods GST reports. A shared abstract base applies date
 * and currency display formats to named report columns. Two concrete handlers, one for document
 * reports and one for listing reports, call that formatting from BeforePrint. Each also gives the
 * report designer a data source taken from a GSTCapitalGoodsCommand created for the given
 * DBSetting.
 */
namespace CYDETOR.TelroNex.GSTProcessor
{
    #region Using Directives

    using CYDETOR.TelroNex.GST;
    using CYDETOR.Data;

    #endregion

    public abstract class GSTCapitalGoodsReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
    {
        /// <summary>
        /// Builds a formatter from the report's DBSetting and registers three date columns and four
        /// currency columns by field name. The direct cast throws InvalidCastException for any
        /// report that is not a BaseReport.
        /// </summary>
        protected static void ReportFormatter(DevExpress.XtraReports.UI.XtraReport report)
        {
            CYDETOR.TelroNex.Report.ReportFormatter reportFormatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            reportFormatter.AddColumnFormat("CommenceDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("IncurredDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("DisposalDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("Amount", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            reportFormatter.AddColumnFormat("Tax", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            reportFormatter.AddColumnFormat("TotalAmount", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            reportFormatter.AddColumnFormat("TotalTax", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            // Runs after every AddColumnFormat call, so all registered formats are in place when
            // they are applied to the report.
            reportFormatter.InitReport(report);
        }


    }

    public class GSTCapitalGoodsDocumentReportTypeHandler : GSTCapitalGoodsReportTypeHandler
    {
        #region BaseReportTypeHandler Members

        /// <summary>
        /// Runs the shared column formatting before printing and ignores the print event arguments.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            GSTCapitalGoodsReportTypeHandler.ReportFormatter(report);
        }

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GSTCapitalGoodsCommand.Create(dbSetting).GetReportDesignerDataSource();
        }
        #endregion
    }

    public class GSTCapitalGoodsListingReportTypeHandler : GSTCapitalGoodsReportTypeHandler
    {
        #region BaseReportTypeHandler Members

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            GSTCapitalGoodsReportTypeHandler.ReportFormatter(report);
        }

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Unlike the document handler, this asks the command for listing data, passing null as
            // its argument.
            return GSTCapitalGoodsCommand.Create(dbSetting).GetListingReportDesignerDataSource(null);
        }
        #endregion

    }

}
