/*
 * Opens the SST Summary report for preview or for design through ReportTool under one fixed type
 * name. It also provides a handler that gives the report designer its sample data from
 * SSTProcessorCommand and sets column formats before each print.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>
    /// The "SST Summary" report (registered by the main program's start, as GST Summary is for the
    /// GST processor): its data is SSTProcessorCommand's summary of a period.
    /// </summary>
    public class SSTProcessorReport
    {
        /// <summary>
        /// PreviewReport and DesignReport both pass this name, so preview and design reach the same
        /// report type.
        /// </summary>
        public const string ReportType = "SST Summary";

        public static void PreviewReport(DataSet summary, DBSetting dbSetting, string title, string accessRight)
        {
            // The title and one access right go into ReportInfo, the right filling both of its
            // right arguments; the summary DataSet is handed over as the report's data.
            ReportTool.PreviewReport(ReportType, summary, dbSetting, true, false,
                new CYDETOR.TelroNex.BasicReportOption(), new ReportInfo(title, accessRight, accessRight));
        }

        public static void DesignReport(DBSetting dbSetting)
        {
            ReportTool.DesignReport(ReportType, dbSetting);
        }
    }

    /// <summary>Report type handler of "SST Summary", modelled on the GST processor's.</summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A new command is built on each call from the given setting.
            return SSTProcessorCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast assumes the report being printed is a BaseReport, whose DBSetting the
            // formatter is built on.
            ReportFormatter p = new ReportFormatter(((BaseReport)report).DBSetting);
            p.AddColumnFormat("FromDate", FormatStringType.Date);
            p.AddColumnFormat("ToDate", FormatStringType.Date);
            p.AddColumnFormat("DocDate", FormatStringType.Date);
            p.AddColumnFormat("SalesTaxableAmt", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("SalesTax", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("ServiceTaxableAmt", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("ServiceTax", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("ServiceValue", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("TaxPayable", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("LocalTaxableAmt", FormatStringType.LocalFormattedAmount);
            p.AddColumnFormat("LocalTax", FormatStringType.LocalFormattedAmount);
            // Formats are applied only here, after every column above has been registered.
            p.InitReport(report);
        }
    }
}
