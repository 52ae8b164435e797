/*
 * Prints, previews and designs the GST summary report stored under the ReportType name.
 * GSTProcessorReport gets its data source from the GSTProcessorCommand, either by GST key or from
 * a DataSet already in hand, and passes it to ReportTool with a localized title. ReportTypeHandler
 * gives the designer a data source from a new command. Before printing, it registers date and
 * local amount formats by column name and then initializes the report with them.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTProcessorReport
    {
        /// <summary>
        /// Every ReportTool call here passes this name, so print, preview and design all work on
        /// the same stored report.
        /// </summary>
        public const String ReportType = "GST Summary";

        private DBSetting myDBSetting;
        private GSTProcessorCommand myGSTProcessor;

        public GSTProcessorReport(GSTProcessorCommand aGSTProcessor, DBSetting dbSetting)
        {
            myGSTProcessor = aGSTProcessor;
            myDBSetting = dbSetting;
        }

        public void PrintReport(PrintEventArgs e, BasicReportOption aReportOption, Int64 gstKey)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(GSTProcessorReportStringId.GSTProcessorReport),
                String.Empty, String.Empty, String.Empty);

            // The data source is built by the command from gstKey. The DataSet overloads below
            // build it from data the caller already holds.
            ReportTool.PrintReport(GSTProcessorReport.ReportType, myGSTProcessor.GetReportDataSource(gstKey),
                myDBSetting, e.DefaultReport, aReportOption, aReportInfo);
        }

        public void PreviewReport(PrintEventArgs e, BasicReportOption aReportOption, Int64 gstKey)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(GSTProcessorReportStringId.GSTProcessorReport),
                String.Empty, String.Empty, String.Empty);

            // Same data path as PrintReport by gstKey, but ReportTool shows a preview; the extra
            // false argument is passed through unchanged.
            ReportTool.PreviewReport(GSTProcessorReport.ReportType, myGSTProcessor.GetReportDataSource(gstKey),
                myDBSetting, e.DefaultReport, false, aReportOption, aReportInfo);
        }

        public void PrintReport(PrintEventArgs e, BasicReportOption aReportOption, DataSet ds)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(GSTProcessorReportStringId.GSTProcessorReport),
                String.Empty, String.Empty, String.Empty);

            // Same as the gstKey overload, except GetReportDataSource receives ds instead of a
            // key.
            ReportTool.PrintReport(GSTProcessorReport.ReportType, myGSTProcessor.GetReportDataSource(ds),
                myDBSetting, e.DefaultReport, aReportOption, aReportInfo);
        }

        public void PreviewReport(PrintEventArgs e, BasicReportOption aReportOption, DataSet ds)
        {
            ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(GSTProcessorReportStringId.GSTProcessorReport),
                String.Empty, String.Empty, String.Empty);
            
            ReportTool.PreviewReport(GSTProcessorReport.ReportType, myGSTProcessor.GetReportDataSource(ds),
                myDBSetting, e.DefaultReport, false, aReportOption, aReportInfo);
        }

        public void DesignReport()
        {
            // Opens the designer for the report stored under ReportType with this connection.
            ReportTool.DesignReport(GSTProcessorReport.ReportType, myDBSetting);
        }
    }

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override Object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Each call creates a new command for dbSetting and returns its designer data source.
            GSTProcessorCommand command = GSTProcessorCommand.Create(dbSetting);
            return command.GetReportDesignerDataSource();

        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, 
            System.Drawing.Printing.PrintEventArgs e)
        {
            DataSet dataSource = (DataSet)report.DataSource;

            // The formatter takes its settings from the report's DBSetting, so report must be a
            // BaseReport or the cast throws InvalidCastException.
            ReportFormatter p = new ReportFormatter(((BaseReport)report).DBSetting);

			// Columns are matched by name: the first five get the date format, and every later
			// call uses the local formatted amount format.
			p.AddColumnFormat("DocDate", FormatStringType.Date);
			p.AddColumnFormat("FromDate", FormatStringType.Date);
			p.AddColumnFormat("ToDate", FormatStringType.Date);
			p.AddColumnFormat("InvoiceDate", FormatStringType.Date);
			p.AddColumnFormat("IVDocDate", FormatStringType.Date);

			p.AddColumnFormat("LocalTotalTaxableAmt", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalTotalTax", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("NetTotal", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalNetTotal", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("Tax", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalTax", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("IVNetTotal", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("IVLocalNetTotal", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("IVTax", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("IVLocalTax", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("PaymentAmt", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalPaymentAmt", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("Outstanding", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalOutstanding", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("TaxClaim", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalTaxClaim", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("PaymentRecovered", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalPaymentRecovered", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("TaxRecovered", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalTaxRecovered", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("SupplyValueMYR", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("GSTValueMYR", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("SupplyFCY", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("GSTFCY", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("PurchaseValueMYR", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("PurchaseFCY", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("LocalTaxableAmt", FormatStringType.LocalFormattedAmount);
			p.AddColumnFormat("LocalTaxClaim", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("LocalTaxNonClaim", FormatStringType.LocalFormattedAmount);

			p.AddColumnFormat("TaxRate", FormatStringType.LocalFormattedAmount);
			
            // Called last, after all column formats are added, so InitReport receives the report
            // together with the full format list.
            p.InitReport(report);
        }
    }
}
