using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Viewer;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The preview window of a report laid out elsewhere (the financial statements open it through
    /// ThreadForm with these six arguments). It shows the report's pages; printing and exporting
    /// go through the PrintFix's checks (the ReportInfo's access rights and "check before" events),
    /// and a print adds to the document's print count. Written from its callers.
    /// </summary>
    public class FormPreview : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly XtraReport myReport;
        private readonly ReportInfo myReportInfo;
        private readonly BasicReportOption myReportOption;
        private readonly ReportTool.PrintFix myPrintFix;
        private readonly DocumentViewer myViewer;

        public FormPreview(DBSetting dbSetting, XtraReport report, string caption, ReportInfo reportInfo, BasicReportOption reportOption, ReportTool.PrintFix printFix)
        {
            myDBSetting = dbSetting;
            myReport = report;
            myReportInfo = reportInfo;
            myReportOption = reportOption;
            myPrintFix = printFix;

            Text = string.IsNullOrEmpty(caption) ? "Print Preview" : caption;
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            if (TelroNex.Application.Icon != null)
                Icon = TelroNex.Application.Icon;

            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print...", null, delegate { PrintReport(); });
            tools.Items.Add("Export PDF...", null, delegate { ExportReport("PDF files (*.pdf)|*.pdf", ExportFormat.Pdf); });
            tools.Items.Add("Export Excel...", null, delegate { ExportReport("Excel files (*.xls)|*.xls", ExportFormat.Xls); });
            tools.Items.Add("Actual size", null, delegate { myViewer.ZoomMode = myViewer.ZoomMode == ZoomMode.PageWidth ? ZoomMode.ActualSize : ZoomMode.PageWidth; });
            myViewer = new DocumentViewer();
            myViewer.Dock = DockStyle.Fill;
            Controls.Add(myViewer);
            Controls.Add(tools);

            if (myReport != null)
            {
                myReport.CreateDocument();
                myViewer.PrintingSystem = myReport.PrintingSystem;
            }
        }

        public XtraReport Report
        {
            get { return myReport; }
        }

        public ReportInfo ReportInfo
        {
            get { return myReportInfo; }
        }

        /// <summary>Prints after the print checks allow it, then counts the print.</summary>
        public bool PrintReport()
        {
            if (myReport == null || (myPrintFix != null && !myPrintFix.CanPrint()))
                return false;
            if (myReport.PrintDialog() != DialogResult.OK)
                return false;
            if (myPrintFix != null)
                myPrintFix.Printed();
            return true;
        }

        /// <summary>Exports to a file the user picks, after the export checks allow it.</summary>
        public void ExportReport(string filter, ExportFormat format)
        {
            if (myReport == null || (myPrintFix != null && !myPrintFix.CanExport()))
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.FileName = Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ReportTool.Export(myReport, dialog.FileName, format);
            }
        }
    }
}
