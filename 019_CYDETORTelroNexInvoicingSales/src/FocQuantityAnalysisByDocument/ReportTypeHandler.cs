/*
 * Links the FOC-by-document report to the report framework. When designing, it builds the data
 * source by running the form helper with a fresh criteria object. Before printing, it registers
 * quantity, currency and date formats by column name and then applies them to the report.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument
{
    using System.Windows.Forms;
    using System.IO;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Authentication;

    public class ReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
    {
        /// <summary>
        /// The criteria must be assigned before InquireReportBuilder runs, and the inquiry must
        /// come before the data source is read. Otherwise the designer would get data built without
        /// criteria.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            FocQuantityAnalysisByDocumentFormHelper oForm = FocQuantityAnalysisByDocumentFormHelper.Create(dbSetting);

            oForm.Criteria = new FocQuantityAnalysisByDocumentFormCriteria();
            oForm.InquireReportBuilder();

            return oForm.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The cast to BaseReport throws if the report is of another type. Each column name must
        /// match a data column for its format to take effect.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportFormatter myReportFormatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            myReportFormatter.AddColumnFormat("IVFocQty", CYDETOR.TelroNex.Report.FormatStringType.Quantity);
            myReportFormatter.AddColumnFormat("CSFocQty", CYDETOR.TelroNex.Report.FormatStringType.Quantity);
            myReportFormatter.AddColumnFormat("CNFocQty", CYDETOR.TelroNex.Report.FormatStringType.Quantity);
            myReportFormatter.AddColumnFormat("DNFocQty", CYDETOR.TelroNex.Report.FormatStringType.Quantity);
            myReportFormatter.AddColumnFormat("TotalFocQty", CYDETOR.TelroNex.Report.FormatStringType.Quantity);
            myReportFormatter.AddColumnFormat("IVLocalFOCTotalCost", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            myReportFormatter.AddColumnFormat("CSLocalFOCTotalCost", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            myReportFormatter.AddColumnFormat("CNLocalFOCTotalCost", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            myReportFormatter.AddColumnFormat("DNLocalFOCTotalCost", CYDETOR.TelroNex.Report.FormatStringType.Currency);
            myReportFormatter.AddColumnFormat("Total", CYDETOR.TelroNex.Report.FormatStringType.Currency);

            myReportFormatter.AddColumnFormat("ToDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            myReportFormatter.AddColumnFormat("FromDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            myReportFormatter.AddColumnFormat("DocDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            // This is called only after every format has been added, so all of them are applied to
            // the report.
            myReportFormatter.InitReport(report);
        }
    }
}

#pragma warning restore 1591
